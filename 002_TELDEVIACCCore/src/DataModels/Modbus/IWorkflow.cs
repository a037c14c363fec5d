/*
 * Contract for a named workflow: its id, the zone ids it applies to, its element list, and
 * validity, lock and modified flags.
 */
using System.Collections.Generic;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public interface IWorkflow
    {
        string Name { get; set; }

        int WorkflowId { get; }

        IList<int> ZoneIds { get; set; }

        WorkflowElementList WorkflowElements { get; set; }

        bool IsValid { get; }

        bool Locked { get; set; }

        bool Modified { get; set; }
    }
}
