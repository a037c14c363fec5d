namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// Probably should be using casing with these names.
    /// 
    /// </summary>
    public enum SampleCountMode
    {
        /// <summary>
        /// AUTO is 0 and is also the default.
        /// </summary>
        AUTO,
        MANUAL,
        BEEP,
    }
}
