using System.Collections.Generic;
using System.Linq;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// Concentration at one standard cut point, over all samples and per sample location. A
    /// sample counts only when its recipe has an enabled channel of exactly the cut point size;
    /// its cumulative count is taken per m³. Location volumes are kept in m³, or in ft³ when not
    /// metric.
    /// </summary>
    public class StandardsChannelStatistics : ChannelStatisticsWholePopulation
    {
        private readonly bool metric;
        private readonly List<StandardsLocationStatistics> standardsLocationStatistics = new List<StandardsLocationStatistics>();

        public StandardsChannelStatistics(decimal cutPointSizeMicrometres, bool metric) : base(cutPointSizeMicrometres)
        {
            this.metric = metric;
        }

        /// <summary>One entry per location, in the order the locations were first sampled.</summary>
        public List<StandardsLocationStatistics> StandardsLocationStatistics
        {
            get { return this.standardsLocationStatistics; }
        }

        /// <summary>Fewest samples at any location, or int.MaxValue before any sample counts.</summary>
        public int MinSamplesPerZoneLocation
        {
            get
            {
                if (this.standardsLocationStatistics.Count == 0)
                {
                    return int.MaxValue;
                }

                return this.standardsLocationStatistics.Min(location => location.Count);
            }
        }

        public void Accumulate(Sample sample)
        {
            var record = sample.SampleRecord;
            var channels = record.HeaderData.SelectedRecipe.Channels;
            int channelIndex = channels.FindIndex(
                channel => channel.Enabled && channel.ChannelSize == (int)(CutPointSizeMicrometres * 1000));
            if (channelIndex < 0)
            {
                return;
            }

            StandardsLocationStatistics location =
                this.standardsLocationStatistics.FirstOrDefault(l => l.Location == record.SelectedLocation);
            if (location == null)
            {
                location = new StandardsLocationStatistics(record.SelectedLocation);
                location.Zero();
                this.standardsLocationStatistics.Add(location);
            }

            decimal concentration = MeasurementUtility.GetDisplayData(
                DisplayCountUnits.DisplayCountM3,
                UnitMeasureType.Cumulative,
                record.sampleCounts[channelIndex],
                0,
                (double)sample.VolumeLitres);
            base.Accumulate(concentration);
            location.Accumulate(concentration);
            location.AccumulateTime(record.HeaderData.SelectedRecipe.GetSampleTime(record.HeaderData.Status));
            location.AccumulateVolume((decimal)VolumeCalculator.ConvertVolumeLiterToUnit(
                (double)sample.VolumeLitres,
                this.metric ? VolumeDisplayUnits.M3 : VolumeDisplayUnits.Ft3));
        }
    }
}
