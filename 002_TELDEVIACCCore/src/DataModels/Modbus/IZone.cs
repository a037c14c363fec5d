using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public interface IZone
    {
        string Name { get; set; }

        int ZoneId { get; }

        ZoneType ZoneType { get; set; }

        AirflowType Airflow { get; set; }

        decimal Area { get; set; }

        AreaUnits AreaUnits { get; set; }

        int RecipeId { get; set; }

        ModbusMap2Recipe Recipe { get; set; }

        StandardType Standard { get; set; }

        ushort ZoneClass { get; set; }

        /// <summary>Classes of the At Rest and In Operation states; ZoneClass is the As Built one.</summary>
        ushort ZoneAtRestClass { get; set; }

        ushort ZoneInOperationClass { get; set; }

        /// <summary>Largest particle size (micrometres) that the zone's class requires.</summary>
        decimal LargestParticle { get; set; }

        RecipeStatus ZoneState { get; set; }

        bool IsValid { get; }

        bool Modified { get; set; }
    }
}
