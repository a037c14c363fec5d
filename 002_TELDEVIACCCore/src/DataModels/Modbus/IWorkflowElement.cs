namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// One step of a workflow: the location to sample and the sample id given to it.
    /// </summary>
    public interface IWorkflowElement
    {
        /// <summary>
        /// The ID is read-only here, while the sample id can be edited.
        /// </summary>
        int WorkflowElementId { get; }

        int LocationId { get; }

        string SampleId { get; set; }

        bool IsValid { get; }
    }
}
