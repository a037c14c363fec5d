using System;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// Running statistics of the values passed to Accumulate: count, total, mean, minimum,
    /// maximum, variance, standard deviation and standard error. The subclasses decide whether
    /// the values are the whole population (variance over n) or a sample of it (over n - 1).
    /// </summary>
    public abstract class Statistics
    {
        private int count;
        private decimal total;
        private decimal totalOfSquares;
        private decimal minimum;
        private decimal maximum;

        protected Statistics()
        {
            this.minimum = decimal.MaxValue;
            this.maximum = decimal.MinValue;
        }

        /// <summary>Divisor of the sum of squared deviations: n or n - 1.</summary>
        protected abstract int VarianceDivisor { get; }

        public int Count
        {
            get { return this.count; }
        }

        public decimal Total
        {
            get { return this.total; }
        }

        /// <summary>0 until a value is accumulated.</summary>
        public decimal Mean
        {
            get { return this.count == 0 ? 0m : this.total / this.count; }
        }

        public decimal Minimum
        {
            get { return this.count == 0 ? 0m : this.minimum; }
        }

        public decimal Maximum
        {
            get { return this.count == 0 ? 0m : this.maximum; }
        }

        /// <summary>0 while there are too few values for the divisor.</summary>
        public decimal StandardVariance
        {
            get
            {
                if (this.count == 0 || VarianceDivisor <= 0)
                {
                    return 0m;
                }

                // Sum of squared deviations from the mean: sum(x²) - (sum x)² / n.
                decimal squaredDeviations = this.totalOfSquares - this.total * this.total / this.count;
                return Math.Max(0m, squaredDeviations / VarianceDivisor);
            }
        }

        public decimal StandardDeviation
        {
            get { return (decimal)Math.Sqrt((double)StandardVariance); }
        }

        /// <summary>Standard deviation of the mean: SD / √n.</summary>
        public decimal StandardError
        {
            get { return this.count == 0 ? 0m : StandardDeviation / (decimal)Math.Sqrt(this.count); }
        }

        public void Accumulate(decimal value)
        {
            this.count++;
            this.total += value;
            this.totalOfSquares += value * value;
            if (value < this.minimum) this.minimum = value;
            if (value > this.maximum) this.maximum = value;
        }

        // This method resets all variables: mean, sd, max, min, total
        public virtual void Zero()
        {
            this.count = 0;
            this.total = 0m;
            this.totalOfSquares = 0m;
            this.minimum = decimal.MaxValue;
            this.maximum = decimal.MinValue;
        }
    }

    /// <summary>Statistics of a whole population: the variance divides by n.</summary>
    public class StatisticsWholePopulation : Statistics
    {
        public StatisticsWholePopulation() : base()
        {
        }

        protected override int VarianceDivisor
        {
            get { return Count; }
        }
    }

    /// <summary>Statistics of a sample of a population: the variance divides by n - 1.</summary>
    public class StatisticsPartialPopulation : Statistics
    {
        public StatisticsPartialPopulation() : base()
        {
        }

        protected override int VarianceDivisor
        {
            get { return Count - 1; }
        }
    }
}
