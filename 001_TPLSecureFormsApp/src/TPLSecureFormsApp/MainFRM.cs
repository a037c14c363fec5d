using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportViewerToolbarExtension;
using TELDEVIA;
using TELDEVIA.CC.Core;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.CleanRoomStandards.Data;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;
using TELDEVIA.Communication;
using TELDEVIA.Globals;
using TrakProLiteClassLibrary;

namespace TPLSecureFormsApp
{
    public partial class MainFRM : Form
    {
        private TELDEVIALoginManager loginMgr = null;
        private TELDEVIA_JSON_IPCommunication ipCommunication = new TELDEVIA_JSON_IPCommunication();
        private UIManager uiManager = new UIManager();

        /// <summary>The instrument whose sample records the data view shows, and the columns hidden.</summary>
        private JsonDevice shownDevice;
        private SelectColumnsForm.HideColumns hideColumns = new SelectColumnsForm.HideColumns(false);

        /// <summary>The data view's columns, in the order of SelectColumnsForm's boxes.</summary>
        private static readonly string[] DataColumnNames = { "Type", "Sample ID", "Device Status", "Sample Time",
            "Ch 1", "Ch 2", "Ch 3", "Ch 4", "Ch 5", "Ch 6", "Ch 7", "Ch 8", "VoL", "Analog 1", "Analog 2", "Analog 3", "Analog 4" };

        public MainFRM(TELDEVIALoginManager loginMgr)
        {
            InitializeComponent();
            this.loginMgr = loginMgr;
            this.Text = Properties.Resources.application;
            this.activityLogMenuItem.Text = Properties.Resources.T_Activity_Log;
            foreach (string name in DataColumnNames)
            {
                uxDataGrid.Columns.Add(name, name);
            }
            ipCommunication.ConnectEvent += ipCommunication_ConnectEvent;
            uxDeviceTree.BeforeSelect += uxDeviceTree_BeforeSelect;
            FormClosing += MainFRM_FormClosing;
        }

        /// <summary>
        /// Setting UseActiveDirectory of App.config: passwords are then checked against the domain.
        /// Off unless it says true.
        /// </summary>
        public bool UseActiveDirectory
        {
            get
            {
                bool use;
                return bool.TryParse(ConfigurationManager.AppSettings["UseActiveDirectory"], out use) && use;
            }
        }

        private void activityLogMenuItem_Click(object sender, EventArgs e)
        {
            LogPage logPage = new LogPage(loginMgr);
            logPage.Dock = DockStyle.Fill;
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(logPage);
            logPage.InitializePage();
        }

        private void connectMenuItem_Click(object sender, EventArgs e)
        {
            ConnectDialog dialog = new ConnectDialog(ipCommunication, ConnectionType.CONNECTION_TYPE_USB);
            if (dialog.ShowDialog(this) != DialogResult.OK || dialog.ConnectAddress == null)
                return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ipCommunication.Connect(dialog.ConnectAddress, dialog.DownloadData, dialog.RecordsToDownload, dialog.DownloadRecentData, dialog.RecordsIndexToDownload);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Device Connect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void disconnectMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = uxDeviceTree.SelectedNode;
            while (node != null && node.Parent != null)
                node = node.Parent;
            if (node != null && node.Tag is JsonDevice device && ShownPageMayBeLeft())
                ipCommunication.Disconnect(device);
        }

        /// <summary>
        /// A connected instrument gets its node in the tree, and its records in the data view; a
        /// disconnected one loses its node, and the page panel shows the data view without its records.
        /// </summary>
        private void ipCommunication_ConnectEvent(object obj)
        {
            ConnectEventMessage message = (ConnectEventMessage)obj;
            if (message.MessageId == ConnectMessageId.Connected)
            {
                uxDeviceTree.SelectedNode = uiManager.AddDeviceNode(uxDeviceTree, message.Device);
            }
            else
            {
                uxDeviceTree.Nodes.Cast<TreeNode>().Where(n => n.Tag == message.Device).ToList().ForEach(n => n.Remove());
                if (shownDevice == message.Device)
                {
                    shownDevice = null;
                    uxDataGrid.Rows.Clear();
                }
                uxPagePanel.Controls.Clear();
                uxPagePanel.Controls.Add(uxDataGrid);
            }
        }

