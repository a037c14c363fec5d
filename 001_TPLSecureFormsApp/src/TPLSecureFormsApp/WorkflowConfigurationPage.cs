/*
 * Lets a user edit the first workflow of an instrument as a list of zone and location elements,
 * each with a sample ID, and save it back into the device configuration. InitializePage takes the
 * instrument from the device tree node's Tag and builds a working ModbusMap2Workflow from
 * Workflows[0], creating a workflow first if that slot is invalid; it then fills the element list
 * and offers valid monitoring zones. Picking a zone fills the locations box, picking a location
 * enables Add, and selecting a list row enables Remove; a zone pick and a row selection clear each
 * other. Adding, removing, creating and sample ID edits set the working workflow's Modified flag,
 * which enables Save. buttonSave_Click writes that workflow into the instrument, logs an audit
 * entry and asks the main form to save the config file.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TrakProLiteClassLibrary;
using TELDEVIA;
using TELDEVIA.Globals;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TPLSecureFormsApp.Properties;

#endregion

namespace TPLSecureFormsApp
{
    using IZone = TrakProLiteClassLibrary.IZone;

    public class WorkflowConfigurationPage : UserControl
    {
        /// <summary>
        /// Device being edited, read from the device node's Tag in InitializePage; null until a
        /// page has been loaded.
        /// </summary>
        private IInstrument instrument;
        /// <summary>
        /// Set by the owner while the page is shutting down; the list, zone and location selection
        /// handlers return at once while it is true.
        /// </summary>
        public bool Closing;
        private IContainer components;
        /// <summary>
        /// The device and workflow nodes from the last InitializePage, kept so Reinitialize can
        /// load the same device again.
        /// </summary>
        private TreeNode deviceNode;
        private TreeNode workflowNode;

        /// <summary>
        /// True while InitializePage fills the controls, so their selection handlers ignore the
        /// events this causes. It is reset only at the end of a full load, so for an instrument
        /// with no workflows it stays true.
        /// </summary>
        private bool initializing = true;
        /// <summary>
        /// Working workflow that all edits go to; the instrument's stored entry is replaced only in
        /// buttonSave_Click.
        /// </summary>
        private IWorkflow selectedWorkflow;

        private UserPermissions userPermissions = new UserPermissions();
        private TreeView treeView;
        private Label label43;
        private PictureBox pictureBox1;
        private TextBox uxDeviceName;
        private GroupBox uxWorkflowDefGroup;
        private UIManager uiManager;
        private TELDEVIALoginManager loginManager;
        private Button uxWorkflowElementRemove;
        private Button uxWorkflowElementAdd;
        private ListBox uxLocations;
        private ListBox uxZones;
        private Label labelLocations;
        private Label uxLabelZones;
        private Button buttonSave;
        private MainFRM mainPage;
        private WorkflowElementListView listViewWorkflowElements;
        private ColumnHeader columnHeaderZone;
        private ColumnHeader columnHeaderLocation;
        private ColumnHeader columnHeaderSampleId;

        #region Interface

        public WorkflowConfigurationPage(MainFRM parent, TreeView treeView, UIManager uiMgr, TELDEVIALoginManager loginMgr)
        {
            // Must run first, since it creates the header and list view used on the next lines.
            InitializeComponent();
            this.treeView = treeView;
            mainPage = parent;
            uiManager = uiMgr;
            loginManager = loginMgr;

            // Replaces the designer's header text with the text from TELDEVIAStrings.
            columnHeaderSampleId.Text = TELDEVIAStrings.workflowElementSampleIdColumnHeader;
            // Sample ID edits in the custom list view arrive through this event rather than
            // through a designer hookup.
            listViewWorkflowElements.SampleIdChangeEvent += listViewWorkflowElements_TextChanged;
            InitializeControls();
        }

        public UserPermissions UserPermissions
        {
            get => userPermissions;
            set => userPermissions = value;
        }

        public event StatusBarUpdater UpdateStatusBar;

        private void InitializeControls()
        {
            SuspendLayout();
            listViewWorkflowElements.Items.Clear();
            uxZones.Items.Clear();
            uxLocations.Items.Clear();
            ResumeLayout();
        }

        public void InitializePage(TreeNode deviceNode, TreeNode selectedNode)
        {
            // Clears all state and disables every control before any early return, so an empty or
            // workflow-less device leaves a blank, inert page.
            instrument = null;
            selectedWorkflow = null;
            uxDeviceName.Text = string.Empty;
            InitializeControls();
            EnableControls(false);

            if ((null == deviceNode) || (null == selectedNode))
                return;
            instrument = (IInstrument) deviceNode.Tag;
            this.deviceNode = deviceNode;
            workflowNode = selectedNode;
            initializing = true;

            if ((null == instrument) || !instrument.HasWorkflows)
                return;

            uxDeviceName.Text = instrument.Name;

            SuspendLayout();

            // check if we have a default workflow or not

            if (!instrument.Workflows[0].IsValid) uxWorkflowCreate_Click(this, new EventArgs());

            // use the first workflow

            var defaultWorkflow = (ModbusMap2Workflow) instrument.Workflows[0];


            selectedWorkflow = new ModbusMap2Workflow(defaultWorkflow);
            if (null == selectedWorkflow)
            {
                // Allows neither delete nor save; only the Save button is driven by
                // EnableWorkflowActions.
                EnableWorkflowActions(!instrument.Locked, false, false);
                return;
            }

            // Must follow the assignment of selectedWorkflow, because the list is built from it.
            UpdateWorkflowElementList();

            EnableControls(!instrument.Locked);

            EnableWorkflowActions(!instrument.Locked, !instrument.Locked, false);


            // add all the zones to the drop down list box.
            uxZones.Items.Clear();
            foreach (IZone z in instrument.Zones)
            {
                // Only valid monitoring zones are offered for picking locations.
                if (z.IsValid && z.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Monitor)
                {
                    uxZones.Items.Add(z);
                }
            }
            // No zone starts selected, so the locations box stays empty and Add stays disabled
            // until the user picks one.
            uxZones.SelectedIndex = -1;

            uxLocations.Items.Clear();
            ResumeLayout();
            initializing = false;
        }

        private void UpdateWorkflowElementList()
        {
            if (null == instrument)
                return;


            listViewWorkflowElements.Items.Clear();

            // show all the locations that are part of the current workflow.
            if (null == selectedWorkflow)
                return;
            foreach (IWorkflowElement wrkEle in selectedWorkflow.WorkflowElements)
            {
                // Skips invalid elements and any LocationId at or beyond MAX_LOCATIONS, so the
                // Locations lookup below stays within its range.
                if (wrkEle.IsValid && wrkEle.LocationId < InstrumentModelSettings.MAX_LOCATIONS)
                {
                    var myLoc = (ModbusMap2Location) instrument.Locations[wrkEle.LocationId];

                    if (myLoc.IsValid)
                    {
                        var locationName = myLoc.Name;
                        // The zone name comes through the location's ZoneId, not from the element,
                        // which stores only the location.
                        var zoneName = instrument.Zones[myLoc.ZoneId].Name;
                        var sampleIdName = wrkEle.SampleId;

                        // The element id goes into the row's Tag, which is how Remove and sample
                        // ID edits find the element again.
                        AddWorkflowElementToList(zoneName, locationName, sampleIdName, wrkEle.WorkflowElementId);
                    }
                }
            }
        }

        public void Reinitialize()
        {
            // Loads the device's workflow, zones and locations again, as the last InitializePage
            // did.
            InitializePage(deviceNode, workflowNode);
        }

        private void EnableControls(bool enabled)
        {
            // Only top-level controls are toggled; the group box's children become unusable along
            // with it.
            foreach (Control control in Controls) control.Enabled = enabled;
        }

        private void EnableWorkflowActions(bool allowCreate, bool allowDelete, bool allowSave)
        {
            buttonSave.Enabled = allowSave;
        }

        private void EnableWorkflowElementsActions(bool allowAdd, bool allowRemove)
        {
            uxWorkflowElementAdd.Enabled = allowAdd;
            uxWorkflowElementRemove.Enabled = allowRemove;
        }

        /// <summary>
        /// Returns true when there is nothing to protect (no workflow or no unsaved edits) or the
        /// user agrees to discard the edits, and false if the user answers No. Agreeing clears
        /// Modified.
        /// </summary>
        public bool CheckWorkflowModified()
        {
            if (null == selectedWorkflow)
                return true;

            if (selectedWorkflow.Modified)
            {
                if (MessageBox.Show(Resources.changeMadeWarning, Resources.devWarning, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    return false;
                selectedWorkflow.Modified = false;
            }

            return true;
        }
        #endregion

        #region Events

        /// <summary>
        /// Also called directly from InitializePage when Workflows[0] is invalid; at that point
        /// selectedWorkflow is null, so the modified check passes without asking.
        /// </summary>
        private void uxWorkflowCreate_Click(object sender, EventArgs e)
        {
            if (!CheckWorkflowModified()) return;


            var wrkflwId = instrument.Workflows.AddNew();
            // AddNew returns -1 when the instrument has no free workflow slot.
            if (wrkflwId == -1)
            {
                MessageBox.Show(string.Format(
                    "Unable to create a new workflow. The maximum number of workflows for this device have already been defined."));
                return;
            }

            var wrkflw = (ModbusMap2Workflow) instrument.Workflows[wrkflwId];

            // Set a default name for the Workflow
            wrkflw.Name = TELDEVIAStrings.workflowName;

            selectedWorkflow = new ModbusMap2Workflow(wrkflw);

            // A newly created workflow counts as an unsaved edit, so Save becomes enabled.
            SetModified(true);
        }

        private void uxWorkflowElementAdd_Click(object sender, EventArgs e)
        {
            var selectedLoc = (ILocation) uxLocations.SelectedItem;
            // Clearing the selection raises uxLocations_SelectedIndexChanged, which disables Add
            // again until another location is picked.
            uxLocations.ClearSelected();
            if (null == selectedLoc)
                return;


            // A negative index means the workflow has no free element slot.
            var index = selectedWorkflow.WorkflowElements.AddNew();

            if (index < 0)
            {
                MessageBox.Show(string.Format(
                    "Unable to add a new workflow. The maximum number of workflows for this device have already been defined."));
                return;
            }

            var newWorkElement = new ModbusMap2WorkflowElement(index, selectedLoc.Name, selectedLoc.LocationId,
                string.Empty);

            selectedWorkflow.WorkflowElements[index] = newWorkElement;

            // The zone cast relies on Add being enabled only while both a zone and a location are
            // selected. On a duplicate zone and location pair, the slot taken above is released
            // again before returning.
            if (!AddWorkflowElementToList(((IZone) uxZones.SelectedItem).Name, selectedLoc.Name, string.Empty, index))
            {
                selectedWorkflow.WorkflowElements.Remove(index);
                MessageBox.Show(string.Format(
                    "Unable to create a new workflow. The Zone and Location have already been used."));
                return;
            }


            listViewWorkflowElements.Focus();

            SetModified(true);

            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, "Workflow Modify: Workflow added.");
        }


        private void uxWorkflowElementRemove_Click(object sender, EventArgs e)
        {
            var selectedItems = listViewWorkflowElements.SelectedItems;
            if (null == selectedItems)
                return;

            if (selectedItems.Count > 0)
            {
                AuditLogManager.Instance.LogAction(loginManager.CurrentUser, "Workflow Modify: Workflow deleted.");
                // The row's Tag holds the element id, so the element and its row are removed
                // together.
                selectedWorkflow.WorkflowElements.Remove((int) (selectedItems[0].Tag));
                listViewWorkflowElements.Items.Remove(selectedItems[0]);
            }

            listViewWorkflowElements.Focus();

            // Runs even when no row was selected, so Save is enabled either way.
            SetModified(true);
        }

        private void SetModified(bool modified)
        {
            if (null != selectedWorkflow)
            {
                selectedWorkflow.Modified = modified;
                // Passes modified as allowSave, so Save is enabled exactly while there are unsaved
                // edits.
                EnableWorkflowActions(!modified, true, modified);
            }
        }

        #endregion

        #region Other Procedures

        /// <summary>
        /// Returns false without adding when a row with the same zone and location text already
        /// exists. Rows hold zone, location and sample ID in column order, so SubItems[2] is what
        /// the sample ID handler reads back.
        /// </summary>
        private bool AddWorkflowElementToList(string zoneName, string locName, string sampleId, int wrkEleId)
        {
            foreach (ListViewItem itm in listViewWorkflowElements.Items)
            {
                if ((itm.SubItems[0].Text == zoneName) && (itm.SubItems[1].Text == locName))
                    return false;
            }

            // now add the location to the workflowelement list
            var newItem = new ListViewItem();
            newItem.Name = string.Empty;
            newItem.Text = zoneName;
            newItem.SubItems.Add(locName);
            newItem.SubItems.Add(sampleId);
            // Rows use a regular font while the list view itself is set to bold.
            newItem.Font = new Font(newItem.Font, FontStyle.Regular);
            newItem.Tag = wrkEleId;
            listViewWorkflowElements.Items.Add(newItem);

            return true;
        }

        private void listViewWorkflowElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (listViewWorkflowElements.SelectedIndices.Count > 0)
            {
                // Clearing the zone raises uxZones_SelectedIndexChanged, which returns early
                // because SelectedIndex is then -1, so this row's selection survives.
                uxZones.ClearSelected();
                uxLocations.Items.Clear();
            }

            // Add is always disabled here; Remove is enabled only while a row is selected.
            EnableWorkflowElementsActions(false, listViewWorkflowElements.SelectedIndices.Count > 0);
        }

        private void uxZones_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (uxZones.SelectedIndex < 0)
                return;

            var selectZoneId = ((IZone) uxZones.SelectedItem).ZoneId;
            // Only locations belonging to the picked zone are offered.
            var locations = instrument.Locations.GetAllFromZone(selectZoneId);

            // populate the location list box with the locations in the selected zone
            uxLocations.Items.Clear();
            foreach (var loc in locations)
                uxLocations.Items.Add(loc);

            if (listViewWorkflowElements.SelectedIndices.Count > 0)
                listViewWorkflowElements.SelectedItems[0].Selected = false;

            EnableWorkflowElementsActions(false, false);
        }

        private void uxLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            // Add needs both a zone and a location selected; Remove stays off because picking a
            // location is not a row selection.
            EnableWorkflowElementsActions(uxZones.SelectedIndex > -1 && uxLocations.SelectedIndex > -1, false);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (null == selectedWorkflow)
                return;
            // Stores a new ModbusMap2Workflow built from the working one in the slot given by its
            // WorkflowId. The cast means selectedWorkflow must be a ModbusMap2Workflow.
            instrument.Workflows[selectedWorkflow.WorkflowId] =
                new ModbusMap2Workflow((ModbusMap2Workflow) selectedWorkflow);
            SetModified(false);
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, "Workflow Modify: Workflow modified.");
            // Writes the whole device configuration; the cast throws InvalidCastException if the
            // instrument is not a JsonDevice.
            mainPage.SaveCurrentConfigFile((JsonDevice) instrument);
            EnableWorkflowElementsActions(false,false);
            return;
        }

        #endregion

        private void listViewWorkflowElements_TextChanged(object sender, EventArgs e)
        {
            if (listViewWorkflowElements.SelectedItems.Count > 0)
            {
                var wrkFlwItem = listViewWorkflowElements.SelectedItems[0];
                // Reads the sample ID column by its header's index (2), matching where
                // AddWorkflowElementToList places the sample ID.
                var txt = wrkFlwItem.SubItems[columnHeaderSampleId.Index].Text;

                // The row's Tag is the element id set when the row was added. Unlike the selection
                // handlers, this handler does not check initializing or Closing.
                var workflowElement = selectedWorkflow.WorkflowElements[(int) wrkFlwItem.Tag];
                workflowElement.SampleId = txt;
                SetModified(true);
            }
        }

        #region Component Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label43 = new Label();
            pictureBox1 = new PictureBox();
            uxDeviceName = new TextBox();
            uxWorkflowDefGroup = new GroupBox();
            uxWorkflowElementRemove = new Button();
            uxWorkflowElementAdd = new Button();
            listViewWorkflowElements = new WorkflowElementListView();
            columnHeaderZone = new ColumnHeader();
            columnHeaderLocation = new ColumnHeader();
            columnHeaderSampleId = new ColumnHeader();
            uxLocations = new ListBox();
            uxZones = new ListBox();
            labelLocations = new Label();
            uxLabelZones = new Label();
            buttonSave = new Button();
            ((ISupportInitialize) pictureBox1).BeginInit();
            uxWorkflowDefGroup.SuspendLayout();
            SuspendLayout();
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label43.Location = new Point(129, 39);
            label43.Name = "label43";
            label43.Size = new Size(51, 13);
            label43.TabIndex = 9;
            label43.Text = "Device:";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.img_Report_01;
            pictureBox1.Location = new Point(40, 25);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(46, 50);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 10;
            pictureBox1.TabStop = false;
            // 
            // uxDeviceName
            // 
            uxDeviceName.Location = new Point(132, 56);
            uxDeviceName.Name = "uxDeviceName";
            uxDeviceName.ReadOnly = true;
            uxDeviceName.Size = new Size(181, 20);
            uxDeviceName.TabIndex = 11;
            // 
            // uxWorkflowDefGroup
            // 
            uxWorkflowDefGroup.Controls.Add(uxWorkflowElementRemove);
            uxWorkflowDefGroup.Controls.Add(uxWorkflowElementAdd);
            uxWorkflowDefGroup.Controls.Add(listViewWorkflowElements);
            uxWorkflowDefGroup.Controls.Add(uxLocations);
            uxWorkflowDefGroup.Controls.Add(uxZones);
            uxWorkflowDefGroup.Controls.Add(labelLocations);
            uxWorkflowDefGroup.Controls.Add(uxLabelZones);
            uxWorkflowDefGroup.Location = new Point(132, 109);
            uxWorkflowDefGroup.Name = "uxWorkflowDefGroup";
            uxWorkflowDefGroup.Size = new Size(655, 433);
            uxWorkflowDefGroup.TabIndex = 12;
            uxWorkflowDefGroup.TabStop = false;
            uxWorkflowDefGroup.Text = "Definition";
            // 
            // uxWorkflowElementRemove
            // 
            uxWorkflowElementRemove.Enabled = false;
            uxWorkflowElementRemove.Location = new Point(553, 225);
            uxWorkflowElementRemove.Name = "uxWorkflowElementRemove";
            uxWorkflowElementRemove.Size = new Size(75, 26);
            uxWorkflowElementRemove.TabIndex = 54;
            uxWorkflowElementRemove.Text = "Remove";
            uxWorkflowElementRemove.UseVisualStyleBackColor = true;
            uxWorkflowElementRemove.Click += uxWorkflowElementRemove_Click;
            // 
            // uxWorkflowElementAdd
            // 
            uxWorkflowElementAdd.Enabled = false;
            uxWorkflowElementAdd.Location = new Point(450, 225);
            uxWorkflowElementAdd.Name = "uxWorkflowElementAdd";
            uxWorkflowElementAdd.Size = new Size(75, 26);
            uxWorkflowElementAdd.TabIndex = 53;
            uxWorkflowElementAdd.Text = "Add";
            uxWorkflowElementAdd.UseVisualStyleBackColor = true;
            uxWorkflowElementAdd.Click += uxWorkflowElementAdd_Click;
            // 
            // listViewWorkflowElements
            // 
            listViewWorkflowElements.BackColor = SystemColors.Control;
            listViewWorkflowElements.BorderStyle = BorderStyle.FixedSingle;
            listViewWorkflowElements.Columns.AddRange(new[] {columnHeaderZone, columnHeaderLocation, columnHeaderSampleId});
            listViewWorkflowElements.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            listViewWorkflowElements.FullRowSelect = true;
            listViewWorkflowElements.GridLines = true;
            listViewWorkflowElements.HideSelection = false;
            listViewWorkflowElements.Location = new Point(29, 36);
            listViewWorkflowElements.MultiSelect = false;
            listViewWorkflowElements.Name = "listViewWorkflowElements";
            listViewWorkflowElements.ShowGroups = false;
            listViewWorkflowElements.Size = new Size(599, 151);
            listViewWorkflowElements.TabIndex = 52;
            listViewWorkflowElements.UseCompatibleStateImageBehavior = false;
            listViewWorkflowElements.View = View.Details;
            listViewWorkflowElements.SelectedIndexChanged += listViewWorkflowElements_SelectedIndexChanged;
            // 
            // columnHeaderZone
            // 
            columnHeaderZone.Text = "Zone";
            columnHeaderZone.Width = 220;
            // 
            // columnHeaderLocation
            // 
            columnHeaderLocation.Text = "Location";
            columnHeaderLocation.Width = 220;
            // 
            // columnHeaderSampleId
            // 
            columnHeaderSampleId.Text = "Sample ID";
            columnHeaderSampleId.Width = 220;
            // 
            // uxLocations
            // 
            uxLocations.DisplayMember = "Name";
            uxLocations.FormattingEnabled = true;
            uxLocations.Location = new Point(237, 225);
            uxLocations.Name = "uxLocations";
            uxLocations.Size = new Size(180, 173);
            uxLocations.TabIndex = 51;
            uxLocations.SelectedIndexChanged += uxLocations_SelectedIndexChanged;
            // 
            // uxZones
            // 
            uxZones.DisplayMember = "Name";
            uxZones.FormattingEnabled = true;
            uxZones.Location = new Point(29, 225);
            uxZones.Name = "uxZones";
            uxZones.Size = new Size(180, 173);
            uxZones.TabIndex = 50;
            uxZones.SelectedIndexChanged += uxZones_SelectedIndexChanged;
            // 
            // labelLocations
            // 
            labelLocations.AutoSize = true;
            labelLocations.Location = new Point(231, 205);
            labelLocations.Name = "labelLocations";
            labelLocations.Size = new Size(56, 13);
            labelLocations.TabIndex = 48;
            labelLocations.Text = " Locations";
            // 
            // uxLabelZones
            // 
            uxLabelZones.AutoSize = true;
            uxLabelZones.Location = new Point(26, 205);
            uxLabelZones.Name = "uxLabelZones";
            uxLabelZones.Size = new Size(37, 13);
            uxLabelZones.TabIndex = 45;
            uxLabelZones.Text = "Zones";
            // 
            // buttonSave
            // 
            buttonSave.DialogResult = DialogResult.OK;
            buttonSave.Enabled = false;
            buttonSave.ImageAlign = ContentAlignment.BottomCenter;
            buttonSave.Location = new Point(622, 48);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(165, 35);
            buttonSave.TabIndex = 31;
            buttonSave.Text = "Save Changes";
            buttonSave.TextImageRelation = TextImageRelation.TextAboveImage;
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += buttonSave_Click;
            // 
            // WorkflowConfigurationPage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonSave);
            Controls.Add(uxWorkflowDefGroup);
            Controls.Add(uxDeviceName);
            Controls.Add(pictureBox1);
            Controls.Add(label43);
            Name = "WorkflowConfigurationPage";
            Size = new Size(869, 602);
            ((ISupportInitialize) pictureBox1).EndInit();
            uxWorkflowDefGroup.ResumeLayout(false);
            uxWorkflowDefGroup.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
