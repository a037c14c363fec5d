/*
 * The states each engine loop moves through: NotStarted, then Running, then ShuttingDown after
 * Terminate, then Terminated when its loop exits.
 */
namespace TELDEVIA.Fusion.Core
{
    public enum ThreadState
    {
        NotStarted, Running, ShuttingDown, Terminated
    }
}
