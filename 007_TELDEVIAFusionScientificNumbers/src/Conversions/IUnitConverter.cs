/*
 * Describes a converter as a conversion function plus its source and target units.
 */
using System;

namespace TELDEVIA.Fusion.ScientificNumbers.Conversions
{
    public interface IUnitConverter
    {
        Func<double, double> ConvertFunction { get; set; }
        UnitContainer OldUnits { get; set; }
        UnitContainer NewUnits { get; set; }
    }
}
