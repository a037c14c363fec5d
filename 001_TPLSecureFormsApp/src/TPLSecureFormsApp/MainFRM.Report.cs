using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportViewerToolbarExtension;
using TELDEVIA;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.CleanRoomStandards.Data;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Globals;
using TrakProLiteClassLibrary;

namespace TPLSecureFormsApp
{
    public partial class MainFRM
    {
        /// <summary>
        /// The program's own items of the report viewer's toolbar, each placed next to a named item of it.
        /// </summary>
        public static List<ToolStripDefinition> ToolStripList = new List<ToolStripDefinition>();

        /// <summary>
        /// Shows the standards report of the selected zone's downloaded samples.
        /// </summary>
        private void standardsReportMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode zoneNode = uxDeviceTree.SelectedNode;
            if (zoneNode == null || !NodeType.Zone.Equals(zoneNode.Tag))
            {
                MessageBox.Show("Select a zone of a connected instrument.", standardsReportMenuItem.Text);
                return;
            }
            JsonDevice device = (JsonDevice)zoneNode.Parent.Parent.Parent.Tag;
            JsonZone zone = (JsonZone)device.Zones[device.Zones.Find(zoneNode.Text)];
            StandardsReportConfiguration standard;
            ReportData data = StandardsReportData(device, zone, out standard);

            ToolStripButton closeButton = new ToolStripButton("Close");
            closeButton.Click += (s, ev) => ShowRecords(device);
            ToolStripList = new List<ToolStripDefinition>
            {
                new ToolStripDefinition(closeButton, "closeReport", ToolStripPosition.Before, "refresh"),
                new ToolStripDefinition(new ToolStripLabel(standard.ToString() + " " + standard.ClassLevelText + " " + standard.RoomStatusText), "reportStandard", ToolStripPosition.After, "export")
            };
            ReportViewerExtended viewer = new ReportViewerExtended();
            viewer.Dock = DockStyle.Fill;
            viewer.RefreshExportOptions(ReportExportSetting());
            viewer.LocalReport.DisplayName = Properties.Resources.T_Certification_Report + ": " + zone.Name;
            foreach (KeyValuePair<string, DataTable> table in ReportTables(data))
            {
                viewer.LocalReport.DataSources.Add(new ReportDataSource(table.Key, table.Value));
            }
            viewer.RefreshReport();
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(viewer);
        }

        /// <summary>
        /// The report data of the device's samples taken at the zone's locations, under the zone's
        /// standard (Manual when it has none), class, room status and area.
        /// </summary>
        internal static ReportData StandardsReportData(JsonDevice device, JsonZone zone, out StandardsReportConfiguration standard)
        {
            standard = StandardsReportConfiguration.GetStandardInstance(zone.Standard) ?? ManualReportConfiguration.Instance;
            if (standard is ISO146441_2015_ReportConfiguration)
            {
                // The zone's ISO class indexes the classes that the zone page offers: those left
                // after trimming to the instrument's smallest size.
                ISO146441_2015_ReportConfiguration iso = ISO146441_2015_ReportConfiguration.Copy;
                iso.TrimInvalid((decimal)(device.ChannelSizes[0] / 1000.0));
                standard = iso;
            }
            // The class of the zone's room state.
            ushort zoneClass = zone.ZoneState == RecipeStatus.AtRest ? zone.ZoneAtRestClass : zone.ZoneState == RecipeStatus.InOperation ? zone.ZoneInOperationClass : zone.ZoneClass;
            standard.RoomStatusIndex = zone.ZoneState;
            standard.ClassLevelIndex = zoneClass;
            standard.MetricMeasurements = zone.AreaUnits == AreaUnits.m2;
            standard.RoomArea = zone.Area;
            standard.FlowRateLPM = device.FlowRateLitresPerMinute;
            standard.ZoneName = zone.Name;
            List<string> locations = device.Locations.GetAllFromZone(zone.ZoneId).Select(loc => loc.Name).ToList();
            List<ISample> samples = device.Samples.Where(s => locations.Contains(s.SampleRecord.SelectedLocation)).Cast<ISample>().ToList();
            return standard.GenerateDataForReportGenerationFromSamples(samples, new List<ISample>(), zoneClass);
        }

        /// <summary>
        /// The report's tables: the standard's sampling criteria against the samples, and each
        /// channel's statistics with its standard limit and the locations at or over it.
        /// </summary>
        internal static Dictionary<string, DataTable> ReportTables(ReportData data)
        {
            DataTable criteria = new DataTable();
            criteria.Columns.Add("Criterion");
            criteria.Columns.Add("Required");
            criteria.Columns.Add("Actual");
            criteria.Columns.Add("Met");
            criteria.Rows.Add("Locations", data.minLocations, data.actualLoactions, data.minLocationsMet);
            criteria.Rows.Add("Samples per location", data.minSamplesPerLocation, data.actualSamplesPerLocation, data.minSamplesMet);
            criteria.Rows.Add("Sample volume (L)", Math.Round(data.minSampleVolumeinL, 2), data.actualSampleVolumeinL, data.minSampleVolumeMet);
            criteria.Rows.Add("Sample time", data.minSampleTime, data.actualSampleTime, data.minSampleTimeMet);
            criteria.Rows.Add("Samples consistent", true, data.samplesConsistent, data.samplesConsistent);
            criteria.Rows.Add("Instrument error", false, data.instrError, !data.instrError);

            DataTable channels = new DataTable();
            foreach (string column in new[] { "Size (um)", "Min", "Max", "Mean", "SD", "SE", "Limit (/m3)", "Exceeded", "Locations over limit" })
            {
                channels.Columns.Add(column);
            }
            foreach (SampleSummaryStats stats in data.summaryStats ?? new List<SampleSummaryStats>())
            {
                decimal limit = data.standardsLimits[stats.Channel];
                channels.Rows.Add(stats.Size / 1000, stats.Min, stats.Max, Math.Round(stats.Mean, 1), Math.Round(stats.StandardDeviation, 1), Math.Round(stats.StandardError, 1),
                    limit > 0 ? limit.ToString() : "", data.standardLimitsExceeded[stats.Channel], string.Join(", ", stats.StandardLocations));
            }
            return new Dictionary<string, DataTable> { { "Criteria", criteria }, { "Channels", channels } };
        }

        /// <summary>
        /// The report exports and printing allowed by the settings ReportExports (a list of PDF,
        /// Excel and Word) and ReportPrint.
        /// </summary>
        internal static ReportExportOptions ReportExportSetting()
        {
            string[] exports = (ConfigurationManager.AppSettings["ReportExports"] ?? "").Split(',').Select(s => s.Trim()).ToArray();
            bool print;
            return new ReportExportOptions
            {
                PDF = exports.Contains("PDF"),
                Excel = exports.Contains("Excel"),
                Word = exports.Contains("Word"),
                Print = bool.TryParse(ConfigurationManager.AppSettings["ReportPrint"], out print) && print
            };
        }
    }
}
