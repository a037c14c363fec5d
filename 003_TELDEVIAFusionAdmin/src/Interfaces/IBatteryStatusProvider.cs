/*
 * Declares a source that reports changes in battery state and remaining percentage.
 */
namespace TELDEVIA.Fusion.Admin.Interfaces
{
    public interface IBatteryStatusProvider
    {
        event BatteryStateHandler BatteryStatusChangedEvent;
    }
}
