namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// Limits of the instrument's configuration model.
    /// </summary>
    public static class InstrumentModelSettings
    {
        /// <summary>
        /// Number of location slots of the instrument; location ids run from 0 to MAX_LOCATIONS - 1.
        /// A workflow holds at most this many elements.
        /// </summary>
        public const int MAX_LOCATIONS = 100;
    }
}
