/*
 * Pairs a unit string with a function that maps one double to another; ToString returns only the
 * unit string, which is null if null was passed.
 */
using System;

namespace TELDEVIA.Fusion.ScientificNumbers
{
    public class ConversionDefinition
    {
        public ConversionDefinition( string unitStr, Func<double, double> convertFunction )
        {
            this.UnitStr = unitStr;
            this.ConvertFunction = convertFunction;
        }

        public string UnitStr { get; set; } = null;
        public Func<double, double> ConvertFunction { get; set; } = null;

        public override string ToString()
        {
            return UnitStr;
        }
    }
}
