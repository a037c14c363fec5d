using System;
using System.Linq;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public class ISO146441_2015_ReportConfiguration : StandardsReportConfiguration
    {
        // Table A.1: upper room area limits (square metres) for 1 to 27 sample locations.
        private static readonly decimal[] sampleLocationAreaLimitsSquareMetres = new decimal[]
        {
            2M, 4M, 6M, 8M, 10M, 24M, 28M, 32M, 36M, 52M, 56M, 64M, 68M, 72M, 76M,
            104M, 108M, 116M, 148M, 156M, 192M, 232M, 276M, 352M, 436M, 636M, 1000M
        };

        private static ISO146441_2015_ReportConfiguration instance = new ISO146441_2015_ReportConfiguration();

        // Only One instance of this class should be allowed.  It is a singleton.
        private ISO146441_2015_ReportConfiguration() : base("ISO 14644-1:2015") // base Class constructor.
        {
            standardType = StandardType.ISO146441_2015;

            standardCutPointsMicrometres = new decimal[] { 0.1M, 0.2M, 0.3M, 0.5M, 1.0M, 5.0M };

            // Table 1. Rows follow classLevelStrings and columns follow standardCutPointsMicrometres;
            // -1 marks a size the class does not classify at (the formula gives the value on request).
            standardConcentrationLimits = new decimal[][] // [Class][Size]
            {
                new decimal [] { 10M, -1M, -1M, -1M, -1M, -1M }, // ISO 1
                new decimal [] { 100M, 24M, 10M, -1M, -1M, -1M }, // ISO 2
                new decimal [] { 1000M, 237M, 102M, 35M, -1M, -1M }, // ISO 3
                new decimal [] { 10000M, 2370M, 1020M, 352M, 83M, -1M }, // ISO 4
                new decimal [] { 100000M, 23700M, 10200M, 3520M, 832M, -1M }, // ISO 5
                new decimal [] { 1000000M, 237000M, 102000M, 35200M, 8320M, 293M }, // ISO 6
                new decimal [] { -1M, -1M, -1M, 352000M, 83200M, 2930M }, // ISO 7
                new decimal [] { -1M, -1M, -1M, 3520000M, 832000M, 29300M }, // ISO 8
                new decimal [] { -1M, -1M, -1M, 35200000M, 8320000M, 293000M } // ISO 9
            };

            // At least 1 minute per location (A.4.4).
            minimumRequiredSampleTimeForStandard = new TimeSpan(0, 1, 0); // One minute.

            // Smallest and largest size with a limit in Table 1, as indexes into the cut points.
            minimumRequiredParticleSizeIndexesForClass = new int[] { 0, 0, 0, 0, 0, 0, 3, 3, 3 };
            maximumRequiredParticleSizeIndexesForClass = new int[] { 0, 2, 3, 4, 4, 5, 5, 5, 5 };
            minimumRequiredParticleSizesForClass = new Decimal[] { 0.1M, 0.1M, 0.1M, 0.1M, 0.1M, 0.1M, 0.5M, 0.5M, 0.5M };
            maximumRequiredParticleSizesForClass = new Decimal[] { 0.1M, 0.3M, 0.5M, 1.0M, 1.0M, 5.0M, 5.0M, 5.0M, 5.0M };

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
            roomStatusIndex = RecipeStatus.InOperation;

            classLevelStrings = new String[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };

            allClassLevelStrings = new String[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };

            // Defaults to ISO 5.
            classLevelIndex = 4;

            metricMeasurements = true;

            allowsSampleExclusion = true;
            requiresReplacementOfExcluded = true;
            maxAllowedSamplesExcluded = 5;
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
            // ISO 9 applies to the in-operation state only.
            if ("9" == ClassLevelString(classLevelIndex) && (int)RecipeStatus.InOperation != roomStatusIndex)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Removes the cut points below the smallest size the instrument measures, and the classes
        /// left without any limit.
        /// </summary>
        public void TrimInvalid(decimal minimumSize)
        {
            // The cut points are ascending and each class's limits are contiguous, so removing the
            // smallest sizes shifts every index down by the number removed.
            int removed = standardCutPointsMicrometres.Count(size => size < minimumSize);
            string currentClass = ClassLevelText;
            int[] kept = Enumerable.Range(0, classLevelStrings.Length)
                .Where(c => maximumRequiredParticleSizeIndexesForClass[c] >= removed).ToArray();

            standardCutPointsMicrometres = standardCutPointsMicrometres.Skip(removed).ToArray();
            standardConcentrationLimits = kept.Select(c => standardConcentrationLimits[c].Skip(removed).ToArray()).ToArray();
            classLevelStrings = kept.Select(c => classLevelStrings[c]).ToArray();
            minimumRequiredParticleSizeIndexesForClass = kept.Select(c => Math.Max(minimumRequiredParticleSizeIndexesForClass[c] - removed, 0)).ToArray();
            maximumRequiredParticleSizeIndexesForClass = kept.Select(c => maximumRequiredParticleSizeIndexesForClass[c] - removed).ToArray();
            minimumRequiredParticleSizesForClass = minimumRequiredParticleSizeIndexesForClass.Select(i => standardCutPointsMicrometres[i]).ToArray();
            maximumRequiredParticleSizesForClass = maximumRequiredParticleSizeIndexesForClass.Select(i => standardCutPointsMicrometres[i]).ToArray();

            // Limits and volumes are rebuilt for the remaining cut points, keeping the class if it is left.
            cutPointsMicrometres = null;
            ClassLevelIndex = Math.Max(Array.IndexOf(classLevelStrings, currentClass), 0);
        }

        /// <summary>Cn = 10^N x (0.1 / D)^2.08 particles per cubic metre, to three significant figures.</summary>
        protected override decimal CalculateConcentrationLimitNumberOfParticlePerVolume(decimal particleSize)
        {
            double classNumber = Convert.ToDouble(classLevelStrings[ClassLevelIndex]);
            return SignificantDigits(Math.Pow(10, classNumber) * Math.Pow(0.1 / (double)particleSize, 2.08), 3);
        }

        protected override decimal CalculateMinimumSampleVolume(decimal concentrationLimitsNumberOfParticlesPerCubicMetre, int Index)
        {
            decimal minimumSampleVolume = 2m; // In litres.
            // A.4.4: Vs = 20 / Cn,m x 1000 litres, so that 20 particles are expected at the limit.
            if (concentrationLimitsNumberOfParticlesPerCubicMetre > 0)
            {
                decimal min20Particles = 20m / concentrationLimitsNumberOfParticlesPerCubicMetre * 1000m; // In litres
                if (min20Particles > minimumSampleVolume)
                {
                    minimumSampleVolume = min20Particles;
                }
            }

            return minimumSampleVolume;
        }

        public static ISO146441_2015_ReportConfiguration Copy
        {
            get
            {
                return new ISO146441_2015_ReportConfiguration()
                {
                    AirFlowIndex = instance.AirFlowIndex,
                    RoomArea = instance.RoomArea,
                    RoomStatusIndex = instance.RoomStatusIndex,
                    ClassLevelIndex = instance.ClassLevelIndex,
                    CutPointsSizesMicrometersSpecified = instance.cutPointsSizesMicrometersSpecified,
                };
            }
        }

        public static ISO146441_2015_ReportConfiguration Instance
        {
            get { return instance; }
        }

        /// <summary>Table A.1 minimum number of sample locations for a room area in square metres.</summary>
        internal static int MinimumNumberOfSampleLocationsForArea(decimal areaSquareMetres)
        {
            for (int i = 0; i < sampleLocationAreaLimitsSquareMetres.Length; i++)
            {
                if (areaSquareMetres <= sampleLocationAreaLimitsSquareMetres[i])
                {
                    return i + 1;
                }
            }

            // Above 1000 square metres, NL = 27 x (A / 1000), rounded up.
            return Convert.ToInt32(Math.Ceiling(27M * areaSquareMetres / 1000M));
        }

        public override int MinimumNumberOfSampleLocationsForAirFlowAndArea
        {
            get
            {
                return MinimumNumberOfSampleLocationsForArea(roomAreaSquareMetres);
            }
        }

        public override int MinimumNumberOfSamplesPerZoneForSamples
        {
            get
            {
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
                return false;
            }
        }

        public override VolumeType VolumeUnits
        {
            get
            {
                return VolumeType.Litres;
            }
        }
    }
}
