using System.Linq;
using System.Runtime.Serialization;

namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// Volume units changed to new conditions from old condition,
    /// which required us to map volume units to a custom enum
    /// </summary>
    public enum VolumeDisplayUnits
    {
        /// <summary>
        /// Numbered from 0, while VolumeType starts at 1 and runs in a different order. For
        /// example, Ft3 is 2 but FeetCubed is 1, so do not cast between them.
        /// </summary>
        [EnumMember(Value = "l")]
        L,

        [EnumMember(Value = "m³")]
        M3,

        [EnumMember(Value = "ft³")]
        Ft3
    }

    //Moved to new VolumeDisplayUnits for OEM support 
    public enum VolumeType
    {
        FeetCubed = 1,
        MetresCubed,
        Litres,

        // The desktop program's names for the same three units.
        CubicFeet = FeetCubed,
        FT3 = FeetCubed,
        cf = FeetCubed,
        CubicMeters = MetresCubed,
        M3 = MetresCubed,
        m3 = MetresCubed,
        Liters = Litres
    }
}
