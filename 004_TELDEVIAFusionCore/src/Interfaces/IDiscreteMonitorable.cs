/*
 * Reports single moments of use through an event, named by MonitorEventName.
 */
namespace TELDEVIA.Fusion.Core.Interfaces
{
    public interface IDiscreteMonitorable
    {
        string MonitorEventName { get; }
        event VoidHandler UsageDetectedEvent;
    }
}
