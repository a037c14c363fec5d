using TELDEVIA.CC.Core.DataModels.Modbus;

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

        public JsonZone(JsonZone zoneCopy) : base(zoneCopy)
        {
        }

        public new JsonRecipe Recipe
        {
            get { return base.Recipe as JsonRecipe; }
            set { base.Recipe = value; }
        }
    }
}
