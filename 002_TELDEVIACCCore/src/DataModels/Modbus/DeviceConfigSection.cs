/*
 * Groups the zone, location, recipe and workflow entries of one device configuration into four
 * public lists.
 */
using System.Collections.Generic;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public class DeviceConfigSection
    {
        public List<ModbusMap2Zone> Zones;
        public List<ModbusMap2Location> Locations;
        public List<ModbusMap2Recipe> Recipes;
        public List<ModbusMap2Workflow> Workflows;

        /// <summary>
        /// Each list starts empty rather than null, so callers can add to it or iterate it at once.
        /// </summary>
        public DeviceConfigSection()
        {
            Zones = new List<ModbusMap2Zone>();
            Locations = new List<ModbusMap2Location>();
            Recipes = new List<ModbusMap2Recipe>();
            Workflows = new List<ModbusMap2Workflow>();
        }
    }
}
