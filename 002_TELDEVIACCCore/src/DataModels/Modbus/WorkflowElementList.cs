using System.Collections.Generic;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// The elements of a workflow. The slot index is the element's WorkflowElementId; a slot with
    /// an invalid element is free for reuse.
    /// </summary>
    public class WorkflowElementList : List<IWorkflowElement>
    {
        public WorkflowElementList() { }
        public WorkflowElementList(IEnumerable<IWorkflowElement> collection) : base(collection) { }

        /// <summary>
        /// Returns the first free slot, appending one while the list holds fewer than
        /// InstrumentModelSettings.MAX_LOCATIONS slots; -1 when it is full.
        /// </summary>
        public int AddNew()
        {
            int index = FindIndex(ele => ele.IsValid == false);

            if (index == -1 && Count < InstrumentModelSettings.MAX_LOCATIONS)
            {
                index = Count;
                Add(new ModbusMap2WorkflowElement(index));
            }

            return index;
        }

        /// <summary>
        /// Frees the slot of the element with this id.
        /// </summary>
        public void Remove(int workflowElementId)
        {
            int index = FindIndex(ele => ele.WorkflowElementId == workflowElementId);

            if (index != -1)
            {
                this[index] = new ModbusMap2WorkflowElement(workflowElementId);
            }
        }
    }
}
