using System;
using System.Collections.Generic;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.DataModels;

namespace TELDEVIA.CC.Core.CleanRoomStandards.Data
{
    public class ReportData
    {
        //For Min Criteria
        public int minLocations;
        public int minSamplesPerLocation;
        public decimal minSampleVolumeinL;
        public TimeSpan minSampleTime;
        /// <summary>
        /// The *Met flags are plain fields; nothing here keeps them in step with the min and actual
        /// values.
        /// </summary>
        public bool minLocationsMet;
        public bool minSampleTimeMet; //If the logged time exceed the required min time
        public bool minSamplesMet;
        public bool minSampleVolumeMet;

        public bool standardHasValidLimits;


        // For Actual Logged data
        public int actualLoactions;
        public int actualSamplesPerLocation;
        public decimal actualSampleVolumeinL;
        public TimeSpan actualSampleTime;

        // For Full PDF report - 
        public List<DataModels.SampleDataRecord> samples = new List<DataModels.SampleDataRecord>();
        public List<DataModels.SampleDataRecord> excludedSamples = new List<DataModels.SampleDataRecord>();
        public List<SampleSummaryStats> summaryStats;
        public List<decimal> standardsLimits = new List<decimal>(); //Store all requested limits
        public List<bool> standardLimitsExceeded = new List<bool>();//Store if measured limits cross requested limits
        public List<LocationSummaryStats> locationSummaryStats;
        public bool instrError;

        //for report validation
        public bool samplesConsistent = true;
        public List<bool> userAlertLimitsExceeded = new List<bool>();
        public List<bool> userActionLimitsExceeded = new List<bool>();
        public TimeSpan? utcOffset;

        public ReportData()
        {
        }
    }
}
