namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// This is considered a negative in ModBus...means bad for customers to read this in Modbus
    /// The names here are historical not cool
    /// </summary>
    public enum RunType
    {
        /// <summary>
        /// Values are positional: Zero is 3, Purge is 4 and Beep is 5.
        /// </summary>
        Manual, //nor_Manual - These names are wrong becuse we intend for the zones to determine monitor or classify. not the run type.
        Monitor, //norMonitor
        Classify,
        Zero, //alarm_Zero
        Purge, //alarm_Purge
        Beep,
    }
}
