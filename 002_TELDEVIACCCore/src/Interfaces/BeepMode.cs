namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// These are modes we currently support.  Removed Alarm mode.
    /// </summary>
    public enum BeepMode
    {
        //The new beep modes we support.
        FilterTest,
        /// <summary>
        /// Values are positional: FilterTest is 0 and Investigate is 1.
        /// </summary>
        Investigate
    }
}
