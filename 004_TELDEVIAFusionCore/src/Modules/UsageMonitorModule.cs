/*
 * Counts how often named events happen and measures how long named activities last, and keeps the
 * totals in a JSON file under a root folder. Initialization loads any saved report. Callers then
 * register monitorable objects, whose events either bump a counter or switch a timer on and off.
 * The fast loop adds elapsed time to active timers, the slow loop saves at most once per Throttle
 * after a change, and Terminate writes the report one last time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Modules.UsageMonitorComponents;

namespace TELDEVIA.Fusion.Core.Modules
{
    public class UsageMonitorModule : IApplicationModule
    {
        protected string FileName { get; set; }
        protected UsageReport Report { get; set; }
        private bool _saveFile;
        private readonly string _rootPath;
        /// <summary>
        /// Minimum gap between saves made by DoSlowWork; one minute by default.
        /// </summary>
        public TimeSpan Throttle { get; set; } = new TimeSpan(0, 1, 00);
        public TimeSpan ClockUsageThrottle { get; set; } = new TimeSpan(0, 0, 1);
        /// <summary>
        /// Starts at construction time, so the first throttled save comes at least Throttle after
        /// the module is created.
        /// </summary>
        private DateTime _lastSaveTime = DateTime.Now;
        public string ModuleName { get; } = "UsageMonitor";

        public UsageMonitorModule(string rootPath, string filename = "UsageReport.json")
        {
            _rootPath = rootPath;
            FileName = filename;
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }

        /// <summary>
        /// Must run before RegisterTimeObject or RegisterDiscreteObject, which read Report. A
        /// missing file, or JSON that deserializes to null, leaves a new empty report.
        /// </summary>
        public void InitializeModule()
        {
            var filePath = Path.Combine(_rootPath, FileName);
            if (File.Exists(filePath))
            {
                var report = File.ReadAllText(filePath);
                Report = JsonConvert.DeserializeObject<UsageReport>(report);
            }

            if (Report == null)
            {
                Report = new UsageReport();
            }
        }

        public void SystemStartup()
        {

        }

        /// <summary>
        /// Writes the report unconditionally, unlike DoSlowWork, which waits for a change and for
        /// the throttle.
        /// </summary>
        public void Terminate()
        {
            var filePath = Path.Combine(_rootPath, FileName);
            var report = JsonConvert.SerializeObject(Report, Formatting.Indented);
            File.WriteAllText(filePath, report);
        }

        /// <summary>
        /// After adding the gap, each active timer's StartTime moves forward to now, so a pass adds
        /// only the time since the previous pass. A timer started at 0 ms and seen at 10 and 20 ms
        /// gains 10 ms each time. Any active timer also marks the report as changed.
        /// </summary>
        public void DoFastWork()
        {
            foreach (var report in Report.TimeReports)
            {
                if (report.IsActive)
                {
                    var now = DateTime.Now;

                    report.TotalTime += now - report.StartTime;

                    report.StartTime = now;

                    UsageDetected();
                }
            }
        }

        /// <summary>
        /// Saves only when more than Throttle has passed since the last save and something has
        /// changed since then; a change 30 s after a save waits until the minute is up.
        /// </summary>
        public void DoSlowWork()
        {
            if (DateTime.Now - _lastSaveTime > Throttle && _saveFile)
            {
                var filePath = Path.Combine(_rootPath, FileName);
                var report = JsonConvert.SerializeObject(Report, Formatting.Indented);
                File.WriteAllText(filePath, report);
                _lastSaveTime = DateTime.Now;
                _saveFile = false;
            }
        }

        private void UsageDetected()
        {
            _saveFile = true;
        }

        /// <summary>
        /// Reuses a report with the same name, matched exactly, so totals loaded from the file keep
        /// growing across runs and several objects with one name share a timer. Each call
        /// subscribes again, so registering the same object twice attaches duplicate handlers.
        /// </summary>
        public void RegisterTimeObject(ITimeMonitorable timeMonitoringEvent)
        {
            var report = Report.TimeReports.FirstOrDefault(x => x.Name == timeMonitoringEvent.MonitorEventName);
            if (report == null)
            {
                report = new TimeUsageReport { Name = timeMonitoringEvent.MonitorEventName, TotalTime = TimeSpan.Zero };
                Report.TimeReports.Add(report);
            }
            timeMonitoringEvent.UsageStartedEvent += report.Activated;
            timeMonitoringEvent.UsageStoppedEvent += report.Deactivated;
            // Only stopping marks a change here; while the timer runs, DoFastWork marks it on
            // every pass.
            timeMonitoringEvent.UsageStoppedEvent += UsageDetected;
        }
        
        /// <summary>
        /// Registering the same monitor twice subscribes twice, so each of its events then counts
        /// twice.
        /// </summary>
        public void RegisterDiscreteObject(IDiscreteMonitorable monitor)
        {
            var report = Report.DiscreteReports.FirstOrDefault(x => x.Name == monitor.MonitorEventName);
            if (report == null)
            {
                report = new DiscreteUsageReport { Name = monitor.MonitorEventName };
                Report.DiscreteReports.Add(report);
            }
            monitor.UsageDetectedEvent += report.UsageDetected;
            monitor.UsageDetectedEvent += UsageDetected;
        }
    }
}
