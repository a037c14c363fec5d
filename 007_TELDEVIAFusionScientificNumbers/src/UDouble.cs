using Newtonsoft.Json;
using System;
using System.Text;

namespace TELDEVIA.Fusion.ScientificNumbers
{
    /// <summary>
    /// Uncertainty Double
    /// A scientific number that stores units with a value and a standard deviation based on the precision of the value. It has an
    /// accuracy of 16 decimals. Formatting the string will round off the value based on the standard deviation
    /// </summary>
    public class UDouble
    {
        /// <summary>
        /// The main value to be stored with no formatting.
        /// </summary>
        private double _value = 0.0;

        private int _digitBeforeDecimalPlace = 0;
        private int _digitsAfterDecimalPlace = 0;
        private double _standardDeviation = 0.0;

        /// <summary>
        /// Returns a forated value based on the standard deviation. The more precision that is needed, the less accurate the value becomes
        /// </summary>
        public double Value
        {
            get
            {
                // With a standard deviation below ZeroThreshold the value is returned unrounded,
                // because there is no precision to round to.
                if (_standardDeviation < ZeroThreshold)
                {
                    return this._value;
                }
                else if (_standardDeviation <= 1)
                {
                    // round the value using the rounding method
                    int digitAfterPeriod = this._digitsAfterDecimalPlace;
                    // Rounds to the first significant decimal of the standard deviation. For
                    // example, a std of 0.05 gives 2 digits, so 3.14159 becomes 3.14.
                    return Math.Round(_value, digitAfterPeriod, MidpointRounding.AwayFromZero);
                }
                else if (_standardDeviation > 1)
                {
                    int digits = this._digitBeforeDecimalPlace;
                    // Rounds to the power of ten of the standard deviation. For example, a std of
                    // 250 gives 2 digits, so 12345 becomes round(123.45) * 100 = 12300.
                    return Math.Round(this._value / Math.Pow(10.0, digits), 0, MidpointRounding.AwayFromZero) * Math.Pow(10.0, digits);
                }
                else
                {
                    return _value;
                }
            }
            // Stores the value raw. Rounding happens only when it is read, so the order in which
            // Value and StandardDeviation are set does not matter.
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Gets or sets the raw value without any formatting. Only use this property if trying to keep the value unformatted, otherwise use the Value property
        /// </summary>
        public double ValueRaw
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is UDouble other)
            {
                // Compares the rounded Value, not ValueRaw, within a 0.0001 tolerance. Two raw
                // values that round alike therefore count as equal.
                if (Math.Abs(other.Value - Value) < 0.0001 && Math.Abs(other.StandardDeviation - StandardDeviation) < 0.0001 && Units.Equals(other.Units))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Only the units, since Equals matches values within a tolerance.
            return Units == null ? 0 : Units.GetHashCode();
        }

        /// <summary>
        /// Counts the integer digits past the first in the standard deviation. For example, 250
        /// gives 2 and 9.9 gives 0. Called only from the StandardDeviation setter for values above
        /// 1.
        /// </summary>
        private void SetDigitsBeforeDecimalPlace()
        {
            double digitTest = this._standardDeviation;
            int count = 0;
            while (digitTest / 10 >= 1)
            {
                count++;
                digitTest /= 10.0;
            }

            this._digitBeforeDecimalPlace = count;
        }

        /// <summary>
        /// Counts the decimal shifts needed to bring the standard deviation up to at least 1. For
        /// example, 0.05 gives 2 and 1.0 gives 0. Called only for values above ZeroThreshold, since
        /// the loop needs a positive value to end.
        /// </summary>
        private void SetDigitsAfterDecimalPlace()
        {
            double digitTest = this._standardDeviation;
            int count = 0;
            while (digitTest < 1)
            {
                count++;
                digitTest *= 10.0;
            }

            this._digitsAfterDecimalPlace = count;
        }

        /// <summary>
        /// The minimum format for the ToString output, used when the standard deviation is zero. Default is 0.0####.
        /// Otherwise GetFormat() derives the format from the standard deviation. It is not recomended to change this as the formatting will handle itself
        /// </summary>
        public string MinFormat { get; set; } = "0.0####";

        /// <summary>
        /// Any standard deviation below 1e-14 is treated as zero and disables rounding.
        /// </summary>
        public double ZeroThreshold = Math.Pow(10.0, -1.0 * 14.0);

        /// <summary>
        /// The maxinum num of digits to be displayed when formatting (ToString()). This number avgers formatting/computing speeds with rendering on the display.
        /// Default number is 8. Setting number higher will render slower more accurate values
        /// </summary>
        public int MaxNumberOfDispayCharacters { get; set; } = 8;

