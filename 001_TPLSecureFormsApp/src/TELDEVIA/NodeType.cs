namespace TELDEVIA
{
    /// <summary>
    /// What a node of the instrument tree stands for; held in the node's Tag (a device node holds
    /// the instrument itself).
    /// </summary>
    public enum NodeType
    {
        Users,
        User,
        Zones,
        Monitor,
        Classify,
        Zone,
        LOCATION,
        Workflow,
    }
}
