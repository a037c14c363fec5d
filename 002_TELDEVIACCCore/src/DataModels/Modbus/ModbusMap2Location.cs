/*
 * Describes one sampling location as a slot that is either in use or free. A non-empty name marks
 * it valid, and only the name, zone and location id go into JSON.
 */
using Newtonsoft.Json;
using System;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public class ModbusMap2Location : ILocation
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// -1 stands for no zone; the id-only constructor sets the same value.
        /// </summary>
        public int ZoneId { get; set; } = -1;

        public ModbusMap2Location()
        {
        }
        public ModbusMap2Location(int locationId, string name, int zoneId)
        {
            LocationId = locationId;
            Name = name;
            ZoneId = zoneId;
            Locked = false;
        }

        public ModbusMap2Location(int locationId)
        {
            LocationId = locationId;
            ZoneId = -1;
            Name = string.Empty;
            Locked = false;
        }

        /// <summary>
        /// Modified is not copied, so a copy starts out unmodified.
        /// </summary>
        public ModbusMap2Location(ModbusMap2Location locationCopy)
        {
            LocationId = locationCopy.LocationId;
            ZoneId = locationCopy.ZoneId;
            Name = locationCopy.Name;
            Locked = locationCopy.Locked;
        }

        public int LocationId { get; set; }

        [JsonIgnore]
        public bool Locked { get; set; }

        [JsonIgnore]
        public bool Modified { get; set; }

        /// <summary>
        /// Returns if the location is valid in the config
        /// </summary>
        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                // A blank name alone frees the slot; LocationId and ZoneId play no part in
                // validity.
                return !String.IsNullOrEmpty(Name);
            }
        }
    }
}
