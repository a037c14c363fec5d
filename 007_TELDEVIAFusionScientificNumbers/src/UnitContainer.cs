/*
 * Holds one unit as a string and converts numbers between units. Equality and hashing use only
 * that string, compared exactly. TryConvertTo asks UnitConversionTable for a converter from this
 * unit to the target. When one exists, it overwrites each element of the caller's list with its
 * converted value and returns true; otherwise the list is left unchanged and false is returned.
 * The obsolete members only set Unit or forward to Factory.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.ScientificNumbers.Conversions;

namespace TELDEVIA.Fusion.ScientificNumbers
{
    [Serializable]
    public class UnitContainer
    {
        public string Unit { get; set; }


        [JsonConstructor]
        public UnitContainer()
        {
        }

        public UnitContainer( string numeratorUnit )
        {
            this.Unit = numeratorUnit;
        }

        [Obsolete( "This property is obsolete. Use Factory(string units) or UnitContainer(string units) instead." )]
        public void AddUnit( string unit )
        {
            Unit = unit;
        }

        public override bool Equals( object obj )
        {
            // The exact type check means an instance of a derived type never equals a plain
            // UnitContainer, even when both hold the same unit.
            if( obj == null || this.GetType() != obj.GetType() ) { return false; }

            UnitContainer u2 = ( UnitContainer )obj;

            return u2.Unit == Unit;
        }

        public override int GetHashCode()
        {
            return Unit == null ? 0 : Unit.GetHashCode();
        }

        public bool TryConvertTo( string newUnits, List<double> values )
        {
            return this.TryConvertTo( new UnitContainer( newUnits ), values );
        }

        [Obsolete( "This property is obsolete. Use Factory(string units) or UnitContainer(string units) instead." )]
        public static UnitContainer ParseString( string units )
        {
            return Factory( units );
        }

        public static UnitContainer Factory( string units )
        {
            return new UnitContainer( units );
        }

        public bool TryConvertTo( UnitContainer newUnits, List<double> values )
        {
            IUnitConverter converter = UnitConversionTable.LookUpConversion( this, newUnits );

            if( converter != null )
            {
                for( int i = 0; i < values.Count; i++ )
                {
                    // Conversion happens in place, so the results come back in the caller's own
                    // list rather than a new one.
                    values[i] = converter.ConvertFunction( values[i] );
                }
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            return Unit;
        }
    }
}
