namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// Statistics of one channel's value across a set of samples, one value per sample index.
    /// Whole-population statistics divide the variance by n, the others by n - 1. Setting the
    /// same sample index again replaces its earlier value.
    /// </summary>
    public class ChannelStatistics
    {
        private readonly decimal[] values;
        private readonly bool[] accumulated;
        private readonly Statistics statistics;

        public ChannelStatistics(decimal cutPointSizeMicrometres, bool wholePopulation, int sampleCount)
        {
            this.values = new decimal[sampleCount];
            this.accumulated = new bool[sampleCount];
            if (wholePopulation)
            {
                this.statistics = new ChannelStatisticsWholePopulation(cutPointSizeMicrometres);
            }
            else
            {
                this.statistics = new ChannelStatisticsPartialPopulation(cutPointSizeMicrometres);
            }
        }

        public void Accumulate(int sampleIndex, decimal value)
        {
            this.values[sampleIndex] = value;
            this.accumulated[sampleIndex] = true;
            this.statistics.Zero();
            for (int i = 0; i < this.values.Length; i++)
            {
                if (this.accumulated[i]) this.statistics.Accumulate(this.values[i]);
            }
        }

        public decimal Minimum
        {
            get { return this.statistics.Minimum; }
        }

        public decimal Maximum
        {
            get { return this.statistics.Maximum; }
        }

        public decimal Mean
        {
            get { return this.statistics.Mean; }
        }

        public decimal StandardDeviation
        {
            get { return this.statistics.StandardDeviation; }
        }

        public decimal StandardError
        {
            get { return this.statistics.StandardError; }
        }

        public decimal StandardVariance
        {
            get { return this.statistics.StandardVariance; }
        }

        /// <summary>Set on a location's channel when its mean reaches the action (or standard) limit.</summary>
        public bool ActionLimitExceeded { get; set; }

        /// <summary>Set on a location's channel when its mean reaches the alert limit.</summary>
        public bool AlertLimitExceeded { get; set; }
    }
}
