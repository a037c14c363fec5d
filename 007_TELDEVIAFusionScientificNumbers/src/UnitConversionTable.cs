/*
 * Keeps one process-wide registry of converters keyed "old_new". It is filled from per-quantity
 * definition lists whose entries each scale a value in their unit into the list's first, identity
 * unit. CalculateAllUnitConversions turns a list into converters for every ordered pair, using the
 * entries' results at 1. Temperature, whose formulas carry offsets, is registered from explicit
 * pairwise converters instead. The static constructor only builds the Options lists, so lookups
 * fail until AddAllConversions or an Add method has run. Add methods replace definitions by unit
 * string and edit the shared static lists in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.ScientificNumbers.Conversions;

namespace TELDEVIA.Fusion.ScientificNumbers
{
    public static class UnitConversionTable
    {


        /// <summary>
        /// When true, LookUpConversion throws System.Exception for an unregistered pair; when false
        /// it returns null instead. IsConvertible ignores this flag.
        /// </summary>
        public static bool ThrowErrorOnException { get; set; } = true;


        /// <summary>
        /// Yields one option per definition, in list order, built from its unit string; a null list
        /// makes Select throw.
        /// </summary>
        public static List<UnitContainer> MakeOptions (List<ConversionDefinition> conv)
        {
            return conv.Select (p => new UnitContainer (p.UnitStr)).ToList ();
        }
        /// <summary>
        /// Builds options straight from unit strings, for quantities such as temperature that have
        /// no definition list.
        /// </summary>
        public static List<UnitContainer> MakeOptions (params string[] unitStrs)
        {
            return unitStrs.Select (s => new UnitContainer (s)).ToList ();
        }
        /// <summary>
        /// These lists are snapshots made once in the static constructor, so later Add calls that
        /// replace or add definitions do not change them.
        /// </summary>
        public static List<UnitContainer> PressureOptions { get; set; }
        public static List<UnitContainer> FrequencyOptions { get; set; }
        public static List<UnitContainer> HumidityOptions { get; set; }
        public static List<UnitContainer> LeakRateOptions { get; set; }
        public static List<UnitContainer> TimeOptions { get; set; }
        public static List<UnitContainer> ConcentrationOptions { get; set; }
        public static List<UnitContainer> FlowRateOptions { get; set; }
        public static List<UnitContainer> VolumeOptions { get; set; }
        public static List<UnitContainer> VolumePerPressureOptions { get; set; }
        public static List<UnitContainer> TemperatureOptions { get; set; }

        /// <summary>
        /// Static field initializers run before this body even though they appear below it, so the
        /// definition lists are already filled here. Temperature options come from literal strings
        /// because its conversions are IUnitConverter objects, and MakeOptions has no overload for
        /// those.
        /// </summary>
        static UnitConversionTable ()
        {
            PressureOptions = MakeOptions (PressureConversions);
            FrequencyOptions = MakeOptions (FrequencyConversions);
            HumidityOptions = MakeOptions (HumidityConversions);
            TimeOptions = MakeOptions (TimeConversions);
            ConcentrationOptions = MakeOptions (ConcentrationConversions);
            FlowRateOptions = MakeOptions (FlowRateConversions);
            VolumeOptions = MakeOptions (VolumeConversions);
            VolumePerPressureOptions = MakeOptions (VolumePerPressureConversions);
            TemperatureOptions = MakeOptions ("°C", Unit_degreesK, Unit_degreesF);
            LeakRateOptions = MakeOptions (LeakRateConversions);
        }


        /// <summary>
        /// Each constant equals the unit string of the identity first entry in the matching
        /// definition list, which is the unit that every factor in that list converts into.
        /// TemperatureSystemUnits matches the °C options entry.
        /// </summary>
        public const string PressureSystemUnits = "cmH2O";
        public const string LeakRateSystemUnits = "cmH2O/s";
        public const string HumiditySystemUnits = "%RH";
        public const string TimeSystemUnits = "ms";
        public const string ConcentrationSystemUnits = "ppb";
        public const string FlowRateSystemUnits = "L/min";
        public const string VolumeSystemUnits = "L";
        public const string VolumePerPressureSystemUnits = "L/cmH2O";
        public const string TemperatureSystemUnits = "°C";
        public const string FrequencySystemUnits = "Hz";

        /// <summary>
        /// Returns a fresh list on every call, holding all nine ordered pairs of °C, °F and °K with
        /// self-maps, so nothing is derived. Example: 100 °C to °F gives 100 * 1.8 + 32 = 212. In
        /// (value - 273.15) * 9/5 the multiply runs first, so 9/5 is not integer-divided down to 1.
        /// </summary>
        private static List<IUnitConverter> TemperatureConversions ()
        {
            return new List<IUnitConverter>()
            {
                new UnitConverter ("°C","°C",value => value),
                new UnitConverter (Unit_degreesF, Unit_degreesF, value => value),
                new UnitConverter (Unit_degreesK, Unit_degreesK, value => value),

                new UnitConverter ("°C", Unit_degreesK, value => value * 1 + 273.15),
                new UnitConverter ( Unit_degreesK, "°C", value => (value - 273.15) / 1),

                new UnitConverter ("°C", Unit_degreesF, value => value * 1.8 + 32),
                new UnitConverter ( Unit_degreesF, "°C", value => (value - 32) / 1.8),

                new UnitConverter (Unit_degreesK, Unit_degreesF, value => (value - 273.15) * 9/5 + 32),
                new UnitConverter (Unit_degreesF, Unit_degreesK, value => (value - 32) * 5/9 + 273.15),
            };
        }


        /// <summary>
        /// Keys compare these strings exactly and case-sensitively, so Unit_degreesC and the "°C"
        /// literals used elsewhere must stay identical for their keys to meet.
        /// </summary>
        public const string 
            Unit_ppm = "ppm",
            Unit_ppb = "ppb",
            Unit_mg = "mg",
            Unit_microGram = "µg",
            Unit_degreesC = "°C",
            Unit_degreesK = "°K",
            Unit_degreesF = "°F",
            Unit_inHg = "inHg",
            Unit_inH2O = "inH2O",
            Unit_hPa = "hPa",
            Unit_kPa = "kPa",
            Unit_Pa = "Pa",
            Unit_mmHg = "mmHg",
            Unit_cmH2O = "cmH2O",
            Unit_PSI = "PSI",
            Unit_mbar = "mbar",
            Unit_atm = "atm",
            Unit_bar = "bar",
            Unit_inHg_s = "inHg/s",
            Unit_inH2O_s = "inH2O/s",
            Unit_hPa_s = "hPa/s",
            Unit_kPa_s = "kPa/s",
            Unit_Pa_s = "Pa/s",
            Unit_mmHg_s = "mmHg/s",
            Unit_cmH2O_s = "cmH2O/s",
            Unit_PSI_s = "PSI/s",
            Unit_mbar_s = "mbar/s",
            Unit_atm_s = "atm/s",
            Unit_bar_s = "bar/s",
            Unit_ms = "ms",
            Unit_s = "s",
            Unit_min = "min",
            Unit_L_min = "L/min",
            Unit_mL_min = "mL/min",
            Unit_mL_s = "mL/s",
            Unit_L_s = "L/s",
            Unit_L = "L",
            Unit_mL = "mL",
            Unit_L_cmH2O = "L/cmH2O",
            Unit_mL_cmH2O = "mL/cmH2O",
            Unit_L_mbar = "L/mbar",
            Unit_mL_mbar = "mL/mbar",
            Unit_percentRelativeHumidity = "%RH",
            Unit_nHz = "nHz",
            Unit_uHz = "µHz",
            Unit_mHz = "mHz",
            Unit_Hz = "Hz",
            Unit_KHz = "KHz",
            Unit_MHz = "MHz",
            Unit_GHz = "GHz";

        public const string
            Unit_cycles_per_min = "1/min";
        
        /// <summary>
        /// Each definition maps one value in its unit into the list's first, identity unit. Only
        /// its result at 1 is ever used, so every function in these lists has to be a pure scale
        /// factor.
        /// </summary>
        public static List<ConversionDefinition> HumidityConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("%RH", value => value),
        };

        /// <summary>
        /// The converter from unit A to unit B uses factorA / factorB. For example, kPa to Pa gives
        /// 10.1974428892 / .0101974428892 = 1000.
        /// </summary>
        public static List<ConversionDefinition> PressureConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("cmH2O", value => value),
            new ConversionDefinition ("inHg", value => value * 34.5316),
            new ConversionDefinition ("inH2O", value => value * 2.53746),
            new ConversionDefinition ("hPa", value => value * 1.01974428892),
            new ConversionDefinition ("Pa", value => value * .0101974428892),
            new ConversionDefinition ("kPa", value => value * 10.1974428892),
            new ConversionDefinition ("mmHg", value => value * 1.35951 ),
            new ConversionDefinition ("PSI", value => value * 70.30717203461926 ),
            new ConversionDefinition ("mbar", value => value * 1.019716212977928 ),
            new ConversionDefinition ("atm", value => value * 1033.23 ),
            new ConversionDefinition ("bar", value => value * 1019.716212977928 ),
        };

        /// <summary>
        /// These are the same factors as pressure, but on the per-second unit strings, so leak
        /// rates and pressures sit under different keys and never convert into one another.
        /// </summary>
        public static List<ConversionDefinition> LeakRateConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("cmH2O/s", value => value),
            new ConversionDefinition (Unit_inHg_s, value => value * 34.5316),
            new ConversionDefinition (Unit_inH2O_s, value => value * 2.53746),
            new ConversionDefinition (Unit_hPa_s, value => value * 1.01974428892),
            new ConversionDefinition (Unit_Pa_s, value => value * .0101974428892),
            new ConversionDefinition (Unit_kPa_s, value => value * 10.1974428892),
            new ConversionDefinition (Unit_mmHg_s, value => value * 1.35951 ),
            new ConversionDefinition (Unit_PSI_s, value => value * 70.30717203461926 ),
            new ConversionDefinition (Unit_mbar_s, value => value * 1.019716212977928 ),
            new ConversionDefinition (Unit_atm_s, value => value * 1033.23 ),
            new ConversionDefinition (Unit_bar_s, value => value * 1019.716212977928 ),
        };

        /// <summary>
        /// Example: min to s gives 60000 / 1000 = 60, and s to min gives 1000 / 60000, so 90 s
        /// becomes 1.5 min.
        /// </summary>
        public static List<ConversionDefinition> TimeConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("ms", value => value),
            new ConversionDefinition ("s", value => value * 1000),
            new ConversionDefinition ("min", value => value * 60000),
        };

        /// <summary>
        /// No options list is built for this list or for ParticleMassConversions; they are only
        /// registered through AddAllConversions or their own Add methods.
        /// </summary>
        public static List<ConversionDefinition> ParticleConcentrationConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("#/dL", value => value),
            new ConversionDefinition ("#/cm³", value => value * 100),
        };

        /// <summary>
        /// ppm to ppb multiplies by 1000 / 1 = 1000, and ppb to ppm multiplies by 1 / 1000.
        /// </summary>
        public static List<ConversionDefinition> ConcentrationConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ( "ppb", value => value),
            new ConversionDefinition (Unit_ppm , value => value * 1000),
        };

        public static List<ConversionDefinition> ParticleMassConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ( "µg/m³", value => value),
            new ConversionDefinition ("mg/m³" , value => value * 1000),
        };

        /// <summary>
        /// Example: 10 mL/s becomes 10 * .06 = 0.6 L/min, and L/s to mL/s gives 60 / .06 = 1000.
        /// </summary>
        public static List<ConversionDefinition> FlowRateConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ( "L/min", value => value),
            new ConversionDefinition (Unit_mL_min, value => value * .001),
            new ConversionDefinition (Unit_mL_s, value => value * .06),
            new ConversionDefinition (Unit_L_s, value => value * 60),
        };

        public static List<ConversionDefinition> VolumeConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("L", value => value),
            new ConversionDefinition (Unit_mL, value => value * .001),
        };

        /// <summary>
        /// Example: 2 L/mbar to mL/mbar uses .980665 / .000980665 = 1000, giving 2000.
        /// </summary>
        public static List<ConversionDefinition> VolumePerPressureConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("L/cmH2O", value => value),
            new ConversionDefinition (Unit_mL_cmH2O, value => value * .001),
            new ConversionDefinition (Unit_L_mbar, value => value * .980665),
            new ConversionDefinition (Unit_mL_mbar, value => value * .000980665),
        };

        /// <summary>
        /// Factors give Hz per one source unit. The nHz, µHz and mHz entries scale down, while KHz,
        /// MHz and GHz scale up.
        /// </summary>
        private static readonly List<ConversionDefinition> FrequencyConversions = new List<ConversionDefinition>()
        {
            new ConversionDefinition ("Hz", value => value),
            new ConversionDefinition (Unit_nHz, value => value * 1e-9),
            new ConversionDefinition (Unit_uHz, value => value * 1e-6),
            new ConversionDefinition (Unit_mHz, value => value * 1e-3),
            new ConversionDefinition (Unit_KHz,value => value * 1e3),
            new ConversionDefinition (Unit_MHz,value => value * 1e6),
            new ConversionDefinition (Unit_GHz, value => value * 1e9),
            new ConversionDefinition (Unit_cycles_per_min, value => value / 60),
        };

        /// <summary>
        /// Registry shared by all Add and lookup methods, keyed "old_new". A later registration
        /// under the same key replaces the earlier one, and no shown method removes entries.
        /// </summary>
        private static readonly Dictionary<string, IUnitConverter> _activeConverters = new Dictionary<string, IUnitConverter>();

        /// <summary>
        /// Later writes win only where keys collide, and the shown lists share no unit strings.
        /// Calling this again rebuilds from the static lists, which keep any definitions merged in
        /// earlier.
        /// </summary>
        public static void AddAllConversions ()
        {
            AddTemperature ();
            AddHumidity ();
            AddConcentration ();
            AddMassConcentration ();
            AddParticleConcentration ();
            AddPressure ();
            AddTime ();
            AddFlowRate ();
            AddVolume ();
            AddVolumePerPressure ();
            AddFrequency ();
            AddLeakRate ();
        }

        /// <summary>
        /// Starts from an empty list, so only the supplied units are linked to each other and get
        /// no converters to units already registered; pairs with existing keys are replaced.
        /// Returns n * n, e.g. 9 for 3 units.
        /// </summary>
        public static int AddNewUnits (List<ConversionDefinition> conv)
        {
            return AddConversionDefinitions (new List<ConversionDefinition> (), conv);
        }

        /// <summary>
        /// Registers each converter as given with no derivation, so converters with offsets survive
        /// intact. The key comes from the UnitContainer string forms. Returns the list size,
        /// duplicates included.
        /// </summary>
        public static int AddNewUnalteredUnitConversions (List<IUnitConverter> conv)
        {
            foreach (var c in conv)
            {
                var key = $"{c.OldUnits}_{c.NewUnits}";
                _activeConverters[key] = c;
            }
            return conv.Count;
        }

        /// <summary>
        /// Registers the explicit temperature converters and returns 9, one per ordered pair.
        /// </summary>
        public static int AddTemperature (List<ConversionDefinition> conv = null)
        {
            return AddNewUnalteredUnitConversions (TemperatureConversions ());
        }
        /// <summary>
        /// Each quantity method passes its own static list, so any conv entries are merged into
        /// that shared list and stay there for later calls.
        /// </summary>
        public static int AddHumidity (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (HumidityConversions, conv);
        }

        public static int AddPressure (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (PressureConversions, conv);
        }

        public static int AddLeakRate (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (LeakRateConversions, conv);
        }

        public static int AddConcentration (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (ConcentrationConversions, conv);
        }

        public static int AddMassConcentration (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (ParticleMassConversions, conv);
        }

        public static int AddTime (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (TimeConversions, conv);
        }

        public static int AddParticleConcentration (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (ParticleConcentrationConversions, conv);
        }

        public static int AddFlowRate (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (FlowRateConversions, conv);
        }

        public static int AddVolume (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (VolumeConversions, conv);
        }

        public static int AddVolumePerPressure (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (VolumePerPressureConversions, conv);
        }

        public static int AddFrequency (List<ConversionDefinition> conv = null)
        {
            return AddConversionDefinitions (FrequencyConversions, conv);
        }

        /// <summary>
        /// When defined is null, only the conv entries end up registered.
        /// </summary>
        public static int AddConversionDefinitions (List<ConversionDefinition> defined,
            List<ConversionDefinition> conv = null)
        {
            if (defined == null)
                defined = new List<ConversionDefinition> ();

            if (conv == null)
                conv = new List<ConversionDefinition> ();

            // For each incoming unit, only the first existing entry with the same unit string is
            // dropped, and the new one is appended at the end; e.g. a new "PSI" definition passed
            // to AddPressure replaces the old one. Duplicate units inside conv are both kept, and
            // the later one's converters win.
            foreach (var c in conv)
            {
                var toRemove =
                    defined.FirstOrDefault (item => item.UnitStr == c.UnitStr);
                if (toRemove != null)
                    defined.Remove (toRemove);
            }

            // Edits the caller's list in place, which for the quantity methods is the static
            // definition list.
            defined.AddRange (conv);

            return CalculateAllUnitConversions (defined);
        }

        /// <summary>
        /// Builds a converter for every ordered pair, self-pairs included, so n definitions give n
        /// * n entries; 11 pressure units give 121. Each function is sampled only at 1, so any
        /// offset in a definition is lost.
        /// </summary>
        public static int CalculateAllUnitConversions (List<ConversionDefinition> conv)
        {
            var ret = 0;
            foreach (var c in conv)
            {
                foreach (var toConvert in conv)
                {
                    // The factor from c's unit to toConvert's unit is (base units per c) / (base
                    // units per toConvert). For example, PSI to cmH2O is 70.307... / 1, and cmH2O
                    // to PSI is 1 / 70.307....
                    var mult = c.ConvertFunction.Invoke (1);
                    mult /= toConvert.ConvertFunction.Invoke (1);

                    // Forces exactly 1 for a unit to itself, even when its result at 1 is zero or
                    // not finite and the division would give NaN.
                    if (c.UnitStr == toConvert.UnitStr)
                        mult = 1;

                    var key = c.UnitStr + "_" + toConvert.UnitStr;
                    // mult is declared inside the loop body, so each lambda captures its own
                    // pair's factor rather than the last one computed.
                    var convert = new UnitConverter (c.UnitStr, toConvert.UnitStr,
                        val => val * mult);
                    _activeConverters[key] = convert;
                    ret++;
                }
            }

            return ret;
        }


        /// <summary>
        /// Only exact key matches are found, with no chaining through intermediate units. A pair
        /// converts only if both units were registered in the same list or given explicitly.
        /// </summary>
        public static IUnitConverter LookUpConversion (UnitContainer oldUnits, UnitContainer newUnits)
        {
            var key = MakeKey (oldUnits, newUnits);
            if (_activeConverters.TryGetValue (key, out var ret))
                return ret;

            var msg = $"Don't know how to convert {oldUnits} to {newUnits}";

            if (ThrowErrorOnException)
                throw new Exception (msg);

            return null;
        }

        /// <summary>
        /// Uses the same key test as LookUpConversion but never throws, whatever
        /// ThrowErrorOnException is set to.
        /// </summary>
        public static bool IsConvertible (UnitContainer oldUnits, UnitContainer newUnits)
        {
            var key = MakeKey (oldUnits, newUnits);
            return _activeConverters.TryGetValue (key, out var _);
        }

        /// <summary>
        /// Depends on UnitContainer's string form, which must produce the same "old_new" text used
        /// at registration, or lookups miss.
        /// </summary>
        private static string MakeKey (UnitContainer oldUnits, UnitContainer newUnits)
        {
            return oldUnits + "_" + newUnits;
        }
    }
}
