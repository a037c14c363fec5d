namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>One workflow step of the configuration file: the zone and the location to sample.</summary>
    public class WorkflowDataModel
    {
        public string Zone { get; set; }

        public string Location { get; set; }
    }
}
