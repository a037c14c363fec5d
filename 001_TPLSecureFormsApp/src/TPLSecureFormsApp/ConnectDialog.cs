/*
 * Modal dialog in which the user picks how to reach a device, by USB or Ethernet, and which
 * records to download. When shown, it sets the radio buttons from the connection type passed in,
 * scans for devices to fill the USB list, and hides the download controls when DownloadData is
 * false. Connect copies the record choices into properties and then checks the address. It sets
 * DialogResult, which closes the dialog, only once it holds an address. The caller reads
 * ConnectAddress, ConnectUsing and the download properties after an OK result.
 */
using System;
using System.Windows.Forms;
using IPAddressControlLib;
using System.Collections.Generic;
using TELDEVIA.Communication;
using System.Net;

namespace TPLSecureFormsApp
{
    public class ConnectDialog : Form
    {
        /// <summary>
        /// Backing fields for the public properties. The caller reads them after the dialog closes.
        /// </summary>
        bool downloadData;
        uint recordsToDownload;
        uint recordsIndexToDownload;
        bool downloadRecentData;
        TELDEVIA_JSON_IPCommunication ipCommunication;
        IPAddress connectAddress;
        ConnectionType connectUsing;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private IPAddressControl ipAddressControl;
        private Button uxConnect;
        private GroupBox groupBox1;
        private ListBox uxUSBAddress;
        private RadioButton uxEthernet;
        private RadioButton uxUSB;
        private NumericUpDown numericUpDownRecords;
        private Label labelRecords;
        private Panel panelDownloadOption;
        private RadioButton radioButtonRecordsIndex;
        private RadioButton radioButtonMostRecent;
        private NumericUpDown numericUpDownRecordIndex;

        /// <summary>
        /// bDownloadData defaults to true, so the record controls are shown unless the caller turns
        /// them off.
        /// </summary>
        public ConnectDialog(TELDEVIA_JSON_IPCommunication ip, ConnectionType connType, bool bDownloadData = true)
        {
            InitializeComponent();

            connectUsing = connType;
            ipCommunication = ip;
            downloadData = bDownloadData;
        }

        public bool DownloadData
        {
            get { return downloadData; }
            set { downloadData = value; }
        }

        public uint RecordsToDownload
        {
            get { return recordsToDownload; }
            set { recordsToDownload = value; }
        }

        public uint RecordsIndexToDownload
        {
            get { return recordsIndexToDownload; }
            set { recordsIndexToDownload = value; }
        }

        public bool DownloadRecentData
        {
            get { return downloadRecentData; }
            set { downloadRecentData = value; }
        }

        public IPAddress ConnectAddress
        {
            get { return connectAddress; }
        }

        public ConnectionType ConnectUsing
        {
            get { return connectUsing;}
        }

        private void ConnectDialog_Shown(object sender, EventArgs e)
        {
            // Setting Checked raises the CheckedChanged handlers, which also update connectUsing
            // and the enabled controls.
            uxUSB.Checked = connectUsing == ConnectionType.CONNECTION_TYPE_USB;
            uxEthernet.Checked = connectUsing == ConnectionType.CONNECTION_TYPE_ETHERNET;

            // The scan runs every time the dialog is shown.
            initializeUSBAddressList();

            uxUSBAddress.Enabled = uxUSB.Checked;
            IpAddressControl.Enabled = uxEthernet.Checked;

            labelRecords.Visible = this.DownloadData;
            labelRecords.Enabled = this.DownloadData;

            numericUpDownRecords.Visible = this.DownloadData;
            numericUpDownRecords.Enabled = this.DownloadData;

            panelDownloadOption.Visible = this.DownloadData;
            panelDownloadOption.Enabled = this.DownloadData;
        }


        private void initializeUSBAddressList()
        {
            // Lets pending window messages run before the blocking device scan and the wait
            // cursor.
            Application.DoEvents();

            Cursor.Current = Cursors.WaitCursor;

            uxUSBAddress.Items.Clear();

            // The scan result depends on the prefix string passed to FindNewDevices.
            List <TeldeviaIPClient> addresses = ipCommunication.FindNewDevices("169.254");

            foreach (TeldeviaIPClient addr in addresses)
            {
                // The list holds IPAddress objects, which uxConnect_Click casts back when a row is
                // selected.
                uxUSBAddress.Items.Add(addr.IPAddress);
            }
            if (uxUSBAddress.Items.Count > 0)
            {
                // The first device is preselected, so Connect works without a click in the list.
                uxUSBAddress.SelectedIndex = 0;
            }
            Cursor.Current = Cursors.Default;
        }

        private void uxUSB_CheckedChanged(object sender, EventArgs e)
        {
            uxUSBAddress.Enabled = uxUSB.Checked;
            connectUsing = uxUSB.Checked ? ConnectionType.CONNECTION_TYPE_USB : ConnectionType.CONNECTION_TYPE_ETHERNET;
        }

