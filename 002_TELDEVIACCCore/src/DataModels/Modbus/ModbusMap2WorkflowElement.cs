using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// ModbusMap2 compatible workflow element: a location of the instrument and its sample id.
    /// </summary>
    public class ModbusMap2WorkflowElement : IWorkflowElement
    {
        public string LocationName { get; set; } = string.Empty;
        /// <summary>
        /// -1 means no location is assigned.
        /// </summary>
        public int LocationId { get; set; } = -1;
        public string SampleId { get; set; } = string.Empty;

        public ModbusMap2WorkflowElement()
        {
        }

        public ModbusMap2WorkflowElement(int workflowElementId, string locationName, int locationId, string sampleId)
        {
            WorkflowElementId = workflowElementId;
            LocationName = locationName;
            LocationId = locationId;
            SampleId = sampleId;
        }

        /// <summary>
        /// Creates a free slot. The empty location name makes IsValid false, so the slot can be reused.
        /// </summary>
        public ModbusMap2WorkflowElement(int workflowElementId)
        {
            WorkflowElementId = workflowElementId;
        }

        public ModbusMap2WorkflowElement(ModbusMap2WorkflowElement elementCopy)
        {
            WorkflowElementId = elementCopy.WorkflowElementId;
            LocationName = elementCopy.LocationName;
            LocationId = elementCopy.LocationId;
            SampleId = elementCopy.SampleId;
        }

        public int WorkflowElementId { get; set; }

        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                // An element is valid only with a location name and a location id of 0 or more.
                return !(String.IsNullOrEmpty(LocationName) || LocationId < 0);
            }
        }
    }

    /// <summary>
    /// Reads a workflow element of a JSON workflow as a ModbusMap2WorkflowElement.
    /// </summary>
    public class WorkflowElementConverter : CustomCreationConverter<IWorkflowElement>
    {
        public override IWorkflowElement Create(Type objectType)
        {
            return new ModbusMap2WorkflowElement();
        }
    }
}
