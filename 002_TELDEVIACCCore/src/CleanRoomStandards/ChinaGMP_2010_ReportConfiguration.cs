/*
 * Sets up cleanroom report rules for China GMP as one shared object built on
 * StandardsReportConfiguration. The private constructor fills the base fields: two cut points (0.5
 * and 5.0 µm), classes A to D, room status and air flow lists, and sample-exclusion rules.
 * Particle limits depend on particle size, room status and class, and changing RoomStatusIndex
 * reruns the base recalculation of limits and minimum sample volumes. The number of sample
 * locations comes from a room-area table. Instance returns the shared object, and Copy builds a
 * new one from its current settings.
 */
using System;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public class ChinaGMP_2010_ReportConfiguration : StandardsReportConfiguration
    {
        // Upper room area limits (square metres) for 1 to 27 sample locations.
        private static readonly decimal[] sampleLocationAreaLimitsSquareMetres = new decimal[]
        {
            2M, 4M, 6M, 8M, 10M, 24M, 28M, 32M, 36M, 52M, 56M, 64M, 68M, 72M, 76M,
            104M, 108M, 116M, 148M, 156M, 192M, 232M, 276M, 352M, 436M, 636M, 1000M
        };

        /// <summary>
        /// Created when the class is first used; Instance returns it and Copy reads its settings.
        /// </summary>
        private static ChinaGMP_2010_ReportConfiguration instance = new ChinaGMP_2010_ReportConfiguration();

        // Only One instance of this class should be allowed.  It is a singleton.
        private ChinaGMP_2010_ReportConfiguration() : base("China GMP") // base Class constructor.
        {
            standardType = StandardType.ChinaGMP_2010;

            // Index 0 is 0.5 µm and index 1 is 5.0 µm; the size-index arrays below refer to these
            // positions.
            standardCutPointsMicrometres = new decimal[] { 0.5M, 5.0M };

            // Rows are classes A to D and columns are the cut points, so class C at 5.0 µm is
            // 2900; these match the at-rest branch of
            // ConcentrationLimitNumberOfParticlesPerVolume.
            standardConcentrationLimits = new decimal[][] // [readonly][Class]
            {
                new decimal [] { 3520M, 20M}, // A
                new decimal [] { 3520M, 29M}, // B
                new decimal [] { 352000M, 2900M}, // C
                new decimal [] { 3520000M, 29000M} // D
            };

            minimumRequiredSampleTimeForStandard = new TimeSpan(0, 1, 0); // One minute.

            // Every class requires both sizes, from cut point index 0 through index 1.
            minimumRequiredParticleSizeIndexesForClass = new int[] { 0, 0, 0, 0 };

            maximumRequiredParticleSizeIndexesForClass = new int[] { 1, 1, 1, 1 };
            minimumRequiredParticleSizesForClass = new Decimal[] { 0.5M, 0.5M, 0.5M, 0.5M };
            maximumRequiredParticleSizesForClass = new Decimal[] { 5.0M, 5.0M, 5.0M, 5.0M };

            roomStatusStrings = new String[]
            {
                "AtRest",
                "Operational",
                "AsBuilt"
            };
            airFlowStrings = new String[]
            {
                "Unidirectional",
                "Non-unidirectional"
            };
            // Set on the field rather than the property, so no recalculation runs during
            // construction.
            roomStatusIndex = RecipeStatus.InOperation;

            classLevelStrings = new String[]
            {
                "A",
                "B",
                "C",
                "D"
            };

            allClassLevelStrings = new String[]
            {
                "A",
                "B",
                "C",
                "D"
            };

            // Index 2 selects "C" as the default class.
            classLevelIndex = 2;

            metricMeasurements = true;

            allowsSampleExclusion = true;
            requiresReplacementOfExcluded = true;
            maxAllowedSamplesExcluded = 5;
            usesLargestParticleToConsider = false;
        }
        public override Boolean IsMinimumSampleTimeRequired
        {
            get
            {
                return true;
            }
        }

        public override Boolean IsValidRoomStatusAndClass(Int32 roomStatusIndex, Int32 classLevelIndex)
        {
            // Status index 1 ("Operational") with class index 3 ("D") is the one rejected pair;
            // the in-operation branches below have no case for class index 3.
            if (1 == roomStatusIndex && 3 == classLevelIndex)
                return false;
            else
                return true;
        }

        public override RecipeStatus RoomStatusIndex
        {
            get
            {
                return base.RoomStatusIndex;
            }
            set
            {
                base.RoomStatusIndex = value;
                // Runs after the base setter so the recalculation sees the new status.
                CalculateConcentrationLimitsAndMinimumSampleVolumesForSpecifiedChannelSizesAndClassLevel();
            }
        }

        protected override decimal CalculateConcentrationLimitNumberOfParticlePerVolume(decimal particleSize)
        {
            // Returns the base fallback value for every size; real limits come from
            // ConcentrationLimitNumberOfParticlesPerVolume.
            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
        }

        protected override decimal ConcentrationLimitNumberOfParticlesPerVolume(decimal particleSize)
        {
            // An exact decimal match is needed; any other size, such as 1.0, reaches the fallback
            // at the end.
            if (particleSize == 0.5M) // micrometres
            {
                // At rest and as built share one set of limits.
                if (RecipeStatus.AtRest == this.RoomStatusIndex || RecipeStatus.AsBuilt == this.RoomStatusIndex)
                {
                    switch (this.ClassLevelIndex)
                    {
                        case 0:
                            return 3520M;
                        case 1:
                            return 3520M;
                        case 2:
                            return 352000M;
                        case 3:
                            return 3520000M;
                        default:
                            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
                    }
                }
                else // In operation.
                {
                    // In operation the limits shift up one class, so B uses 352000 and C uses
                    // 3520000; class D has no case and gets the fallback.
                    switch (this.ClassLevelIndex)
                    {
                        case 0:
                            return 3520M;
                        case 1:
                            return 352000M;
                        case 2:
                            return 3520000M;
                        default:
                            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
                    }
                }
            }
            else if (particleSize == 5M) // micrometres
            {
                if (RecipeStatus.AtRest == this.RoomStatusIndex || RecipeStatus.AsBuilt == this.RoomStatusIndex)
                {
                    switch (this.ClassLevelIndex)
                    {
                        case 0:
                            return 20M;
                        case 1:
                            return 29M;
                        case 2:
                            return 2900M;
                        case 3:
                            return 29000M;
                        default:
                            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
                    }
                }
                else // In operation.
                {
                    // Same shift for 5 µm: B uses 2900 and C uses 29000.
                    switch (this.ClassLevelIndex)
                    {
                        case 0:
                            return 20M;
                        case 1:
                            return 2900M;
                        case 2:
                            return 29000M;
                        default:
                            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
                    }
                }
            }
            else
            {
                return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
            }
        }

        protected override decimal CalculateMinimumSampleVolume(decimal concentrationLimitsNumberOfParticlesPerCubicMetre, int Index)
        {
            // The 2 litre floor holds unless the 20-particle volume is larger.
            decimal minimumSampleVolume = 2m; // In litres.
            // Class A always uses 1000 litres, whatever the limit.
            if (0 == this.ClassLevelIndex)
            {
                minimumSampleVolume = 1000m;
            }
            else
            {

                // Prevents division by zero; a zero or negative limit keeps 2 litres.
                if (concentrationLimitsNumberOfParticlesPerCubicMetre > 0)
                {


                    // This is the volume expected to hold 20 particles at the limit. For example,
                    // class C at rest at 5 µm gives 20 / 2900 × 1000 ≈ 6.9 litres, which replaces
                    // 2. At 0.5 µm, 352000 gives about 0.057 litres, so 2 stays.
                    decimal min20Particles = 20m / concentrationLimitsNumberOfParticlesPerCubicMetre * 1000m; // In litres
                    if (min20Particles > minimumSampleVolume)
                    {
                        minimumSampleVolume = min20Particles;
                    }
                }
            }

            return minimumSampleVolume;
        }

        public static ChinaGMP_2010_ReportConfiguration Copy
        {
            get
            {
                // Initializers run in the listed order, so setting RoomStatusIndex triggers its
                // recalculation before ClassLevelIndex is copied.
                return new ChinaGMP_2010_ReportConfiguration()
                {
                    AirFlowIndex = instance.AirFlowIndex,
                    RoomArea = instance.RoomArea,
                    RoomStatusIndex = instance.RoomStatusIndex,
                    ClassLevelIndex = instance.ClassLevelIndex,
                    CutPointsSizesMicrometersSpecified = instance.cutPointsSizesMicrometersSpecified,
                };
            }
        }

        public static ChinaGMP_2010_ReportConfiguration Instance
        {
            get { return instance; }
        }

        public override int MinimumNumberOfSampleLocationsForAirFlowAndArea
        {
            get
            {
                // Entry i is the largest area for i + 1 locations; 30 m² is above 28 but within
                // 32, so i = 7 gives 8 locations.
                for (int i = 0; i < sampleLocationAreaLimitsSquareMetres.Length; i++)
                {
                    if (roomAreaSquareMetres <= sampleLocationAreaLimitsSquareMetres[i])
                    {
                        return i + 1;
                    }
                }

                // Above 1000 square metres, scale 27 locations per 1000 square metres.
                decimal thousandsOfSquareMetres = roomAreaSquareMetres / 1000M;
                // Above the table, 1500 m² gives 27 × 1.5 = 40.5, rounded up to 41; 1001 m² gives
                // 28.
                return Convert.ToInt32(Math.Ceiling(27M * thousandsOfSquareMetres));
            }
        }

        public override int MinimumNumberOfSamplesPerZoneForSamples
        {
            get
            {
                // One sample is required per location, so the zone total equals the location
                // count.
                return MinimumNumberOfSampleLocationsForAirFlowAndArea;
            }
        }

        public override int MinimumNumberOfSamplesPerLocation
        {
            get
            {
                return 1;
            }
        }

        public override decimal MinimumSampleTimePerLocationSeconds
        {
            get
            {
                // Matches the one-minute minimum set in the constructor.
                return 60.0M;
            }
        }

        public override Boolean Uses95UCL
        {
            get
            {
                return false;
            }
        }

        public override Boolean UsesStandardError
        {
            get
            {
                // Reports use the standard error rather than the 95% upper confidence limit.
                return true;
            }
        }

        public override VolumeType VolumeUnits
        {
            get
            {
                // Litres, the unit CalculateMinimumSampleVolume returns.
                return VolumeType.Litres;
            }
        }
    }

}
