namespace TELDEVIA
{
    public static class TELDEVIAStrings
    {
        /// <summary>
        /// Built-in accounts of the user database; they never sign in through Active Directory.
        /// </summary>
        public const string TELDEVIAAdmin = "TELDEVIAAdmin";
        public const string SuperUser = "SuperUser";

        /// <summary>
        /// Text of the instrument tree's node that holds the classification zones.
        /// </summary>
        public const string ClassifyNode = "Classify";

        /// <summary>
        /// Start of the automatic names of new locations (Location01, Location02, ...).
        /// </summary>
        public const string Location = "Location";

        /// <summary>
        /// Default name of a new workflow, and the header of the workflow page's sample ID column.
        /// </summary>
        public const string workflowName = "Workflow";
        public const string workflowElementSampleIdColumnHeader = "Sample ID";
    }
}