        /// <summary>
        /// Gets set the standard deviation of the value based on the precision(digits after the decimal point) of the original value. Increasing the standard deviation will round the value off to reflect the 
        /// updated standard deviation
        /// </summary>
        public double StandardDeviation
        {
            get
            {
                return this._standardDeviation;
            }
            set
            {
                this._standardDeviation = value;
                // Below ZeroThreshold neither digit field is updated, and the value is stored
                // unrounded.
                if (ZeroThreshold < value && value <= 1)
                {
                    this.SetDigitsAfterDecimalPlace();
                    int digits = this._digitsAfterDecimalPlace;
                    // Keeps one significant digit. For example, 0.034 gives 2 digits and is stored
                    // as 0.03.
                    this._standardDeviation = Math.Round(value, digits, MidpointRounding.AwayFromZero); // round to the number of digits that are accurate
                }
                else if (value > 1)
                {
                    SetDigitsBeforeDecimalPlace();
                    int digits = this._digitBeforeDecimalPlace;
                    double x = value / Math.Pow(10.0, digits);
                    // Keeps one significant digit above 1. For example, 340 gives 2 digits, so
                    // round(3.4) * 100 = 300.
                    this._standardDeviation = Math.Round(x, 0, MidpointRounding.AwayFromZero) * Math.Pow(10.0, digits);
                }
            }
        }

        public UnitContainer Units { get; set; } = new UnitContainer();

        [JsonConstructor]
        public UDouble()
        {
        }

        public UDouble(double value, double standardDeviation)
        {
            // The constructors set StandardDeviation through its setter so that the digit counts
            // used by Value and GetFormat are computed.
            StandardDeviation = standardDeviation;
            Value = value;
        }

        public UDouble(double value, double standardDeviation, string numeratorUnit)
        {
            StandardDeviation = standardDeviation;
            Value = value;
            Units.Unit = numeratorUnit;
        }

        public UDouble(double value, double standardDeviation, UnitContainer unit)
        {
            StandardDeviation = standardDeviation;
            Value = value;
            Units = unit;
        }
        /// <summary>
        /// Convert this value to a new unit. E.G. Convert CM to Meters.
        /// </summary>
        public UDouble ConvertTo(string newUnits)
        {
            // Slot 1 converts zero so that an offset can be removed from the standard deviation.
            // For f(x) = x + 273.15 and std 0.5, the result is 273.65 - 273.15 = 0.5. The value
            // itself keeps the offset.
            var values = new System.Collections.Generic.List<double>() { ValueRaw, 0, StandardDeviation };
            if (Units.TryConvertTo(newUnits, values))
            {
                return new UDouble(values[0], values[2] - values[1], newUnits);
            }
            // When no conversion exists, a copy in the current units is returned instead of
            // failing.
            return new UDouble(ValueRaw, StandardDeviation, Units.ToString());
        }
        /// <summary>
        /// Convert this value to a new unit. E.G. Convert CM to Meters.
        /// </summary>
        public UDouble ConvertTo(UnitContainer newUnits)
        {
            var values = new System.Collections.Generic.List<double>() { ValueRaw, 0, StandardDeviation };
            if (Units.TryConvertTo(newUnits, values))
            {
                return new UDouble(values[0], values[2] - values[1], newUnits);
            }
            // When no conversion exists, the copy shares this UnitContainer instance rather than a
            // new one.
            return new UDouble(ValueRaw, StandardDeviation, Units);
        }

