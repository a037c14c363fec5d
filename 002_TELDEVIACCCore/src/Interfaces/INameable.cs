namespace TELDEVIA.CC.Core.Interfaces
{
    /// <summary>
    /// Used for standard recipes.
    /// </summary>
    public interface INameable
    {
        string Name
        {
            get;
            set;
        }
    }
}
