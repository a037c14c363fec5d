using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// This is used for internal stuff not for AT500
    /// </summary>
    public enum CountUnits
    {
        /// <summary>
        /// JSON text comes from the EnumMember values when StringEnumConverter is used.
        /// </summary>
        [EnumMember(Value = "#")]
        CountUnitsRaw,
        [EnumMember(Value = "#/ft³")]
        CountUnitsFt3,
        [EnumMember(Value = "#/m³")]
        CountUnitsM3
    }
}
