/*
 * Keeps workflows in slots where an entry with IsValid false is free. Removal blanks the name and
 * clears the zone ids in place rather than deleting the entry, and AddNew reuses the first free
 * slot before it appends. Several methods index the list by WorkflowId, which relies on each
 * workflow's id matching its position, as AddNew ensures for the entries it appends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public class WorkflowList : List<IWorkflow>
    {
        public WorkflowList() { }

        public WorkflowList(int count) : base(count) { }
        public WorkflowList(IEnumerable<IWorkflow> collection) : base(collection) { }

        public void RemoveAll()
        {
            // Blanks every entry but keeps it in the list, so Count is unchanged.
            for (int ii = 0; ii < this.Count; ii++)
            {
                this[ii].Name = string.Empty;
                this[ii].ZoneIds.Clear();
            }
        }

        public int Find(string name, int zoneId)
        {
            // Matches only a workflow with this name that also lists the given zone.
            return FindIndex(wrk => wrk.Name == name && wrk.ZoneIds.Contains(zoneId));
        }

        public int Find(string name)
        {
            return FindIndex(wrk => wrk.Name == name);
        }

        public void Remove(string name)
        {
            int index = FindIndex(wrk => wrk.Name == name);

            if (index != -1)
            {
                this[index].Name = string.Empty;
                this[index].ZoneIds.Clear();
                // Only the first match is freed. Clearing Modified keeps it out of GetModified.
                this[index].Modified = false;
            }
        }

        public void RemoveWorkflows(List<IWorkflow> workflows)
        {
            foreach (var wrk in workflows)
            {
                // WorkflowId is used as the list position, so an id outside 0..Count-1 throws.
                this[wrk.WorkflowId].Name = string.Empty;
                this[wrk.WorkflowId].ZoneIds.Clear();
                this[wrk.WorkflowId].Modified = false;
            }
        }

        /// <summary>
        /// Frees, in every workflow, the elements that sample one of these locations.
        /// </summary>
        public void RemoveLocations(List<ILocation> locations)
        {
            foreach (var wrk in this)
            {
                foreach (var loc in locations)
                {
                    // In each workflow, only the first valid element at each location is removed
                    // per call.
                    int index = wrk.WorkflowElements.FindIndex(ele => ele.IsValid && ele.LocationId == loc.LocationId);

                    if (index != -1)
                    {
                        wrk.WorkflowElements.Remove(wrk.WorkflowElements[index].WorkflowElementId);
                    }
                }
            }
        }

        public int AddNew(string name)
        {
            int index = FindIndex(wrk => wrk.IsValid == false);

            if (index != -1)
            {
                // A reused slot gets only the new name; its other fields stay as the last removal
                // left them.
                this[index].Name = name;
            }
            else
            {
                // With no free slot, the new workflow's id is the current Count, e.g. 3 for a list
                // of three entries, so its id equals its index.
                int id = Count;
                ModbusMap2Workflow newWorkflow = new ModbusMap2Workflow(id)
                {
                    Name = name,
                };

                this.Add(newWorkflow);
                index = id;
            }

            return index;
        }

        public int AddNew()
        {
            return FindIndex(w => w.IsValid == false);
        }

        public List<IWorkflow> GetModified()
        {
            return FindAll(wrk => wrk.Modified);
        }

        public List<IWorkflow> GetValid()
        {
            return FindAll(wrk => wrk.IsValid);
        }

        public List<IWorkflow> GetUnlocked()
        {
            // Excludes free, locked and placeholder-named workflows.
            return FindAll(wrk => wrk.IsValid && !wrk.Locked && wrk.Name != TSICCCoreStrings.UnknownName);
        }

        public int GetAvailableWorkflows()
        {
            return FindAll(wrk => !wrk.IsValid).Count;
        }

        public string GetNames()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var wrk in this)
            {
                if (wrk.IsValid)
                {
                    // Each valid name is followed by one space, e.g. "A B " for two names.
                    sb.AppendFormat("{0} ", wrk.Name);
                }
            }

            return sb.ToString();
        }
    }
}
