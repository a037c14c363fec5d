/*
 * Polled by ErrorsAndWarningsModule; returning true clears the pending warning.
 */
namespace TELDEVIA.Fusion.Notifiers.Interfaces
{
    public interface IClearCondition
    {
        bool ClearError();
    }
}
