using Newtonsoft.Json;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// A zone as read from and written to an instrument with JSON commands.
    /// </summary>
    public class JsonZone : ModbusMap2Zone, IZone
    {
        /// <summary>
        /// A zone that is not on the instrument (ZoneId -1).
        /// </summary>
        public JsonZone() : base(-1)
        {
        }

        /// <summary>
        /// Creates a free slot of the instrument.
        /// </summary>
        public JsonZone(int zoneId) : base(zoneId)
        {
        }

        /// <summary>
        /// The copy has its own recipe, so that editing the copy leaves the zone as it is.
        /// </summary>
        public JsonZone(JsonZone zoneCopy) : base(zoneCopy)
        {
            if (zoneCopy.Recipe != null)
                Recipe = JsonConvert.DeserializeObject<JsonRecipe>(JsonConvert.SerializeObject(zoneCopy.Recipe));
        }

        [JsonIgnore]
        public ZoneType Type
        {
            get { return ZoneType; }
            set { ZoneType = value; }
        }

        ushort IZone.Standard
        {
            get { return (ushort)Standard; }
            set { Standard = (StandardType)value; }
        }

        public new JsonRecipe Recipe
        {
            get { return base.Recipe as JsonRecipe; }
            set { base.Recipe = value; }
        }
    }
}
