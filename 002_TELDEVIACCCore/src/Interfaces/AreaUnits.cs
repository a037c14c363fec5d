/*
 * Area units whose serialized names are square metres and square feet.
 */
using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.Interfaces
{
    public enum AreaUnits
    {
        [EnumMember(Value = "m²")]
        m2,
        [EnumMember(Value = "ft²")]
        ft2
    }
}
