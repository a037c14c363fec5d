/*
 * Tests the cleanroom core: report data built from samples under a China GMP 2010 configuration,
 * channel statistics, and the configuration file's hash round trip. It also covers the Modbus
 * zone, recipe and workflow slot lists, count and unit conversions, the location tree, recipe
 * printing and hashing, and name numbering. Samples come from a three-channel recipe and records
 * holding one count per channel, with 28.3 passed to Sample. The expected values treat each count
 * as taken in 28.3 L, so 10000 counts / 0.0283 m³ ≈ 353357/m³.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELDEVIA.CC.Core;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.CleanRoomStandards.Data;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;
using TELDEVIA.Fusion.ScientificNumbers;
using TELDEVIA.Fusion.Security.Accounts;
using Xunit;

namespace Tests
{
    public class CCCoreTests
    {
        // Channels 0.3, 0.5 and 5 µm; the 0.5 µm channel has an alert at 100000 and an action at 300000 (#/m³).
        private static Recipe MakeRecipe()
        {
            var recipe = new Recipe { SampleTime = TimeSpan.FromSeconds(60) };
            foreach (int size in new[] { 300, 500, 5000 })
            {
                recipe.Channels.Add(new Channel { Enabled = true, ChannelSize = size });
            }
            recipe.Channels[1].LimitAtRestAlert = new Alarm(100000) { Enabled = true };
            recipe.Channels[1].LimitAtRestAction = new Alarm(300000) { Enabled = true };
            return recipe;
        }

        /// <summary>
        /// Every sample shares one timestamp and header ID. Status 0 is a good reading, and 1 reads
        /// as a flow error (FLW), as InstrumentStatusText shows.
        /// </summary>
        private static ISample MakeSample(SampleDataHeader header, string location, uint status, params uint[] counts)
        {
            var record = new SampleDataRecord
            {
                HeaderData = header,
                HeaderID = 1,
                SelectedLocation = location,
                SampleDateTime = new DateTimeOffset(2024, 1, 1, 10, 0, 0, TimeSpan.Zero),
                sampleStatus = status,
                sampleCounts = counts.ToList(),
            };
            return new Sample(record, 1, 28.3m);
        }

        [Fact]
        public void ReportDataFromSamplesGivesStatisticsLimitsAndCriteria()
        {
            var config = ChinaGMP_2010_ReportConfiguration.Copy;
            config.RoomArea = 5m;                          // m²: 3 locations
            config.ClassLevelIndex = 2;                    // class C
            config.RoomStatusIndex = RecipeStatus.AtRest;  // 352000 at 0.5 µm, 2900 at 5 µm
            config.FlowRateLPM = 28.3m;
            var header = new SampleDataHeader
            {
                SelectedRecipe = MakeRecipe(), Status = RecipeStatus.AtRest,
                MeasurementType = RunType.Monitor, UtcOffset = TimeSpan.FromHours(1),
            };
            var samples = new List<ISample>
            {
                MakeSample(header, "L1", 0, 20000, 10000, 10),  // 0.5 µm: 353357/m³
                MakeSample(header, "L2", 0, 5000, 2000, 100),   // 5 µm: 3534/m³
                MakeSample(header, "L3", 1, 1000, 500, 1),      // flow error
            };

            ReportData data = config.GenerateDataForReportGenerationFromSamples(samples, new List<ISample>(), 2);

            Assert.True(data.samplesConsistent);
            Assert.Equal(TimeSpan.FromHours(1), data.utcOffset);
            // The -1 marks the 0.3 µm channel, which has no standard limit here. L1's 353357 at
            // 0.5 µm and L2's 3534 at 5 µm exceed their limits, and StandardLocations names
            // exactly those locations.
            Assert.Equal(new[] { -1m, 352000m, 2900m }, data.standardsLimits);
            Assert.Equal(new[] { false, true, true }, data.standardLimitsExceeded);
            Assert.Equal(new[] { "L1" }, data.summaryStats[1].StandardLocations);
            Assert.Equal(new[] { "L2" }, data.summaryStats[2].StandardLocations);
            // L3's status 1 flags an instrument error for the report and for the configuration,
            // but L2's own location stats stay clear.
            Assert.True(data.instrError);
            Assert.False(config.InstrumentFunctionedCorrectlyAcrossAllSamples);

            Assert.Equal(3, data.minLocations);
            Assert.Equal(3, data.actualLoactions);
            Assert.True(data.minLocationsMet);
            Assert.Equal(1, data.actualSamplesPerLocation);
            Assert.True(data.minSamplesMet);
            // Twenty counts at the 5 µm limit need 20 / 2900 × 1000 ≈ 6.9 L, which takes under 15
            // s at 28.3 L/min. Even so, the expected minimum sample time is a whole minute, which
            // the 60 s recipe meets.
            Assert.Equal(20m / 2900m * 1000m, data.minSampleVolumeinL);
            Assert.True(data.minSampleVolumeMet);
            Assert.Equal(TimeSpan.FromMinutes(1), data.minSampleTime);
            Assert.True(data.minSampleTimeMet);

            // Per-channel statistics over the samples (#/m³, sample standard deviation).
            SampleSummaryStats stats = data.summaryStats[1];
            // Channel 1 uses all three samples, including L3 with its flow error: 353357, 70671
            // and 17668. Their mean is 441696 / 3 = 147232, and the standard error is the
            // deviation divided by √3.
            Assert.Equal(17668m, stats.Min);
            Assert.Equal(353357m, stats.Max);
            Assert.Equal(147232m, stats.Mean);
            Assert.Equal(180465.97, (double)stats.StandardDeviation, 2);
            Assert.Equal(104192.08, (double)stats.StandardError, 2);

            // The 0.5 µm mean passes the alert limit only; L1 alone passes the action limit.
            Assert.Equal(new[] { false, true, false }, data.userAlertLimitsExceeded);
            Assert.Equal(new[] { false, false, false }, data.userActionLimitsExceeded);
            // A location over the action limit is listed under ActionLocations and not under
            // AlertLocations too. L2 (70671) and L3 (17668) stay below the 100000 alert limit.
            Assert.Equal(new[] { "L1" }, stats.ActionLocations);
            Assert.Empty(stats.AlertLocations);
            LocationSummaryStats l1 = data.locationSummaryStats.Single(l => l.Location == "L1");
            Assert.Equal(353357m, l1.Channels[1].Mean);
            Assert.True(l1.Channels[1].ActionLimitExceeded);
            Assert.False(data.locationSummaryStats.Single(l => l.Location == "L2").InstrumentError);
        }

        [Fact]
        public void ReportDataFlagsTooFewLocationsAndShortSamples()
        {
            var config = ChinaGMP_2010_ReportConfiguration.Copy;
            config.RoomArea = 25m;                         // m²: 7 locations
            config.ClassLevelIndex = 1;                    // class B at rest: 29 at 5 µm, ≥ 689.66 L
            config.RoomStatusIndex = RecipeStatus.AtRest;
            config.FlowRateLPM = 28.3m;
            var header = new SampleDataHeader { SelectedRecipe = MakeRecipe(), Status = RecipeStatus.AtRest };
            var other = new SampleDataHeader { SelectedRecipe = MakeRecipe(), Status = RecipeStatus.InOperation };
            // Two equal samples at the same location give two samples per location and a deviation
            // of zero.
            var samples = new List<ISample> { MakeSample(header, "L1", 0, 3, 2, 1), MakeSample(header, "L1", 0, 3, 2, 1) };
            var excluded = MakeSample(other, "L2", 0, 3, 2, 1);
            excluded.SampleRecord.HeaderID = 2;

            ReportData data = config.GenerateDataForReportGenerationFromSamples(samples, new List<ISample> { excluded }, 1);

            Assert.False(data.samplesConsistent);          // another room status
            Assert.Equal(7, data.minLocations);
            Assert.Equal(1, data.actualLoactions);
            Assert.False(data.minLocationsMet);
            Assert.Equal(2, data.actualSamplesPerLocation);
            Assert.False(data.minSampleVolumeMet);
            // 689.66 L at 28.3 L/min takes 1462.2 s, rounded up to 1463 s (24:23). The recipe's 60
            // s draws only 28.3 L, so both the time and the volume fall short.
            Assert.Equal(new TimeSpan(0, 24, 23), data.minSampleTime);
            Assert.False(data.minSampleTimeMet);
            Assert.Equal(0m, data.summaryStats[0].StandardDeviation);
        }

        [Theory]
        [InlineData(true, 2.0)]                // population: over n
        [InlineData(false, 2.1380899353)]      // sample: over n - 1
        public void ChannelStatisticsStandardDeviation(bool wholePopulation, double expected)
        {
            decimal[] values = { 2, 4, 4, 4, 5, 5, 7, 9 };
            // The squared deviations from the mean 5 sum to 32. Over n = 8 that gives √4 = 2, and
            // over n - 1 = 7 it gives √4.571 ≈ 2.138. The standard error divides either one by √8.
            var stats = new ChannelStatistics(0.5m, wholePopulation, values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                stats.Accumulate(i, values[i]);
            }

            Assert.Equal(5m, stats.Mean);
            Assert.Equal(expected, (double)stats.StandardDeviation, 8);
            Assert.Equal(expected / Math.Sqrt(8), (double)stats.StandardError, 8);
        }

        [Fact]
        public void DeviceConfigurationFileRoundTripsAndRefusesTampering()
        {
            var file = new DeviceConfigurationFile();
            file.NewConfiguration.Date = "2024-05-01";
            file.NewConfiguration.nominalFlowRateLPM = "28.3";
            file.NewConfiguration.binSizesNm = new[] { 300, 500, 5000 };
            file.NewConfiguration.Zones.Add(new Zone { Name = "Fill room", Recipe = MakeRecipe(), Locations = { new Location { Name = "L1" } } });
            file.NewConfiguration.Workflows.Add(new WorkflowDataModel { Zone = "Fill room", Location = "L1" });
            file.NewConfiguration.Users.Add(new UserAccount { Name = "operator7", Password = "pw", Roles = new List<UserRole>() });
            // The hash covers the configuration section as it stands at this point. Changing the
            // read copy afterwards makes IsValid fail, so the hash has to be computed after the
            // last edit.
            file.HashSHA256 = file.ComputeConfigSectionHash();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + DeviceConfigurationFile.ConfigFileExtension);
            try
            {
                File.WriteAllText(path, file.Serialize());
                // The user name does not appear in the written text, yet Deserialize still gives
                // it back.
                Assert.DoesNotContain("operator7", File.ReadAllText(path));

                DeviceConfigurationFile read = DeviceConfigurationFile.Deserialize(path);
                Assert.True(read.IsValid());
                Assert.Equal("operator7", read.NewConfiguration.Users[0].Name);
                // The read zone and recipe are new instances, so these assertions pass only
                // through value equality.
                Assert.Equal(file.NewConfiguration.Zones[0], read.NewConfiguration.Zones[0]);
                Assert.Equal(file.NewConfiguration.Zones[0].Recipe, read.NewConfiguration.Zones[0].Recipe);

                read.NewConfiguration.nominalFlowRateLPM = "50";
                Assert.False(read.IsValid());

                // A file whose configuration section is empty makes Deserialize return null rather
                // than throw.
                File.WriteAllText(path, "{ \"NewConfiguration\": {} }");
                Assert.Null(DeviceConfigurationFile.Deserialize(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ModbusZoneAndRecipeListsFillFindAndFreeSlots()
        {
            // Starts with two empty slots, ids 10 and 11. AddNew copies into the first free slot
            // and returns its index, keeping that slot's id (10, not 99), and returns -1 once both
            // slots are taken.
            var zones = new ZoneList(Enumerable.Range(10, 2).Select(id => (IZone)new ModbusMap2Zone(id)));
            Assert.Equal(0, zones.AddNew(new ModbusMap2Zone(99) { Name = "A", Area = 12m, RecipeId = 3 }));
            Assert.Equal(1, zones.AddNew(new ModbusMap2Zone(99) { Name = "B" }));
            Assert.Equal(-1, zones.AddNew(new ModbusMap2Zone(99) { Name = "C" }));
            Assert.Equal(10, zones[0].ZoneId);
            Assert.Equal(1, zones.Find("B"));
            // Every name is followed by a space, so two names give "A B ".
            Assert.Equal("A B ", zones.GetNames());
            // Zones are removed by id. The freed slot loses its recipe (-1) and drops out of both
            // the valid and the modified lists, and AddNew() later reuses it at index 0.
            zones.Remove(10);
            Assert.Equal(new[] { "B" }, zones.GetValid().Select(z => z.Name));
            Assert.Equal(new[] { "B" }, zones.GetModified().Select(z => z.Name));
            Assert.Equal(-1, zones[0].RecipeId);
            Assert.Equal(0, zones.AddNew());

            // Starts with slots 5 and 6. AddNew copies the cycles, channel sizes and alarm flags
            // from the source and marks the slot modified. Find returns the index 0, and GetId
            // returns the slot id 5.
            var recipes = new RecipeList(Enumerable.Range(5, 2).Select(id => (IRecipe)new ModbusMap2Recipe(id)));
            var source = new ModbusMap2Recipe(0) { Name = "R1", Cycles = 3 };
            source.ChannelSizes[1] = 500;
            source.AlarmEnable[1] = true;
            Assert.Equal(0, recipes.AddNew(source));
            var filled = (ModbusMap2Recipe)recipes[0];
            Assert.Equal(new object[] { 3u, 500, true, true }, new object[] { filled.Cycles, filled.ChannelSizes[1], filled.AlarmEnable[1], filled.Modified });
            Assert.Equal(0, recipes.Find("R1"));
            Assert.Equal(5, recipes.GetId("R1"));
            // The 0 here matches neither recipe id (5 or 6), yet the test expects the filled slot
            // to be freed, leaving no valid recipe.
            recipes.Remove(0);
            Assert.Empty(recipes.GetValid());
            // A negative id makes a recipe invalid even when it has a name.
            Assert.False(new ModbusMap2Recipe(-1) { Name = "placeholder" }.IsValid);
        }

        [Fact]
        public void ModbusWorkflowListReusesSlotsAndGrowsWhenFull()
        {
            // Starts with slots 0 and 1. A name equal to UnknownName still takes a slot but is
            // left out of GetUnlocked. A third AddNew, with no slot free, appends slot 2.
            var workflows = new WorkflowList { new ModbusMap2Workflow(0), new ModbusMap2Workflow(1) };
            Assert.Equal(0, workflows.AddNew("W1"));
            workflows[0].ZoneIds.Add(4);
            Assert.Equal(1, workflows.AddNew(TSICCCoreStrings.UnknownName));
            Assert.Equal(2, workflows.AddNew("W3"));
            Assert.Equal(3, workflows.Count);
            Assert.Equal(2, workflows[2].WorkflowId);
            // Find must match both the name and a zone id in the workflow's ZoneIds.
            Assert.Equal(0, workflows.Find("W1", 4));
            Assert.Equal(-1, workflows.Find("W1", 5));
            Assert.Equal(new[] { "W1", "W3" }, workflows.GetUnlocked().Select(w => w.Name));
            // Removing by name clears the slot's zones and frees it, leaving one slot available.
            // RemoveAll frees every slot, the unknown-name one included, without shrinking the
            // list, so three are available and no names remain.
            workflows.Remove("W1");
            Assert.Empty(workflows[0].ZoneIds);
            Assert.Equal(1, workflows.GetAvailableWorkflows());
            workflows.RemoveWorkflows(new List<IWorkflow> { workflows[2] });
            workflows.RemoveAll();
            Assert.Equal(3, workflows.GetAvailableWorkflows());
            Assert.Equal(string.Empty, workflows.GetNames());
        }

        [Fact]
        public void ModbusWorkflowCopyKeepsItsZonesWhenTheSourceIsFreed()
        {
            var workflows = new WorkflowList { new ModbusMap2Workflow(0) { Name = "W1", ZoneIds = { 4 } } };
            // The copy gets its own ZoneIds list, so the clearing done by Remove leaves the copy's
            // zone 4 in place.
            var copy = new ModbusMap2Workflow((ModbusMap2Workflow)workflows[0]);
            workflows.Remove("W1");
            Assert.Equal(new[] { 4 }, copy.ZoneIds);
        }

        [Theory]
        [InlineData(0u, "OK", false)]
        [InlineData(1u, "FLW", false)]
        [InlineData((1u << 2) | (1u << 6) | (1u << 15), "LSR,ERR,INV", true)]
        [InlineData(1u << 4, "OK", false)]     // bit 4 is not reported
        public void InstrumentStatusText(uint status, string text, bool invalid)
        {
            // Each reported bit adds its code, separated by commas, and a status with no reported
            // bit reads "OK", as bit 4 alone does. FLW alone is not an invalid status, while the
            // three-bit combination is.
            Assert.Equal(text, MeasurementUtility.GetInstrumentStatusString(status));
            Assert.Equal(invalid, MeasurementUtility.IsInvalidInstrumentStatus(status));
        }

        [Theory]
        [InlineData(DisplayCountUnits.DisplayCountRaw, UnitMeasureType.Cumulative, 283u)]
        [InlineData(DisplayCountUnits.DisplayCountRaw, UnitMeasureType.Differential, 100u)]
        [InlineData(DisplayCountUnits.DisplayCountM3, UnitMeasureType.Cumulative, 10000u)]
        [InlineData(DisplayCountUnits.DisplayCountFt3, UnitMeasureType.Differential, 100u)]
        public void DisplayDataPerVolume(DisplayCountUnits units, UnitMeasureType type, uint expected)
        {
            // The expected results show 283 is taken as the cumulative count and 100 as the
            // differential one. Per m³, 283 counts in 28.3 L give 283 / 0.0283 = 10000; per ft³,
            // 100 counts in one cubic foot (28.316846592 L) stay 100.
            double litres = type == UnitMeasureType.Cumulative ? 28.3 : 28.316846592;
            Assert.Equal(expected, MeasurementUtility.GetDisplayData(units, type, 283, 100, litres));
        }

        [Theory]
        [InlineData(CountUnits.CountUnitsRaw, LimitsUnitType.Channel, 20u)]
        [InlineData(CountUnits.CountUnitsRaw, LimitsUnitType.Cumulative, 50u)]
        [InlineData(CountUnits.CountUnitsM3, LimitsUnitType.Channel, 1u)]       // 20/m³ in 28.3 L: 0.566, up
        [InlineData(CountUnits.CountUnitsFt3, LimitsUnitType.Cumulative, 50u)]  // 50/ft³ in 1 ft³
        public void LimitsAsCumulativeCounts(CountUnits units, LimitsUnitType type, uint expected)
        {
            // Index 1 selects 20 as a channel limit, or 20 + 30 = 50 as a cumulative limit, which
            // adds that channel and every later one.
            double litres = units == CountUnits.CountUnitsFt3 ? VolumeCalculator.LitresPerCubicFoot : 28.3;
            Assert.Equal(expected, MeasurementUtility.GetLimitsCumulativeCounts(units, type, litres, new uint[] { 10, 20, 30 }, 1));
        }

        [Fact]
        public void CumulativeLimitStopsAtTheLargestValue()
        {
            // 10 + uint.MaxValue would wrap around, so the sum is held at uint.MaxValue instead.
            Assert.Equal(uint.MaxValue, MeasurementUtility.GetCumulativeValue(new uint[] { 10, uint.MaxValue }, 0));
        }

        [Fact]
        public void DifferentialCountsAndSampleTimeForVolume()
        {
            // Each count has the next one subtracted (100 - 40 = 60, 40 - 10 = 30), and the last
            // is kept as it is. Sample time is litres over flow rate, so 689.655 / 28.3 min is
            // 1462.2 s, rounded up to 1463 s.
            Assert.Equal(new uint[] { 60, 30, 10 }, MeasurementUtility.GetDifferentialRawCounts(new List<uint> { 100, 40, 10 }));
            Assert.Equal(TimeSpan.FromSeconds(60), VolumeCalculator.GetSampleTime(28.3, new UDouble { Value = 28.3 }));
            Assert.Equal(TimeSpan.FromSeconds(1463), VolumeCalculator.GetSampleTime(689.655, new UDouble { Value = 28.3 }));
        }

        [Fact]
        public void TreeFindsPathsAndCountsChildren()
        {
            // A path is a list of names. GetAllChildrenAtTraversal gives each child under the path
            // together with its own child count; a blank entry adds no child, so Zone2 has 0. An
            // empty path gives the root level, and an unknown path gives nothing.
            var tree = new Tree();
            tree.AddNewItem(new List<string> { "Dev", "Zone1", "L1" });
            tree.AddNewItem(new List<string> { "Dev", "Zone1", "L2" });
            tree.AddNewItem(new List<string> { "Dev", "Zone2", "" });

            Assert.True(tree.IsTraversalPresent(new List<string> { "Dev", "Zone1", "L2" }));
            Assert.False(tree.IsTraversalPresent(new List<string> { "Dev", "Zone2", "L1" }));
            Assert.False(tree.IsTraversalPresent(new List<string> { "Other" }));
            Assert.Equal(new[] { Tuple.Create("Zone1", 2), Tuple.Create("Zone2", 0) },
                tree.GetAllChildrenAtTraversal(new List<string> { "Dev" }));
            Assert.Equal(new[] { Tuple.Create("Dev", 2) }, tree.GetAllChildrenAtTraversal(new List<string>()));
            Assert.Empty(tree.GetAllChildrenAtTraversal(new List<string> { "Dev", "Zone3" }));
        }

        [Fact]
        public void TreeFindsAPathStoredWithABlankLastEntry()
        {
            var tree = new Tree();
            tree.AddNewItem(new List<string> { "Dev", "Zone2", "" });
            Assert.True(tree.IsTraversalPresent(new List<string> { "Dev", "Zone2", "" }));
        }

        [Fact]
        public void TreeGivesTheChildrenBeforeABlankLastEntry()
        {
            var tree = new Tree();
            tree.AddNewItem(new List<string> { "Dev", "Zone1", "L1" });
            // A blank last entry in the query is passed over, so the result is the children of
            // Dev/Zone1.
            Assert.Equal(new[] { Tuple.Create("L1", 0) }, tree.GetAllChildrenAtTraversal(new List<string> { "Dev", "Zone1", "" }));
        }

        [Fact]
        public void RecipePrintsAgainAfterItsPrintIsComplete()
        {
            var recipe = new Recipe();
            for (int print = 0; print < 2; print++)
            {
                // Once PrintComplete has been reached, the next GetNextLinePrint starts over at
                // the "Recipe" line.
                Assert.Equal("Recipe", recipe.GetNextLinePrint());
                Assert.True(recipe.PrintComplete());
            }
        }

        [Fact]
        public void EqualRecipesWithTheirOwnChannelsHashAlike()
        {
            // The two recipes are built alike, each with its own Channel objects, and must hash
            // alike and compare equal for the set to keep just one.
            Assert.Single(new HashSet<Recipe> { MakeRecipe(), MakeRecipe() });
        }

        [Theory]
        [InlineData("Location", "Location 4")]
        [InlineData("My Location", "My Location 3")]
        [InlineData("Room", "Room 1")]
        public void AutoIncrementerFollowsHighestNumber(string text, string expected)
        {
            // The base text must match the whole name before the number, so "My Location 2" does
            // not count for "Location". "Location x" has no number and is skipped, and a base with
            // no match starts at 1.
            var names = new[] { "Location 1", "Location 3", "My Location 2", "Location x" }
                .Select(n => (INameable)new Location { Name = n }).ToList();
            Assert.Equal(expected, AutoIncrementer.FindNextIncrement(text, names));
        }
    }
}
