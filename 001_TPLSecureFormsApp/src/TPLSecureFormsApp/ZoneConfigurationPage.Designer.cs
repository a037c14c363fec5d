namespace TPLSecureFormsApp
{
    public partial class ZoneConfigurationPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label43 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uxDeviceName = new System.Windows.Forms.TextBox();
            this.radioButtonClassificationType = new System.Windows.Forms.RadioButton();
            this.radioButtonMonitoringType = new System.Windows.Forms.RadioButton();
            this.uxZoneCreate = new System.Windows.Forms.Button();
            this.uxZoneDelete = new System.Windows.Forms.Button();
            this.uxZone = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.uxZoneGroup = new System.Windows.Forms.GroupBox();
            this.uxInOperationClass = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uxAtRestClass = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.uxMinRequiredSampleTime = new System.Windows.Forms.RichTextBox();
            this.groupBoxChannels = new System.Windows.Forms.GroupBox();
            this.uxChannelSize8 = new System.Windows.Forms.TextBox();
            this.uxChannelEnable8 = new System.Windows.Forms.CheckBox();
            this.uxChannelSize7 = new System.Windows.Forms.TextBox();
            this.uxChannelEnable7 = new System.Windows.Forms.CheckBox();
            this.labelThresholdUnitCountsPerM3 = new System.Windows.Forms.Label();
            this.labelUnitTypeCumulative = new System.Windows.Forms.Label();
            this.panelClassifyLimits = new System.Windows.Forms.Panel();
            this.uxClassifyAtRestActionThreshold7 = new System.Windows.Forms.TextBox();
            this.uxClassifyAsBuiltActionThreshold8 = new System.Windows.Forms.TextBox();
            this.uxClassifyAsBuiltActionThreshold7 = new System.Windows.Forms.TextBox();
            this.uxClassifyAtRestActionThreshold8 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold7 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold8 = new System.Windows.Forms.TextBox();
            this.labelClassifyAtRestAction = new System.Windows.Forms.Label();
            this.uxClassifyAsBuiltActionThreshold3 = new System.Windows.Forms.TextBox();
            this.uxClassifyAtRestActionThreshold4 = new System.Windows.Forms.TextBox();
            this.uxClassifyAsBuiltActionThreshold2 = new System.Windows.Forms.TextBox();
            this.labelClassifyInOperation = new System.Windows.Forms.Label();
            this.uxClassifyAsBuiltActionThreshold1 = new System.Windows.Forms.TextBox();
            this.uxClassifyAtRestActionThreshold5 = new System.Windows.Forms.TextBox();
            this.uxClassifyAsBuiltActionThreshold6 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold4 = new System.Windows.Forms.TextBox();
            this.uxClassifyAsBuiltActionThreshold5 = new System.Windows.Forms.TextBox();
            this.uxClassifyAtRestActionThreshold6 = new System.Windows.Forms.TextBox();
            this.uxClassifyAsBuiltActionThreshold4 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold5 = new System.Windows.Forms.TextBox();
            this.labelClassifyAsBuilt = new System.Windows.Forms.Label();
            this.uxClassifyAtRestActionThreshold1 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold3 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold6 = new System.Windows.Forms.TextBox();
            this.uxClassifyAtRestActionThreshold2 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold2 = new System.Windows.Forms.TextBox();
            this.uxClassifyInOperationActionThreshold1 = new System.Windows.Forms.TextBox();
            this.uxClassifyAtRestActionThreshold3 = new System.Windows.Forms.TextBox();
            this.panelMonitorLimits = new System.Windows.Forms.Panel();
            this.uxInOperationActionThreshold8 = new System.Windows.Forms.TextBox();
            this.uxInOperationAlertThreshold8 = new System.Windows.Forms.TextBox();
            this.uxInOperationActionThreshold7 = new System.Windows.Forms.TextBox();
            this.uxInOperationAlertThreshold7 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold8 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold8 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold7 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold7 = new System.Windows.Forms.TextBox();
            this.labelAtRest = new System.Windows.Forms.Label();
            this.uxInOperationActionThreshold3 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold4 = new System.Windows.Forms.TextBox();
            this.uxInOperationActionThreshold2 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold5 = new System.Windows.Forms.TextBox();
            this.uxInOperationActionThreshold1 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold6 = new System.Windows.Forms.TextBox();
            this.uxInOperationActionThreshold6 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold1 = new System.Windows.Forms.TextBox();
            this.uxInOperationActionThreshold5 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold2 = new System.Windows.Forms.TextBox();
            this.uxInOperationActionThreshold4 = new System.Windows.Forms.TextBox();
            this.uxAtRestAlertThreshold3 = new System.Windows.Forms.TextBox();
            this.labelInOperationAction = new System.Windows.Forms.Label();
            this.labelAtRestAlert = new System.Windows.Forms.Label();
            this.labelInOperationAlert = new System.Windows.Forms.Label();
            this.uxInOperationAlertThreshold1 = new System.Windows.Forms.TextBox();
            this.labelAtRestAction = new System.Windows.Forms.Label();
            this.uxInOperationAlertThreshold2 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold3 = new System.Windows.Forms.TextBox();
            this.uxInOperationAlertThreshold3 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold2 = new System.Windows.Forms.TextBox();
            this.uxInOperationAlertThreshold4 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold1 = new System.Windows.Forms.TextBox();
            this.uxInOperationAlertThreshold5 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold6 = new System.Windows.Forms.TextBox();
            this.uxInOperationAlertThreshold6 = new System.Windows.Forms.TextBox();
            this.uxAtRestActionThreshold5 = new System.Windows.Forms.TextBox();
            this.labelInOperation = new System.Windows.Forms.Label();
            this.uxAtRestActionThreshold4 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.uxUnits = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.uxChannelSize6 = new System.Windows.Forms.TextBox();
            this.uxChannelSize5 = new System.Windows.Forms.TextBox();
            this.uxChannelEnable6 = new System.Windows.Forms.CheckBox();
            this.uxChannelSize1 = new System.Windows.Forms.TextBox();
            this.uxChannelSize4 = new System.Windows.Forms.TextBox();
            this.uxChannelEnable5 = new System.Windows.Forms.CheckBox();
            this.uxChannelEnable2 = new System.Windows.Forms.CheckBox();
            this.uxChannelSize2 = new System.Windows.Forms.TextBox();
            this.uxChannelEnable1 = new System.Windows.Forms.CheckBox();
            this.uxChannelSize3 = new System.Windows.Forms.TextBox();
            this.uxChannelEnable3 = new System.Windows.Forms.CheckBox();
            this.uxChannelEnable4 = new System.Windows.Forms.CheckBox();
            this.groupBoxTiming = new System.Windows.Forms.GroupBox();
            this.labelInOperationVolume = new System.Windows.Forms.Label();
            this.uxInOperationVolume = new System.Windows.Forms.TextBox();
            this.labelAtRestVolume = new System.Windows.Forms.Label();
            this.uxAtRestVolume = new System.Windows.Forms.TextBox();
            this.uxInOperationSampleTimeSeconds = new System.Windows.Forms.NumericUpDown();
            this.uxInOperationSampleTimeMinutes = new System.Windows.Forms.NumericUpDown();
            this.uxInOperationSampleTimeHours = new System.Windows.Forms.NumericUpDown();
            this.labelInOperationSampleTime = new System.Windows.Forms.Label();
            this.uxAtRestSampleTimeSeconds = new System.Windows.Forms.NumericUpDown();
            this.uxAtRestSampleTimeMinutes = new System.Windows.Forms.NumericUpDown();
            this.uxAtRestSampleTimeHours = new System.Windows.Forms.NumericUpDown();
            this.labelAtRestSampleTime = new System.Windows.Forms.Label();
            this.comboBoxGas = new System.Windows.Forms.ComboBox();
            this.labelGas = new System.Windows.Forms.Label();
            this.uxHoldTimeSeconds = new System.Windows.Forms.NumericUpDown();
            this.uxHoldTimeMinutes = new System.Windows.Forms.NumericUpDown();
            this.uxAsBuiltSampleTimeSeconds = new System.Windows.Forms.NumericUpDown();
            this.uxHoldTimeHours = new System.Windows.Forms.NumericUpDown();
            this.uxStartDelaySeconds = new System.Windows.Forms.NumericUpDown();
            this.uxAsBuiltSampleTimeMinutes = new System.Windows.Forms.NumericUpDown();
            this.uxStartDelayMinutes = new System.Windows.Forms.NumericUpDown();
            this.uxAsBuiltSampleTimeHours = new System.Windows.Forms.NumericUpDown();
            this.uxCycles = new System.Windows.Forms.NumericUpDown();
            this.uxStartDelayHours = new System.Windows.Forms.NumericUpDown();
            this.labelAsBuiltVolume = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uxLiters = new System.Windows.Forms.RadioButton();
            this.uxM3 = new System.Windows.Forms.RadioButton();
            this.uxAsBuiltVolume = new System.Windows.Forms.TextBox();
            this.uxFt3 = new System.Windows.Forms.RadioButton();
            this.labelAsBuiltSampleTime = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.uxLocationGroup = new System.Windows.Forms.GroupBox();
            this.uxLocationAuto = new System.Windows.Forms.Button();
            this.uxLocationRemove = new System.Windows.Forms.Button();
            this.uxLocationAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uxLocationEdit = new System.Windows.Forms.TextBox();
            this.uxLocations = new System.Windows.Forms.ListBox();
            this.uxLocationsRequired = new System.Windows.Forms.RichTextBox();
            this.uxSqMtr = new System.Windows.Forms.RadioButton();
            this.uxSqFt = new System.Windows.Forms.RadioButton();
            this.uxAsBuiltClass = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.uxArea = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.uxStandard = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.uxZoneGroup.SuspendLayout();
            this.groupBoxChannels.SuspendLayout();
            this.panelClassifyLimits.SuspendLayout();
            this.panelMonitorLimits.SuspendLayout();
            this.groupBoxTiming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxInOperationSampleTimeSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxInOperationSampleTimeMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxInOperationSampleTimeHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAtRestSampleTimeSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAtRestSampleTimeMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAtRestSampleTimeHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxHoldTimeSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxHoldTimeMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAsBuiltSampleTimeSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxHoldTimeHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxStartDelaySeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAsBuiltSampleTimeMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxStartDelayMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAsBuiltSampleTimeHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxStartDelayHours)).BeginInit();
            this.uxLocationGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(93, 21);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(51, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "Device:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TPLSecureFormsApp.Properties.Resources.zone_image_small;
            this.pictureBox1.Location = new System.Drawing.Point(25, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 50);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // uxDeviceName
            // 
            this.uxDeviceName.Location = new System.Drawing.Point(96, 37);
            this.uxDeviceName.Name = "uxDeviceName";
            this.uxDeviceName.ReadOnly = true;
            this.uxDeviceName.Size = new System.Drawing.Size(260, 20);
            this.uxDeviceName.TabIndex = 1;
            // 
            // radioButtonClassificationType
            // 
            this.radioButtonClassificationType.AutoSize = true;
            this.radioButtonClassificationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonClassificationType.Location = new System.Drawing.Point(237, 112);
            this.radioButtonClassificationType.Name = "radioButtonClassificationType";
            this.radioButtonClassificationType.Size = new System.Drawing.Size(120, 24);
            this.radioButtonClassificationType.TabIndex = 5;
            this.radioButtonClassificationType.Text = "Classification";
            this.radioButtonClassificationType.UseVisualStyleBackColor = true;
            this.radioButtonClassificationType.CheckedChanged += new System.EventHandler(this.radioButtonClassification_CheckedChanged);
            // 
            // radioButtonMonitoringType
            // 
            this.radioButtonMonitoringType.AutoSize = true;
            this.radioButtonMonitoringType.Checked = true;
            this.radioButtonMonitoringType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonMonitoringType.Location = new System.Drawing.Point(98, 112);
            this.radioButtonMonitoringType.Name = "radioButtonMonitoringType";
            this.radioButtonMonitoringType.Size = new System.Drawing.Size(101, 24);
            this.radioButtonMonitoringType.TabIndex = 4;
            this.radioButtonMonitoringType.TabStop = true;
            this.radioButtonMonitoringType.Text = "Monitoring";
            this.radioButtonMonitoringType.UseVisualStyleBackColor = true;
            // 
            // uxZoneCreate
            // 
            this.uxZoneCreate.Image = global::TPLSecureFormsApp.Properties.Resources.AddCircle;
            this.uxZoneCreate.Location = new System.Drawing.Point(531, 76);
            this.uxZoneCreate.Name = "uxZoneCreate";
            this.uxZoneCreate.Size = new System.Drawing.Size(115, 35);
            this.uxZoneCreate.TabIndex = 8;
            this.uxZoneCreate.Text = "Add New";
            this.uxZoneCreate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uxZoneCreate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.uxZoneCreate.UseVisualStyleBackColor = true;
            this.uxZoneCreate.Click += new System.EventHandler(this.uxZoneCreate_Click);
            // 
            // uxZoneDelete
            // 
            this.uxZoneDelete.Image = global::TPLSecureFormsApp.Properties.Resources.Delete1;
            this.uxZoneDelete.Location = new System.Drawing.Point(390, 76);
            this.uxZoneDelete.Name = "uxZoneDelete";
            this.uxZoneDelete.Size = new System.Drawing.Size(115, 35);
            this.uxZoneDelete.TabIndex = 7;
            this.uxZoneDelete.Text = "Delete ";
            this.uxZoneDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uxZoneDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.uxZoneDelete.UseVisualStyleBackColor = true;
            this.uxZoneDelete.Click += new System.EventHandler(this.uxZoneDelete_Click);
            // 
            // uxZone
            // 
            this.uxZone.Location = new System.Drawing.Point(96, 82);
            this.uxZone.MaxLength = 63;
            this.uxZone.Name = "uxZone";
            this.uxZone.Size = new System.Drawing.Size(260, 20);
            this.uxZone.TabIndex = 3;
            this.uxZone.WordWrap = false;
            this.uxZone.TextChanged += new System.EventHandler(this.uxZone_TextChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(95, 66);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(66, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "Zone Name:";
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Enabled = false;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSave.Location = new System.Drawing.Point(669, 76);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(115, 35);
            this.buttonSave.TabIndex = 11;
            this.buttonSave.Text = "Save Changes";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // uxZoneGroup
            // 
            this.uxZoneGroup.Controls.Add(this.uxInOperationClass);
            this.uxZoneGroup.Controls.Add(this.label7);
            this.uxZoneGroup.Controls.Add(this.uxAtRestClass);
            this.uxZoneGroup.Controls.Add(this.label6);
            this.uxZoneGroup.Controls.Add(this.label9);
            this.uxZoneGroup.Controls.Add(this.uxMinRequiredSampleTime);
            this.uxZoneGroup.Controls.Add(this.groupBoxChannels);
            this.uxZoneGroup.Controls.Add(this.groupBoxTiming);
            this.uxZoneGroup.Controls.Add(this.uxLocationGroup);
            this.uxZoneGroup.Controls.Add(this.uxSqMtr);
            this.uxZoneGroup.Controls.Add(this.uxSqFt);
            this.uxZoneGroup.Controls.Add(this.uxAsBuiltClass);
            this.uxZoneGroup.Controls.Add(this.label40);
            this.uxZoneGroup.Controls.Add(this.uxArea);
            this.uxZoneGroup.Controls.Add(this.label42);
            this.uxZoneGroup.Controls.Add(this.uxStandard);
            this.uxZoneGroup.Controls.Add(this.label38);
            this.uxZoneGroup.Location = new System.Drawing.Point(25, 141);
            this.uxZoneGroup.Name = "uxZoneGroup";
            this.uxZoneGroup.Size = new System.Drawing.Size(1022, 531);
            this.uxZoneGroup.TabIndex = 6;
            this.uxZoneGroup.TabStop = false;
            this.uxZoneGroup.Text = "Definition";
            // 
            // uxInOperationClass
            // 
            this.uxInOperationClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxInOperationClass.Enabled = false;
            this.uxInOperationClass.FormattingEnabled = true;
            this.uxInOperationClass.Location = new System.Drawing.Point(23, 174);
            this.uxInOperationClass.Name = "uxInOperationClass";
            this.uxInOperationClass.Size = new System.Drawing.Size(250, 21);
            this.uxInOperationClass.TabIndex = 22;
            this.uxInOperationClass.SelectedIndexChanged += new System.EventHandler(this.uxInOperationClass_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(20, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(92, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "Operational Class:";
            // 
            // uxAtRestClass
            // 
            this.uxAtRestClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxAtRestClass.Enabled = false;
            this.uxAtRestClass.FormattingEnabled = true;
            this.uxAtRestClass.Location = new System.Drawing.Point(23, 129);
            this.uxAtRestClass.Name = "uxAtRestClass";
            this.uxAtRestClass.Size = new System.Drawing.Size(250, 21);
            this.uxAtRestClass.TabIndex = 20;
            this.uxAtRestClass.SelectedIndexChanged += new System.EventHandler(this.uxAtRestClass_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(20, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "At Rest Class:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(289, 372);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Timing Conformance";
            // 
            // uxMinRequiredSampleTime
            // 
            this.uxMinRequiredSampleTime.BackColor = System.Drawing.SystemColors.Window;
            this.uxMinRequiredSampleTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxMinRequiredSampleTime.Location = new System.Drawing.Point(292, 392);
            this.uxMinRequiredSampleTime.Name = "uxMinRequiredSampleTime";
            this.uxMinRequiredSampleTime.ReadOnly = true;
            this.uxMinRequiredSampleTime.Size = new System.Drawing.Size(277, 118);
            this.uxMinRequiredSampleTime.TabIndex = 1;
            this.uxMinRequiredSampleTime.Text = "";
            // 
            // groupBoxChannels
            // 
            this.groupBoxChannels.Controls.Add(this.uxChannelSize8);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable8);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize7);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable7);
            this.groupBoxChannels.Controls.Add(this.labelThresholdUnitCountsPerM3);
            this.groupBoxChannels.Controls.Add(this.labelUnitTypeCumulative);
            this.groupBoxChannels.Controls.Add(this.panelClassifyLimits);
            this.groupBoxChannels.Controls.Add(this.panelMonitorLimits);
            this.groupBoxChannels.Controls.Add(this.label29);
            this.groupBoxChannels.Controls.Add(this.uxUnits);
            this.groupBoxChannels.Controls.Add(this.label30);
            this.groupBoxChannels.Controls.Add(this.label31);
            this.groupBoxChannels.Controls.Add(this.label34);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize6);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize5);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable6);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize1);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize4);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable5);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable2);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize2);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable1);
            this.groupBoxChannels.Controls.Add(this.uxChannelSize3);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable3);
            this.groupBoxChannels.Controls.Add(this.uxChannelEnable4);
            this.groupBoxChannels.Location = new System.Drawing.Point(583, 19);
            this.groupBoxChannels.Name = "groupBoxChannels";
            this.groupBoxChannels.Size = new System.Drawing.Size(419, 491);
            this.groupBoxChannels.TabIndex = 15;
            this.groupBoxChannels.TabStop = false;
            this.groupBoxChannels.Text = "Channels";
            // 
            // uxChannelSize8
            // 
            this.uxChannelSize8.Location = new System.Drawing.Point(50, 260);
            this.uxChannelSize8.Name = "uxChannelSize8";
            this.uxChannelSize8.ReadOnly = true;
            this.uxChannelSize8.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize8.TabIndex = 68;
            // 
            // uxChannelEnable8
            // 
            this.uxChannelEnable8.AutoSize = true;
            this.uxChannelEnable8.Location = new System.Drawing.Point(20, 263);
            this.uxChannelEnable8.Name = "uxChannelEnable8";
            this.uxChannelEnable8.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable8.TabIndex = 67;
            this.uxChannelEnable8.Tag = "7";
            this.uxChannelEnable8.UseVisualStyleBackColor = true;
            this.uxChannelEnable8.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // uxChannelSize7
            // 
            this.uxChannelSize7.Location = new System.Drawing.Point(50, 231);
            this.uxChannelSize7.Name = "uxChannelSize7";
            this.uxChannelSize7.ReadOnly = true;
            this.uxChannelSize7.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize7.TabIndex = 66;
            // 
            // uxChannelEnable7
            // 
            this.uxChannelEnable7.AutoSize = true;
            this.uxChannelEnable7.Location = new System.Drawing.Point(20, 234);
            this.uxChannelEnable7.Name = "uxChannelEnable7";
            this.uxChannelEnable7.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable7.TabIndex = 65;
            this.uxChannelEnable7.Tag = "6";
            this.uxChannelEnable7.UseVisualStyleBackColor = true;
            this.uxChannelEnable7.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // labelThresholdUnitCountsPerM3
            // 
            this.labelThresholdUnitCountsPerM3.AutoSize = true;
            this.labelThresholdUnitCountsPerM3.Location = new System.Drawing.Point(200, 302);
            this.labelThresholdUnitCountsPerM3.Name = "labelThresholdUnitCountsPerM3";
            this.labelThresholdUnitCountsPerM3.Size = new System.Drawing.Size(56, 13);
            this.labelThresholdUnitCountsPerM3.TabIndex = 64;
            this.labelThresholdUnitCountsPerM3.Text = "Counts/m³";
            this.labelThresholdUnitCountsPerM3.Visible = false;
            // 
            // labelUnitTypeCumulative
            // 
            this.labelUnitTypeCumulative.AutoSize = true;
            this.labelUnitTypeCumulative.Location = new System.Drawing.Point(103, 329);
            this.labelUnitTypeCumulative.Name = "labelUnitTypeCumulative";
            this.labelUnitTypeCumulative.Size = new System.Drawing.Size(59, 13);
            this.labelUnitTypeCumulative.TabIndex = 63;
            this.labelUnitTypeCumulative.Text = "Cumulative";
            // 
            // panelClassifyLimits
            // 
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold7);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold8);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold7);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold8);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold7);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold8);
            this.panelClassifyLimits.Controls.Add(this.labelClassifyAtRestAction);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold3);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold4);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold2);
            this.panelClassifyLimits.Controls.Add(this.labelClassifyInOperation);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold1);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold5);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold6);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold4);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold5);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold6);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAsBuiltActionThreshold4);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold5);
            this.panelClassifyLimits.Controls.Add(this.labelClassifyAsBuilt);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold1);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold3);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold6);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold2);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold2);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyInOperationActionThreshold1);
            this.panelClassifyLimits.Controls.Add(this.uxClassifyAtRestActionThreshold3);
            this.panelClassifyLimits.Location = new System.Drawing.Point(95, 353);
            this.panelClassifyLimits.Name = "panelClassifyLimits";
            this.panelClassifyLimits.Size = new System.Drawing.Size(309, 276);
            this.panelClassifyLimits.TabIndex = 62;
            this.panelClassifyLimits.Visible = false;
            // 
            // uxClassifyAtRestActionThreshold7
            // 
            this.uxClassifyAtRestActionThreshold7.Location = new System.Drawing.Point(121, 220);
            this.uxClassifyAtRestActionThreshold7.Name = "uxClassifyAtRestActionThreshold7";
            this.uxClassifyAtRestActionThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold7.TabIndex = 62;
            this.uxClassifyAtRestActionThreshold7.Tag = "6";
            this.uxClassifyAtRestActionThreshold7.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAsBuiltActionThreshold8
            // 
            this.uxClassifyAsBuiltActionThreshold8.Location = new System.Drawing.Point(18, 249);
            this.uxClassifyAsBuiltActionThreshold8.Name = "uxClassifyAsBuiltActionThreshold8";
            this.uxClassifyAsBuiltActionThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold8.TabIndex = 67;
            this.uxClassifyAsBuiltActionThreshold8.Tag = "7";
            this.uxClassifyAsBuiltActionThreshold8.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAsBuiltActionThreshold7
            // 
            this.uxClassifyAsBuiltActionThreshold7.Location = new System.Drawing.Point(18, 220);
            this.uxClassifyAsBuiltActionThreshold7.Name = "uxClassifyAsBuiltActionThreshold7";
            this.uxClassifyAsBuiltActionThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold7.TabIndex = 66;
            this.uxClassifyAsBuiltActionThreshold7.Tag = "6";
            this.uxClassifyAsBuiltActionThreshold7.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAtRestActionThreshold8
            // 
            this.uxClassifyAtRestActionThreshold8.Location = new System.Drawing.Point(121, 249);
            this.uxClassifyAtRestActionThreshold8.Name = "uxClassifyAtRestActionThreshold8";
            this.uxClassifyAtRestActionThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold8.TabIndex = 63;
            this.uxClassifyAtRestActionThreshold8.Tag = "7";
            this.uxClassifyAtRestActionThreshold8.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold7
            // 
            this.uxClassifyInOperationActionThreshold7.Location = new System.Drawing.Point(223, 220);
            this.uxClassifyInOperationActionThreshold7.Name = "uxClassifyInOperationActionThreshold7";
            this.uxClassifyInOperationActionThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold7.TabIndex = 64;
            this.uxClassifyInOperationActionThreshold7.Tag = "6";
            this.uxClassifyInOperationActionThreshold7.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold8
            // 
            this.uxClassifyInOperationActionThreshold8.Location = new System.Drawing.Point(223, 249);
            this.uxClassifyInOperationActionThreshold8.Name = "uxClassifyInOperationActionThreshold8";
            this.uxClassifyInOperationActionThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold8.TabIndex = 65;
            this.uxClassifyInOperationActionThreshold8.Tag = "7";
            this.uxClassifyInOperationActionThreshold8.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelClassifyAtRestAction
            // 
            this.labelClassifyAtRestAction.AutoSize = true;
            this.labelClassifyAtRestAction.Location = new System.Drawing.Point(131, 24);
            this.labelClassifyAtRestAction.Name = "labelClassifyAtRestAction";
            this.labelClassifyAtRestAction.Size = new System.Drawing.Size(42, 13);
            this.labelClassifyAtRestAction.TabIndex = 41;
            this.labelClassifyAtRestAction.Text = "At Rest";
            this.labelClassifyAtRestAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxClassifyAsBuiltActionThreshold3
            // 
            this.uxClassifyAsBuiltActionThreshold3.Location = new System.Drawing.Point(18, 105);
            this.uxClassifyAsBuiltActionThreshold3.Name = "uxClassifyAsBuiltActionThreshold3";
            this.uxClassifyAsBuiltActionThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold3.TabIndex = 58;
            this.uxClassifyAsBuiltActionThreshold3.Tag = "2";
            this.uxClassifyAsBuiltActionThreshold3.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAtRestActionThreshold4
            // 
            this.uxClassifyAtRestActionThreshold4.Location = new System.Drawing.Point(121, 133);
            this.uxClassifyAtRestActionThreshold4.Name = "uxClassifyAtRestActionThreshold4";
            this.uxClassifyAtRestActionThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold4.TabIndex = 45;
            this.uxClassifyAtRestActionThreshold4.Tag = "3";
            this.uxClassifyAtRestActionThreshold4.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAsBuiltActionThreshold2
            // 
            this.uxClassifyAsBuiltActionThreshold2.Location = new System.Drawing.Point(18, 77);
            this.uxClassifyAsBuiltActionThreshold2.Name = "uxClassifyAsBuiltActionThreshold2";
            this.uxClassifyAsBuiltActionThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold2.TabIndex = 57;
            this.uxClassifyAsBuiltActionThreshold2.Tag = "1";
            this.uxClassifyAsBuiltActionThreshold2.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelClassifyInOperation
            // 
            this.labelClassifyInOperation.AutoSize = true;
            this.labelClassifyInOperation.Location = new System.Drawing.Point(223, 24);
            this.labelClassifyInOperation.Name = "labelClassifyInOperation";
            this.labelClassifyInOperation.Size = new System.Drawing.Size(65, 13);
            this.labelClassifyInOperation.TabIndex = 48;
            this.labelClassifyInOperation.Text = "In Operation";
            this.labelClassifyInOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxClassifyAsBuiltActionThreshold1
            // 
            this.uxClassifyAsBuiltActionThreshold1.Location = new System.Drawing.Point(18, 48);
            this.uxClassifyAsBuiltActionThreshold1.Name = "uxClassifyAsBuiltActionThreshold1";
            this.uxClassifyAsBuiltActionThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold1.TabIndex = 56;
            this.uxClassifyAsBuiltActionThreshold1.Tag = "0";
            this.uxClassifyAsBuiltActionThreshold1.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAtRestActionThreshold5
            // 
            this.uxClassifyAtRestActionThreshold5.Location = new System.Drawing.Point(121, 161);
            this.uxClassifyAtRestActionThreshold5.Name = "uxClassifyAtRestActionThreshold5";
            this.uxClassifyAtRestActionThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold5.TabIndex = 46;
            this.uxClassifyAtRestActionThreshold5.Tag = "4";
            this.uxClassifyAtRestActionThreshold5.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAsBuiltActionThreshold6
            // 
            this.uxClassifyAsBuiltActionThreshold6.Location = new System.Drawing.Point(18, 190);
            this.uxClassifyAsBuiltActionThreshold6.Name = "uxClassifyAsBuiltActionThreshold6";
            this.uxClassifyAsBuiltActionThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold6.TabIndex = 61;
            this.uxClassifyAsBuiltActionThreshold6.Tag = "5";
            this.uxClassifyAsBuiltActionThreshold6.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold4
            // 
            this.uxClassifyInOperationActionThreshold4.Location = new System.Drawing.Point(223, 133);
            this.uxClassifyInOperationActionThreshold4.Name = "uxClassifyInOperationActionThreshold4";
            this.uxClassifyInOperationActionThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold4.TabIndex = 52;
            this.uxClassifyInOperationActionThreshold4.Tag = "3";
            this.uxClassifyInOperationActionThreshold4.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAsBuiltActionThreshold5
            // 
            this.uxClassifyAsBuiltActionThreshold5.Location = new System.Drawing.Point(18, 161);
            this.uxClassifyAsBuiltActionThreshold5.Name = "uxClassifyAsBuiltActionThreshold5";
            this.uxClassifyAsBuiltActionThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold5.TabIndex = 60;
            this.uxClassifyAsBuiltActionThreshold5.Tag = "4";
            this.uxClassifyAsBuiltActionThreshold5.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAtRestActionThreshold6
            // 
            this.uxClassifyAtRestActionThreshold6.Location = new System.Drawing.Point(121, 190);
            this.uxClassifyAtRestActionThreshold6.Name = "uxClassifyAtRestActionThreshold6";
            this.uxClassifyAtRestActionThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold6.TabIndex = 47;
            this.uxClassifyAtRestActionThreshold6.Tag = "5";
            this.uxClassifyAtRestActionThreshold6.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAsBuiltActionThreshold4
            // 
            this.uxClassifyAsBuiltActionThreshold4.Location = new System.Drawing.Point(18, 133);
            this.uxClassifyAsBuiltActionThreshold4.Name = "uxClassifyAsBuiltActionThreshold4";
            this.uxClassifyAsBuiltActionThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAsBuiltActionThreshold4.TabIndex = 59;
            this.uxClassifyAsBuiltActionThreshold4.Tag = "3";
            this.uxClassifyAsBuiltActionThreshold4.TextChanged += new System.EventHandler(this.uxChannelAsBuiltActionThreshold_TextChanged);
            this.uxClassifyAsBuiltActionThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold5
            // 
            this.uxClassifyInOperationActionThreshold5.Location = new System.Drawing.Point(223, 161);
            this.uxClassifyInOperationActionThreshold5.Name = "uxClassifyInOperationActionThreshold5";
            this.uxClassifyInOperationActionThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold5.TabIndex = 53;
            this.uxClassifyInOperationActionThreshold5.Tag = "4";
            this.uxClassifyInOperationActionThreshold5.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelClassifyAsBuilt
            // 
            this.labelClassifyAsBuilt.AutoSize = true;
            this.labelClassifyAsBuilt.Location = new System.Drawing.Point(27, 24);
            this.labelClassifyAsBuilt.Name = "labelClassifyAsBuilt";
            this.labelClassifyAsBuilt.Size = new System.Drawing.Size(42, 13);
            this.labelClassifyAsBuilt.TabIndex = 55;
            this.labelClassifyAsBuilt.Text = "As Built";
            this.labelClassifyAsBuilt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxClassifyAtRestActionThreshold1
            // 
            this.uxClassifyAtRestActionThreshold1.Location = new System.Drawing.Point(121, 48);
            this.uxClassifyAtRestActionThreshold1.Name = "uxClassifyAtRestActionThreshold1";
            this.uxClassifyAtRestActionThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold1.TabIndex = 42;
            this.uxClassifyAtRestActionThreshold1.Tag = "0";
            this.uxClassifyAtRestActionThreshold1.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold3
            // 
            this.uxClassifyInOperationActionThreshold3.Location = new System.Drawing.Point(223, 105);
            this.uxClassifyInOperationActionThreshold3.Name = "uxClassifyInOperationActionThreshold3";
            this.uxClassifyInOperationActionThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold3.TabIndex = 51;
            this.uxClassifyInOperationActionThreshold3.Tag = "2";
            this.uxClassifyInOperationActionThreshold3.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold6
            // 
            this.uxClassifyInOperationActionThreshold6.Location = new System.Drawing.Point(223, 190);
            this.uxClassifyInOperationActionThreshold6.Name = "uxClassifyInOperationActionThreshold6";
            this.uxClassifyInOperationActionThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold6.TabIndex = 54;
            this.uxClassifyInOperationActionThreshold6.Tag = "5";
            this.uxClassifyInOperationActionThreshold6.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAtRestActionThreshold2
            // 
            this.uxClassifyAtRestActionThreshold2.Location = new System.Drawing.Point(121, 77);
            this.uxClassifyAtRestActionThreshold2.Name = "uxClassifyAtRestActionThreshold2";
            this.uxClassifyAtRestActionThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold2.TabIndex = 43;
            this.uxClassifyAtRestActionThreshold2.Tag = "1";
            this.uxClassifyAtRestActionThreshold2.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold2
            // 
            this.uxClassifyInOperationActionThreshold2.Location = new System.Drawing.Point(223, 77);
            this.uxClassifyInOperationActionThreshold2.Name = "uxClassifyInOperationActionThreshold2";
            this.uxClassifyInOperationActionThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold2.TabIndex = 50;
            this.uxClassifyInOperationActionThreshold2.Tag = "1";
            this.uxClassifyInOperationActionThreshold2.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyInOperationActionThreshold1
            // 
            this.uxClassifyInOperationActionThreshold1.Location = new System.Drawing.Point(223, 48);
            this.uxClassifyInOperationActionThreshold1.Name = "uxClassifyInOperationActionThreshold1";
            this.uxClassifyInOperationActionThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyInOperationActionThreshold1.TabIndex = 49;
            this.uxClassifyInOperationActionThreshold1.Tag = "0";
            this.uxClassifyInOperationActionThreshold1.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxClassifyInOperationActionThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxClassifyAtRestActionThreshold3
            // 
            this.uxClassifyAtRestActionThreshold3.Location = new System.Drawing.Point(121, 105);
            this.uxClassifyAtRestActionThreshold3.Name = "uxClassifyAtRestActionThreshold3";
            this.uxClassifyAtRestActionThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxClassifyAtRestActionThreshold3.TabIndex = 44;
            this.uxClassifyAtRestActionThreshold3.Tag = "2";
            this.uxClassifyAtRestActionThreshold3.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxClassifyAtRestActionThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // panelMonitorLimits
            // 
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold8);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold8);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold7);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold7);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold8);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold8);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold7);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold7);
            this.panelMonitorLimits.Controls.Add(this.labelAtRest);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold3);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold4);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold2);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold5);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold1);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold6);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold6);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold1);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold5);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold2);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationActionThreshold4);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestAlertThreshold3);
            this.panelMonitorLimits.Controls.Add(this.labelInOperationAction);
            this.panelMonitorLimits.Controls.Add(this.labelAtRestAlert);
            this.panelMonitorLimits.Controls.Add(this.labelInOperationAlert);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold1);
            this.panelMonitorLimits.Controls.Add(this.labelAtRestAction);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold2);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold3);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold3);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold2);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold4);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold1);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold5);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold6);
            this.panelMonitorLimits.Controls.Add(this.uxInOperationAlertThreshold6);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold5);
            this.panelMonitorLimits.Controls.Add(this.labelInOperation);
            this.panelMonitorLimits.Controls.Add(this.uxAtRestActionThreshold4);
            this.panelMonitorLimits.Location = new System.Drawing.Point(95, 12);
            this.panelMonitorLimits.Name = "panelMonitorLimits";
            this.panelMonitorLimits.Size = new System.Drawing.Size(309, 276);
            this.panelMonitorLimits.TabIndex = 48;
            // 
            // uxInOperationActionThreshold8
            // 
            this.uxInOperationActionThreshold8.Location = new System.Drawing.Point(236, 248);
            this.uxInOperationActionThreshold8.Name = "uxInOperationActionThreshold8";
            this.uxInOperationActionThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold8.TabIndex = 51;
            this.uxInOperationActionThreshold8.Tag = "7";
            this.uxInOperationActionThreshold8.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationAlertThreshold8
            // 
            this.uxInOperationAlertThreshold8.Location = new System.Drawing.Point(164, 248);
            this.uxInOperationAlertThreshold8.Name = "uxInOperationAlertThreshold8";
            this.uxInOperationAlertThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold8.TabIndex = 50;
            this.uxInOperationAlertThreshold8.Tag = "7";
            this.uxInOperationAlertThreshold8.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationActionThreshold7
            // 
            this.uxInOperationActionThreshold7.Location = new System.Drawing.Point(236, 219);
            this.uxInOperationActionThreshold7.Name = "uxInOperationActionThreshold7";
            this.uxInOperationActionThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold7.TabIndex = 49;
            this.uxInOperationActionThreshold7.Tag = "6";
            this.uxInOperationActionThreshold7.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationAlertThreshold7
            // 
            this.uxInOperationAlertThreshold7.Location = new System.Drawing.Point(164, 219);
            this.uxInOperationAlertThreshold7.Name = "uxInOperationAlertThreshold7";
            this.uxInOperationAlertThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold7.TabIndex = 48;
            this.uxInOperationAlertThreshold7.Tag = "6";
            this.uxInOperationAlertThreshold7.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold8
            // 
            this.uxAtRestAlertThreshold8.Location = new System.Drawing.Point(7, 248);
            this.uxAtRestAlertThreshold8.Name = "uxAtRestAlertThreshold8";
            this.uxAtRestAlertThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold8.TabIndex = 46;
            this.uxAtRestAlertThreshold8.Tag = "7";
            this.uxAtRestAlertThreshold8.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold8
            // 
            this.uxAtRestActionThreshold8.Location = new System.Drawing.Point(79, 248);
            this.uxAtRestActionThreshold8.Name = "uxAtRestActionThreshold8";
            this.uxAtRestActionThreshold8.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold8.TabIndex = 47;
            this.uxAtRestActionThreshold8.Tag = "7";
            this.uxAtRestActionThreshold8.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold7
            // 
            this.uxAtRestAlertThreshold7.Location = new System.Drawing.Point(7, 219);
            this.uxAtRestAlertThreshold7.Name = "uxAtRestAlertThreshold7";
            this.uxAtRestAlertThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold7.TabIndex = 44;
            this.uxAtRestAlertThreshold7.Tag = "6";
            this.uxAtRestAlertThreshold7.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold7
            // 
            this.uxAtRestActionThreshold7.Location = new System.Drawing.Point(79, 219);
            this.uxAtRestActionThreshold7.Name = "uxAtRestActionThreshold7";
            this.uxAtRestActionThreshold7.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold7.TabIndex = 45;
            this.uxAtRestActionThreshold7.Tag = "6";
            this.uxAtRestActionThreshold7.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelAtRest
            // 
            this.labelAtRest.AutoSize = true;
            this.labelAtRest.Location = new System.Drawing.Point(56, 4);
            this.labelAtRest.Name = "labelAtRest";
            this.labelAtRest.Size = new System.Drawing.Size(42, 13);
            this.labelAtRest.TabIndex = 0;
            this.labelAtRest.Text = "At Rest";
            this.labelAtRest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxInOperationActionThreshold3
            // 
            this.uxInOperationActionThreshold3.Location = new System.Drawing.Point(236, 105);
            this.uxInOperationActionThreshold3.Name = "uxInOperationActionThreshold3";
            this.uxInOperationActionThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold3.TabIndex = 25;
            this.uxInOperationActionThreshold3.Tag = "2";
            this.uxInOperationActionThreshold3.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold4
            // 
            this.uxAtRestAlertThreshold4.Location = new System.Drawing.Point(7, 133);
            this.uxAtRestAlertThreshold4.Name = "uxAtRestAlertThreshold4";
            this.uxAtRestAlertThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold4.TabIndex = 28;
            this.uxAtRestAlertThreshold4.Tag = "3";
            this.uxAtRestAlertThreshold4.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationActionThreshold2
            // 
            this.uxInOperationActionThreshold2.Location = new System.Drawing.Point(236, 77);
            this.uxInOperationActionThreshold2.Name = "uxInOperationActionThreshold2";
            this.uxInOperationActionThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold2.TabIndex = 19;
            this.uxInOperationActionThreshold2.Tag = "1";
            this.uxInOperationActionThreshold2.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold5
            // 
            this.uxAtRestAlertThreshold5.Location = new System.Drawing.Point(7, 161);
            this.uxAtRestAlertThreshold5.Name = "uxAtRestAlertThreshold5";
            this.uxAtRestAlertThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold5.TabIndex = 34;
            this.uxAtRestAlertThreshold5.Tag = "4";
            this.uxAtRestAlertThreshold5.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationActionThreshold1
            // 
            this.uxInOperationActionThreshold1.Location = new System.Drawing.Point(236, 48);
            this.uxInOperationActionThreshold1.Name = "uxInOperationActionThreshold1";
            this.uxInOperationActionThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold1.TabIndex = 13;
            this.uxInOperationActionThreshold1.Tag = "0";
            this.uxInOperationActionThreshold1.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold6
            // 
            this.uxAtRestAlertThreshold6.Location = new System.Drawing.Point(7, 190);
            this.uxAtRestAlertThreshold6.Name = "uxAtRestAlertThreshold6";
            this.uxAtRestAlertThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold6.TabIndex = 40;
            this.uxAtRestAlertThreshold6.Tag = "5";
            this.uxAtRestAlertThreshold6.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationActionThreshold6
            // 
            this.uxInOperationActionThreshold6.Location = new System.Drawing.Point(236, 190);
            this.uxInOperationActionThreshold6.Name = "uxInOperationActionThreshold6";
            this.uxInOperationActionThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold6.TabIndex = 43;
            this.uxInOperationActionThreshold6.Tag = "5";
            this.uxInOperationActionThreshold6.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold1
            // 
            this.uxAtRestAlertThreshold1.Location = new System.Drawing.Point(7, 48);
            this.uxAtRestAlertThreshold1.Name = "uxAtRestAlertThreshold1";
            this.uxAtRestAlertThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold1.TabIndex = 10;
            this.uxAtRestAlertThreshold1.Tag = "0";
            this.uxAtRestAlertThreshold1.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationActionThreshold5
            // 
            this.uxInOperationActionThreshold5.Location = new System.Drawing.Point(236, 161);
            this.uxInOperationActionThreshold5.Name = "uxInOperationActionThreshold5";
            this.uxInOperationActionThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold5.TabIndex = 37;
            this.uxInOperationActionThreshold5.Tag = "4";
            this.uxInOperationActionThreshold5.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold2
            // 
            this.uxAtRestAlertThreshold2.Location = new System.Drawing.Point(7, 77);
            this.uxAtRestAlertThreshold2.Name = "uxAtRestAlertThreshold2";
            this.uxAtRestAlertThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold2.TabIndex = 16;
            this.uxAtRestAlertThreshold2.Tag = "1";
            this.uxAtRestAlertThreshold2.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationActionThreshold4
            // 
            this.uxInOperationActionThreshold4.Location = new System.Drawing.Point(236, 133);
            this.uxInOperationActionThreshold4.Name = "uxInOperationActionThreshold4";
            this.uxInOperationActionThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationActionThreshold4.TabIndex = 31;
            this.uxInOperationActionThreshold4.Tag = "3";
            this.uxInOperationActionThreshold4.TextChanged += new System.EventHandler(this.uxChannelInOperationActionThreshold_TextChanged);
            this.uxInOperationActionThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestAlertThreshold3
            // 
            this.uxAtRestAlertThreshold3.Location = new System.Drawing.Point(7, 105);
            this.uxAtRestAlertThreshold3.Name = "uxAtRestAlertThreshold3";
            this.uxAtRestAlertThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestAlertThreshold3.TabIndex = 22;
            this.uxAtRestAlertThreshold3.Tag = "2";
            this.uxAtRestAlertThreshold3.TextChanged += new System.EventHandler(this.uxChannelAtRestAlertThreshold_TextChanged);
            this.uxAtRestAlertThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelInOperationAction
            // 
            this.labelInOperationAction.AutoSize = true;
            this.labelInOperationAction.Location = new System.Drawing.Point(249, 26);
            this.labelInOperationAction.Name = "labelInOperationAction";
            this.labelInOperationAction.Size = new System.Drawing.Size(37, 13);
            this.labelInOperationAction.TabIndex = 7;
            this.labelInOperationAction.Text = "Action";
            this.labelInOperationAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAtRestAlert
            // 
            this.labelAtRestAlert.AutoSize = true;
            this.labelAtRestAlert.Location = new System.Drawing.Point(26, 24);
            this.labelAtRestAlert.Name = "labelAtRestAlert";
            this.labelAtRestAlert.Size = new System.Drawing.Size(28, 13);
            this.labelAtRestAlert.TabIndex = 4;
            this.labelAtRestAlert.Text = "Alert";
            this.labelAtRestAlert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelInOperationAlert
            // 
            this.labelInOperationAlert.AutoSize = true;
            this.labelInOperationAlert.Location = new System.Drawing.Point(183, 26);
            this.labelInOperationAlert.Name = "labelInOperationAlert";
            this.labelInOperationAlert.Size = new System.Drawing.Size(28, 13);
            this.labelInOperationAlert.TabIndex = 6;
            this.labelInOperationAlert.Text = "Alert";
            this.labelInOperationAlert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxInOperationAlertThreshold1
            // 
            this.uxInOperationAlertThreshold1.Location = new System.Drawing.Point(164, 48);
            this.uxInOperationAlertThreshold1.Name = "uxInOperationAlertThreshold1";
            this.uxInOperationAlertThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold1.TabIndex = 12;
            this.uxInOperationAlertThreshold1.Tag = "0";
            this.uxInOperationAlertThreshold1.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelAtRestAction
            // 
            this.labelAtRestAction.AutoSize = true;
            this.labelAtRestAction.Location = new System.Drawing.Point(92, 24);
            this.labelAtRestAction.Name = "labelAtRestAction";
            this.labelAtRestAction.Size = new System.Drawing.Size(37, 13);
            this.labelAtRestAction.TabIndex = 5;
            this.labelAtRestAction.Text = "Action";
            this.labelAtRestAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxInOperationAlertThreshold2
            // 
            this.uxInOperationAlertThreshold2.Location = new System.Drawing.Point(164, 77);
            this.uxInOperationAlertThreshold2.Name = "uxInOperationAlertThreshold2";
            this.uxInOperationAlertThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold2.TabIndex = 18;
            this.uxInOperationAlertThreshold2.Tag = "1";
            this.uxInOperationAlertThreshold2.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold3
            // 
            this.uxAtRestActionThreshold3.Location = new System.Drawing.Point(79, 105);
            this.uxAtRestActionThreshold3.Name = "uxAtRestActionThreshold3";
            this.uxAtRestActionThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold3.TabIndex = 23;
            this.uxAtRestActionThreshold3.Tag = "2";
            this.uxAtRestActionThreshold3.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationAlertThreshold3
            // 
            this.uxInOperationAlertThreshold3.Location = new System.Drawing.Point(164, 105);
            this.uxInOperationAlertThreshold3.Name = "uxInOperationAlertThreshold3";
            this.uxInOperationAlertThreshold3.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold3.TabIndex = 24;
            this.uxInOperationAlertThreshold3.Tag = "2";
            this.uxInOperationAlertThreshold3.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold2
            // 
            this.uxAtRestActionThreshold2.Location = new System.Drawing.Point(79, 77);
            this.uxAtRestActionThreshold2.Name = "uxAtRestActionThreshold2";
            this.uxAtRestActionThreshold2.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold2.TabIndex = 17;
            this.uxAtRestActionThreshold2.Tag = "1";
            this.uxAtRestActionThreshold2.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationAlertThreshold4
            // 
            this.uxInOperationAlertThreshold4.Location = new System.Drawing.Point(164, 133);
            this.uxInOperationAlertThreshold4.Name = "uxInOperationAlertThreshold4";
            this.uxInOperationAlertThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold4.TabIndex = 30;
            this.uxInOperationAlertThreshold4.Tag = "3";
            this.uxInOperationAlertThreshold4.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold1
            // 
            this.uxAtRestActionThreshold1.Location = new System.Drawing.Point(79, 48);
            this.uxAtRestActionThreshold1.Name = "uxAtRestActionThreshold1";
            this.uxAtRestActionThreshold1.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold1.TabIndex = 11;
            this.uxAtRestActionThreshold1.Tag = "0";
            this.uxAtRestActionThreshold1.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationAlertThreshold5
            // 
            this.uxInOperationAlertThreshold5.Location = new System.Drawing.Point(164, 161);
            this.uxInOperationAlertThreshold5.Name = "uxInOperationAlertThreshold5";
            this.uxInOperationAlertThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold5.TabIndex = 36;
            this.uxInOperationAlertThreshold5.Tag = "4";
            this.uxInOperationAlertThreshold5.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold6
            // 
            this.uxAtRestActionThreshold6.Location = new System.Drawing.Point(79, 190);
            this.uxAtRestActionThreshold6.Name = "uxAtRestActionThreshold6";
            this.uxAtRestActionThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold6.TabIndex = 41;
            this.uxAtRestActionThreshold6.Tag = "5";
            this.uxAtRestActionThreshold6.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxInOperationAlertThreshold6
            // 
            this.uxInOperationAlertThreshold6.Location = new System.Drawing.Point(164, 190);
            this.uxInOperationAlertThreshold6.Name = "uxInOperationAlertThreshold6";
            this.uxInOperationAlertThreshold6.Size = new System.Drawing.Size(66, 20);
            this.uxInOperationAlertThreshold6.TabIndex = 42;
            this.uxInOperationAlertThreshold6.Tag = "5";
            this.uxInOperationAlertThreshold6.TextChanged += new System.EventHandler(this.uxChannelInOperationAlertThreshold_TextChanged);
            this.uxInOperationAlertThreshold6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // uxAtRestActionThreshold5
            // 
            this.uxAtRestActionThreshold5.Location = new System.Drawing.Point(79, 161);
            this.uxAtRestActionThreshold5.Name = "uxAtRestActionThreshold5";
            this.uxAtRestActionThreshold5.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold5.TabIndex = 35;
            this.uxAtRestActionThreshold5.Tag = "4";
            this.uxAtRestActionThreshold5.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // labelInOperation
            // 
            this.labelInOperation.AutoSize = true;
            this.labelInOperation.Location = new System.Drawing.Point(200, 4);
            this.labelInOperation.Name = "labelInOperation";
            this.labelInOperation.Size = new System.Drawing.Size(65, 13);
            this.labelInOperation.TabIndex = 1;
            this.labelInOperation.Text = "In Operation";
            this.labelInOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxAtRestActionThreshold4
            // 
            this.uxAtRestActionThreshold4.Location = new System.Drawing.Point(79, 133);
            this.uxAtRestActionThreshold4.Name = "uxAtRestActionThreshold4";
            this.uxAtRestActionThreshold4.Size = new System.Drawing.Size(66, 20);
            this.uxAtRestActionThreshold4.TabIndex = 29;
            this.uxAtRestActionThreshold4.Tag = "3";
            this.uxAtRestActionThreshold4.TextChanged += new System.EventHandler(this.uxChannelAtRestActionThreshold_TextChanged);
            this.uxAtRestActionThreshold4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxChannelThreshold_KeyPress);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(44, 329);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(56, 13);
            this.label29.TabIndex = 46;
            this.label29.Text = "Unit Type:";
            // 
            // uxUnits
            // 
            this.uxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxUnits.FormattingEnabled = true;
            this.uxUnits.Location = new System.Drawing.Point(103, 298);
            this.uxUnits.Name = "uxUnits";
            this.uxUnits.Size = new System.Drawing.Size(91, 21);
            this.uxUnits.TabIndex = 45;
            this.uxUnits.SelectedIndexChanged += new System.EventHandler(this.uxUnits_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(16, 301);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(84, 13);
            this.label30.TabIndex = 44;
            this.label30.Text = "Threshold Units:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(9, 38);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(40, 13);
            this.label31.TabIndex = 2;
            this.label31.Text = "Enable";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(55, 38);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(27, 13);
            this.label34.TabIndex = 3;
            this.label34.Text = "Size";
            // 
            // uxChannelSize6
            // 
            this.uxChannelSize6.Location = new System.Drawing.Point(50, 202);
            this.uxChannelSize6.Name = "uxChannelSize6";
            this.uxChannelSize6.ReadOnly = true;
            this.uxChannelSize6.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize6.TabIndex = 39;
            // 
            // uxChannelSize5
            // 
            this.uxChannelSize5.Location = new System.Drawing.Point(50, 173);
            this.uxChannelSize5.Name = "uxChannelSize5";
            this.uxChannelSize5.ReadOnly = true;
            this.uxChannelSize5.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize5.TabIndex = 33;
            // 
            // uxChannelEnable6
            // 
            this.uxChannelEnable6.AutoSize = true;
            this.uxChannelEnable6.Location = new System.Drawing.Point(20, 205);
            this.uxChannelEnable6.Name = "uxChannelEnable6";
            this.uxChannelEnable6.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable6.TabIndex = 38;
            this.uxChannelEnable6.Tag = "5";
            this.uxChannelEnable6.UseVisualStyleBackColor = true;
            this.uxChannelEnable6.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // uxChannelSize1
            // 
            this.uxChannelSize1.Location = new System.Drawing.Point(50, 60);
            this.uxChannelSize1.Name = "uxChannelSize1";
            this.uxChannelSize1.ReadOnly = true;
            this.uxChannelSize1.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize1.TabIndex = 9;
            // 
            // uxChannelSize4
            // 
            this.uxChannelSize4.Location = new System.Drawing.Point(50, 145);
            this.uxChannelSize4.Name = "uxChannelSize4";
            this.uxChannelSize4.ReadOnly = true;
            this.uxChannelSize4.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize4.TabIndex = 27;
            // 
            // uxChannelEnable5
            // 
            this.uxChannelEnable5.AutoSize = true;
            this.uxChannelEnable5.Location = new System.Drawing.Point(20, 176);
            this.uxChannelEnable5.Name = "uxChannelEnable5";
            this.uxChannelEnable5.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable5.TabIndex = 32;
            this.uxChannelEnable5.Tag = "4";
            this.uxChannelEnable5.UseVisualStyleBackColor = true;
            this.uxChannelEnable5.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // uxChannelEnable2
            // 
            this.uxChannelEnable2.AutoSize = true;
            this.uxChannelEnable2.Location = new System.Drawing.Point(20, 92);
            this.uxChannelEnable2.Name = "uxChannelEnable2";
            this.uxChannelEnable2.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable2.TabIndex = 14;
            this.uxChannelEnable2.Tag = "1";
            this.uxChannelEnable2.UseVisualStyleBackColor = true;
            this.uxChannelEnable2.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // uxChannelSize2
            // 
            this.uxChannelSize2.Location = new System.Drawing.Point(50, 89);
            this.uxChannelSize2.Name = "uxChannelSize2";
            this.uxChannelSize2.ReadOnly = true;
            this.uxChannelSize2.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize2.TabIndex = 15;
            // 
            // uxChannelEnable1
            // 
            this.uxChannelEnable1.AutoSize = true;
            this.uxChannelEnable1.Location = new System.Drawing.Point(20, 63);
            this.uxChannelEnable1.Name = "uxChannelEnable1";
            this.uxChannelEnable1.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable1.TabIndex = 8;
            this.uxChannelEnable1.Tag = "0";
            this.uxChannelEnable1.UseVisualStyleBackColor = true;
            this.uxChannelEnable1.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // uxChannelSize3
            // 
            this.uxChannelSize3.Location = new System.Drawing.Point(50, 117);
            this.uxChannelSize3.Name = "uxChannelSize3";
            this.uxChannelSize3.ReadOnly = true;
            this.uxChannelSize3.Size = new System.Drawing.Size(42, 20);
            this.uxChannelSize3.TabIndex = 21;
            // 
            // uxChannelEnable3
            // 
            this.uxChannelEnable3.AutoSize = true;
            this.uxChannelEnable3.Location = new System.Drawing.Point(20, 121);
            this.uxChannelEnable3.Name = "uxChannelEnable3";
            this.uxChannelEnable3.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable3.TabIndex = 20;
            this.uxChannelEnable3.Tag = "2";
            this.uxChannelEnable3.UseVisualStyleBackColor = true;
            this.uxChannelEnable3.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // uxChannelEnable4
            // 
            this.uxChannelEnable4.AutoSize = true;
            this.uxChannelEnable4.Location = new System.Drawing.Point(20, 148);
            this.uxChannelEnable4.Name = "uxChannelEnable4";
            this.uxChannelEnable4.Size = new System.Drawing.Size(15, 14);
            this.uxChannelEnable4.TabIndex = 26;
            this.uxChannelEnable4.Tag = "3";
            this.uxChannelEnable4.UseVisualStyleBackColor = true;
            this.uxChannelEnable4.CheckedChanged += new System.EventHandler(this.uxChannelEnable_CheckedChanged);
            // 
            // groupBoxTiming
            // 
            this.groupBoxTiming.Controls.Add(this.labelInOperationVolume);
            this.groupBoxTiming.Controls.Add(this.uxInOperationVolume);
            this.groupBoxTiming.Controls.Add(this.labelAtRestVolume);
            this.groupBoxTiming.Controls.Add(this.uxAtRestVolume);
            this.groupBoxTiming.Controls.Add(this.uxInOperationSampleTimeSeconds);
            this.groupBoxTiming.Controls.Add(this.uxInOperationSampleTimeMinutes);
            this.groupBoxTiming.Controls.Add(this.uxInOperationSampleTimeHours);
            this.groupBoxTiming.Controls.Add(this.labelInOperationSampleTime);
            this.groupBoxTiming.Controls.Add(this.uxAtRestSampleTimeSeconds);
            this.groupBoxTiming.Controls.Add(this.uxAtRestSampleTimeMinutes);
            this.groupBoxTiming.Controls.Add(this.uxAtRestSampleTimeHours);
            this.groupBoxTiming.Controls.Add(this.labelAtRestSampleTime);
            this.groupBoxTiming.Controls.Add(this.comboBoxGas);
            this.groupBoxTiming.Controls.Add(this.labelGas);
            this.groupBoxTiming.Controls.Add(this.uxHoldTimeSeconds);
            this.groupBoxTiming.Controls.Add(this.uxHoldTimeMinutes);
            this.groupBoxTiming.Controls.Add(this.uxAsBuiltSampleTimeSeconds);
            this.groupBoxTiming.Controls.Add(this.uxHoldTimeHours);
            this.groupBoxTiming.Controls.Add(this.uxStartDelaySeconds);
            this.groupBoxTiming.Controls.Add(this.uxAsBuiltSampleTimeMinutes);
            this.groupBoxTiming.Controls.Add(this.uxStartDelayMinutes);
            this.groupBoxTiming.Controls.Add(this.uxAsBuiltSampleTimeHours);
            this.groupBoxTiming.Controls.Add(this.uxCycles);
            this.groupBoxTiming.Controls.Add(this.uxStartDelayHours);
            this.groupBoxTiming.Controls.Add(this.labelAsBuiltVolume);
            this.groupBoxTiming.Controls.Add(this.label2);
            this.groupBoxTiming.Controls.Add(this.label3);
            this.groupBoxTiming.Controls.Add(this.uxLiters);
            this.groupBoxTiming.Controls.Add(this.uxM3);
            this.groupBoxTiming.Controls.Add(this.uxAsBuiltVolume);
            this.groupBoxTiming.Controls.Add(this.uxFt3);
            this.groupBoxTiming.Controls.Add(this.labelAsBuiltSampleTime);
            this.groupBoxTiming.Controls.Add(this.label5);
            this.groupBoxTiming.Location = new System.Drawing.Point(292, 19);
            this.groupBoxTiming.Name = "groupBoxTiming";
            this.groupBoxTiming.Size = new System.Drawing.Size(277, 323);
            this.groupBoxTiming.TabIndex = 16;
            this.groupBoxTiming.TabStop = false;
            this.groupBoxTiming.Text = "Timing";
            // 
            // labelInOperationVolume
            // 
            this.labelInOperationVolume.AutoSize = true;
            this.labelInOperationVolume.Location = new System.Drawing.Point(13, 238);
            this.labelInOperationVolume.Name = "labelInOperationVolume";
            this.labelInOperationVolume.Size = new System.Drawing.Size(102, 13);
            this.labelInOperationVolume.TabIndex = 31;
            this.labelInOperationVolume.Text = "Operational Volume:";
            // 
            // uxInOperationVolume
            // 
            this.uxInOperationVolume.Location = new System.Drawing.Point(143, 236);
            this.uxInOperationVolume.Name = "uxInOperationVolume";
            this.uxInOperationVolume.Size = new System.Drawing.Size(118, 20);
            this.uxInOperationVolume.TabIndex = 32;
            this.uxInOperationVolume.WordWrap = false;
            this.uxInOperationVolume.TextChanged += new System.EventHandler(this.uxVolume_TextChanged);
            this.uxInOperationVolume.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxVolume_KeyPress);
            this.uxInOperationVolume.Leave += new System.EventHandler(this.uxVolume_Leave);
            // 
            // labelAtRestVolume
            // 
            this.labelAtRestVolume.AutoSize = true;
            this.labelAtRestVolume.Location = new System.Drawing.Point(14, 212);
            this.labelAtRestVolume.Name = "labelAtRestVolume";
            this.labelAtRestVolume.Size = new System.Drawing.Size(83, 13);
            this.labelAtRestVolume.TabIndex = 29;
            this.labelAtRestVolume.Text = "At Rest Volume:";
            // 
            // uxAtRestVolume
            // 
            this.uxAtRestVolume.Location = new System.Drawing.Point(143, 210);
            this.uxAtRestVolume.Name = "uxAtRestVolume";
            this.uxAtRestVolume.Size = new System.Drawing.Size(118, 20);
            this.uxAtRestVolume.TabIndex = 30;
            this.uxAtRestVolume.WordWrap = false;
            this.uxAtRestVolume.TextChanged += new System.EventHandler(this.uxVolume_TextChanged);
            this.uxAtRestVolume.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxVolume_KeyPress);
            this.uxAtRestVolume.Leave += new System.EventHandler(this.uxVolume_Leave);
            // 
            // uxInOperationSampleTimeSeconds
            // 
            this.uxInOperationSampleTimeSeconds.Location = new System.Drawing.Point(223, 101);
            this.uxInOperationSampleTimeSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxInOperationSampleTimeSeconds.Name = "uxInOperationSampleTimeSeconds";
            this.uxInOperationSampleTimeSeconds.Size = new System.Drawing.Size(38, 20);
            this.uxInOperationSampleTimeSeconds.TabIndex = 28;
            this.uxInOperationSampleTimeSeconds.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxInOperationSampleTimeSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxInOperationSampleTimeMinutes
            // 
            this.uxInOperationSampleTimeMinutes.Location = new System.Drawing.Point(183, 101);
            this.uxInOperationSampleTimeMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxInOperationSampleTimeMinutes.Name = "uxInOperationSampleTimeMinutes";
            this.uxInOperationSampleTimeMinutes.Size = new System.Drawing.Size(38, 20);
            this.uxInOperationSampleTimeMinutes.TabIndex = 27;
            this.uxInOperationSampleTimeMinutes.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxInOperationSampleTimeMinutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxInOperationSampleTimeHours
            // 
            this.uxInOperationSampleTimeHours.Location = new System.Drawing.Point(143, 101);
            this.uxInOperationSampleTimeHours.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uxInOperationSampleTimeHours.Name = "uxInOperationSampleTimeHours";
            this.uxInOperationSampleTimeHours.Size = new System.Drawing.Size(38, 20);
            this.uxInOperationSampleTimeHours.TabIndex = 26;
            this.uxInOperationSampleTimeHours.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxInOperationSampleTimeHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // labelInOperationSampleTime
            // 
            this.labelInOperationSampleTime.AutoSize = true;
            this.labelInOperationSampleTime.Location = new System.Drawing.Point(14, 105);
            this.labelInOperationSampleTime.Name = "labelInOperationSampleTime";
            this.labelInOperationSampleTime.Size = new System.Drawing.Size(128, 13);
            this.labelInOperationSampleTime.TabIndex = 25;
            this.labelInOperationSampleTime.Text = "Operational Sample Time:";
            // 
            // uxAtRestSampleTimeSeconds
            // 
            this.uxAtRestSampleTimeSeconds.Location = new System.Drawing.Point(223, 74);
            this.uxAtRestSampleTimeSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxAtRestSampleTimeSeconds.Name = "uxAtRestSampleTimeSeconds";
            this.uxAtRestSampleTimeSeconds.Size = new System.Drawing.Size(38, 20);
            this.uxAtRestSampleTimeSeconds.TabIndex = 24;
            this.uxAtRestSampleTimeSeconds.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxAtRestSampleTimeSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxAtRestSampleTimeMinutes
            // 
            this.uxAtRestSampleTimeMinutes.Location = new System.Drawing.Point(183, 74);
            this.uxAtRestSampleTimeMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxAtRestSampleTimeMinutes.Name = "uxAtRestSampleTimeMinutes";
            this.uxAtRestSampleTimeMinutes.Size = new System.Drawing.Size(38, 20);
            this.uxAtRestSampleTimeMinutes.TabIndex = 23;
            this.uxAtRestSampleTimeMinutes.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxAtRestSampleTimeMinutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxAtRestSampleTimeHours
            // 
            this.uxAtRestSampleTimeHours.Location = new System.Drawing.Point(143, 74);
            this.uxAtRestSampleTimeHours.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uxAtRestSampleTimeHours.Name = "uxAtRestSampleTimeHours";
            this.uxAtRestSampleTimeHours.Size = new System.Drawing.Size(38, 20);
            this.uxAtRestSampleTimeHours.TabIndex = 22;
            this.uxAtRestSampleTimeHours.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxAtRestSampleTimeHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // labelAtRestSampleTime
            // 
            this.labelAtRestSampleTime.AutoSize = true;
            this.labelAtRestSampleTime.Location = new System.Drawing.Point(14, 78);
            this.labelAtRestSampleTime.Name = "labelAtRestSampleTime";
            this.labelAtRestSampleTime.Size = new System.Drawing.Size(109, 13);
            this.labelAtRestSampleTime.TabIndex = 21;
            this.labelAtRestSampleTime.Text = "At Rest Sample Time:";
            // 
            // comboBoxGas
            // 
            this.comboBoxGas.FormattingEnabled = true;
            this.comboBoxGas.Items.AddRange(new object[] {
            "Air",
            "CO2",
            "N2",
            "Ar"});
            this.comboBoxGas.Location = new System.Drawing.Point(143, 290);
            this.comboBoxGas.Name = "comboBoxGas";
            this.comboBoxGas.Size = new System.Drawing.Size(118, 21);
            this.comboBoxGas.TabIndex = 20;
            this.comboBoxGas.Text = "Air";
            this.comboBoxGas.SelectedIndexChanged += new System.EventHandler(this.comboBoxGas_SelectedIndexChanged);
            // 
            // labelGas
            // 
            this.labelGas.AutoSize = true;
            this.labelGas.Location = new System.Drawing.Point(14, 293);
            this.labelGas.Name = "labelGas";
            this.labelGas.Size = new System.Drawing.Size(67, 13);
            this.labelGas.TabIndex = 19;
            this.labelGas.Text = "Sample Gas:";
            // 
            // uxHoldTimeSeconds
            // 
            this.uxHoldTimeSeconds.Location = new System.Drawing.Point(223, 128);
            this.uxHoldTimeSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxHoldTimeSeconds.Name = "uxHoldTimeSeconds";
            this.uxHoldTimeSeconds.Size = new System.Drawing.Size(38, 20);
            this.uxHoldTimeSeconds.TabIndex = 11;
            this.uxHoldTimeSeconds.ValueChanged += new System.EventHandler(this.uxHoldTime_ValueChanged);
            this.uxHoldTimeSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxHoldTimeMinutes
            // 
            this.uxHoldTimeMinutes.Location = new System.Drawing.Point(183, 128);
            this.uxHoldTimeMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxHoldTimeMinutes.Name = "uxHoldTimeMinutes";
            this.uxHoldTimeMinutes.Size = new System.Drawing.Size(38, 20);
            this.uxHoldTimeMinutes.TabIndex = 10;
            this.uxHoldTimeMinutes.ValueChanged += new System.EventHandler(this.uxHoldTime_ValueChanged);
            this.uxHoldTimeMinutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxAsBuiltSampleTimeSeconds
            // 
            this.uxAsBuiltSampleTimeSeconds.Location = new System.Drawing.Point(223, 47);
            this.uxAsBuiltSampleTimeSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxAsBuiltSampleTimeSeconds.Name = "uxAsBuiltSampleTimeSeconds";
            this.uxAsBuiltSampleTimeSeconds.Size = new System.Drawing.Size(38, 20);
            this.uxAsBuiltSampleTimeSeconds.TabIndex = 7;
            this.uxAsBuiltSampleTimeSeconds.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxAsBuiltSampleTimeSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxHoldTimeHours
            // 
            this.uxHoldTimeHours.Location = new System.Drawing.Point(143, 128);
            this.uxHoldTimeHours.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uxHoldTimeHours.Name = "uxHoldTimeHours";
            this.uxHoldTimeHours.Size = new System.Drawing.Size(38, 20);
            this.uxHoldTimeHours.TabIndex = 9;
            this.uxHoldTimeHours.ValueChanged += new System.EventHandler(this.uxHoldTime_ValueChanged);
            this.uxHoldTimeHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxStartDelaySeconds
            // 
            this.uxStartDelaySeconds.Location = new System.Drawing.Point(223, 20);
            this.uxStartDelaySeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxStartDelaySeconds.Name = "uxStartDelaySeconds";
            this.uxStartDelaySeconds.Size = new System.Drawing.Size(38, 20);
            this.uxStartDelaySeconds.TabIndex = 3;
            this.uxStartDelaySeconds.ValueChanged += new System.EventHandler(this.uxStartDelay_ValueChanged);
            this.uxStartDelaySeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxAsBuiltSampleTimeMinutes
            // 
            this.uxAsBuiltSampleTimeMinutes.Location = new System.Drawing.Point(183, 47);
            this.uxAsBuiltSampleTimeMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxAsBuiltSampleTimeMinutes.Name = "uxAsBuiltSampleTimeMinutes";
            this.uxAsBuiltSampleTimeMinutes.Size = new System.Drawing.Size(38, 20);
            this.uxAsBuiltSampleTimeMinutes.TabIndex = 6;
            this.uxAsBuiltSampleTimeMinutes.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxAsBuiltSampleTimeMinutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxStartDelayMinutes
            // 
            this.uxStartDelayMinutes.Location = new System.Drawing.Point(183, 20);
            this.uxStartDelayMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.uxStartDelayMinutes.Name = "uxStartDelayMinutes";
            this.uxStartDelayMinutes.Size = new System.Drawing.Size(38, 20);
            this.uxStartDelayMinutes.TabIndex = 2;
            this.uxStartDelayMinutes.ValueChanged += new System.EventHandler(this.uxStartDelay_ValueChanged);
            this.uxStartDelayMinutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxAsBuiltSampleTimeHours
            // 
            this.uxAsBuiltSampleTimeHours.Location = new System.Drawing.Point(143, 47);
            this.uxAsBuiltSampleTimeHours.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uxAsBuiltSampleTimeHours.Name = "uxAsBuiltSampleTimeHours";
            this.uxAsBuiltSampleTimeHours.Size = new System.Drawing.Size(38, 20);
            this.uxAsBuiltSampleTimeHours.TabIndex = 5;
            this.uxAsBuiltSampleTimeHours.ValueChanged += new System.EventHandler(this.uxSampleTime_ValueChanged);
            this.uxAsBuiltSampleTimeHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // uxCycles
            // 
            this.uxCycles.Location = new System.Drawing.Point(143, 156);
            this.uxCycles.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.uxCycles.Name = "uxCycles";
            this.uxCycles.Size = new System.Drawing.Size(118, 20);
            this.uxCycles.TabIndex = 13;
            this.uxCycles.ValueChanged += new System.EventHandler(this.uxCycles_ValueChanged);
            this.uxCycles.Click += new System.EventHandler(this.uxCycles_Click);
            // 
            // uxStartDelayHours
            // 
            this.uxStartDelayHours.Location = new System.Drawing.Point(143, 20);
            this.uxStartDelayHours.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uxStartDelayHours.Name = "uxStartDelayHours";
            this.uxStartDelayHours.Size = new System.Drawing.Size(38, 20);
            this.uxStartDelayHours.TabIndex = 1;
            this.uxStartDelayHours.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.uxStartDelayHours.ValueChanged += new System.EventHandler(this.uxStartDelay_ValueChanged);
            this.uxStartDelayHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uxTiming_KeyUp);
            // 
            // labelAsBuiltVolume
            // 
            this.labelAsBuiltVolume.AutoSize = true;
            this.labelAsBuiltVolume.Location = new System.Drawing.Point(14, 186);
            this.labelAsBuiltVolume.Name = "labelAsBuiltVolume";
            this.labelAsBuiltVolume.Size = new System.Drawing.Size(83, 13);
            this.labelAsBuiltVolume.TabIndex = 14;
            this.labelAsBuiltVolume.Text = "As Built Volume:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Cycles:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Hold Time:";
            // 
            // uxLiters
            // 
            this.uxLiters.AutoSize = true;
            this.uxLiters.Location = new System.Drawing.Point(221, 264);
            this.uxLiters.Name = "uxLiters";
            this.uxLiters.Size = new System.Drawing.Size(46, 17);
            this.uxLiters.TabIndex = 18;
            this.uxLiters.Text = "liters";
            this.uxLiters.UseVisualStyleBackColor = true;
            this.uxLiters.Visible = false;
            this.uxLiters.Click += new System.EventHandler(this.uxLiters_Click);
            // 
            // uxM3
            // 
            this.uxM3.AutoSize = true;
            this.uxM3.Location = new System.Drawing.Point(184, 264);
            this.uxM3.Name = "uxM3";
            this.uxM3.Size = new System.Drawing.Size(36, 17);
            this.uxM3.TabIndex = 17;
            this.uxM3.Text = "m³";
            this.uxM3.UseVisualStyleBackColor = true;
            this.uxM3.CheckedChanged += new System.EventHandler(this.uxSqMtr_CheckedChanged);
            this.uxM3.Click += new System.EventHandler(this.uxM3_Click);
            // 
            // uxAsBuiltVolume
            // 
            this.uxAsBuiltVolume.Location = new System.Drawing.Point(143, 184);
            this.uxAsBuiltVolume.Name = "uxAsBuiltVolume";
            this.uxAsBuiltVolume.Size = new System.Drawing.Size(118, 20);
            this.uxAsBuiltVolume.TabIndex = 15;
            this.uxAsBuiltVolume.WordWrap = false;
            this.uxAsBuiltVolume.TextChanged += new System.EventHandler(this.uxVolume_TextChanged);
            this.uxAsBuiltVolume.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxVolume_KeyPress);
            this.uxAsBuiltVolume.Leave += new System.EventHandler(this.uxVolume_Leave);
            // 
            // uxFt3
            // 
            this.uxFt3.AutoSize = true;
            this.uxFt3.Checked = true;
            this.uxFt3.Location = new System.Drawing.Point(144, 264);
            this.uxFt3.Name = "uxFt3";
            this.uxFt3.Size = new System.Drawing.Size(34, 17);
            this.uxFt3.TabIndex = 16;
            this.uxFt3.TabStop = true;
            this.uxFt3.Text = "ft³";
            this.uxFt3.UseVisualStyleBackColor = true;
            this.uxFt3.CheckedChanged += new System.EventHandler(this.uxSqFt_CheckedChanged);
            this.uxFt3.Click += new System.EventHandler(this.uxFt3_Click);
            // 
            // labelAsBuiltSampleTime
            // 
            this.labelAsBuiltSampleTime.AutoSize = true;
            this.labelAsBuiltSampleTime.Location = new System.Drawing.Point(14, 51);
            this.labelAsBuiltSampleTime.Name = "labelAsBuiltSampleTime";
            this.labelAsBuiltSampleTime.Size = new System.Drawing.Size(109, 13);
            this.labelAsBuiltSampleTime.TabIndex = 4;
            this.labelAsBuiltSampleTime.Text = "As Built Sample Time:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "StartDelay:";
            // 
            // uxLocationGroup
            // 
            this.uxLocationGroup.Controls.Add(this.uxLocationAuto);
            this.uxLocationGroup.Controls.Add(this.uxLocationRemove);
            this.uxLocationGroup.Controls.Add(this.uxLocationAdd);
            this.uxLocationGroup.Controls.Add(this.label1);
            this.uxLocationGroup.Controls.Add(this.uxLocationEdit);
            this.uxLocationGroup.Controls.Add(this.uxLocations);
            this.uxLocationGroup.Controls.Add(this.uxLocationsRequired);
            this.uxLocationGroup.Location = new System.Drawing.Point(22, 250);
            this.uxLocationGroup.Name = "uxLocationGroup";
            this.uxLocationGroup.Size = new System.Drawing.Size(251, 260);
            this.uxLocationGroup.TabIndex = 17;
            this.uxLocationGroup.TabStop = false;
            this.uxLocationGroup.Text = "Locations";
            // 
            // uxLocationAuto
            // 
            this.uxLocationAuto.Location = new System.Drawing.Point(175, 66);
            this.uxLocationAuto.Name = "uxLocationAuto";
            this.uxLocationAuto.Size = new System.Drawing.Size(60, 26);
            this.uxLocationAuto.TabIndex = 5;
            this.uxLocationAuto.Text = "Auto";
            this.uxLocationAuto.UseVisualStyleBackColor = true;
            this.uxLocationAuto.Click += new System.EventHandler(this.uxLocationAuto_Click);
            // 
            // uxLocationRemove
            // 
            this.uxLocationRemove.Location = new System.Drawing.Point(175, 176);
            this.uxLocationRemove.Name = "uxLocationRemove";
            this.uxLocationRemove.Size = new System.Drawing.Size(60, 26);
            this.uxLocationRemove.TabIndex = 7;
            this.uxLocationRemove.Text = "Remove";
            this.uxLocationRemove.UseVisualStyleBackColor = true;
            this.uxLocationRemove.Click += new System.EventHandler(this.uxLocationRemove_Click);
            // 
            // uxLocationAdd
            // 
            this.uxLocationAdd.Location = new System.Drawing.Point(175, 34);
            this.uxLocationAdd.Name = "uxLocationAdd";
            this.uxLocationAdd.Size = new System.Drawing.Size(60, 26);
            this.uxLocationAdd.TabIndex = 4;
            this.uxLocationAdd.Text = "Add";
            this.uxLocationAdd.UseVisualStyleBackColor = true;
            this.uxLocationAdd.Click += new System.EventHandler(this.uxLocationAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Edit Name";
            // 
            // uxLocationEdit
            // 
            this.uxLocationEdit.Location = new System.Drawing.Point(17, 37);
            this.uxLocationEdit.MaxLength = 63;
            this.uxLocationEdit.Name = "uxLocationEdit";
            this.uxLocationEdit.Size = new System.Drawing.Size(148, 20);
            this.uxLocationEdit.TabIndex = 3;
            this.uxLocationEdit.WordWrap = false;
            this.uxLocationEdit.TextChanged += new System.EventHandler(this.uxLocationEdit_TextChanged);
            // 
            // uxLocations
            // 
            this.uxLocations.DisplayMember = "Name";
            this.uxLocations.FormattingEnabled = true;
            this.uxLocations.Location = new System.Drawing.Point(17, 67);
            this.uxLocations.Name = "uxLocations";
            this.uxLocations.Size = new System.Drawing.Size(148, 134);
            this.uxLocations.TabIndex = 0;
            this.uxLocations.SelectedIndexChanged += new System.EventHandler(this.uxLocations_SelectedIndexChanged);
            // 
            // uxLocationsRequired
            // 
            this.uxLocationsRequired.BackColor = System.Drawing.SystemColors.Window;
            this.uxLocationsRequired.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxLocationsRequired.Location = new System.Drawing.Point(17, 210);
            this.uxLocationsRequired.Name = "uxLocationsRequired";
            this.uxLocationsRequired.ReadOnly = true;
            this.uxLocationsRequired.Size = new System.Drawing.Size(149, 32);
            this.uxLocationsRequired.TabIndex = 0;
            this.uxLocationsRequired.Text = "";
            // 
            // uxSqMtr
            // 
            this.uxSqMtr.AutoSize = true;
            this.uxSqMtr.Enabled = false;
            this.uxSqMtr.Location = new System.Drawing.Point(197, 220);
            this.uxSqMtr.Name = "uxSqMtr";
            this.uxSqMtr.Size = new System.Drawing.Size(36, 17);
            this.uxSqMtr.TabIndex = 11;
            this.uxSqMtr.TabStop = true;
            this.uxSqMtr.Text = "m²";
            this.uxSqMtr.UseVisualStyleBackColor = true;
            this.uxSqMtr.CheckedChanged += new System.EventHandler(this.uxSqMtr_CheckedChanged);
            // 
            // uxSqFt
            // 
            this.uxSqFt.AutoSize = true;
            this.uxSqFt.Enabled = false;
            this.uxSqFt.Location = new System.Drawing.Point(154, 220);
            this.uxSqFt.Name = "uxSqFt";
            this.uxSqFt.Size = new System.Drawing.Size(34, 17);
            this.uxSqFt.TabIndex = 10;
            this.uxSqFt.TabStop = true;
            this.uxSqFt.Text = "ft²";
            this.uxSqFt.UseVisualStyleBackColor = true;
            this.uxSqFt.CheckedChanged += new System.EventHandler(this.uxSqFt_CheckedChanged);
            // 
            // uxAsBuiltClass
            // 
            this.uxAsBuiltClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxAsBuiltClass.Enabled = false;
            this.uxAsBuiltClass.FormattingEnabled = true;
            this.uxAsBuiltClass.Location = new System.Drawing.Point(23, 84);
            this.uxAsBuiltClass.Name = "uxAsBuiltClass";
            this.uxAsBuiltClass.Size = new System.Drawing.Size(250, 21);
            this.uxAsBuiltClass.TabIndex = 3;
            this.uxAsBuiltClass.SelectedIndexChanged += new System.EventHandler(this.uxAsBuiltClass_SelectedIndexChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Enabled = false;
            this.label40.Location = new System.Drawing.Point(20, 68);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(73, 13);
            this.label40.TabIndex = 2;
            this.label40.Text = "As Built Class:";
            // 
            // uxArea
            // 
            this.uxArea.Enabled = false;
            this.uxArea.Location = new System.Drawing.Point(23, 219);
            this.uxArea.Name = "uxArea";
            this.uxArea.Size = new System.Drawing.Size(114, 20);
            this.uxArea.TabIndex = 9;
            this.uxArea.TextChanged += new System.EventHandler(this.uxArea_TextChanged);
            this.uxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uxArea_KeyPress);
            this.uxArea.Leave += new System.EventHandler(this.uxArea_Leave);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Enabled = false;
            this.label42.Location = new System.Drawing.Point(20, 203);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(32, 13);
            this.label42.TabIndex = 8;
            this.label42.Text = "Area:";
            // 
            // uxStandard
            // 
            this.uxStandard.DisplayMember = "ConfigurationName";
            this.uxStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxStandard.Enabled = false;
            this.uxStandard.FormattingEnabled = true;
            this.uxStandard.Location = new System.Drawing.Point(23, 39);
            this.uxStandard.Name = "uxStandard";
            this.uxStandard.Size = new System.Drawing.Size(250, 21);
            this.uxStandard.TabIndex = 1;
            this.uxStandard.SelectedIndexChanged += new System.EventHandler(this.uxStandard_SelectedIndexChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Enabled = false;
            this.label38.Location = new System.Drawing.Point(20, 23);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(53, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Standard:";
            // 
            // ZoneConfigurationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.uxZoneGroup);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.radioButtonClassificationType);
            this.Controls.Add(this.uxZone);
            this.Controls.Add(this.radioButtonMonitoringType);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.uxZoneDelete);
            this.Controls.Add(this.uxZoneCreate);
            this.Controls.Add(this.uxDeviceName);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label43);
            this.Name = "ZoneConfigurationPage";
            this.Size = new System.Drawing.Size(1072, 687);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.uxZoneGroup.ResumeLayout(false);
            this.uxZoneGroup.PerformLayout();
            this.groupBoxChannels.ResumeLayout(false);
            this.groupBoxChannels.PerformLayout();
            this.panelClassifyLimits.ResumeLayout(false);
            this.panelClassifyLimits.PerformLayout();
            this.panelMonitorLimits.ResumeLayout(false);
            this.panelMonitorLimits.PerformLayout();
            this.groupBoxTiming.ResumeLayout(false);
            this.groupBoxTiming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxInOperationSampleTimeSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxInOperationSampleTimeMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxInOperationSampleTimeHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAtRestSampleTimeSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAtRestSampleTimeMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAtRestSampleTimeHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxHoldTimeSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxHoldTimeMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAsBuiltSampleTimeSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxHoldTimeHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxStartDelaySeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAsBuiltSampleTimeMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxStartDelayMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxAsBuiltSampleTimeHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxStartDelayHours)).EndInit();
            this.uxLocationGroup.ResumeLayout(false);
            this.uxLocationGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