        private void uxEthernet_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are in one group box, so checking one unchecks the other and both
            // handlers run.
            uxUSBAddress.Enabled = uxUSB.Checked;
            IpAddressControl.Enabled = uxEthernet.Checked;
            connectUsing = uxEthernet.Checked ? ConnectionType.CONNECTION_TYPE_ETHERNET : ConnectionType.CONNECTION_TYPE_USB;
        }

        private void uxConnect_Click(object sender, EventArgs e)
        {
            // The control's range is 1 to 1000, so the uint conversion always fits.
            RecordsToDownload = Convert.ToUInt32(numericUpDownRecords.Value);
            DownloadRecentData = radioButtonMostRecent.Checked;
            // Choosing "Start from record 500" gives an index of 500. "Most recent" gives 0, a
            // value the index control, whose minimum is 1, never produces.
            if(!DownloadRecentData)
                RecordsIndexToDownload = Convert.ToUInt32(numericUpDownRecordIndex.Value);
            else
                RecordsIndexToDownload = 0;

            if (connectUsing == ConnectionType.CONNECTION_TYPE_ETHERNET)
            {
                if (IpAddressControl.AnyBlank)
                {
                    // An address with an empty field keeps the dialog open.
                    MessageBox.Show(String.Format("Please enter the IP address of the device."), "Device Connect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The four address bytes become an IPAddress.
                connectAddress = new System.Net.IPAddress(IpAddressControl.GetAddressBytes());
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
            else
            {
                if (uxUSBAddress.SelectedIndex >= 0)
                {
                    connectAddress = (System.Net.IPAddress)uxUSBAddress.SelectedItem;
                    // Set here, for the button and a double-click alike: the dialog closes only
                    // with an address.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    if (uxUSBAddress.Items.Count > 0)
                    {
                        // DialogResult is not set here, so the dialog stays open.
                        MessageBox.Show(String.Format("Please select a USB address to open a connection to the device."), "Device Connect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show(String.Format("No devices were found on USB. Please check your device connection."), "Device Connect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking goes through the same checks as the Connect button.
        /// </summary>
        private void uxUSBAddress_DoubleClick(object sender, EventArgs e)
        {
            uxConnect_Click(sender, e);
        }

        private void radioButtonRecordsIndex_CheckedChanged(object sender, EventArgs e)
        {
            // The start index can be edited only while its radio button is checked.
            numericUpDownRecordIndex.Enabled = radioButtonRecordsIndex.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.ipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.uxConnect = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.uxUSBAddress = new System.Windows.Forms.ListBox();
            this.uxEthernet = new System.Windows.Forms.RadioButton();
            this.uxUSB = new System.Windows.Forms.RadioButton();
            this.numericUpDownRecords = new System.Windows.Forms.NumericUpDown();
            this.labelRecords = new System.Windows.Forms.Label();
            this.panelDownloadOption = new System.Windows.Forms.Panel();
            this.numericUpDownRecordIndex = new System.Windows.Forms.NumericUpDown();
            this.radioButtonRecordsIndex = new System.Windows.Forms.RadioButton();
            this.radioButtonMostRecent = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecords)).BeginInit();
            this.panelDownloadOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP Address:";
            // 
            // ipAddressControl
            // 
            this.ipAddressControl.AllowInternalTab = false;
            this.ipAddressControl.AutoHeight = true;
            this.ipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl.Location = new System.Drawing.Point(145, 161);
            this.ipAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl.Name = "ipAddressControl";
            this.ipAddressControl.ReadOnly = false;
            this.ipAddressControl.Size = new System.Drawing.Size(130, 20);
            this.ipAddressControl.TabIndex = 1;
            this.ipAddressControl.Text = "...";
            // 
            // uxConnect
            // 
            this.uxConnect.Location = new System.Drawing.Point(143, 353);
            this.uxConnect.Name = "uxConnect";
            this.uxConnect.Size = new System.Drawing.Size(75, 23);
            this.uxConnect.TabIndex = 2;
            this.uxConnect.Text = "Connect";
            this.uxConnect.UseVisualStyleBackColor = true;
            this.uxConnect.Click += new System.EventHandler(this.uxConnect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.uxUSBAddress);
            this.groupBox1.Controls.Add(this.uxEthernet);
            this.groupBox1.Controls.Add(this.uxUSB);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ipAddressControl);
            this.groupBox1.Location = new System.Drawing.Point(19, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 207);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connect Using";
            // 
            // uxUSBAddress
            // 
            this.uxUSBAddress.FormattingEnabled = true;
            this.uxUSBAddress.Location = new System.Drawing.Point(60, 47);
            this.uxUSBAddress.Name = "uxUSBAddress";
            this.uxUSBAddress.Size = new System.Drawing.Size(215, 69);
            this.uxUSBAddress.TabIndex = 4;
            this.uxUSBAddress.DoubleClick += new System.EventHandler(this.uxUSBAddress_DoubleClick);
            // 
            // uxEthernet
            // 
            this.uxEthernet.AutoSize = true;
            this.uxEthernet.Location = new System.Drawing.Point(20, 138);
            this.uxEthernet.Name = "uxEthernet";
            this.uxEthernet.Size = new System.Drawing.Size(65, 17);
            this.uxEthernet.TabIndex = 3;
            this.uxEthernet.TabStop = true;
            this.uxEthernet.Text = "Ethernet";
            this.uxEthernet.UseVisualStyleBackColor = true;
            this.uxEthernet.CheckedChanged += new System.EventHandler(this.uxEthernet_CheckedChanged);
            // 
            // uxUSB
            // 
            this.uxUSB.AutoSize = true;
            this.uxUSB.Location = new System.Drawing.Point(20, 24);
            this.uxUSB.Name = "uxUSB";
            this.uxUSB.Size = new System.Drawing.Size(47, 17);
            this.uxUSB.TabIndex = 2;
            this.uxUSB.TabStop = true;
            this.uxUSB.Text = "USB";
            this.uxUSB.UseVisualStyleBackColor = true;
            this.uxUSB.CheckedChanged += new System.EventHandler(this.uxUSB_CheckedChanged);
            // 
            // numericUpDownRecords
            // 
            this.numericUpDownRecords.Location = new System.Drawing.Point(261, 249);
            this.numericUpDownRecords.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownRecords.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRecords.Name = "numericUpDownRecords";
            this.numericUpDownRecords.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownRecords.TabIndex = 4;
            this.numericUpDownRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownRecords.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // labelRecords
            // 
            this.labelRecords.AutoSize = true;
            this.labelRecords.Location = new System.Drawing.Point(36, 251);
            this.labelRecords.Name = "labelRecords";
            this.labelRecords.Size = new System.Drawing.Size(218, 13);
            this.labelRecords.TabIndex = 5;
            this.labelRecords.Text = "Number of Records to Download (Max 1000)";
            // 
            // panelDownloadOption
            // 
            this.panelDownloadOption.Controls.Add(this.numericUpDownRecordIndex);
            this.panelDownloadOption.Controls.Add(this.radioButtonRecordsIndex);
            this.panelDownloadOption.Controls.Add(this.radioButtonMostRecent);
            this.panelDownloadOption.Location = new System.Drawing.Point(19, 272);
            this.panelDownloadOption.Name = "panelDownloadOption";
            this.panelDownloadOption.Size = new System.Drawing.Size(321, 58);
            this.panelDownloadOption.TabIndex = 6;
            // 
            // numericUpDownRecordIndex
            // 
            this.numericUpDownRecordIndex.Enabled = false;
            this.numericUpDownRecordIndex.Location = new System.Drawing.Point(189, 30);
            this.numericUpDownRecordIndex.Maximum = new decimal(new int[] {
            250000,
            0,
            0,
            0});
            this.numericUpDownRecordIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRecordIndex.Name = "numericUpDownRecordIndex";
            this.numericUpDownRecordIndex.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownRecordIndex.TabIndex = 5;
            this.numericUpDownRecordIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownRecordIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radioButtonRecordsIndex
            // 
            this.radioButtonRecordsIndex.AutoSize = true;
            this.radioButtonRecordsIndex.Location = new System.Drawing.Point(26, 30);
            this.radioButtonRecordsIndex.Name = "radioButtonRecordsIndex";
            this.radioButtonRecordsIndex.Size = new System.Drawing.Size(151, 17);
            this.radioButtonRecordsIndex.TabIndex = 1;
            this.radioButtonRecordsIndex.Text = "Start From Record Number";
            this.radioButtonRecordsIndex.UseVisualStyleBackColor = true;
            this.radioButtonRecordsIndex.CheckedChanged += new System.EventHandler(this.radioButtonRecordsIndex_CheckedChanged);
            // 
            // radioButtonMostRecent
            // 
            this.radioButtonMostRecent.AutoSize = true;
            this.radioButtonMostRecent.Checked = true;
            this.radioButtonMostRecent.Location = new System.Drawing.Point(26, 8);
            this.radioButtonMostRecent.Name = "radioButtonMostRecent";
            this.radioButtonMostRecent.Size = new System.Drawing.Size(124, 17);
            this.radioButtonMostRecent.TabIndex = 0;
            this.radioButtonMostRecent.TabStop = true;
            this.radioButtonMostRecent.Text = "Most Recent Record";
            this.radioButtonMostRecent.UseVisualStyleBackColor = true;
            // 
            // ConnectDialog
            // 
            this.AcceptButton = this.uxConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 412);
            this.Controls.Add(this.panelDownloadOption);
            this.Controls.Add(this.labelRecords);
            this.Controls.Add(this.numericUpDownRecords);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.uxConnect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConnectDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to Device";
            this.Shown += new System.EventHandler(this.ConnectDialog_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecords)).EndInit();
            this.panelDownloadOption.ResumeLayout(false);
            this.panelDownloadOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The handlers read the address control through this property, so whatever control is
        /// assigned here is the one they check.
        /// </summary>
        public IPAddressControl IpAddressControl
        {
            get
            {
                return ipAddressControl;
            }
            set
            {
                ipAddressControl = value;
            }
        }
    }
}
