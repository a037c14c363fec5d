/*
 * Provides the single shared report configuration for manual limits. Its private constructor fills
 * the base class tables with the default bin sizes as cut points, one class level "M" whose every
 * limit is the user-defined concentration limit, and the three room states. The overrides drop the
 * standard's rules: any room status and class pair is valid, the minimums of locations, samples
 * and time are 1 or 0, neither the 95% UCL nor the standard error is used, and volumes are in
 * litres.
 */
using System;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>Manual limits: every size is judged against the user's own channel limits.</summary>
    public class ManualReportConfiguration : StandardsReportConfiguration
    {
        /// <summary>
        /// Created once when the type is initialised; Instance returns this same object on every
        /// call.
        /// </summary>
        private static ManualReportConfiguration instance = new ManualReportConfiguration();

        // Only One instance of this class should be allowed.  It is a singleton.
        private ManualReportConfiguration() : base("Manual") // base Class constructor.
        {
            standardType = StandardType.MANUAL;

            // The instrument's default channel sizes, in micrometres.
            standardCutPointsMicrometres = new decimal[DataModels.Recipe.DefaultBinSizes.Length];
            for (int i = 0; i < standardCutPointsMicrometres.Length; i++)
            {
                // A default bin size of 500 becomes 0.5 micrometres.
                standardCutPointsMicrometres[i] = (decimal)DataModels.Recipe.DefaultBinSizes[i] / 1000;
            }

            // One unclassified ("M") level whose limits are all user defined.
            standardConcentrationLimits = new decimal[1][];
            // One limit per cut point, so the row lines up with standardCutPointsMicrometres by
            // index; each entry holds the user limit's value at construction time.
            standardConcentrationLimits[0] = new decimal[standardCutPointsMicrometres.Length];
            for (int i = 0; i < standardCutPointsMicrometres.Length; i++)
            {
                standardConcentrationLimits[0][i] = concentrationLimitsNumberOfParticlesPerCubicMetreUserDefined;
            }

            roomStatusStrings = new String[]
            {
                "Operational",
                "AtRest",
                "AsBuilt"
            };
            classLevelStrings = new String[] { "M" };
            allClassLevelStrings = new String[] { "M" };
            // Index 0 selects the only level, "M".
            classLevelIndex = 0;
            metricMeasurements = true;
        }

        public static ManualReportConfiguration Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Every room status and class index is accepted, because manual limits have no class table
        /// to check against.
        /// </summary>
        public override Boolean IsValidRoomStatusAndClass(Int32 roomStatusIndex, Int32 classLevelIndex)
        {
            return true;
        }

        protected override decimal CalculateConcentrationLimitNumberOfParticlePerVolume(decimal particleSize)
        {
            // particleSize is ignored: every size is held to the same user limit, read afresh on
            // each call.
            return concentrationLimitsNumberOfParticlesPerCubicMetreUserDefined;
        }

        protected override decimal CalculateMinimumSampleVolume(decimal concentrationLimitsNumberOfParticlesPerCubicMetre, int Index)
        {
            // No minimum volume.
            return 0m;
        }

        /// <summary>
        /// A single location, a single sample and zero sample time satisfy every manual minimum.
        /// </summary>
        public override int MinimumNumberOfSampleLocationsForAirFlowAndArea
        {
            get
            {
                return 1;
            }
        }

        public override int MinimumNumberOfSamplesPerZoneForSamples
        {
            get
            {
                return 1;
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
                return 0M;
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
