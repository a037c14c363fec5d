/*
 * Measure type whose serialized names are the symbols Σ and Δ.
 */
using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.Interfaces
{
    public enum UnitMeasureType
    {
        [EnumMember(Value = "Σ")]
        Cumulative,

        [EnumMember(Value = "Δ")]
        Differential
    }
}
