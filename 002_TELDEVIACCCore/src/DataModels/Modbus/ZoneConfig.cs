/*
 * Extends a copied zone with its own empty location list and a placeholder recipe built with id
 * -1.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public class ZoneConfig : ModbusMap2Zone
    {

        public ZoneConfig(ModbusMap2Zone zone) : base(zone)
        {
            Locations = new List<ILocation>();
            Recipe = new ModbusMap2Recipe(-1);
        }
        public List<ILocation> Locations { get; set; }
    }
}
