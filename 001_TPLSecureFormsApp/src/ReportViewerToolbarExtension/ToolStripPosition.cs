namespace ReportViewerToolbarExtension
{
    /// <summary>
    /// Where a ToolStripDefinition's control sits with respect to the named report viewer toolbar item.
    /// </summary>
    public enum ToolStripPosition
    {
        Before,
        After
    }

    /// <summary>
    /// The same positions under the name the report viewer uses.
    /// </summary>
    public static class PositionWithRespectTo
    {
        public const ToolStripPosition Before = ToolStripPosition.Before;
    }
}
