/*
 * Keeps zones in slots where an entry with IsValid false is free. AddNew fills the first free slot
 * in place and Remove blanks a slot, so neither method changes Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public class ZoneList : List<IZone>
    {
        public ZoneList() : base() { }
        public ZoneList(int count) : base(count) { }
        public ZoneList(IEnumerable<IZone> collection) : base(collection) { }
        public int AddNew(IZone zone)
        {
            var index = this.FindIndex(z => z.IsValid == false);

            // With no free slot the method returns -1 and copies nothing.
            if (index != -1 && index < this.Count)
            {
                // ZoneId is not copied, so the slot keeps its own id. Setting Modified marks the
                // slot for GetModified.
                this[index].ZoneType = zone.ZoneType;
                this[index].Name = zone.Name;
                this[index].Airflow = zone.Airflow;
                this[index].Area = zone.Area;
                this[index].AreaUnits = zone.AreaUnits;
                this[index].RecipeId = zone.RecipeId;
                this[index].Standard = zone.Standard;
                this[index].ZoneClass = zone.ZoneClass;
                this[index].ZoneState = zone.ZoneState;
                this[index].Modified = true;
            }

            return index;
        }

        public int AddNew()
        {
            return this.FindIndex(z => z.IsValid == false);
        }

        public List<IZone> GetValid()
        {
            return FindAll(z => z.IsValid == true);
        }

        public int Find(string name)
        {
            return FindIndex(z => z.Name.Equals(name));
        }

        public void Remove(int zoneId)
        {
            // Looks up by ZoneId rather than by position. An unknown id gives -1, and the indexer
            // then throws.
            int index = FindIndex(z => z.ZoneId == zoneId);
            this[index].Name = string.Empty;
            this[index].Modified = false;
            this[index].RecipeId = -1;
            this[index].Area = 0M;
            // Besides the name, the recipe link, recipe id and area are reset, so a reused slot
            // starts without them.
            this[index].Recipe = null;
        }

        public int GetId(string name)
        {
            // Returns the list position of the first name match, as Find does, not the ZoneId.
            return FindIndex(z => z.Name.Equals(name));
        }

        public List<IZone> GetModified()
        {
            return FindAll(z => z.Modified);
        }

        public string GetNames()
        {
            StringBuilder sb = new StringBuilder();

            foreach (var zone in this)
            {
                if (zone.IsValid)
                {
                    sb.AppendFormat("{0} ", zone.Name);
                }
            }

            return sb.ToString();
        }
    }
}
