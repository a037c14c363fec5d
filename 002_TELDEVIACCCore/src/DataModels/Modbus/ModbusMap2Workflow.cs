using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// ModbusMap2 compatible workflow class
    /// </summary>
    public class ModbusMap2Workflow : IWorkflow
    {
        public string Name { get; set; } = string.Empty;
        public IList<int> ZoneIds { get; set; } = new List<int>();
        /// <summary>
        /// JSON holds the elements as ModbusMap2WorkflowElement objects.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(WorkflowElementConverter))]
        public WorkflowElementList WorkflowElements { get; set; } = new WorkflowElementList();

        public ModbusMap2Workflow()
        {

        }

        public ModbusMap2Workflow(int workflowId, string name, IList<int> zoneIds)
        {
            WorkflowId = workflowId;
            Name = name;
            // Keeps the caller's list itself, so later changes to it show up here.
            ZoneIds = zoneIds;
            Locked = false;
        }

        /// <summary>
        /// Creates a free slot with an empty name, which IsValid treats as unused.
        /// </summary>
        public ModbusMap2Workflow(int workflowId)
        {
            WorkflowId = workflowId;
            ZoneIds = new List<int>();
            Name = string.Empty;
            Locked = false;
        }

        public ModbusMap2Workflow(ModbusMap2Workflow workflowCopy)
        {
            WorkflowId = workflowCopy.WorkflowId;
            // The copy keeps its own ZoneIds list, so freeing the source leaves the copy's zones.
            ZoneIds = new List<int>(workflowCopy.ZoneIds);
            // The elements are copied one by one, so editing the copy leaves the source unchanged.
            WorkflowElements = new WorkflowElementList(workflowCopy.WorkflowElements.Select(ele => new ModbusMap2WorkflowElement((ModbusMap2WorkflowElement)ele)));
            Name = workflowCopy.Name;
            Locked = workflowCopy.Locked;
        }

        public int WorkflowId { get; set; }

        [JsonIgnore]
        public bool Locked { get; set; }

        [JsonIgnore]
        public bool Modified { get; set; }

        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                // A workflow is valid only with a non-empty name and an id of 0 or more.
                return !(String.IsNullOrEmpty(Name) || WorkflowId < 0);
            }
        }
    }
}