        public string GetFormat()
        {
            // With zero precision, MinFormat is used.
            bool isStdZero = this._standardDeviation < ZeroThreshold;
            if (isStdZero)
            {
                return MinFormat;
            }

            if (this._standardDeviation < 1)
            {
                int digitAfter = this._digitsAfterDecimalPlace;
                // Capped at MaxNumberOfDispayCharacters - 1 decimals, leaving room for the leading
                // "0". For example, a std of 0.05 gives "0.00".
                digitAfter = digitAfter > MaxNumberOfDispayCharacters - 1 ? MaxNumberOfDispayCharacters - 1 : digitAfter;

                StringBuilder format = new StringBuilder("0");

                if (digitAfter > 0)
                {
                    format.Append(".");
                }
                for (int i = 0; i < digitAfter; i++)
                {
                    format.Append("0");
                }

                return format.ToString();
            }
            else
            {
                // A std of exactly 1 lands here with 0 digits and gives "0". A std of 250 gives
                // "##0".
                int digitBefore = this._digitBeforeDecimalPlace;
                digitBefore = digitBefore > MaxNumberOfDispayCharacters ? MaxNumberOfDispayCharacters : digitBefore;

                StringBuilder format = new StringBuilder();
                for (int i = 0; i < digitBefore; i++)
                {
                    format.Append("#");
                }

                format.Insert(format.Length, "0");
                return format.ToString();
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            string formatStr = this.GetFormat();

            // Snaps the raw value to the nearest multiple of the standard deviation. For example,
            // 3.14159 with std 0.05 gives 63 * 0.05 = 3.15. When std is zero the quotient is not
            // finite, and the result of the cast is ignored by the StandardDeviation > 0 check
            // below.
            int divisionStd = (int)Math.Round(ValueRaw / StandardDeviation, MidpointRounding.AwayFromZero);
            if (StandardDeviation > 0 && divisionStd != int.MinValue && divisionStd != int.MaxValue)
            {
                double stdVal = divisionStd * StandardDeviation;
                sb.Append(stdVal.ToString(formatStr));
            }
            else
            {
                sb.Append(Value.ToString(formatStr));
            }

            StringBuilder format = new StringBuilder();

            double v = Value;

            // Only values at or above ZeroThreshold are considered for scientific notation.
            // Negative values and zero always keep the fixed format.
            if (v >= ZeroThreshold)
            {
                if (v > 1.0)
                {
                    int numBeforeDec = _standardDeviation > 1 ? _digitBeforeDecimalPlace : 0;

                    int digits = 0;
                    // Counts the decimal exponent. For example, 1.23e10 gives digits 10 and v =
                    // 1.23.
                    while (v >= 10.0)
                    {
                        v /= 10.0;
                        digits++;
                    }

                    int maxDigitsBefore = digits - numBeforeDec;

                    // Scientific notation replaces the fixed output only when the exponent exceeds
                    // MaxNumberOfDispayCharacters.
                    if (digits > MaxNumberOfDispayCharacters)
                    {
                        // The mantissa shows only the digits above the precision. For example, an
                        // exponent of 10 with a std of 1e6 (6 digits) gives 4 digits, "0.000", so
                        // the output is "1.230E10".
                        int digits1 = maxDigitsBefore > MaxNumberOfDispayCharacters ? MaxNumberOfDispayCharacters : maxDigitsBefore;

                        format.Append("0.");
                        for (int i = 0; i < digits1 - 1; i++)
                        {
                            format.Append(0);
                        }

                        sb.Clear();
                        sb.Append(v.ToString(format.ToString()) + "E" + digits.ToString());
                    }
                }
                else if (v < 1.0)
                {
                    int digits = 0;
                    while (v < 1.0)
                    {
                        v *= 10.0;
                        digits++;
                    }

                    // Switches to notation only past MaxNumberOfDispayCharacters leading decimal
                    // shifts. The mantissa width is the precision digits minus the exponent.
                    if (digits > MaxNumberOfDispayCharacters)
                    {
                        int maxDigitAfter = _digitsAfterDecimalPlace - digits;
                        int dispDigits = maxDigitAfter > MaxNumberOfDispayCharacters ? MaxNumberOfDispayCharacters : maxDigitAfter;
                        format.Append("0.");
                        for (int i = 0; i < dispDigits - 1; i++)
                        {
                            format.Append(0);
                        }

                        // Keeps the mantissa below 10 by moving one place back into the exponent.
                        if (v > 9.999)
                        {
                            v /= 10.0;
                            digits--;
                        }

                        sb.Clear();
                        sb.Append(v.ToString(format.ToString()) + "E-" + digits.ToString());
                    }
                }
            }

            sb.Append(" ");
            sb.Append(Units);
            // Trim drops the trailing space when Units prints as null or empty.
            return sb.ToString().Trim();
        }


        /// <summary>
        /// Overides ToString. Adds the option to include the standard deviation deviation
        /// </summary>
        /// <param name="showUnits">Useful if just wanting to show the value and standard deviation without the units</param>
        /// <param name="showStd">Useful for showing the standard deviation</param>
        public string ToString(bool showUnits, bool showStd = false)
        {
            string strFormat = this.GetFormat();

            StringBuilder sb = new StringBuilder();

            sb.Append(Value.ToString(strFormat));

            if (showStd)
            {
                sb.Append(" ± ");
                // The standard deviation uses the same format as the value, so both show the same
                // number of decimals.
                sb.Append(StandardDeviation.ToString(this.GetFormat()));
            }

            if (showUnits)
            {
                sb.Append(" ");
                sb.Append(Units);
            }

            return sb.ToString().Trim();
        }
    }
}
