/*
 * Reports usage as spans, bounded by separate start and stop events.
 */
namespace TELDEVIA.Fusion.Core.Interfaces
{
    public interface ITimeMonitorable
    {
        string MonitorEventName { get; }
        event VoidHandler UsageStartedEvent;
        event VoidHandler UsageStoppedEvent;
    }
}
