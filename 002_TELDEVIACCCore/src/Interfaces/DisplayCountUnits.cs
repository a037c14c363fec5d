using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// This is used for internal stuff not for AT500
    /// </summary>
    public enum DisplayCountUnits
    {
        [EnumMember(Value = "#")]
        DisplayCountRaw,
        [EnumMember(Value = "#/ft³")]
        DisplayCountFt3,
        [EnumMember(Value = "#/m³")]
        DisplayCountM3,
        /// <summary>
        /// No EnumMember is set here, so StringEnumConverter writes the member name itself. The
        /// first three entries match CountUnits in both value and text.
        /// </summary>
        DisplayCountAlertLimits,
        DisplayCountActionLimits
    }
}
