/*
 * Pairs a source unit, a target unit and a function that converts a value between them, forming
 * one registry entry. The parameterless form is an identity converter with empty unit containers.
 * ToString joins both units' string forms and the delegate's type name.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace TELDEVIA.Fusion.ScientificNumbers.Conversions
{

    public class UnitConverter : IUnitConverter
    {
        public Func<double, double> ConvertFunction { get; set; } = value => value;

        public UnitContainer OldUnits { get; set; } = new UnitContainer();
        public UnitContainer NewUnits { get; set; } = new UnitContainer();

        public UnitConverter()
        {

        }
        public UnitConverter(string oldUnit, string newUnit, Func<double, double> convertFunction)
        {
            OldUnits = new UnitContainer(oldUnit);
            NewUnits = new UnitContainer(newUnit);
            ConvertFunction = convertFunction;
        }



        public override string ToString()
        {
            return $"{OldUnits} {NewUnits} {ConvertFunction}";
        }
    }

}
