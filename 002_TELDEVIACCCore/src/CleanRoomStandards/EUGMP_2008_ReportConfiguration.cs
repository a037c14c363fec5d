/*
 * Defines the EU GMP Annex 1:2008 grades A to D at 0.5 and 5.0 µm for
 * StandardsReportConfiguration. At-rest and as-built limits come from the base table, and
 * in-operation limits from a private table picked by the room status when a limit is looked up.
 * For that reason, setting RoomStatusIndex runs the base recalculation of limits and minimum
 * sample volumes. Sample volumes follow the 20-particle rule with a 2 litre floor, except grade A,
 * which takes 1000 litres. Location counts come from the ISO 14644-1 area table. Copy returns a
 * new configuration carrying the singleton's settings.
 */
using System;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public class EUGMP_2008_ReportConfiguration : StandardsReportConfiguration
    {
        // In-operation limits. Rows follow classLevelStrings and columns follow
        // standardCutPointsMicrometres; grade D has no in-operation limit.
        private static readonly decimal[][] inOperationConcentrationLimits = new decimal[][]
        {
            new decimal [] { 3520M, 20M}, // A
            new decimal [] { 352000M, 2900M}, // B
            new decimal [] { 3520000M, 29000M}, // C
            new decimal [] { -1M, -1M} // D
        };

        private static EUGMP_2008_ReportConfiguration instance = new EUGMP_2008_ReportConfiguration();

        // Only One instance of this class should be allowed.  It is a singleton.
        private EUGMP_2008_ReportConfiguration() : base("EU GMP Annex 1:2008") // base Class constructor.
        {
            standardType = StandardType.EUGMP_2008;

            standardCutPointsMicrometres = new decimal[] { 0.5M, 5.0M };

            // At-rest limits. Rows follow classLevelStrings and columns follow standardCutPointsMicrometres.
            standardConcentrationLimits = new decimal[][] // [Class][Size]
            {
                new decimal [] { 3520M, 20M}, // A
                new decimal [] { 3520M, 29M}, // B
                new decimal [] { 352000M, 2900M}, // C
                new decimal [] { 3520000M, 29000M} // D
            };

            minimumRequiredSampleTimeForStandard = new TimeSpan(0, 1, 0); // One minute.

            // Indexes 0 and 1 refer to the 0.5 and 5.0 µm cut points for each of the four grades.
            minimumRequiredParticleSizeIndexesForClass = new int[] { 0, 0, 0, 0 };
            maximumRequiredParticleSizeIndexesForClass = new int[] { 1, 1, 1, 1 };
            minimumRequiredParticleSizesForClass = new Decimal[] { 0.5M, 0.5M, 0.5M, 0.5M };
            maximumRequiredParticleSizesForClass = new Decimal[] { 5.0M, 5.0M, 5.0M, 5.0M };

            // Ordered as RecipeStatus.
            roomStatusStrings = new String[]
            {
                "Operational",
                "AtRest",
                "AsBuilt"
            };
            airFlowStrings = new String[]
            {
                "Unidirectional",
                "Non-unidirectional"
            };
            // This assigns the field, not the overridden property, so no recalculation runs while
            // the object is being built.
            roomStatusIndex = RecipeStatus.InOperation;

            classLevelStrings = new String[] { "A", "B", "C", "D" };

            allClassLevelStrings = new String[] { "A", "B", "C", "D" };

            // Defaults to grade "C" in operation.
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

        /// <summary>
        /// This checks the arguments, not the current settings. For example, (InOperation, 3) gives
        /// false, and (AtRest, 3) gives true.
        /// </summary>
        public override Boolean IsValidRoomStatusAndClass(Int32 roomStatusIndex, Int32 classLevelIndex)
        {
            // Grade D has no in-operation limits.
            if ((int)RecipeStatus.InOperation == roomStatusIndex && 3 == classLevelIndex)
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
                // The base setter runs first so that the recalculation reads the new status
                // through ConcentrationLimitNumberOfParticlesPerVolume.
                base.RoomStatusIndex = value;
                // The limits depend on the room status.
                CalculateConcentrationLimitsAndMinimumSampleVolumesForSpecifiedChannelSizesAndClassLevel();
            }
        }

        protected override decimal CalculateConcentrationLimitNumberOfParticlePerVolume(decimal particleSize)
        {
            // The formula hook returns concentrationLimitsNumberOfParticlesPerCubicMetreUnused for
            // every size, so every limit comes from a table.
            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
        }

        protected override decimal ConcentrationLimitNumberOfParticlesPerVolume(decimal particleSize)
        {
            if (RecipeStatus.AtRest == this.RoomStatusIndex || RecipeStatus.AsBuilt == this.RoomStatusIndex)
            {
                return base.ConcentrationLimitNumberOfParticlesPerVolume(particleSize);
            }

            int sizeIndex = DefinedParticleSizeInStandardIndex(particleSize);
            // A size outside the standard's cut points gives index -1 and the unused value.
            // Otherwise the row is ClassLevelIndex. For example, grade B in operation at 5.0 µm
            // reads 2900, and grade D in operation reads -1 at both sizes.
            return sizeIndex == -1 ? concentrationLimitsNumberOfParticlesPerCubicMetreUnused : inOperationConcentrationLimits[ClassLevelIndex][sizeIndex];
        }

        protected override decimal CalculateMinimumSampleVolume(decimal concentrationLimitsNumberOfParticlesPerCubicMetre, int Index)
        {
            decimal minimumSampleVolume = 2m; // In litres.
            // Grade A classification takes at least 1 m³ per location.
            if (0 == this.ClassLevelIndex)
            {
                // This takes precedence over the 20-particle rule at every size, including 5.0 µm.
                minimumSampleVolume = 1000m;
            }
            else if (concentrationLimitsNumberOfParticlesPerCubicMetre > 0)
            {
                // The volume needed to expect 20 particles at the limit (EN/ISO 14644-1).
                decimal min20Particles = 20m / concentrationLimitsNumberOfParticlesPerCubicMetre * 1000m; // In litres
                // Grade B at rest at 5.0 µm has a limit of 29, giving 20 / 29 x 1000 ≈ 689.66
                // litres. Grade C in operation at 0.5 µm has a limit of 3520000, which gives about
                // 0.0057 litres, so the volume stays at 2. A limit of -1 (grade D in operation)
                // skips the rule and also gives 2.
                if (min20Particles > minimumSampleVolume)
                {
                    minimumSampleVolume = min20Particles;
                }
            }

            return minimumSampleVolume;
        }

        public static EUGMP_2008_ReportConfiguration Copy
        {
            get
            {
                // Each call builds a separate object, so changing the copy leaves Instance as it
                // is. The initializer sets RoomStatusIndex before ClassLevelIndex, so that
                // setter's recalculation runs while the class index still holds the constructor's
                // default of 2.
                return new EUGMP_2008_ReportConfiguration()
                {
                    AirFlowIndex = instance.AirFlowIndex,
                    RoomArea = instance.RoomArea,
                    RoomStatusIndex = instance.RoomStatusIndex,
                    ClassLevelIndex = instance.ClassLevelIndex,
                    CutPointsSizesMicrometersSpecified = instance.cutPointsSizesMicrometersSpecified,
                };
            }
        }

        public static EUGMP_2008_ReportConfiguration Instance
        {
            get { return instance; }
        }

        public override int MinimumNumberOfSampleLocationsForAirFlowAndArea
        {
            get
            {
                // The locations are those of EN/ISO 14644-1.
                return ISO146441_2015_ReportConfiguration.MinimumNumberOfSampleLocationsForArea(roomAreaSquareMetres);
            }
        }

        public override int MinimumNumberOfSamplesPerZoneForSamples
        {
            get
            {
                // With one sample per location, the samples needed per zone equal the locations
                // needed.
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
                // This matches the one-minute minimumRequiredSampleTimeForStandard set in the
                // constructor.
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
                return true;
            }
        }

        public override VolumeType VolumeUnits
        {
            get
            {
                // This matches the litres returned by CalculateMinimumSampleVolume.
                return VolumeType.Litres;
            }
        }
    }
}