        private void uxDeviceTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is JsonDevice device)
                ShowRecords(device);
            ShowUserPage(e.Node);
            ShowZonePage(e.Node);
            ShowWorkflowPage(e.Node);
        }

        /// <summary>
        /// Shows the instrument's downloaded sample records in the data view.
        /// </summary>
        internal void ShowRecords(JsonDevice device)
        {
            shownDevice = device;
            uxDataGrid.Rows.Clear();
            foreach (Sample sample in device.Samples)
            {
                JsonSampleRecord record = (JsonSampleRecord)sample.SampleRecord;
                object[] row = new object[DataColumnNames.Length];
                row[0] = record.HeaderData?.MeasurementType;
                row[1] = sample.SampleID;
                row[2] = MeasurementUtility.GetInstrumentStatusString(record.sampleStatus);
                row[3] = record.SampleDateTime;
                for (int i = 0; i < record.sampleCounts.Count && i < 8; i++)
                    row[4 + i] = record.sampleCounts[i];
                row[12] = sample.VolumeLitres;
                for (int i = 0; i < Recipe.MaxAnalogInCount; i++)
                    row[13 + i] = record.analogIn[i];
                uxDataGrid.Rows.Add(row);
            }
            HideDataColumns(hideColumns);
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(uxDataGrid);
        }

        private void dataColumnsMenuItem_Click(object sender, EventArgs e)
        {
            SelectColumnsForm form = shownDevice == null ? new SelectColumnsForm() : new SelectColumnsForm(shownDevice.NumberOfChannels);
            form.columns = hideColumns;
            if (form.ShowDialog(this) == DialogResult.OK)
                HideDataColumns(form.columns);
        }

        /// <summary>
        /// Hides the data view's columns chosen in SelectColumnsForm; the channels that the shown
        /// instrument does not have stay hidden.
        /// </summary>
        internal void HideDataColumns(SelectColumnsForm.HideColumns columns)
        {
            hideColumns = columns;
            bool[] hide = { columns.hideType, columns.hideID, columns.hideStatus, columns.hideTime,
                columns.hideCh1, columns.hideCh2, columns.hideCh3, columns.hideCh4, columns.hideCh5, columns.hideCh6, columns.hideCh7, columns.hideCh8,
                columns.hideVoL, columns.hideA1, columns.hideA2, columns.hideA3, columns.hideA4 };
            uint channels = shownDevice == null ? 8 : shownDevice.NumberOfChannels;
            for (int i = 0; i < hide.Length; i++)
                uxDataGrid.Columns[i].Visible = !hide[i] && (i < 4 || i > 11 || i - 4 < channels);
        }

        /// <summary>
        /// Writes the instrument's configuration file (beside the program, named by its serial
        /// number) and sends the configuration to the instrument; returns the file's path, or null
        /// when either fails.
        /// </summary>
        public string SaveCurrentConfigFile(JsonDevice device)
        {
            DeviceConfigurationFile file = new DeviceConfigurationFile();
            NewDeviceConfigSection config = file.NewConfiguration;
            config.Date = DateTime.Now.ToString("yyyy-MM-dd");
            config.nominalFlowRateLPM = device.FlowRateLitresPerMinute.ToString(CultureInfo.InvariantCulture);
            config.binSizesNm = device.ChannelSizes;
            foreach (TELDEVIA.CC.Core.DataModels.Modbus.IZone zone in device.Zones.GetValid())
            {
                config.Zones.Add(new Zone
                {
                    ID = zone.ZoneId,
                    Name = zone.Name,
                    ZoneType = zone.ZoneType,
                    Standard = zone.Standard,
                    AsBuildClass = zone.ZoneClass,
                    AtRestClass = zone.ZoneAtRestClass,
                    OperationClass = zone.ZoneInOperationClass,
                    Area = (double)zone.Area,
                    AreaUnits = (ushort)zone.AreaUnits,
                    Recipe = zone.Recipe == null ? null : ConfigurationRecipe((JsonRecipe)zone.Recipe, device.NumberOfChannels),
                    Locations = device.Locations.GetAllFromZone(zone.ZoneId).Select(loc => new Location { Name = loc.Name }).ToList()
                });
            }
            foreach (IWorkflow workflow in device.Workflows.GetValid())
            {
                foreach (IWorkflowElement element in workflow.WorkflowElements.Where(el => el.IsValid))
                {
                    ILocation loc = device.Locations[element.LocationId];
                    config.Workflows.Add(new WorkflowDataModel { Zone = device.Zones[loc.ZoneId].Name, Location = loc.Name });
                }
            }
            config.Users.AddRange(device.Users);
            file.HashSHA256 = file.ComputeConfigSectionHash();

            try
            {
                string path = Path.Combine(Application.StartupPath, device.SerialNumber + DeviceConfigurationFile.ConfigFileExtension);
                File.WriteAllText(path, file.Serialize());
                ipCommunication.WriteConfiguration(device);
                return path;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Instrument Configuration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
        }

        /// <summary>
        /// CC Core's recipe of a zone's recipe: SampleTime is CC Core's at-rest time and the JSON
        /// recipe's As Built time; a limit of 0 is none.
        /// </summary>
        private static Recipe ConfigurationRecipe(JsonRecipe recipe, uint channels)
        {
            return new Recipe
            {
                SampleTime = recipe.AtRestSampleTime,
                SampleTimeAsBuilt = recipe.SampleTime,
                SampleTimeInOperation = recipe.InOperationSampleTime,
                HoldTime = recipe.HoldTime,
                SampleDelay = recipe.DelayTime,
                Cycles = recipe.Cycles,
                VolumeUnits = ((ModbusMap2Recipe)recipe).VolumeDisplayUnit,
                LimitsCountUnits = recipe.LimitsCountUnits,
                GasType = recipe.GasType,
                Channels = Enumerable.Range(0, (int)channels).Select(i => new Channel
                {
                    Enabled = recipe.ChannelEnable[i],
                    ChannelSize = recipe.ChannelSizes[i],
                    LimitAtRestAlert = Limit(recipe.AtRestAlertThreshold[i]),
                    LimitAtRestAction = Limit(recipe.AtRestActionThreshold[i]),
                    LimitInOperationAlert = Limit(recipe.InOperationAlertThreshold[i]),
                    LimitInOperationAction = Limit(recipe.InOperationActionThreshold[i]),
                    LimitAsBuiltAction = Limit(recipe.AsBuiltActionThreshold[i])
                }).ToList()
            };
        }

        private static Alarm Limit(uint threshold)
        {
            return new Alarm(threshold) { Enabled = threshold > 0 };
        }

        private InstrumentUserConfigurationPage userPage;

        /// <summary>
        /// The users page for the instrument's Users node or one of its user nodes, with what the
        /// signed-in account may do.
        /// </summary>
        private void ShowUserPage(TreeNode node)
        {
            if (!NodeType.Users.Equals(node.Tag) && !NodeType.User.Equals(node.Tag))
                return;
            if (userPage == null)
                userPage = new InstrumentUserConfigurationPage(this, uxDeviceTree, uiManager, loginMgr) { Dock = DockStyle.Fill };
            userPage.UserPermissions = loginMgr.GetPermissions(loginMgr.CurrentUser) ?? new TELDEVIA.Globals.UserPermissions();
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(userPage);
            TreeNode deviceNode = node;
            while (deviceNode.Parent != null)
                deviceNode = deviceNode.Parent;
            userPage.InitializePage(deviceNode, node);
        }

        private ZoneConfigurationPage zonePage;

        /// <summary>
        /// A zone node shows the zone page with that zone; the Zones, Monitor and Classify nodes show
        /// it without a zone, where Add New makes one.
        /// </summary>
        private void ShowZonePage(TreeNode node)
        {
            if (!(node.Tag is NodeType type) || (type != NodeType.Zone && type != NodeType.Zones && type != NodeType.Monitor && type != NodeType.Classify))
                return;
            TreeNode deviceNode = node;
            while (deviceNode.Parent != null)
                deviceNode = deviceNode.Parent;
            if (zonePage == null)
            {
                // At its own size: the page panel scrolls to the parts that do not fit.
                zonePage = new ZoneConfigurationPage(this, uxDeviceTree, uiManager, loginMgr);
                zonePage.UserPermissions = loginMgr.GetPermissions(loginMgr.CurrentUser) ?? zonePage.UserPermissions;
            }
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(zonePage);
            zonePage.InitializePage(deviceNode, node, ipCommunication);
        }

        private WorkflowConfigurationPage workflowPage;

        /// <summary>
        /// The instrument's Workflow node shows the workflow page with the instrument's workflow.
        /// </summary>
        private void ShowWorkflowPage(TreeNode node)
        {
            if (!NodeType.Workflow.Equals(node.Tag))
                return;
            TreeNode deviceNode = node;
            while (deviceNode.Parent != null)
                deviceNode = deviceNode.Parent;
            if (workflowPage == null)
                workflowPage = new WorkflowConfigurationPage(this, uxDeviceTree, uiManager, loginMgr);
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(workflowPage);
            workflowPage.InitializePage(deviceNode, node);
        }

        /// <summary>
        /// Leaving the page shown (another node, or closing) with unsaved changes asks first;
        /// answering No stays on the page.
        /// </summary>
        private bool ShownPageMayBeLeft()
        {
            if (userPage != null && userPage.Parent != null)
                return userPage.CheckUserModified();
            if (zonePage != null && zonePage.Parent != null)
                return zonePage.CheckZoneModified();
            if (workflowPage != null && workflowPage.Parent != null)
                return workflowPage.CheckWorkflowModified();
            return true;
        }

        private void uxDeviceTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = !ShownPageMayBeLeft();
        }

        private void MainFRM_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !ShownPageMayBeLeft();
            if (e.Cancel)
                return;
            if (userPage != null)
                userPage.Closing = true;
            if (zonePage != null)
                zonePage.Closing = true;
            if (workflowPage != null)
                workflowPage.Closing = true;
        }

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
            // Matched by name and type, as the zone page does: a monitoring and a classification zone may share a name.
            ZoneType zoneType = zoneNode.Parent.Text == TELDEVIAStrings.ClassifyNode ? ZoneType.ZoneType_Classify : ZoneType.ZoneType_Monitor;
            JsonZone zone = (JsonZone)device.Zones.Find(z => z.Name.Equals(zoneNode.Text) && z.ZoneType.Equals(zoneType));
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
