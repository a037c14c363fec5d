using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELDEVIA;
using TELDEVIA.CC.Core;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;
using TELDEVIA.Communication;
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
            uxDeviceTree.BeforeSelect += uxDeviceTree_BeforeSelectUser;
            FormClosing += MainFRM_FormClosingUser;
            uxDeviceTree.BeforeSelect += uxDeviceTree_BeforeSelect;
            FormClosing += MainFRM_FormClosingZone;
            uxDeviceTree.BeforeSelect += uxDeviceTree_BeforeSelectWorkflow;
            FormClosing += MainFRM_FormClosingWorkflow;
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
            if (node != null && node.Tag is JsonDevice device)
                ipCommunication.Disconnect(device);
        }

        /// <summary>
        /// A connected instrument gets its node in the tree, and its records in the data view; a
        /// disconnected one loses its node.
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
                for (int i = 0; i < 4; i++)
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
                    Recipe = zone.Recipe == null ? null : new Recipe { SampleTime = zone.Recipe.SampleTime, HoldTime = zone.Recipe.HoldTime, SampleDelay = zone.Recipe.DelayTime, Cycles = zone.Recipe.Cycles },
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
    }
}
