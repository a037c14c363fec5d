namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// This is used for internal stuff not for AT500
    /// </summary>
    public enum DisplayUnitShort
    {
        /// <summary>
        /// Same positions as DisplayCountUnits, 0 to 4, e.g. UnitShortM3 is 2.
        /// </summary>
        UnitShortRaw,
        UnitShortFt3,
        UnitShortM3,
        UnitShortAlertLimits,
        UnitShortActionLimits
    }
}
