using System.Collections.Generic;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// Report statistics of one enabled channel across all samples, with the channel's alert and
    /// action limits and the locations that reached the action, alert or standard limit.
    /// </summary>
    public class SampleSummaryStats
    {
        /// <summary>Channel size in nanometres.</summary>
        public decimal Size { get; set; }
        public int Channel { get; set; }
        public uint Alert { get; set; }
        public uint Action { get; set; }
        public decimal Min { get; set; }
        public decimal Max { get; set; }
        public decimal Mean { get; set; }
        public decimal StandardDeviation { get; set; }
        public decimal StandardError { get; set; }
        public decimal StandardVariance { get; set; }
        public List<string> ActionLocations { get; } = new List<string>();
        public List<string> AlertLocations { get; } = new List<string>();
        public List<string> StandardLocations { get; } = new List<string>();
    }
}
