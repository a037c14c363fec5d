using Newtonsoft.Json;
using System;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// ModbusMap2 compatible zone: type, airflow, area, recipe, standard, class and room state.
    /// </summary>
    public class ModbusMap2Zone : IZone
    {
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// -1 means no recipe is assigned.
        /// </summary>
        public int RecipeId { get; set; } = -1;

        /// <summary>
        /// Creates a free slot. The empty name makes IsValid false, so the slot can be reused.
        /// </summary>
        public ModbusMap2Zone(int zoneId)
        {
            ZoneId = zoneId;
        }

        /// <summary>
        /// Modified is not copied, so the copy starts out unmodified. The recipe is shared.
        /// </summary>
        public ModbusMap2Zone(ModbusMap2Zone zoneCopy)
        {
            ZoneId = zoneCopy.ZoneId;
            Name = zoneCopy.Name;
            ZoneType = zoneCopy.ZoneType;
            Airflow = zoneCopy.Airflow;
            Area = zoneCopy.Area;
            AreaUnits = zoneCopy.AreaUnits;
            RecipeId = zoneCopy.RecipeId;
            Recipe = zoneCopy.Recipe;
            Standard = zoneCopy.Standard;
            ZoneClass = zoneCopy.ZoneClass;
            ZoneAtRestClass = zoneCopy.ZoneAtRestClass;
            ZoneInOperationClass = zoneCopy.ZoneInOperationClass;
            LargestParticle = zoneCopy.LargestParticle;
            ZoneState = zoneCopy.ZoneState;
        }

        public int ZoneId { get; set; }

        public ZoneType ZoneType { get; set; }

        public AirflowType Airflow { get; set; }

        public decimal Area { get; set; }

        public AreaUnits AreaUnits { get; set; }

        public ModbusMap2Recipe Recipe { get; set; }

        public StandardType Standard { get; set; }

        public ushort ZoneClass { get; set; }

        public ushort ZoneAtRestClass { get; set; }

        public ushort ZoneInOperationClass { get; set; }

        public decimal LargestParticle { get; set; }

        public RecipeStatus ZoneState { get; set; }

        [JsonIgnore]
        public bool Modified { get; set; }

        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                // A zone is valid only with a non-empty name and an id of 0 or more.
                return !(String.IsNullOrEmpty(Name) || ZoneId < 0);
            }
        }
    }
}
