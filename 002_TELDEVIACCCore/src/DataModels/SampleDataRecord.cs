using System;
using System.Collections.Generic;

namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>
    /// One sample record read from the instrument: its header, the cumulative count of each
    /// channel (index as the recipe's channels), time, instrument status (0 is OK), location and
    /// duration.
    /// </summary>
    public class SampleDataRecord
    {
        public SampleDataHeader HeaderData { get; set; }

        /// <summary>Records sharing a header share its recipe.</summary>
        public int HeaderID { get; set; }

        public List<uint> sampleCounts = new List<uint>();

        public DateTimeOffset? SampleDateTime { get; set; }

        public uint sampleStatus;

        public string SelectedLocation { get; set; }

        public TimeSpan? SampleDuration { get; set; }
    }
}
