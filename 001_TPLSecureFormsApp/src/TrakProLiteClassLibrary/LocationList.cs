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

        public List<ILocation> GetValid()
        {
            return FindAll(loc => loc.IsValid);
        }

        public List<ILocation> GetAllFromZone(int zoneId)
        {
            return FindAll(loc => loc.IsValid && loc.ZoneId == zoneId);
        }

        /// <summary>
        /// Names the first free slot and gives it to the zone; returns its index, or -1 when every
        /// slot is taken.
        /// </summary>
        public int AddNew(string name, int zoneId)
        {
            int index = FindIndex(loc => !loc.IsValid);
            if (index != -1)
            {
                this[index].Name = name;
                this[index].ZoneId = zoneId;
                this[index].Modified = true;
            }
            return index;
        }

        /// <summary>Index of the zone's location of that name, or -1.</summary>
        public int Find(string name, int zoneId)
        {
            return FindIndex(loc => loc.IsValid && loc.Name == name && loc.ZoneId == zoneId);
        }

        /// <summary>Frees the slot of the zone's location of that name.</summary>
        public void Remove(string name, int zoneId)
        {
            int index = Find(name, zoneId);
            if (index != -1)
            {
                Free(this[index]);
            }
        }

        /// <summary>Frees the slots of these locations (matched by LocationId).</summary>
        public void RemoveLocations(List<ILocation> locations)
        {
            foreach (ILocation location in locations)
            {
                Free(Find(loc => loc.LocationId == location.LocationId));
            }
        }

        /// <summary>Number of free slots.</summary>
        public int GetAvailableLocations()
        {
            return FindAll(loc => !loc.IsValid).Count;
        }

        private static void Free(ILocation location)
        {
            location.Name = string.Empty;
            location.ZoneId = -1;
            location.Modified = true;
        }
    }
}
