using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// The status for the ISO Clean Room Standard
    /// </summary>
    public enum RecipeStatus
    {

        /// <summary>
        /// default(RecipeStatus) is InOperation, not NONE. NONE has no EnumMember, so it serializes
        /// as "NONE".
        /// </summary>
        [EnumMember(Value = "Operational")]
        InOperation,

        [EnumMember(Value = "At-Rest")]
        AtRest,

        [EnumMember(Value = "As-Built")]
        AsBuilt,

        NONE,

        Idle,
    }
}
