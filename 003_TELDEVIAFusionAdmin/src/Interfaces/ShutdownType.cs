namespace TELDEVIA.Fusion.Admin.Interfaces
{
    /// <summary>
    /// Indicates the type of shutdown to use
    /// </summary>
    /// <remarks>Full - Shuts down the full device
    /// ApplicationOnly - Only closes the application, doesn't completely shut the device down</remarks>
    public enum ShutdownType
    {
        Full = 0,
        ApplicationOnly = 1
    }
}
