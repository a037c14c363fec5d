/*
 * Builds per-channel statistics for one location from its group of samples. The constructor sizes
 * the channel array from the first sample's recipe and creates statistics only for enabled
 * channels. It then feeds each sample's display value for every such channel, in the given units
 * and volume. The location is flagged if any sample reports a non-zero status.
 */
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// Statistics of the samples taken at one location, one entry per channel of the first
    /// sample's recipe; disabled channels have no entry (null).
    /// </summary>
    public class LocationSummaryStats
    {
        public LocationSummaryStats(
            string location,
            IGrouping<string, ISample> samples,
            DisplayCountUnits units,
            UnitMeasureType type,
            double volumeInLiters)
        {
            Location = location;
            List<ISample> sampleList = samples.ToList();
            // The recipe is read from the first sample only, so the grouping must not be empty,
            // and later samples must have at least as many counts as this recipe has channels.
            var channels = sampleList[0].SampleRecord.HeaderData.SelectedRecipe.Channels;
            Channels = new ChannelStatistics[channels.Count];
            for (int i = 0; i < channels.Count; i++)
            {
                if (channels[i].Enabled)
                {
                    // ChannelSize is divided by 1000, so a size of 500 gives 0.5; the sample count
                    // is passed so each channel can hold one value per sample.
                    Channels[i] = new ChannelStatistics((decimal)channels[i].ChannelSize / 1000, false, sampleList.Count);
                }
            }

            for (int sampleIndex = 0; sampleIndex < sampleList.Count; sampleIndex++)
            {
                var record = sampleList[sampleIndex].SampleRecord;
                // Any instrument status other than 0 (OK) marks the location.
                if (record.sampleStatus != 0)
                {
                    InstrumentError = true;
                }

                // Differential counts are computed once per sample and indexed by the same channel
                // position as sampleCounts.
                List<uint> differential = MeasurementUtility.GetDifferentialRawCounts(record.sampleCounts);
                for (int i = 0; i < Channels.Length; i++)
                {
                    if (Channels[i] != null)
                    {
                        Channels[i].Accumulate(
                            sampleIndex,
                            MeasurementUtility.GetDisplayData(units, type, record.sampleCounts[i], differential[i], volumeInLiters));
                    }
                }
            }
        }

        public string Location { get; }

        public bool InstrumentError { get; }

        public ChannelStatistics[] Channels { get; }
    }
}
