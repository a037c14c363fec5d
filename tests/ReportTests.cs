/*
 * Tests the standards report built from a device's stored samples, and the toolbar and export
 * settings of the extended report viewer. MainFRM.StandardsReportData takes the samples of one
 * zone, finds its class limits per channel and flags the channels and locations that exceed them.
 * MainFRM.ReportTables then turns that data into named tables. The viewer tests set the static
 * MainFRM.ToolStripList before each ReportViewerExtended is built, because the toolbar check
 * expects the definitions to be in place when the viewer is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ReportViewerToolbarExtension;
using TELDEVIA;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.CleanRoomStandards.Data;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Globals;
using TPLSecureFormsApp;
using TrakProLiteClassLibrary;
using Xunit;

namespace Tests
{
    /// <summary>The standards report of a zone's samples and the report viewer's toolbar and exports.</summary>
    public class ReportTests
    {
        /// <summary>
        /// counts holds one value per recipe channel, in channel order. Every sample shares header
        /// id 1 and the same time.
        /// </summary>
        private static Sample MakeSample(SampleDataHeader header, string location, params uint[] counts)
        {
            var record = new JsonSampleRecord { HeaderData = header, HeaderID = 1, SelectedLocation = location, sampleCounts = counts.ToList(),
                SampleDateTime = new DateTimeOffset(2024, 1, 1, 10, 0, 0, TimeSpan.Zero) };
            return new Sample(record, 1, 28.3m);
        }

        [Fact]
        public void StandardsReportDataTakesTheZoneSamplesUnderItsStandardAndClass()
        {
            var recipe = new Recipe { SampleTime = TimeSpan.FromSeconds(60) };
            foreach (int size in new[] { 300, 500, 5000 })
            {
                recipe.Channels.Add(new Channel { Enabled = true, ChannelSize = size });
            }
            var header = new SampleDataHeader { SelectedRecipe = recipe, Status = RecipeStatus.AtRest, MeasurementType = RunType.Classify };
            var device = new JsonDevice { FlowRateLitresPerMinute = 28.3m };
            // China GMP class C at rest: 352000/m³ at 0.5 µm, 2900/m³ at 5 µm; 5 m² needs 3 locations.
            var zone = new JsonZone(0) { Name = "Fill room", Standard = StandardType.ChinaGMP_2010, ZoneAtRestClass = 2, ZoneState = RecipeStatus.AtRest, Area = 5m, AreaUnits = AreaUnits.m2 };
            device.Zones.Add(zone);
            device.Locations.Add(new ModbusMap2Location(0, "L1", 0));
            device.Locations.Add(new ModbusMap2Location(1, "L2", 0));
            device.Locations.Add(new ModbusMap2Location(2, "Corridor", 1));
            // Taking the ratio from the comment, 10 counts at 5 µm give about 353/m³, which is
            // under 2900. L2's 2000 at 0.5 µm is a fifth of L1's count and stays under the limit.
            device.Samples.Add(MakeSample(header, "L1", 20000, 10000, 10));    // 0.5 µm: 353357/m³
            device.Samples.Add(MakeSample(header, "L2", 5000, 2000, 1));
            // Corridor is built with a different last argument from L1 and L2. Its huge counts
            // must stay out: only 2 samples are expected.
            device.Samples.Add(MakeSample(header, "Corridor", 900000, 900000, 900000));  // another zone's

            StandardsReportConfiguration standard;
            ReportData data = MainFRM.StandardsReportData(device, zone, out standard);

            // ZoneAtRestClass 2 gives class C. The 300 channel expects -1 instead of a limit and
            // is never flagged. Only L1 and L2 belong to the zone, which is fewer than the 3
            // locations required, so minLocationsMet is false.
            Assert.Equal("C", standard.ClassLevelText);
            Assert.Equal(2, data.samples.Count);
            Assert.Equal(new[] { -1m, 352000m, 2900m }, data.standardsLimits);
            Assert.Equal(new[] { false, true, false }, data.standardLimitsExceeded);
            Assert.Equal(new[] { "L1" }, data.summaryStats[1].StandardLocations);
            Assert.Equal(3, data.minLocations);
            Assert.False(data.minLocationsMet);
            var channels = MainFRM.ReportTables(data)["Channels"];
            // Row 1 is the 500 channel. Columns 0, 6, 7 and 8 hold its size, limit, exceeded flag
            // and offending locations, all as strings.
            Assert.Equal(new object[] { "0.5", "352000", "True", "L1" }, new[] { 0, 6, 7, 8 }.Select(c => channels.Rows[1][c]));
        }

        [Fact]
        public void ManualStandardWithoutActionLimitsPutsNoLocationOverIt()
        {
            var recipe = new Recipe { SampleTime = TimeSpan.FromSeconds(60) };
            recipe.Channels.Add(new Channel { Enabled = true, ChannelSize = 500 });
            var header = new SampleDataHeader { SelectedRecipe = recipe, Status = RecipeStatus.AtRest, MeasurementType = RunType.Classify };
            var device = new JsonDevice { FlowRateLitresPerMinute = 28.3m };
            // A manual standard with no limits set must not flag the single 2000 count at Door.
            var zone = new JsonZone(0) { Name = "Corridor", Standard = StandardType.MANUAL, ZoneState = RecipeStatus.AtRest, Area = 5m, AreaUnits = AreaUnits.m2 };
            device.Zones.Add(zone);
            device.Locations.Add(new ModbusMap2Location(0, "Door", 0));
            device.Samples.Add(MakeSample(header, "Door", 2000));

            StandardsReportConfiguration standard;
            ReportData data = MainFRM.StandardsReportData(device, zone, out standard);

            Assert.Equal(new[] { false }, data.standardLimitsExceeded);
            Assert.Empty(data.summaryStats[0].StandardLocations);
        }

        /// <summary>
        /// The viewer's own items are refresh, separator1, print and export. The definition is
        /// placed before or after the item its key names. An unknown key leaves it out altogether,
        /// and a control rather than a ToolStripItem is added inside a ToolStripControlHost.
        /// </summary>
        [Theory]
        [InlineData("print", ToolStripPosition.Before, false, "refresh,separator1,mine,print,export")]
        [InlineData("print", ToolStripPosition.After, true, "refresh,separator1,print,mine,export")]
        [InlineData("refresh", ToolStripPosition.Before, false, "mine,refresh,separator1,print,export")]
        [InlineData("nothere", ToolStripPosition.After, false, "refresh,separator1,print,export")]
        public void ToolStripDefinitionIsInsertedNextToItsNamedItem(string key, ToolStripPosition position, bool control, string names)
        {
            var item = control ? (System.ComponentModel.Component)new TextBox() : new ToolStripButton("Mine");
            MainFRM.ToolStripList = new List<ToolStripDefinition> { new ToolStripDefinition(item, "mine", position, key) };

            var viewer = new ReportViewerExtended();

            ToolStrip toolStrip = viewer.Controls.OfType<ToolStrip>().Single();
            Assert.Equal(names, string.Join(",", toolStrip.Items.Cast<ToolStripItem>().Select(i => i.Name)));
            // ContainsKey guards the indexer, so the nothere case yields false instead of
            // throwing.
            Assert.Equal(control, toolStrip.Items.ContainsKey("mine") && toolStrip.Items["mine"] is ToolStripControlHost);
        }

        [Theory]
        [InlineData(true, false, false, true)]
        [InlineData(false, true, true, false)]
        [InlineData(false, false, false, true)]
        public void ExportOptionsShowOnlyTheAllowedFormatsAndButtons(bool pdf, bool excel, bool word, bool print)
        {
            // The empty list keeps definitions set by the toolbar theory out of this viewer.
            MainFRM.ToolStripList = new List<ToolStripDefinition>();
            var viewer = new ReportViewerExtended();

            viewer.RefreshExportOptions(new ReportExportOptions { PDF = pdf, Excel = excel, Word = word, Print = print });

            // ListRenderingExtensions returns every renderer; only the visible ones count as
            // offered. The export button should show whenever at least one format is allowed, and
            // the print button follows its own option alone.
            var visible = viewer.LocalReport.ListRenderingExtensions().Where(r => r.Visible).Select(r => r.Name).ToList();
            Assert.Equal(pdf, visible.Contains(ReportViewerExtensions.PDF));
            Assert.Equal(excel, visible.Contains(ReportViewerExtensions.Excel));
            Assert.Equal(word, visible.Contains(ReportViewerExtensions.Word));
            Assert.Equal(pdf || excel || word, viewer.ShowExportButton);
            Assert.Equal(print, viewer.ShowPrintButton);
        }
    }
}
