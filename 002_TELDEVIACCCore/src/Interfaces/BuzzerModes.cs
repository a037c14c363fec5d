namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// These are the things that the beep manager does not know about.  We left the unknowns
    /// outside the BeepManager class because that class assumes it is working with a single
    /// buzzer being used in multiple ways.  The coordination of multiple beeps to do things
    /// are the things not modeled in the BeepMode.
    /// </summary>
    public enum BuzzerModes
    {
        Off,
        //Old aerotrak file has it existing in this postion 
        SilenceBuzzer,

        /// <summary>
        /// Values from here on start at 2. Anything inserted above would shift all of them.
        /// </summary>
        Shortbeep,
        InfiniteBeepOn,
        InfiniteAlarmBeepOn,
        InfiniteAlarmBeepOff,
        GeigerModeOn,
        GeigerModeOff,
        FilterScanModeOn,
        FilterScanModeOff
    }
}
