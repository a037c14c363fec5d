namespace TrakProLiteForms
{
    /// <summary>
    /// Image indexes of the instrument tree's nodes (into the tree's ImageList, when it has one).
    /// </summary>
    public enum Images
    {
        Location
    }
}
