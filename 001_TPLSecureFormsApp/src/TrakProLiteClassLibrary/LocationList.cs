using System.Collections.Generic;
using TELDEVIA.CC.Core.DataModels.Modbus;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// Fixed set of location slots of an instrument. A slot with an invalid location is free.
    /// </summary>
    public class LocationList : List<ILocation>
    {
        public LocationList() : base() { }
        public LocationList(int count) : base(count) { }
        public LocationList(IEnumerable<ILocation> collection) : base(collection) { }

        public List<ILocation> GetValid()
        {
            return FindAll(loc => loc.IsValid);
        }

        public List<ILocation> GetAllFromZone(int zoneId)
        {
            return FindAll(loc => loc.IsValid && loc.ZoneId == zoneId);
        }
    }
}
