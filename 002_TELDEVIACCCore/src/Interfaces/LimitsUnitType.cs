namespace TELDEVIA.CC.Core.Interfaces
{
    public enum LimitsUnitType
    {   //Currently only supporting cumulative mode
        /// <summary>
        /// Cumulative is 0 and is also the default.
        /// </summary>
        Cumulative,
        Channel
        
    }
}
