/*
 * Builds clean-room standard report data from particle counter samples, while derived classes
 * supply each standard's cut points, class levels, concentration limit tables and minimum
 * requirements. GetStandardInstance maps a StandardType to a derived configuration, and setting
 * ClassLevelIndex fills the per-cut-point concentration limits and minimum sample volumes for that
 * class. GenerateDataForReportGenerationFromSamples drives a report run in several steps. It
 * checks sample consistency and the UTC offset, then builds per-channel and per-location
 * statistics. Next it rebuilds the per-cut-point StandardsChannelStatistics through
 * GenerateReportDataFromSamples and Accumulate, and finally compares the results with the
 * standard's minimums and limits. Statistics, timestamps, sample times and excluded samples live
 * in instance fields, so each new run replaces what the previous one left.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.CC.Core.CleanRoomStandards.Data;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;

#endregion

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    /// <summary>
    /// Base for the per-standard report configurations. A derived class must fill
    /// standardCutPointsMicrometres before ClassLevelIndex is set or a report is generated, because
    /// the cut-point lookups, the limit calculation and the creation of StandardsChannelStatistics
    /// all index into that array.
    /// </summary>
    public abstract class StandardsReportConfiguration
    {
        /// <summary>
        /// Key names shared with derived classes for the floor space, targeted class index, room
        /// status and air flow settings.
        /// </summary>
        protected static string floorSpaceMetresSquaredName = "FloorSpaceSquareMetres";
        protected static string classLevelIndexName = "TargetedClassIndex";
        protected static string roomStatusName = "RoomStatus";
        protected static string airFlowName = "AirFlow";

        /// <summary>Square metres in one square foot.</summary>
        public static decimal squareMetresPerSquareFoot = 0.09290304000008391m;

        /// <summary>Concentration limit value marking a particle size that is not used by the standard.</summary>
        protected static decimal concentrationLimitsNumberOfParticlesPerCubicMetreUnused = -1m;

        /// <summary>Concentration limit value marking a particle size whose limit is user defined.</summary>
        protected static decimal concentrationLimitsNumberOfParticlesPerCubicMetreUserDefined = -2m;

        /// <summary>
        /// Display names for the manual mode and the four supported standards; StandardReportNames
        /// lists them with MANUAL first, followed by the standards in the order declared here.
        /// </summary>
        public static string manual = "MANUAL";
        public static string iso146641_2015 = "ISO 14644-1 : 2015";
        public static string euGMP_2008 = "EUGMP: 2008";
        public static string chinaGMP_2010 = "ChinaGMP: 2010";
        public static string euGMP_2022 = "EUGMP: 2022";
        public static string[] StandardReportNames = new string[] { manual, iso146641_2015, euGMP_2008, chinaGMP_2010, euGMP_2022 };

        /// <summary>
        /// Custom numeric format with no digit placeholders after the point, so limits formatted
        /// with it are shown rounded to whole numbers.
        /// </summary>
        protected static string concentrationLimitPrintFormat = "0.";

        /// <summary>
        /// Chooses the standard-specific branches in GenerateDataForReportGenerationFromSamples and
        /// CheckConsistency; the constructor does not set it, so a derived class or caller has to.
        /// </summary>
        public StandardType standardType;
        /// <summary>
        /// Label tables read by index through AirFlowString, RoomStatusString and ClassLevelString,
        /// which return "Unknown" when a table is null or the index falls outside it.
        /// </summary>
        protected string[] airFlowStrings;
        protected string[] roomStatusStrings;
        /// <summary>
        /// Every class level of the standard, searched by GetOverallClassIndex, whereas
        /// classLevelStrings is the selectable list that classLevelIndex indexes.
        /// </summary>
        protected string[] allClassLevelStrings;
        protected string[] classLevelStrings;
        protected string configurationName;
        /// <summary>
        /// Limit table indexed as [class level][cut point], with the second index matching
        /// standardCutPointsMicrometres; an entry of -1 marks a size the standard does not use and
        /// -2 a user defined limit.
        /// </summary>
        protected decimal[][] standardConcentrationLimits;
        /// <summary>
        /// Cut points of the standard in micrometres. Channel sizes are held in nanometres and
        /// divided by 1000 before being compared with these values, so 500 nm matches 0.5. Matching
        /// is exact decimal equality, so any size not in this array counts as undefined by the
        /// standard.
        /// </summary>
        protected decimal[] standardCutPointsMicrometres;
        protected decimal[] userConcentrationLimits;
        /// <summary>
        /// Floor area is kept only in square metres; RoomAreaSquareFeet and RoomArea convert on
        /// each read and write.
        /// </summary>
        protected decimal roomAreaSquareMetres;
        /// <summary>
        /// Starts at -1 until ClassLevelIndex is set; the per-class lookups use it as an array
        /// index and so need a real value first.
        /// </summary>
        protected int classLevelIndex;
        protected RecipeStatus roomStatusIndex;
        protected int airFlow;
        protected bool metricMeasurements;
        public short maxAllowedSamplesExcluded;
        public bool requiresReplacementOfExcluded;
        protected string zoneName;
        protected string reportTitle;
        protected string sampledBy;
        protected decimal[] cutPointsSizesMicrometersSpecified;
        protected TimeSpan minimumRequiredSampleTimeForStandard;
        /// <summary>
        /// The constructor's sentinels are overwritten by Accumulate, which seeds both timestamps
        /// from the first sample before scanning the rest.
        /// </summary>
        protected DateTimeOffset lastSampleTimestamp;
        protected DateTimeOffset firstSampleTimestamp;
        /// <summary>
        /// One entry per standard cut point, in the same order as standardCutPointsMicrometres.
        /// GenerateReportDataFromSamples replaces the array on each run, and
        /// MinimumVolumePerSampleRequirement uses the same index for
        /// minimumSampleVolumesPerLocationForClass.
        /// </summary>
        protected StandardsChannelStatistics[] standardsChannelStatistics;
        protected List<string> locations;
        protected Statistics[] sampleVolumePerLocationStatistics;
        protected TimeSpan[] sampleTimePerLocation;
        /// <summary>
        /// Number of included samples from the last GenerateReportDataFromSamples call that had
        /// any.
        /// </summary>
        protected int sampleCount;
        protected decimal[] UCL95;
        /// <summary>
        /// Reset to true at the start of GenerateReportDataFromSamples and cleared by Accumulate
        /// when any sample has a nonzero sampleStatus.
        /// </summary>
        protected bool instrumentFunctionedCorrectlyAcrossAllSamples;
        /// <summary>
        /// Last list handed to GenerateChannelStatisticsFromSamples, stored only after the
        /// statistics were built from it.
        /// </summary>
        private IList<ISample> sampleList;
        private List<int> defaultBinSize;

        /// <summary>Flag indicating whether sample exclusion is available to user.</summary>
        protected bool allowsSampleExclusion = true;

        /// <summary>Array of sample concentrations based upon specified particle size up to 4 sizes.</summary>
        protected decimal[] currentConcentrationLimitsForClass;

        /// <summary>Array of cutpoints based upon specified particle size up to 4 sizes.</summary>
        protected decimal[] cutPointsMicrometres;

        /// <summary>List of samples to be excluded from overall report as designated by user.</summary>
        protected List<ISample> excludedSamples = new List<ISample>();

        /// <summary>Array of the maximum required particle sizes at each class level.</summary>
        protected decimal[] maximumRequiredParticleSizesForClass;

        /// <summary>Array of indices that correspond to maximum required particle sizes at each class level.</summary>
        protected int[] maximumRequiredParticleSizeIndexesForClass;

        /// <summary>
        ///     Maximum sample time.
        /// </summary>
        protected TimeSpan maximumSampleTime;

        /// <summary>Array of the minimum required particle sizes at each class level.</summary>
        protected decimal[] minimumRequiredParticleSizesForClass;

        /// <summary>Array of indices that correspond to minimum required particle sizes at each class level.</summary>
        protected int[] minimumRequiredParticleSizeIndexesForClass;

        /// <summary>
        /// Minimum sample volume for each entry of cutPointsMicrometres at the current class level,
        /// filled through the derived CalculateMinimumSampleVolume; null until ClassLevelIndex is
        /// first set.
        /// </summary>
        protected decimal[] minimumSampleVolumesPerLocationForClass;

        /// <summary>
        ///     Minimum sample time.
        /// </summary>
        protected TimeSpan minimumSampleTime;

        /// <summary>List of statistics for all samples used for the report.</summary>
        private List<SampleSummaryStats> summaryStats = new List<SampleSummaryStats>();
        /// <summary>
        ///     Flag indicating whether report uses a maximum particle size for a class when determining volume, default is
        ///     true.
        /// </summary>
        protected bool usesLargestParticleToConsider = true;

        /// <summary>
        /// Leaves the standard tables null for the derived class to fill. It seeds the sample-time
        /// and timestamp ranges with inverted extremes so that the first real value replaces each
        /// of them.
        /// </summary>
        protected StandardsReportConfiguration(string configurationName)
        {
            cutPointsMicrometres = null;
            minimumSampleVolumesPerLocationForClass = null;
            standardCutPointsMicrometres = null;
            standardConcentrationLimits = null;
            roomAreaSquareMetres = 0m;
            classLevelIndex = -1;
            roomStatusIndex = RecipeStatus.NONE;
            airFlow = 0;
            metricMeasurements = false;
            allowsSampleExclusion = true;
            zoneName = string.Empty;
            reportTitle = string.Empty;
            sampledBy = string.Empty;
            cutPointsSizesMicrometersSpecified = null;
            standardsChannelStatistics = null;
            sampleVolumePerLocationStatistics = null;
            minimumSampleTime = TimeSpan.MaxValue;
            maximumSampleTime = TimeSpan.MinValue;
            lastSampleTimestamp = DateTimeOffset.MinValue;
            firstSampleTimestamp = DateTimeOffset.MaxValue;
            this.configurationName = configurationName;
        }

        /// <summary>
        /// Computes a limit for a particle size directly.
        /// ConcentrationLimitForParticleSizeAndClassIndex uses it when the table entry is -1, and
        /// GetThreshold uses it without consulting the table.
        /// </summary>
        protected abstract decimal CalculateConcentrationLimitNumberOfParticlePerVolume(decimal particleSize);

        /// <summary>
        /// Called for each working cut point with its current limit, which may be -1 or -2, and its
        /// index; the result is stored at the same index of
        /// minimumSampleVolumesPerLocationForClass.
        /// </summary>
        protected abstract decimal CalculateMinimumSampleVolume(decimal concentrationLimitsNumberOfParticlesPerCubicMetre, int Index);

        public abstract bool IsValidRoomStatusAndClass(int roomStatusIndex, int classLevelIndex);

        public abstract int MinimumNumberOfSampleLocationsForAirFlowAndArea { get; }

        /// <summary>
        /// Compared with the largest per-cut-point location count to set minLocations and
        /// minLocationsMet.
        /// </summary>
        public abstract int MinimumNumberOfSamplesPerZoneForSamples { get; }

        /// <summary>
        /// Compared with the smallest per-cut-point samples-per-location count to set
        /// minSamplesPerLocation and minSamplesMet.
        /// </summary>
        public abstract int MinimumNumberOfSamplesPerLocation { get; }

        public abstract decimal MinimumSampleTimePerLocationSeconds { get; }

        public abstract bool Uses95UCL { get; }

        public abstract bool UsesStandardError { get; }

        public abstract VolumeType VolumeUnits { get; }

        /// <summary>Returns the report configuration for the given standard.</summary>
        public static StandardsReportConfiguration GetStandardInstance(StandardType standardType)
        {
            // Each known standard type maps to the Instance member of its derived class; any other
            // value yields null, so callers must check the result.
            switch (standardType)
            {
                case StandardType.EUGMP_2008:
                    return EUGMP_2008_ReportConfiguration.Instance;
                case StandardType.ISO146441_2015:
                    return ISO146441_2015_ReportConfiguration.Instance;
                case StandardType.ChinaGMP_2010:
                    return ChinaGMP_2010_ReportConfiguration.Instance;
                case StandardType.EUGMP_2022:
                    return EUGMP_2022_ReportConfiguration.Instance;
                default:
                    return null;
            }
        }

        /// <summary>Rounds a value to the given number of significant digits.</summary>
        protected static decimal SignificantDigits(double value, int significantDigits)
        {
            // integerDigits counts the digits before the decimal point: for 3520.7, Log10 is about
            // 3.55, its floor is 3, and adding one gives 4. Zero or negative inputs give negative
            // infinity or NaN from Log10, so the count has no meaning for them.
            double integerDigits = (int)(Math.Floor(Math.Log10(value)) + 1);
            double rounded;
            if (integerDigits > 0)
            {
                // For values of 1 or more, the number is divided by a power of ten so the kept
                // digits sit before the point, then rounded and scaled back. With 3520.7 and 2
                // digits the factor is 100, 35.207 rounds to 35, and the result is 3500.
                // Math.Round rounds halves to even, so 3550 gives 3600 but 3450 gives 3400.
                double factor = Math.Pow(10, integerDigits - significantDigits);
                rounded = Math.Round(Math.Round(value / factor) * factor);
            }
            else
            {
                // Values below 1 are rounded to significantDigits decimal places rather than to
                // significant figures, so 0.0456 with 2 gives 0.05 while 0.000456 gives 0.
                rounded = Math.Round(value, significantDigits);
            }

            return (decimal)rounded;
        }

        protected string AirFlowString(int index)
        {
            if (airFlowStrings == null || index < 0 || index >= airFlowStrings.Length)
            {
                return "Unknown";
            }

            return airFlowStrings[index];
        }

        /// <summary>Flag indicating whether sample exclusion is available to user.</summary>
        public bool AllowsSampleExclusion
        {
            get
            {
                return allowsSampleExclusion;
            }
        }

        /// <summary>List of samples excluded from the report.</summary>
        public List<ISample> ExcludedSamples
        {
            get
            {
                return excludedSamples;
            }
        }

        public IRecipe Recipe { get; set; }

        public VolumeType SampleVolumeUnits { get; set; }

        /// <summary>List of statistics for all samples used for the report.</summary>
        public List<SampleSummaryStats> SummaryStats
        {
            get
            {
                return summaryStats;
            }
        }

        /// <summary>Samples the channel statistics were last generated from.</summary>
        public IList<ISample> SampleList
        {
            get
            {
                return sampleList;
            }
        }

        public List<int> DefaultBinSize
        {
            get
            {
                return defaultBinSize;
            }

            set
            {
                defaultBinSize = value;
            }
        }

        /// <summary>
        /// Clears summaryStats before rebuilding it, so each call replaces the list rather than
        /// appending to it. Because reportData.summaryStats receives this same list, a later call
        /// also empties the list an earlier ReportData holds. The list must contain at least one
        /// sample, since the channel layout comes from the first one, and sampleList changes only
        /// after the statistics succeed.
        /// </summary>
        public void GenerateChannelStatisticsFromSamples(
            IList<ISample> sampleList,
            DisplayCountUnits units = DisplayCountUnits.DisplayCountRaw,
            UnitMeasureType type = UnitMeasureType.Cumulative,
            double volumeInLiters = 0d)
        {
            summaryStats.Clear();
            getChannelStatistics(sampleList, units, type, volumeInLiters);
            this.sampleList = sampleList;
        }

        /// <summary>
        /// Builds one ChannelStatistics per enabled channel of the first sample's recipe and
        /// records a SampleSummaryStats for each, in channel order. Disabled channels get no entry,
        /// so summaryStats has one element per enabled channel;
        /// GenerateDataForReportGenerationFromSamples relies on this when it walks channels with a
        /// separate enabled index. Every sample is read with the first sample's channel layout.
        /// </summary>
        private void getChannelStatistics(
            IList<ISample> sampleRecords,
            DisplayCountUnits units,
            UnitMeasureType type,
            double volumeInLiters)
        {
            var firstHeader = sampleRecords[0].SampleRecord.HeaderData;
            var channels = firstHeader.SelectedRecipe.Channels;
            ChannelStatistics[] channelStatistics = new ChannelStatistics[channels.Count];
            for (int i = 0; i < channelStatistics.Length; i++)
            {
                if (channels[i].Enabled)
                {
                    // Channel sizes are in nanometres, so 500 becomes 0.5 micrometres.
                    channelStatistics[i] = new ChannelStatistics(
                        (decimal)channels[i].ChannelSize / 1000,
                        false,
                        sampleRecords.Count);
                }
            }

            // Differential counts per sample, ordered from the largest channel to the smallest.
            Dictionary<int, IList<uint>> differentialCounts = new Dictionary<int, IList<uint>>();
            // sampleCounts holds cumulative counts, with each channel counting particles at or
            // above its size. Walking from the largest channel down and subtracting what the
            // larger channels already hold gives each channel its own count. For cumulative counts
            // 1000, 300 and 50, the list becomes 50, 250, 700, largest channel first. This relies
            // on cumulative counts not rising with channel size, since the subtraction is on uint
            // values. Disabled channels take part in this walk.
            for (int sampleIndex = 0; sampleIndex < sampleRecords.Count; sampleIndex++)
            {
                uint accumulated = 0;
                differentialCounts[sampleIndex] = new List<uint>();
                for (int channelIndex = channelStatistics.Length - 1; channelIndex >= 0; channelIndex--)
                {
                    uint count = sampleRecords[sampleIndex].SampleRecord.sampleCounts[channelIndex] - accumulated;
                    differentialCounts[sampleIndex].Add(count);
                    accumulated += count;
                }
            }

            for (int channelIndex = 0; channelIndex < channelStatistics.Length; channelIndex++)
            {
                if (channelStatistics[channelIndex] == null)
                {
                    continue;
                }

                for (int sampleIndex = 0; sampleIndex < sampleRecords.Count; sampleIndex++)
                {
                    IList<uint> counts = differentialCounts[sampleIndex];
                    // Both the cumulative count and the differential count are passed. The index
                    // counts.Count - 1 - channelIndex reverses the largest-first order, so with
                    // the 1000, 300, 50 counts, channel 0 reads element 2, which is 700.
                    // MeasurementUtility converts to the requested units and type using
                    // volumeInLiters.
                    decimal value = MeasurementUtility.GetDisplayData(
                        units,
                        type,
                        sampleRecords[sampleIndex].SampleRecord.sampleCounts[channelIndex],
                        counts[counts.Count - 1 - channelIndex],
                        volumeInLiters);
                    channelStatistics[channelIndex].Accumulate(sampleIndex, value);
                }

                // Alert and action limits come from the first sample's room status and measurement
                // type. Channel records the recipe channel index so that entries can be found by
                // channel later.
                summaryStats.Add(new SampleSummaryStats
                {
                    Size = channels[channelIndex].ChannelSize,
                    Alert = channels[channelIndex].GetAlertLimit(firstHeader.Status, firstHeader.MeasurementType),
                    Action = channels[channelIndex].GetActionLimit(firstHeader.Status, firstHeader.MeasurementType),
                    Min = channelStatistics[channelIndex].Minimum,
                    Max = channelStatistics[channelIndex].Maximum,
                    Mean = channelStatistics[channelIndex].Mean,
                    StandardDeviation = channelStatistics[channelIndex].StandardDeviation,
                    StandardError = channelStatistics[channelIndex].StandardError,
                    StandardVariance = channelStatistics[channelIndex].StandardVariance,
                    Channel = channelIndex
                });
            }
        }

        protected string RoomStatusString(RecipeStatus index)
        {
            if (roomStatusStrings == null || (int)index < 0 || (int)index >= roomStatusStrings.Length)
            {
                return "Unknown";
            }

            return roomStatusStrings[(int)index];
        }

        public string ClassLevelString(int index)
        {
            if (classLevelStrings == null || index < 0 || index >= classLevelStrings.Length)
            {
                return "Unknown";
            }

            return classLevelStrings[index];
        }

        /// <summary>Index of the particle size in the standard's cutpoints, or -1 if the standard does not define it.</summary>
        public int DefinedParticleSizeInStandardIndex(decimal particleSize)
        {
            // Array.IndexOf compares decimals by value, so 0.50 matches 0.5, but a size that
            // differs in any digit gives -1; the array must be set, or IndexOf throws.
            return Array.IndexOf(standardCutPointsMicrometres, particleSize);
        }

        /// <summary>Accumulates sample times, timestamps, instrument status and channel statistics of the samples.</summary>
        public void Accumulate(IList<ISample> samples)
        {
            // Expects a non-empty list of Sample instances and a standardsChannelStatistics array
            // already built, which GenerateReportDataFromSamples provides. The first sample seeds
            // the time range and timestamps, and the loop then visits it again along with the
            // rest.
            Sample firstSample = (Sample)samples[0];
            RecipeStatus firstStatus = firstSample.SampleRecord.HeaderData.Status;
            firstSampleTimestamp = (DateTimeOffset)firstSample.SampleRecord.SampleDateTime;
            lastSampleTimestamp = (DateTimeOffset)firstSample.SampleRecord.SampleDateTime;
            // Every sample's time is looked up with the first sample's room status, not its own.
            minimumSampleTime = firstSample.SampleRecord.HeaderData.SelectedRecipe.GetSampleTime(firstStatus);
            maximumSampleTime = firstSample.SampleRecord.HeaderData.SelectedRecipe.GetSampleTime(firstStatus);
            for (int i = 0; i < samples.Count; i++)
            {
                Sample sample = (Sample)samples[i];
                TimeSpan sampleTime = sample.SampleRecord.HeaderData.SelectedRecipe.GetSampleTime(firstStatus);
                if (sampleTime < minimumSampleTime)
                {
                    minimumSampleTime = sampleTime;
                }

                if (sampleTime > maximumSampleTime)
                {
                    maximumSampleTime = sampleTime;
                }

                DateTimeOffset sampleTimestamp = (DateTimeOffset)sample.SampleRecord.SampleDateTime;
                if (sampleTimestamp > lastSampleTimestamp)
                {
                    lastSampleTimestamp = sampleTimestamp;
                }

                if (sampleTimestamp < firstSampleTimestamp)
                {
                    firstSampleTimestamp = sampleTimestamp;
                }

                // A nonzero status on any sample clears the flag; nothing here sets it back to
                // true, so the caller resets it before accumulating.
                if (sample.SampleRecord.sampleStatus != 0)
                {
                    instrumentFunctionedCorrectlyAcrossAllSamples = false;
                }

                // Every sample is added to every cut-point statistic, so each
                // StandardsChannelStatistics covers the whole list.
                for (int k = 0; k < standardsChannelStatistics.Length; k++)
                {
                    standardsChannelStatistics[k].Accumulate(sample);
                }
            }
        }

        public void GenerateReportDataFromSamples(IList<ISample> samples, List<ISample> excludedSamples)
        {
            // Null or empty lists return early and leave the previous run's statistics, excluded
            // samples and count in place.
            if (samples == null || samples.Count == 0)
            {
                return;
            }

            // The excluded samples are copied into this instance's own list after clearing it, so
            // passing ExcludedSamples itself would leave it empty.
            ExcludedSamples.Clear();
            ExcludedSamples.AddRange(excludedSamples);
            sampleCount = samples.Count;
            instrumentFunctionedCorrectlyAcrossAllSamples = true;
            // One statistic per standard cut point, built whether or not the samples have a
            // channel of that size.
            standardsChannelStatistics = new StandardsChannelStatistics[standardCutPointsMicrometres.Length];
            for (int i = 0; i < standardsChannelStatistics.Length; i++)
            {
                standardsChannelStatistics[i] =
                    new StandardsChannelStatistics(standardCutPointsMicrometres[i], MetricMeasurements);
            }

            Accumulate(samples);
        }

        protected bool DefinedParticleSizeInStandard(decimal particleSize)
        {
            return Array.IndexOf(standardCutPointsMicrometres, particleSize) != -1;
        }

        /// <summary>
        /// Treats every size the standard defines as required at any class level.
        /// </summary>
        protected bool RequiredParticleSizeForClassLevel(decimal particleSize)
        {
            return DefinedParticleSizeInStandard(particleSize);
        }

        public void DeterminePassFailInvalid()
        {
        }

        /// <summary>
        /// Fills the limit and minimum volume for each working cut point at the current class
        /// level. With no working cut points yet, the standard's cut points are copied in;
        /// otherwise the limits array is reallocated only when its length no longer matches.
        /// ClassLevelIndex must already hold the new value, because the limit lookup reads it.
        /// </summary>
        protected void CalculateConcentrationLimitsAndMinimumSampleVolumesForSpecifiedChannelSizesAndClassLevel()
        {
            if (cutPointsMicrometres == null)
            {
                currentConcentrationLimitsForClass = new decimal[standardCutPointsMicrometres.Length];
                cutPointsMicrometres = new decimal[standardCutPointsMicrometres.Length];
                for (int i = 0; i < standardCutPointsMicrometres.Length; i++)
                {
                    cutPointsMicrometres[i] = standardCutPointsMicrometres[i];
                }
            }
            else if (currentConcentrationLimitsForClass == null ||
                     currentConcentrationLimitsForClass.Length != cutPointsMicrometres.Length)
            {
                currentConcentrationLimitsForClass = new decimal[cutPointsMicrometres.Length];
            }

            // The volumes array is always reallocated, so arrays handed out earlier through
            // MinimumSampleVolumesPerLocationForClass do not see the new values.
            minimumSampleVolumesPerLocationForClass = new decimal[currentConcentrationLimitsForClass.Length];
            for (int i = 0; i < currentConcentrationLimitsForClass.Length; i++)
            {
                currentConcentrationLimitsForClass[i] = ConcentrationLimitNumberOfParticlesPerVolume(cutPointsMicrometres[i]);
                minimumSampleVolumesPerLocationForClass[i] =
                    CalculateMinimumSampleVolume(currentConcentrationLimitsForClass[i], i);
            }
        }

        /// <summary>
        /// Reads the table for the current class level; a size not in the standard, or a missing
        /// table, gives -1. Table entries of -1 or -2 are returned as they are, with no
        /// calculation.
        /// </summary>
        protected virtual decimal ConcentrationLimitNumberOfParticlesPerVolume(decimal particleSize)
        {
            int sizeIndex = DefinedParticleSizeInStandardIndex(particleSize);
            if (sizeIndex != -1 && standardConcentrationLimits != null)
            {
                return standardConcentrationLimits[ClassLevelIndex][sizeIndex];
            }

            return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
        }

        /// <summary>
        /// Takes the class index as an argument rather than using the current class. When
        /// CalculateSizes is true, a -1 table entry is replaced by the derived class's calculated
        /// limit. A -2 entry is returned unchanged, and a size outside the standard still gives -1.
        /// </summary>
        public virtual decimal ConcentrationLimitForParticleSizeAndClassIndex(
            decimal particleSize,
            int classLevelIndex,
            bool CalculateSizes = true)
        {
            int sizeIndex = DefinedParticleSizeInStandardIndex(particleSize);
            if (sizeIndex == -1 || standardConcentrationLimits == null)
            {
                return concentrationLimitsNumberOfParticlesPerCubicMetreUnused;
            }

            decimal limit = standardConcentrationLimits[classLevelIndex][sizeIndex];
            if (CalculateSizes && limit == concentrationLimitsNumberOfParticlesPerCubicMetreUnused)
            {
                limit = CalculateConcentrationLimitNumberOfParticlePerVolume(particleSize);
            }

            return limit;
        }

        /// <summary>
        /// Builds a complete ReportData for one run, and the order of its steps matters. Channel
        /// and location statistics must exist before limits are compared with their means.
        /// GenerateReportDataFromSamples must also rebuild standardsChannelStatistics before the
        /// samples-per-location, location-count and limit checks read it.
        /// </summary>
        public ReportData GenerateDataForReportGenerationFromSamples(
            IList<ISample> samples,
            List<ISample> excludedSamples,
            int classIndex)
        {
            ReportData reportData = new ReportData();
            foreach (ISample sample in samples)
            {
                reportData.samples.Add(sample.SampleRecord);
            }

            foreach (ISample sample in excludedSamples)
            {
                reportData.excludedSamples.Add(sample.SampleRecord);
            }

            // With no included samples, every minimum and actual figure is zero and every check is
            // false. The excluded records copied above are still returned, and the instance's
            // state is left untouched.
            if (reportData.samples.Count == 0)
            {
                reportData.minLocations = 0;
                reportData.minSamplesPerLocation = 0;
                reportData.minSampleVolumeinL = 0m;
                reportData.minSampleTime = new TimeSpan(0, 0, 0);
                reportData.minLocationsMet = false;
                reportData.minSampleTimeMet = false;
                reportData.minSamplesMet = false;
                reportData.minSampleVolumeMet = false;
                reportData.standardHasValidLimits = false;
                reportData.samplesConsistent = false;
                reportData.actualLoactions = 0;
                reportData.actualSamplesPerLocation = 0;
                reportData.actualSampleVolumeinL = 0m;
                reportData.actualSampleTime = new TimeSpan(0, 0, 0);
                return reportData;
            }

            // Consistency uses the first included sample as reference; a false result is recorded
            // but does not stop the run.
            reportData.samplesConsistent = CheckConsistency(samples, excludedSamples);
            reportData.utcOffset = GetUtcOffset(samples, excludedSamples);

            var firstHeader = samples[0].SampleRecord.HeaderData;
            var channels = firstHeader.SelectedRecipe.Channels;
            // The first sample's volume is used to convert counts for every sample.
            double volumeInLiters = (double)samples[0].VolumeLitres;
            // ISO reports use the count units and unit type stored in the recipe's limits; the
            // other standards always use cumulative counts per cubic metre.
            if (standardType == StandardType.ISO146441_2015)
            {
                DisplayCountUnits units = (DisplayCountUnits)firstHeader.SelectedRecipe.LimitsCountUnits;
                UnitMeasureType type = (UnitMeasureType)firstHeader.SelectedRecipe.LimitsUnitType;
                GenerateChannelStatisticsFromSamples(samples, units, type, volumeInLiters);
                reportData.locationSummaryStats = GenerateLocationStatisticsFromSamples(samples, units, type, volumeInLiters);
            }
            else
            {
                GenerateChannelStatisticsFromSamples(
                    samples,
                    DisplayCountUnits.DisplayCountM3,
                    UnitMeasureType.Cumulative,
                    volumeInLiters);
                reportData.locationSummaryStats = GenerateLocationStatisticsFromSamples(
                    samples,
                    DisplayCountUnits.DisplayCountM3,
                    UnitMeasureType.Cumulative,
                    volumeInLiters);
            }

            // Shares the instance's list rather than copying it, so the ActionLocations,
            // AlertLocations and StandardLocations added below also land in summaryStats.
            reportData.summaryStats = SummaryStats;
            // instrError is only ever set to true here, never cleared.
            if (reportData.locationSummaryStats.Any(location => location.InstrumentError))
            {
                reportData.instrError = true;
            }

            RecipeStatus status = firstHeader.Status;
            RunType measurementType = firstHeader.MeasurementType;

            // Standard limits per channel; user defined limits fall back to the channel's action limit.
            for (int i = 0; i < channels.Count; i++)
            {
                // One limit is added per recipe channel, enabled or not, so standardsLimits[i]
                // lines up with channel i and can be read right after the Add. Disabled channels
                // get -1. A -2 entry is replaced by the channel's action limit when that limit is
                // above zero; otherwise it stays -2.
                if (channels[i].Enabled)
                {
                    reportData.standardsLimits.Add(
                        ConcentrationLimitNumberOfParticlesPerVolume((decimal)channels[i].ChannelSize / 1000));
                    if (concentrationLimitsNumberOfParticlesPerCubicMetreUserDefined == reportData.standardsLimits[i])
                    {
                        uint actionLimit = channels[i].GetActionLimit(status, measurementType);
                        if (actionLimit > 0)
                        {
                            reportData.standardsLimits[i] = actionLimit;
                        }
                    }
                }
                else
                {
                    reportData.standardsLimits.Add(concentrationLimitsNumberOfParticlesPerCubicMetreUnused);
                }
            }

            // Rebuilds standardsChannelStatistics and accumulates timing and instrument status;
            // every step below that reads those statistics depends on this call.
            GenerateReportDataFromSamples(samples, excludedSamples);

            // Starts from 10000 and takes the smallest samples-per-location count over all
            // cut-point statistics; with no cut points the value stays 10000.
            reportData.actualSamplesPerLocation = 10000;
            foreach (StandardsChannelStatistics channelStatistics in standardsChannelStatistics)
            {
                if (channelStatistics.MinSamplesPerZoneLocation < reportData.actualSamplesPerLocation)
                {
                    reportData.actualSamplesPerLocation = channelStatistics.MinSamplesPerZoneLocation;
                }
            }

            reportData.minSamplesPerLocation = MinimumNumberOfSamplesPerLocation;
            reportData.minSamplesMet = reportData.actualSamplesPerLocation >= reportData.minSamplesPerLocation;

            reportData.minSampleVolumeinL = 0m;
            // The required volume is the largest minimum volume among enabled channels whose size
            // is a standard cut point. Index k serves both the volumes and
            // standardCutPointsMicrometres, which line up when the working cut points were copied
            // from the standard's. For example, enabled 0.5 and 5.0 micrometre channels needing 2
            // L and 1000 L give 1000 L.
            for (int i = 0; i < channels.Count; i++)
            {
                if (!channels[i].Enabled || MinimumSampleVolumesPerLocationForClass == null)
                {
                    continue;
                }

                for (int k = 0; k < MinimumSampleVolumesPerLocationForClass.Length; k++)
                {
                    if ((decimal)channels[i].ChannelSize / 1000 == standardCutPointsMicrometres[k])
                    {
                        if (MinimumSampleVolumesPerLocationForClass[k] > reportData.minSampleVolumeinL)
                        {
                            reportData.minSampleVolumeinL = MinimumSampleVolumesPerLocationForClass[k];
                        }

                        break;
                    }
                }
            }

            // The first sample's volume stands for all samples. Both values are rounded to five
            // decimal places before comparing, so differences beyond the fifth place don't affect
            // the result.
            reportData.actualSampleVolumeinL = samples[0].VolumeLitres;
            reportData.minSampleVolumeMet =
                Math.Round(reportData.actualSampleVolumeinL, 5) >= Math.Round(reportData.minSampleVolumeinL, 5);

            // The location count is the largest number of locations seen by any cut-point
            // statistic.
            int locationCount = 0;
            foreach (StandardsChannelStatistics channelStatistics in standardsChannelStatistics)
            {
                if (locationCount < channelStatistics.StandardsLocationStatistics.Count)
                {
                    locationCount = channelStatistics.StandardsLocationStatistics.Count;
                }
            }

            reportData.actualLoactions = locationCount;
            reportData.minLocations = MinimumNumberOfSamplesPerZoneForSamples;
            reportData.minLocationsMet = reportData.actualLoactions >= reportData.minLocations;

            // The required time is the minimum volume divided by FlowRateLPM, in minutes, with a
            // floor of one minute; a FlowRateLPM of zero makes the decimal division throw. The
            // required time does not depend on the sample, so it is the same on each pass, and
            // actualSampleTime ends up holding the last sample's time.
            reportData.minSampleTimeMet = true;
            foreach (ISample sample in samples)
            {
                var header = sample.SampleRecord.HeaderData;
                reportData.actualSampleTime = header.SelectedRecipe.GetSampleTime(header.Status);
                decimal requiredMinutes = Math.Round(reportData.minSampleVolumeinL, 5) / FlowRateLPM;
                if (requiredMinutes < 1)
                {
                    reportData.minSampleTime = new TimeSpan(0, 1, 0);
                }
                else
                {
                    // Whole minutes above 60 are split into hours, so 100 minutes gives 1 hour and
                    // 40 minutes. The remaining fraction is rounded up to whole seconds, so 10.25
                    // minutes gives 00:10:15, while 0.5 minutes takes the one-minute floor.
                    // Exactly 60 minutes stays as 60 minutes, which TimeSpan folds into one hour.
                    int hours = 0;
                    int minutes = (int)Math.Floor(requiredMinutes);
                    if (minutes > 60)
                    {
                        hours = (int)Math.Floor((decimal)minutes / 60);
                        minutes -= hours * 60;
                    }

                    int seconds = (int)Math.Ceiling((requiredMinutes - minutes - hours * 60) * 60);
                    reportData.minSampleTime = new TimeSpan(hours, minutes, seconds);
                }

                // Any sample shorter than the required time fails the time check. The volume check
                // is then recomputed from that sample's own volume, so the last short sample
                // decides minSampleVolumeMet.
                if (reportData.actualSampleTime < reportData.minSampleTime)
                {
                    reportData.minSampleTimeMet = false;
                    reportData.minSampleVolumeMet =
                        Math.Round(sample.VolumeLitres, 5) >= Math.Round(reportData.minSampleVolumeinL, 5);
                }
            }

            // One flag per recipe channel, so these flags use the same indexes as standardsLimits.
            for (int i = 0; i < channels.Count; i++)
            {
                reportData.standardLimitsExceeded.Add(false);
            }

            // For each standard cut point, finds the channel whose nanometre size equals the cut
            // point times 1000, for example 0.5 to 500. Cut points without a matching channel are
            // skipped, and statistic i is checked against that channel's limit.
            for (int i = 0; i < standardCutPointsMicrometres.Length; i++)
            {
                int channelIndex = -1;
                for (int k = 0; k < channels.Count; k++)
                {
                    if (channels[k].ChannelSize == (int)(standardCutPointsMicrometres[i] * 1000))
                    {
                        channelIndex = k;
                        break;
                    }
                }

                if (channelIndex < 0)
                {
                    continue;
                }

                var locationStatistics = standardsChannelStatistics[i].StandardsLocationStatistics;
                // A positive limit is exceeded when any location mean, rounded half to even and
                // cast to uint, reaches it: with a limit of 3520, a mean of 3519.5 rounds to 3520
                // and counts as exceeding. Disabled channels carry -1 and are skipped.
                if (reportData.standardsLimits[channelIndex] > 0)
                {
                    for (int k = 0; k < locationStatistics.Count; k++)
                    {
                        if ((uint)Math.Round(locationStatistics[k].Mean) >= reportData.standardsLimits[channelIndex])
                        {
                            reportData.standardLimitsExceeded[channelIndex] = true;
                        }
                    }

                    AddLocationSummary(reportData, channelIndex);
                }
                else if (concentrationLimitsNumberOfParticlesPerCubicMetreUserDefined == reportData.standardsLimits[channelIndex] &&
                         channels[channelIndex].GetActionLimit(status, measurementType) > 0)
                {
                    for (int k = 0; k < locationStatistics.Count; k++)
                    {
                        if ((uint)Math.Round(locationStatistics[k].Mean) >=
                            channels[channelIndex].GetActionLimit(status, measurementType))
                        {
                            reportData.standardLimitsExceeded[channelIndex] = true;
                        }
                    }

                    AddLocationSummary(reportData, channelIndex);
                }
            }

            // Set to true when a channel's limit is positive, or is still -2 while the channel has
            // a positive action limit.
            reportData.standardHasValidLimits = false;
            for (int i = 0; i < reportData.standardsLimits.Count; i++)
            {
                if (reportData.standardsLimits[i] > 0)
                {
                    reportData.standardHasValidLimits = true;
                }
                else if (concentrationLimitsNumberOfParticlesPerCubicMetreUserDefined == reportData.standardsLimits[i] &&
                         channels[i].GetActionLimit(status, measurementType) > 0)
                {
                    reportData.standardHasValidLimits = true;
                }
            }

            // summaryStats holds entries only for enabled channels, so enabledChannelIndex
            // advances only on enabled channels to reach the matching entry; disabled channels are
            // given a mean of 0.
            int enabledChannelIndex = 0;
            for (int i = 0; i < channels.Count; i++)
            {
                reportData.userAlertLimitsExceeded.Add(false);
                reportData.userActionLimitsExceeded.Add(false);
                Channel channel = channels[i];
                uint mean;
                if (channel.Enabled)
                {
                    mean = (uint)Math.Round(reportData.summaryStats[enabledChannelIndex].Mean);
                    enabledChannelIndex++;
                }
                else
                {
                    mean = 0;
                }

                // The overall alert and action flags compare the rounded mean across all samples
                // with the channel's limits for the first sample's status and measurement type,
                // and only when that limit type is enabled.
                if (channel.IsAlertEnabled(status, measurementType) &&
                    mean >= channel.GetAlertLimit(status, measurementType))
                {
                    reportData.userAlertLimitsExceeded[i] = true;
                }

                if (channel.IsActionEnabled(status, measurementType) &&
                    mean >= channel.GetActionLimit(status, measurementType))
                {
                    reportData.userActionLimitsExceeded[i] = true;
                }

                // For each location, the action check runs first, and the alert check runs only
                // when the action limit was not reached. A location is therefore listed under at
                // most one of ActionLocations and AlertLocations for a channel. Null channel
                // entries of a location are skipped.
                foreach (LocationSummaryStats locationStats in reportData.locationSummaryStats)
                {
                    if (channel.IsActionEnabled(status, measurementType) &&
                        locationStats.Channels[i] != null &&
                        (uint)Math.Round(locationStats.Channels[i].Mean) >= channel.GetActionLimit(status, measurementType))
                    {
                        // Summary entries are found by their stored recipe channel index, not by
                        // position, because disabled channels have no entry.
                        SampleSummaryStats channelSummary = reportData.summaryStats.FirstOrDefault(ss => ss.Channel == i);
                        if (channelSummary != null)
                        {
                            channelSummary.ActionLocations.Add(locationStats.Location);
                        }

                        locationStats.Channels[i].ActionLimitExceeded = true;
                    }
                    else if (channel.IsAlertEnabled(status, measurementType) &&
                             locationStats.Channels[i] != null &&
                             (uint)Math.Round(locationStats.Channels[i].Mean) >= channel.GetAlertLimit(status, measurementType))
                    {
                        SampleSummaryStats channelSummary = reportData.summaryStats.FirstOrDefault(ss => ss.Channel == i);
                        if (channelSummary != null)
                        {
                            channelSummary.AlertLocations.Add(locationStats.Location);
                        }

                        locationStats.Channels[i].AlertLimitExceeded = true;
                    }
                }
            }

            return reportData;
        }

        /// <summary>Marks the locations whose mean exceeds the standard limit of the given channel.</summary>
        private void AddLocationSummary(ReportData reportData, int particleSizeIndex)
        {
            // particleSizeIndex is a recipe channel index, used both for the location's channel
            // entry and for standardsLimits. Locations that reach the standard limit are listed in
            // StandardLocations and marked through the same ActionLimitExceeded flag that the
            // action-limit check uses.
            foreach (LocationSummaryStats locationStats in reportData.locationSummaryStats)
            {
                if ((uint)Math.Round(locationStats.Channels[particleSizeIndex].Mean) >=
                    reportData.standardsLimits[particleSizeIndex])
                {
                    SampleSummaryStats channelSummary =
                        reportData.summaryStats.FirstOrDefault(ss => ss.Channel == particleSizeIndex);
                    if (channelSummary != null)
                    {
                        channelSummary.StandardLocations.Add(locationStats.Location);
                    }

                    locationStats.Channels[particleSizeIndex].ActionLimitExceeded = true;
                }
            }
        }

        public List<LocationSummaryStats> GenerateLocationStatisticsFromSamples(
            IList<ISample> samples,
            DisplayCountUnits units = DisplayCountUnits.DisplayCountRaw,
            UnitMeasureType type = UnitMeasureType.Cumulative,
            double volumeInLiters = 0d)
        {
            List<LocationSummaryStats> locationStats = new List<LocationSummaryStats>();
            // Groups samples by their selected location and builds one LocationSummaryStats per
            // group; GroupBy keeps the order in which each location first appears.
            foreach (IGrouping<string, ISample> locationSamples in samples.GroupBy(s => s.SampleRecord.SelectedLocation))
            {
                locationStats.Add(new LocationSummaryStats(locationSamples.Key, locationSamples, units, type, volumeInLiters));
            }

            return locationStats;
        }

        /// <summary>Common UTC offset of all samples, or null if the samples differ.</summary>
        public TimeSpan? GetUtcOffset(IList<ISample> samples, List<ISample> excludedSamples)
        {
            // Included and excluded samples are checked together, with the first one's offset as
            // reference; First throws if both lists are empty.
            IEnumerable<ISample> allSamples = samples.Concat(excludedSamples);
            TimeSpan? utcOffset = allSamples.First().SampleRecord.HeaderData.UtcOffset;
            foreach (ISample sample in allSamples)
            {
                // Once any sample differs, the result becomes null and stays null, and a null
                // offset on the first sample also gives null. For offsets +01:00, +01:00 and
                // +02:00 the result is null.
                if (utcOffset.HasValue && sample.SampleRecord.HeaderData.UtcOffset != utcOffset.Value)
                {
                    utcOffset = null;
                }
            }

            return utcOffset;
        }

        /// <summary>Area unit encoded value</summary>
        public ushort AreaUnits { get; set; }

        /// <summary>Current airflow index.</summary>
        public int AirFlowIndex
        {
            get
            {
                return airFlow;
            }
            set
            {
                // Stored without a range check; AirFlowText reports "Unknown" for an index outside
                // airFlowStrings.
                airFlow = value;
            }
        }

        /// <summary>Array of strings describing all possible airflow values that can be chosen for a report.</summary>
        public string[] AirFlowStrings
        {
            get
            {
                return airFlowStrings;
            }
        }

        /// <summary>String describing current airflow value that can be chosen for a report.</summary>
        public string AirFlowText
        {
            get
            {
                return AirFlowString(airFlow);
            }
        }

        /// <summary>Current index for class value that can be chosen for a report.</summary>
        public int ClassLevelIndex
        {
            get
            {
                return classLevelIndex;
            }

            set
            {
                // Changing the class clears the specified cut points. Every assignment, even of
                // the same value, recalculates the limits and minimum volumes for the working cut
                // points.
                if (classLevelIndex != value)
                {
                    cutPointsSizesMicrometersSpecified = null;
                }

                classLevelIndex = value;
                CalculateConcentrationLimitsAndMinimumSampleVolumesForSpecifiedChannelSizesAndClassLevel();
            }
        }

        /// <summary>All possible clasLevel values that can be chosen for a report..</summary>
        public string[] ClassLevelStrings
        {
            get
            {
                return classLevelStrings;
            }
        }

        /// <summary>Current class value that can be chosen for a report.</summary>
        public string ClassLevelText
        {
            get
            {
                return ClassLevelString(classLevelIndex);
            }
        }

        /// <summary>Initial cutpoints specified in micrometres.</summary>
        public decimal[] CutPointsSizesMicrometersSpecified
        {
            get
            {
                return cutPointsSizesMicrometersSpecified;
            }

            set
            {
                cutPointsSizesMicrometersSpecified = value;
            }
        }

        /// <summary>Initial cutpoints specified in nanometres.</summary>
        public int[] CutPointsSizesNanometersSpecified
        {
            get
            {
                // Converts micrometres to nanometres with truncation, so 0.3 becomes 300. Reading
                // throws when no sizes are specified, which is the state after a class level
                // change.
                int[] cutPointsSizesNanometersSpecified = new int[cutPointsSizesMicrometersSpecified.Length];
                for (int i = 0; i < cutPointsSizesMicrometersSpecified.Length; i++)
                {
                    cutPointsSizesNanometersSpecified[i] = (int)(cutPointsSizesMicrometersSpecified[i] * 1000);
                }

                return cutPointsSizesNanometersSpecified;
            }

            set
            {
                // Divides each nanometre value by 1000, so 500 becomes 0.5, and replaces the
                // micrometre array in a single assignment.
                int[] cutPointsSizesNanometersSpecified = value;
                decimal[] cutPointsSizesMicrometersSpecified =
                    new decimal[cutPointsSizesNanometersSpecified.Length];
                for (int i = 0; i < cutPointsSizesNanometersSpecified.Length; i++)
                {
                    cutPointsSizesMicrometersSpecified[i] = (decimal)cutPointsSizesNanometersSpecified[i] / 1000;
                }

                this.cutPointsSizesMicrometersSpecified = cutPointsSizesMicrometersSpecified;
            }
        }

        /// <summary>Number of samples that were designated to be used for the report.</summary>
        public int SampleCount
        {
            get
            {
                return sampleCount;
            }
        }

        /// <summary>Name of zone being used in the report</summary>
        public string ZoneName
        {
            get
            {
                return zoneName;
            }

            set
            {
                zoneName = value;
            }
        }

        /// <summary>Name of report.</summary>
        public string ReportTitle
        {
            get
            {
                return reportTitle;
            }

            set
            {
                reportTitle = value;
            }
        }

        /// <summary>Name of person who sampled as used in the report.</summary>
        public string SampledBy
        {
            get
            {
                return sampledBy;
            }

            set
            {
                sampledBy = value;
            }
        }

        /// <summary>Flag indicating whether report uses the largest particle size to determine volume.</summary>
        public bool UsesLargestParticleToConsider
        {
            get
            {
                return usesLargestParticleToConsider;
            }
        }

        /// <summary>Format string for decimal to string conversions of display results.</summary>
        public string ConcentrationLimitPrintFormat
        {
            get
            {
                return concentrationLimitPrintFormat;
            }
        }

        /// <summary>Looks at class level and cutpoints.  Returns the maximum volume required for all given criteria.</summary>
        public decimal MinimumVolumePerSampleRequirement
        {
            get
            {
                // Scans the standard indexes from the class's smallest to its largest required
                // size, inclusive, and keeps the largest minimum volume among cut points the user
                // specified. It reads StandardsChannelStatistics for each cut point's size, so a
                // report run must have built it, and the specified sizes and minimum volumes must
                // be set.
                decimal maxVolume = 0;
                for (int k = MinimumRequiredParticleSizeIndexesForClass;
                    k <= MaximumRequiredParticleSizeIndexesForClass;
                    k++)
                {
                    if (Array.IndexOf(
                            CutPointsSizesMicrometersSpecified,
                            StandardsChannelStatistics[k].CutPointSizeMicrometres) > -1 &&
                        MinimumSampleVolumesPerLocationForClass[k] > maxVolume)
                    {
                        maxVolume = MinimumSampleVolumesPerLocationForClass[k];
                    }
                }

                return maxVolume;
            }
        }

        /// <summary>Looks at user channel sizes and class level.  Returns the maximum volume required for all given criteria.</summary>
        public decimal MinimumVolumeForClassAndSpecifiedSizes
        {
            get
            {
                // Takes the largest specified size, raises it to the class's smallest required
                // size and lowers it to the largest, then returns the minimum volume for that
                // size. With sizes 0.3, 0.5 and 5.0 and a class requiring 0.5 to 0.5, the 5.0 is
                // clamped to 0.5. With no specified sizes, the start value 0 is raised to the
                // smallest required size, and a size missing from the standard returns 0.
                decimal particleSizeMicrometresToConsiderForVolume = 0m;
                for (int i = 0; i < CutPointsSizesMicrometersSpecified.Length; i++)
                {
                    if (CutPointsSizesMicrometersSpecified[i] > particleSizeMicrometresToConsiderForVolume)
                    {
                        particleSizeMicrometresToConsiderForVolume = CutPointsSizesMicrometersSpecified[i];
                    }
                }

                particleSizeMicrometresToConsiderForVolume = Math.Max(
                    standardCutPointsMicrometres[MinimumRequiredParticleSizeIndexesForClass],
                    particleSizeMicrometresToConsiderForVolume);
                particleSizeMicrometresToConsiderForVolume = Math.Min(
                    standardCutPointsMicrometres[MaximumRequiredParticleSizeIndexesForClass],
                    particleSizeMicrometresToConsiderForVolume);

                int minVolumeIndex =
                    Array.IndexOf(standardCutPointsMicrometres, particleSizeMicrometresToConsiderForVolume);
                if (0 <= minVolumeIndex && minVolumeIndex < minimumSampleVolumesPerLocationForClass.Length)
                {
                    return minimumSampleVolumesPerLocationForClass[minVolumeIndex];
                }
                else
                {
                    return 0m;
                }
            }
        }

        /// <summary>Concentration limit per cutpoint.</summary>
        /// <param name="particleSize">Size of cutpoint to check.</param>
        /// <returns>Concentration limit for indicated cutpoint.</returns>
        public decimal GetThreshold(decimal particleSize)
        {
            // Uses the derived class's calculation without consulting the limit table.
            return CalculateConcentrationLimitNumberOfParticlePerVolume(particleSize);
        }

        /// <summary>
        ///     Array of sample concentrations based upon specified particle size up to 4 sizes and current class level and
        ///     cutpoints.
        /// </summary>
        public decimal[] ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel
        {
            get
            {
                // Lines up with CurrentChannelSizes; entries may be -1 or -2 as in the limit
                // table.
                return currentConcentrationLimitsForClass;
            }
        }

        /// <summary>Unique name for the standard configuration.</summary>
        public string ConfigurationName
        {
            get
            {
                return configurationName;
            }
        }

        /// <summary>Prints the configurationName in string.</summary>
        /// <returns>Unique name for the standard configuration.</returns>
        public override string ToString()
        {
            return configurationName;
        }

        /// <summary>
        ///     Flag to determine if standard chosen means that the instrument functioned correctly across all samples
        ///     determined with results from flag status.
        /// </summary>
        public bool InstrumentFunctionedCorrectlyAcrossAllSamples
        {
            get
            {
                return instrumentFunctionedCorrectlyAcrossAllSamples;
            }
        }

        /// <summary>
        ///     Flag indicating whether standard requires a minimum sample time.
        /// </summary>
        public virtual bool IsMinimumSampleTimeRequired
        {
            get
            {
                return false;
            }
        }

        /// <summary>Index into the largest particle with comparisons for class level currently selected.</summary>
        public int MaximumRequiredParticleSizeIndexesForClass
        {
            get
            {
                // Without an index table the first cut point is used; with one, classLevelIndex
                // must be set, since -1 lies outside any array.
                if (maximumRequiredParticleSizeIndexesForClass != null)
                {
                    return maximumRequiredParticleSizeIndexesForClass[classLevelIndex];
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>Returns largest particle with comparisons.</summary>
        public decimal MaximumRequiredParticleSizesForClass
        {
            get
            {
                // Unlike the index properties, there is no fallback: the table and a valid
                // classLevelIndex are both needed.
                return maximumRequiredParticleSizesForClass[classLevelIndex];
            }
        }

        /// <summary>Gets the minimum particle size for specific classLevel</summary>
        public decimal GetMinimumParticleSizeForClassLevel(double classLevel)
        {
            int classIndex = 0;
            for (int i = 0; i < classLevelStrings.Count(); i++)
            {
                if (Convert.ToDouble(classLevelStrings[i]) == classLevel)
                {
                    classIndex = i;
                }
            }

            return minimumRequiredParticleSizesForClass[classIndex];
        }

        /// <summary>Index into the smallest particle with comparisons for class level currently selected.</summary>
        public int MinimumRequiredParticleSizeIndexesForClass
        {
            get
            {
                if (minimumRequiredParticleSizeIndexesForClass != null)
                {
                    // Same rule as the maximum index: 0 without a table, otherwise classLevelIndex
                    // must be a valid index.
                    return minimumRequiredParticleSizeIndexesForClass[classLevelIndex];
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>Returns smallest particle with comparisons.</summary>
        public decimal MinimumRequiredParticleSizesForClass
        {
            get
            {
                // Needs the table and a valid classLevelIndex, with no fallback.
                return minimumRequiredParticleSizesForClass[classLevelIndex];
            }
        }

        /// <summary>Minimum required sample time for standard chosen.</summary>
        public TimeSpan MinimumRequiredSampleTimeForStandard
        {
            get
            {
                return minimumRequiredSampleTimeForStandard;
            }
        }

        /// <summary>List of statistics for all accumulated samples.</summary>
        public StandardsChannelStatistics[] StandardsChannelStatistics
        {
            get
            {
                return standardsChannelStatistics;
            }
        }

        /// <summary>Flag to set metric or feet measurements.  If it is feet, area is converted to feet.</summary>
        public bool MetricMeasurements
        {
            get
            {
                return metricMeasurements;
            }

            set
            {
                metricMeasurements = value;
            }
        }

        /// <summary>
        ///     Maximum sample time.
        /// </summary>
        public TimeSpan MaximumSampleTime
        {
            get
            {
                return maximumSampleTime;
            }
        }

        /// <summary>
        ///     Minimum sample time.
        /// </summary>
        public TimeSpan MinimumSampleTime
        {
            get
            {
                return minimumSampleTime;
            }
        }

        /// <summary>Timestamp of first sample accumulated.</summary>
        public DateTimeOffset FirstSampleTimestamp
        {
            get
            {
                return firstSampleTimestamp;
            }
        }

        /// <summary>Timestamp of last sample accumulated.</summary>
        public DateTimeOffset LastSampleTimestamp
        {
            get
            {
                return lastSampleTimestamp;
            }
        }

        /// <summary>Minimum sample volume per location for each cutpoint at the current class level.</summary>
        public decimal[] MinimumSampleVolumesPerLocationForClass
        {
            get
            {
                return minimumSampleVolumesPerLocationForClass;
            }
        }

        /// <summary>Array of cutpoints based upon specified particle size up to 4 sizes.</summary>
        public decimal[] CurrentChannelSizes
        {
            get
            {
                // Working cut points for which the limits and minimum volumes were computed; null
                // until ClassLevelIndex is first set.
                return cutPointsMicrometres;
            }
        }

        /// <summary>Current index for room status used in report.</summary>
        public virtual RecipeStatus RoomStatusIndex
        {
            get
            {
                return roomStatusIndex;
            }

            set
            {
                roomStatusIndex = value;
            }
        }

        /// <summary>All possible roomstatus values that can be chosen for a report.</summary>
        public string[] RoomStatusStrings
        {
            get
            {
                return roomStatusStrings;
            }
        }

        /// <summary>Current room status that can be chosen for a report.</summary>
        public string RoomStatusText
        {
            get
            {
                return RoomStatusString(roomStatusIndex);
            }
        }

        /// <summary>Units for room area that can be chosen for a report.</summary>
        public string RoomAreaUnitsText
        {
            get
            {
                if (!metricMeasurements)
                {
                    return "ft²";
                }
                else
                {
                    return "m²";
                }
            }
        }

        /// <summary>Room square metres of floor space. NOTE: This is ALWAYS metric.</summary>
        public decimal RoomAreaSquareMetres
        {
            get
            {
                return roomAreaSquareMetres;
            }

            set
            {
                roomAreaSquareMetres = value;
            }
        }

        /// <summary>Room square feet of floor space. NOTE: This is ALWAYS english.</summary>
        public decimal RoomAreaSquareFeet
        {
            get
            {
                // Divides by the square metres in a square foot, so 100 m² reads as about 1076.39
                // ft².
                return roomAreaSquareMetres / squareMetresPerSquareFoot;
            }

            set
            {
                roomAreaSquareMetres = value * squareMetresPerSquareFoot;
            }
        }

        /// <summary>Room floor space units depends on metric flag.</summary>
        public decimal RoomArea
        {
            get
            {
                // The flag only chooses the units of this view, while the stored value stays in
                // square metres. Switching MetricMeasurements therefore converts the shown area
                // instead of reinterpreting it.
                if (!metricMeasurements)
                {
                    return roomAreaSquareMetres / squareMetresPerSquareFoot;
                }
                else
                {
                    return roomAreaSquareMetres;
                }
            }

            set
            {
                // Incoming values are read in the units that MetricMeasurements currently selects,
                // so the flag has to be set before the area is assigned.
                if (metricMeasurements)
                {
                    roomAreaSquareMetres = value;
                }
                else
                {
                    roomAreaSquareMetres = value * squareMetresPerSquareFoot;
                }
            }
        }

        /// <summary>Current comments that will be shown on the report.</summary>
        public string Comments { get; set; }

        /// <summary>Flag that indicates the reviewer signature is added.</summary>
        public bool AddReviewerSignature { get; set; }

        /// <summary>Flow rate of instrument in lpm.</summary>
        public decimal FlowRateLPM { get; set; }

        /// <summary>Value of User defined concentration limits on report.</summary>
        public virtual decimal[] UserConcentrationLimits
        {
            get
            {
                return userConcentrationLimits;
            }

            set
            {
                userConcentrationLimits = value;
            }
        }

        /// <summary>Index of the class level among all class levels of the standard.</summary>
        public int GetOverallClassIndex(string classLevelString)
        {
            // Returns -1 when the string is not a class level of the standard; the comparison is
            // exact and case-sensitive.
            return Array.IndexOf(allClassLevelStrings, classLevelString);
        }

        /// <summary>Flag indicating whether the sample list is consistent enough to be reported together.</summary>
        public bool CheckConsistency(IList<ISample> samples, List<ISample> excludedSamples)
        {
            // The reference is the first included sample, or the first excluded one when none are
            // included; with both lists empty, First throws.
            var refenceSample = samples.Count > 0 ? samples.First().SampleRecord : excludedSamples.First().SampleRecord;
            var refenceSampleHeaderData = refenceSample.HeaderData;
            var refenceSampleChannel = refenceSampleHeaderData.SelectedRecipe.Channels;
            // Any included sample with a SampleDuration makes the list inconsistent; this test
            // runs only on included samples.
            foreach (ISample sample in samples)
            {
                if (sample.SampleRecord.SampleDuration != null)
                {
                    return false;
                }
            }

            foreach (ISample sample in samples.Concat(excludedSamples))
            {
                // Samples with the reference's HeaderID are skipped without comparison.
                if (sample.SampleRecord.HeaderID == refenceSample.HeaderID)
                {
                    continue;
                }


                var sampleHeaderData = sample.SampleRecord.HeaderData;
                var sampleChannel = sampleHeaderData.SelectedRecipe.Channels;
                //compare sample time
                var sampleTime = sampleHeaderData.SelectedRecipe.GetSampleTime(sampleHeaderData.Status);
                // Each sample's time is looked up with its own status, so two samples match only
                // when their recipes give equal times for their statuses.
                var refSampleTime = refenceSampleHeaderData.SelectedRecipe.GetSampleTime(refenceSampleHeaderData.Status);
                if (sampleTime != refSampleTime)
                {
                    return false;
                }

                //compare channel size, enable and limit type
                for (int i = 0; i < refenceSampleChannel.Count; i++)
                {
                    // Channels are compared by position over the reference's channel count, and
                    // their sizes and enabled flags must be equal. ISO also requires equal action
                    // and alert limits, and EUGMP 2022 equal action limits. Each limit is looked
                    // up with that sample's own status and measurement type.
                    if (refenceSampleChannel[i].ChannelSize != sampleChannel[i].ChannelSize ||
                        refenceSampleChannel[i].Enabled != sampleChannel[i].Enabled)
                    {
                        return false;
                    }

                    if (standardType == StandardType.ISO146441_2015)
                    {
                        if (refenceSampleChannel[i].GetActionLimit(refenceSampleHeaderData.Status, refenceSampleHeaderData.MeasurementType) !=
                            sampleChannel[i].GetActionLimit(sampleHeaderData.Status, sampleHeaderData.MeasurementType))
                        {
                            return false;
                        }

                        if (refenceSampleChannel[i].GetAlertLimit(refenceSampleHeaderData.Status, refenceSampleHeaderData.MeasurementType) !=
                            sampleChannel[i].GetAlertLimit(sampleHeaderData.Status, sampleHeaderData.MeasurementType))
                        {
                            return false;
                        }
                    }
                    else if (standardType == StandardType.EUGMP_2022)
                    {
                        if (refenceSampleChannel[i].GetActionLimit(refenceSampleHeaderData.Status, refenceSampleHeaderData.MeasurementType) !=
                            sampleChannel[i].GetActionLimit(sampleHeaderData.Status, sampleHeaderData.MeasurementType))
                        {
                            return false;
                        }
                    }
                }

                // For every standard other than ISO, the room status must match the reference's.
                if (standardType != StandardType.ISO146441_2015)
                {
                    if (sampleHeaderData.Status != refenceSampleHeaderData.Status)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
