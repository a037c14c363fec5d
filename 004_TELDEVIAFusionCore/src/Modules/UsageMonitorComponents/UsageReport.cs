/*
 * Data kept by the usage monitor: named counters and named accumulated times, grouped in
 * UsageReport so they can be saved as JSON. StartTime and IsActive are not saved, so a reloaded
 * timer starts inactive with only its name and total.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELDEVIA.Fusion.Core.Modules.UsageMonitorComponents
{
    public class TimeUsageReport
    {
        public string Name { get; set; }

        public TimeSpan TotalTime { get; set; }

        [JsonIgnore]
        public DateTime StartTime { get; set; }
        [JsonIgnore]
        public bool IsActive { get; set; }

        /// <summary>
        /// Only the first start counts; calling it again while active keeps the original StartTime.
        /// Time is added to TotalTime by the monitor's fast work, not here.
        /// </summary>
        public void Activated()
        {
            if (!IsActive)
            {
                IsActive = true;
                StartTime = DateTime.Now;
            }
        }

        public void Deactivated()
        {
            if (IsActive)
            {
                IsActive = false;
            }
        }
    }

    public class DiscreteUsageReport
    {
        public string Name { get; set; }

        public int Count { get; set; }

        public void UsageDetected()
        {
            Count++;
        }

    }

    public class UsageReport
    {
        public List<DiscreteUsageReport> DiscreteReports = new List<DiscreteUsageReport>();
        public List<TimeUsageReport> TimeReports = new List<TimeUsageReport>();
    }
}
