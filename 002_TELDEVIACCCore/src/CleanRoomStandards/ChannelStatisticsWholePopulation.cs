/*
 * Three statistics holders built on the whole-population and partial-population statistics bases.
 * The two channel classes add only a cut-point size in micrometres, which is settable and
 * overridable and is zero unless passed to the constructor. The location class adds a location
 * name, a running total of sampling time and the smallest sample volume seen. Its Zero override
 * clears the time and volume before the base reset, so call Zero before accumulating so that the
 * volume minimum starts from decimal.MaxValue.
 */
using System;
using TELDEVIA.CC.AppHardwareInterface.Interfaces;
using TELDEVIA.CC.Core.CleanRoomStandards.Data;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public class ChannelStatisticsWholePopulation : StatisticsWholePopulation
    {
        private decimal cutPointSizeMicrometres;

        public ChannelStatisticsWholePopulation() : base()
        {
            this.cutPointSizeMicrometres = 0.0m;
        }

        public ChannelStatisticsWholePopulation(decimal cutPointSizeMicrometres) : base()
        {
            this.cutPointSizeMicrometres = cutPointSizeMicrometres;
        }

        /// <summary>
        /// Virtual, so derived classes may change how the cut point is stored or reported.
        /// </summary>
        public virtual decimal CutPointSizeMicrometres
        {
            get { return this.cutPointSizeMicrometres; }
            set { this.cutPointSizeMicrometres = value; }
        }
    }

    public class ChannelStatisticsPartialPopulation : StatisticsPartialPopulation
    {
        private decimal cutPointSizeMicrometres;

        public ChannelStatisticsPartialPopulation() : base()
        {
            this.cutPointSizeMicrometres = 0.0m;
        }

        public ChannelStatisticsPartialPopulation(decimal cutPointSizeMicrometres) : base()
        {
            this.cutPointSizeMicrometres = cutPointSizeMicrometres;
        }

        public virtual decimal CutPointSizeMicrometres
        {
            get { return this.cutPointSizeMicrometres; }
            set { this.cutPointSizeMicrometres = value; }
        }
    }

    public class StandardsLocationStatistics : StatisticsWholePopulation
    {
        private string location;
        private TimeSpan timeSpan; // total time taken to sample all locations
        private decimal volume; // minimum volume of all locations volume

        public StandardsLocationStatistics()
        {
            this.location = string.Empty;
        }

        public StandardsLocationStatistics(string location)
        {
            this.location = location;
        }

        public string Location
        {
            get { return this.location; }
            set { this.location = value; }
        }

        public TimeSpan TimeSpan
        {
            get { return this.timeSpan; }
        }

        public decimal Volume
        {
            get { return this.volume; }
        }

        /// <summary>
        /// Keeps only the smallest volume passed in. For example, after Zero, calls with 28.3, then
        /// 10, then 50 leave Volume at 10.
        /// </summary>
        public void AccumulateVolume(decimal volume)
        {
            if(volume < this.volume) this.volume = volume;
        }

        /// <summary>
        /// Adds each duration to the running total, and only Zero clears it.
        /// </summary>
        public void AccumulateTime(TimeSpan timeSpan)
        {
            this.timeSpan += timeSpan;
        }

        // This method resets all variables: mean, sd, max, min, total
        public override void Zero()
        {
            this.timeSpan = new TimeSpan();
            // Starting at the largest decimal lets the first AccumulateVolume call after Zero
            // replace it with any smaller volume.
            this.volume = decimal.MaxValue;
            base.Zero();
        }
    }

}
