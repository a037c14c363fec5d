namespace TELDEVIA.CC.Core.Interfaces
{
    public enum LimitsUnitType
    {   //Currently only supporting cumulative mode
        /// <summary>
        /// The only member, so default(LimitsUnitType) is always Cumulative.
        /// </summary>
        Cumulative,
        Channel
        
    }
}
