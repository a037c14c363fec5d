using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using TrakProLiteClassLibrary;
using TELDEVIA.Globals;
using TELDEVIA.CC.Core;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.DataModels.CCDisk;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA;
using TELDEVIA.Communication;
using TPLSecureFormsApp.Properties;
using TELDEVIA.Fusion.Core;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using TELDEVIA.CC.Core.Misc;
using TELDEVIA.Fusion;
using TELDEVIA.Fusion.ScientificNumbers;

namespace TPLSecureFormsApp
{
    using TRAKPRO_ZONE = JsonZone;
    using TRAKPRO_RECIPE = JsonRecipe;

    /// <summary>
    /// Zone recipe settings user control for General settings and General settings Unit amount column.
    /// </summary>
    public partial class ZoneConfigurationPage : UserControl
    {
        #region Private Members

        /// <summary>
        /// The device whose zones are edited, taken from the Tag of the device tree node; it is
        /// null until InitializePage is given a device node.
        /// </summary>
        private IInstrument instrument;
        /// <summary>
        /// Kept so that Reinitialize can pass the same connection back into InitializePage.
        /// </summary>
        private TELDEVIA_JSON_IPCommunication ipCommunication;
        /// <summary>
        /// Tree node of the device; new zone nodes are added under it, and it becomes the selected
        /// node when a deleted zone's node has no parent.
        /// </summary>
        private TreeNode deviceNode;
        /// <summary>
        /// Working copy of the zone being edited; handlers change this object, and buttonSave_Click
        /// stores a new zone built from it back into instrument.Zones.
        /// </summary>
        private TrakProLiteClassLibrary.IZone selectedZone;
        /// <summary>
        /// One copy of each instrument location, built by CreateLocationsCopy; the list box, the
        /// lock check and the save all read locations from here, filtered by zone id.
        /// </summary>
        private LocationList locationsCopy = new LocationList();
        /// <summary>
        /// True when any location of the zone is locked; while true, editing controls and the
        /// Delete button stay disabled after loading.
        /// </summary>
        private bool selectedZoneIsLocked;
        /// <summary>
        /// The tree shared with the main form; creating, deleting and retyping a zone changes its
        /// selected node.
        /// </summary>
        private TreeView treeView;
        /// <summary>
        /// Builds and looks up the zone and location nodes in the tree.
        /// </summary>
        private UIManager uiManager;
        /// <summary>
        /// Supplies the current user for audit log entries.
        /// </summary>
        private TELDEVIALoginManager loginManager;
        /// <summary>
        /// Tree node of the zone being edited; location nodes are added and removed under it, and
        /// it is renamed and possibly moved on save.
        /// </summary>
        private TreeNode selectedZoneNode;
        /// <summary>
        /// Standard used for limits, volumes and location counts: an element of standardsReports
        /// for a classification zone, or the shared manual configuration for a monitoring zone.
        /// </summary>
        private StandardsReportConfiguration selectedStandard = null;
        /// <summary>
        /// List index of selectedStandard in uxStandard, or -1 for the manual configuration;
        /// uxStandard_SelectedIndexChanged compares the new index against it to skip a repeated
        /// selection.
        /// </summary>
        private int selectedStandardIndex = -1;
        /// <summary>
        /// Main form, used to save the device configuration file after a zone is saved or deleted.
        /// </summary>
        private MainFRM mainPage = null;

        /// <summary>
        /// Set while controls are filled from data so that most change handlers return at once
        /// instead of treating the filled values as user edits; it starts true so that events
        /// raised during construction are ignored too.
        /// </summary>
        private bool initializing = true;

        /// <summary>
        /// Two-digit zero-padded format used for time parts, location numbers and zone numbers; for
        /// example 5 becomes 05 and 123 stays 123.
        /// </summary>
        private const string TIME_FORMAT = "00";
        /// <summary>
        /// Up to three decimals with no trailing zeros; for example 2.5 stays 2.5 and 0.12345
        /// becomes 0.123.
        /// </summary>
        private const string VOLUME_FORMAT = "0.###";
        /// <summary>
        /// Public flag checked by several handlers next to initializing; while it is set those
        /// handlers ignore control events.
        /// </summary>
        public bool Closing = false;


        /// <summary>
        /// Largest room area accepted in square metres; uxArea_TextChanged caps larger entries to
        /// it and rewrites the text box.
        /// </summary>
        readonly int meters_sq_limit = 3700;
        /// <summary>
        /// Largest room area accepted in square feet, applied by uxArea_TextChanged the same way
        /// when the square feet radio is checked.
        /// </summary>
        readonly int feet_sq_limit = 39826;

        /// <summary>
        /// Fresh copies of the four standards offered in uxStandard, rebuilt by InitializePage for
        /// each device with zones; a zone's Standard value n refers to element n - 1.
        /// </summary>
        private StandardsReportConfiguration[] standardsReports;

        /// <summary>
        /// Permissions of the logged-in user; Create, Delete, Save and editing all need the
        /// FactoryOperator role.
        /// </summary>
        private UserPermissions userPermissions = new UserPermissions();

        /// <summary>
        /// Largest sample time in seconds that IsVolumeValid accepts and uxVolume_TextChanged
        /// allows; VolumeToSeconds returns 360000 on overflow, which is above this limit.
        /// </summary>
        private const int MaxRunTime = 359999;
        /// <summary>
        /// Required sample times from the last computeLargestParticleAndMinSampleTime run;
        /// ConfigureRecipe copies them into the recipe and UpdateMinSampleTime compares the
        /// recipe's times against them.
        /// </summary>
        private TimeSpan asBuiltSampleTime;
        private TimeSpan atRestSampleTime;
        private TimeSpan inOperationSampleTime;

        public event StatusBarUpdater UpdateStatusBar;

        //Constructor 
        public ZoneConfigurationPage(MainFRM parent, TreeView treeView, UIManager uiMgr, TELDEVIALoginManager loginMgr)
        {
            // Creates the designer controls first; InitializeControls then clears them and
            // disables every direct child control until InitializePage loads a zone.
            InitializeComponent();
            this.treeView = treeView;
            mainPage = parent;
            uiManager = uiMgr;
            loginManager = loginMgr;
            InitializeControls();
        }

        #endregion

        #region Designer Controls

        /// <summary>
        /// Designer-built controls. The numbered channel boxes 1 to 8 show recipe array indexes 0
        /// to 7 in UpdateChannelControls, and their change handlers find the index from each box's
        /// Tag.
        /// </summary>
        private Label label43;
        private PictureBox pictureBox1;
        private TextBox uxDeviceName;
        private Button uxZoneCreate;
        private Button uxZoneDelete;
        private RadioButton radioButtonClassificationType;
        private RadioButton radioButtonMonitoringType;
        private TextBox uxZone;
        private Label label35;
        private Button buttonSave;
        private GroupBox uxZoneGroup;
        private GroupBox groupBoxChannels;
        private TextBox uxInOperationActionThreshold3;
        private TextBox uxInOperationActionThreshold2;
        private TextBox uxInOperationActionThreshold1;
        private TextBox uxInOperationActionThreshold6;
        private TextBox uxInOperationActionThreshold5;
        private TextBox uxInOperationActionThreshold4;
        private Label labelInOperationAction;
        private Label labelInOperationAlert;
        private Label labelAtRestAction;
        private TextBox uxAtRestActionThreshold3;
        private TextBox uxAtRestActionThreshold2;
        private TextBox uxAtRestActionThreshold1;
        private TextBox uxAtRestActionThreshold6;
        private TextBox uxAtRestActionThreshold5;
        private TextBox uxAtRestActionThreshold4;
        private Label label29;
        private Label labelInOperation;
        private Label labelAtRest;
        private ComboBox uxUnits;
        private Label label30;
        private TextBox uxInOperationAlertThreshold6;
        private TextBox uxInOperationAlertThreshold5;
        private TextBox uxInOperationAlertThreshold4;
        private TextBox uxInOperationAlertThreshold3;
        private TextBox uxInOperationAlertThreshold2;
        private TextBox uxInOperationAlertThreshold1;
        private Label label31;
        private Label label34;
        private Label labelAtRestAlert;
        private TextBox uxAtRestAlertThreshold3;
        private TextBox uxChannelSize6;
        private TextBox uxAtRestAlertThreshold2;
        private TextBox uxChannelSize5;
        private TextBox uxAtRestAlertThreshold1;
        private CheckBox uxChannelEnable6;
        private TextBox uxChannelSize1;
        private TextBox uxChannelSize4;
        private CheckBox uxChannelEnable5;
        private CheckBox uxChannelEnable2;
        private TextBox uxAtRestAlertThreshold6;
        private TextBox uxChannelSize2;
        private TextBox uxAtRestAlertThreshold5;
        private CheckBox uxChannelEnable1;
        private TextBox uxChannelSize3;
        private CheckBox uxChannelEnable3;
        private CheckBox uxChannelEnable4;
        private TextBox uxAtRestAlertThreshold4;
        private GroupBox groupBoxTiming;
        private ComboBox comboBoxGas;
        private Label labelGas;
        private NumericUpDown uxHoldTimeSeconds;
        private NumericUpDown uxHoldTimeMinutes;
        private NumericUpDown uxAsBuiltSampleTimeSeconds;
        private NumericUpDown uxHoldTimeHours;
        private NumericUpDown uxStartDelaySeconds;
        private NumericUpDown uxAsBuiltSampleTimeMinutes;
        private NumericUpDown uxStartDelayMinutes;
        private NumericUpDown uxAsBuiltSampleTimeHours;
        private NumericUpDown uxCycles;
        private NumericUpDown uxStartDelayHours;
        private Label labelAsBuiltVolume;
        private Label label2;
        private Label label3;
        private RadioButton uxLiters;
        private RadioButton uxM3;
        private TextBox uxAsBuiltVolume;
        private RadioButton uxFt3;
        private Label labelAsBuiltSampleTime;
        private Label label5;
        private GroupBox uxLocationGroup;
        private Button uxLocationAuto;
        private Button uxLocationRemove;
        private Button uxLocationAdd;
        private Label label1;
        private TextBox uxLocationEdit;
        private ListBox uxLocations;
        private RichTextBox uxLocationsRequired;
        private RadioButton uxSqMtr;
        private RadioButton uxSqFt;
        private ComboBox uxAsBuiltClass;
        private Label label40;
        private TextBox uxArea;
        private Label label42;
        private ComboBox uxStandard;
        private Label label38;
        private RichTextBox uxMinRequiredSampleTime;
        private Label label9;
        private Label labelClassifyAtRestAction;
        private TextBox uxClassifyAtRestActionThreshold3;
        private TextBox uxClassifyAtRestActionThreshold2;
        private TextBox uxClassifyAtRestActionThreshold1;
        private TextBox uxClassifyAtRestActionThreshold6;
        private TextBox uxClassifyAtRestActionThreshold5;
        private TextBox uxClassifyAtRestActionThreshold4;
        private TextBox uxClassifyInOperationActionThreshold3;
        private TextBox uxClassifyInOperationActionThreshold2;
        private TextBox uxClassifyInOperationActionThreshold1;
        private TextBox uxClassifyInOperationActionThreshold6;
        private TextBox uxClassifyInOperationActionThreshold5;
        private TextBox uxClassifyInOperationActionThreshold4;
        private Label labelClassifyInOperation;
        private TextBox uxClassifyAsBuiltActionThreshold3;
        private TextBox uxClassifyAsBuiltActionThreshold2;
        private TextBox uxClassifyAsBuiltActionThreshold1;
        private TextBox uxClassifyAsBuiltActionThreshold6;
        private TextBox uxClassifyAsBuiltActionThreshold5;
        private TextBox uxClassifyAsBuiltActionThreshold4;
        private Label labelClassifyAsBuilt;
        private Panel panelClassifyLimits;
        private Panel panelMonitorLimits;
        private Label labelUnitTypeCumulative;
        private ComboBox uxInOperationClass;
        private Label label7;
        private ComboBox uxAtRestClass;
        private Label label6;
        private NumericUpDown uxInOperationSampleTimeSeconds;
        private NumericUpDown uxInOperationSampleTimeMinutes;
        private NumericUpDown uxInOperationSampleTimeHours;
        private Label labelInOperationSampleTime;
        private NumericUpDown uxAtRestSampleTimeSeconds;
        private NumericUpDown uxAtRestSampleTimeMinutes;
        private NumericUpDown uxAtRestSampleTimeHours;
        private Label labelAtRestSampleTime;
        private Label labelInOperationVolume;
        private TextBox uxInOperationVolume;
        private Label labelAtRestVolume;
        private TextBox uxAtRestVolume;
        private Label labelThresholdUnitCountsPerM3;
        private TextBox uxChannelSize8;
        private CheckBox uxChannelEnable8;
        private TextBox uxChannelSize7;
        private CheckBox uxChannelEnable7;
        private TextBox uxClassifyAtRestActionThreshold7;
        private TextBox uxClassifyAsBuiltActionThreshold8;
        private TextBox uxClassifyAsBuiltActionThreshold7;
        private TextBox uxClassifyAtRestActionThreshold8;
        private TextBox uxClassifyInOperationActionThreshold7;
        private TextBox uxClassifyInOperationActionThreshold8;
        private TextBox uxInOperationActionThreshold8;
        private TextBox uxInOperationAlertThreshold8;
        private TextBox uxInOperationActionThreshold7;
        private TextBox uxInOperationAlertThreshold7;
        private TextBox uxAtRestAlertThreshold8;
        private TextBox uxAtRestActionThreshold8;
        private TextBox uxAtRestAlertThreshold7;
        private TextBox uxAtRestActionThreshold7;

        #endregion


        #region Public Methods

        /// <summary>
        /// Must be set before InitializePage, which reads it to decide whether editing and the zone
        /// buttons are enabled.
        /// </summary>
        public UserPermissions UserPermissions
        {
            set { userPermissions = value; }
            get { return userPermissions; }
        }

        /// <summary>
        /// Two-value limit rows chosen by class index for the user-defined and dualRocket
        /// standards; the row index is a zone class, so only classes 0 to 3 have a row, and row 2
        /// holds zeros.
        /// </summary>
        private decimal[][] UserDefinedLimits = new decimal[][] {
            new decimal[] { new decimal(3520), new decimal(20) },
            new decimal[] { new decimal(3520), new decimal(29) },
            new decimal[] { new decimal(0), new decimal(0) },
            new decimal[] { new decimal(3520000), new decimal(29300) }
        };

        /// <summary>
        /// Loads the zone named by selectedNode on the device in deviceNode and fills every control
        /// from it; with no device, a device without zones, or no matching zone, the page is left
        /// blank with at most Create enabled.
        /// </summary>
        public void InitializePage(TreeNode deviceNode, TreeNode selectedNode, TELDEVIA_JSON_IPCommunication ip)
        {
            // Everything from any earlier zone is cleared first, so an early return below leaves a
            // blank, disabled page.
            instrument = null;
            selectedZone = null;
            selectedZoneNode = null;
            uxDeviceName.Text = string.Empty;
            InitializeControls();
            EnableControls(false);

            // Without a device node there is nothing more to load.
            if (deviceNode == null) return;

            selectedZoneNode = selectedNode;
            // The device node's Tag must hold an IInstrument; casting any other object throws.
            instrument = (IInstrument)deviceNode.Tag;
            this.deviceNode = deviceNode;
            ipCommunication = ip;

            // A device without zones stops here with the device name box still empty.
            if (instrument == null || !instrument.HasZones) return;

            uxDeviceName.Text = instrument.Name;

            // Initialize standards
            ISO146441_2015_ReportConfiguration newConfig = ISO146441_2015_ReportConfiguration.Copy;
            // The first channel size divided by 1000 is passed to TrimInvalid as the minimum size
            // for the ISO copy; for example a first size of 300 gives 0.3.
            decimal minimumSize = (decimal)(instrument.ChannelSizes[0] / 1000.0);
            newConfig.TrimInvalid(minimumSize);
            // The array order fixes the numbering stored in zone.Standard: element 0 is standard
            // 1, so reordering it changes which standard every saved zone refers to.
            standardsReports = new StandardsReportConfiguration[]
                {
                    newConfig,
                    EUGMP_2008_ReportConfiguration.Copy,
                    EUGMP_2022_ReportConfiguration.Copy,
                    ChinaGMP_2010_ReportConfiguration.Copy
                };

            uxStandard.Items.Clear();
            if (standardsReports != null)
            {
                for (int index = 0; index < standardsReports.Count(); index++)
                {
                    uxStandard.Items.Add(standardsReports[index]);
                    // Every standard starts with the first row of UserDefinedLimits; the class
                    // handlers and ConfigureRecipe later switch to the row of the current class.
                    standardsReports[index].UserConcentrationLimits = UserDefinedLimits[0];
                }
            }

            string zoneName = string.Empty;
            ZoneType zoneType = ZoneType.ZoneType_Monitor;

            // Only a node tagged NodeType.Zone names a zone; a node whose parent carries the
            // Classify text is looked up as a classification zone, any other as a monitoring zone.
            if (selectedNode != null &&
                selectedNode.Tag != null &&
                selectedNode.Tag.GetType() == typeof(NodeType) &&
                (NodeType)selectedNode.Tag == NodeType.Zone)
            {
                zoneName = selectedNode.Text;
                if (selectedNode.Parent.Text == TELDEVIAStrings.ClassifyNode)
                {
                    zoneType = ZoneType.ZoneType_Classify;
                }
            }

            // From here to the end the handlers are muted, so filling the controls for the found
            // zone neither marks it modified nor rebuilds its recipe.
            initializing = true;
            // Zone and location names are limited to the device's label length.
            uxZone.MaxLength = instrument.RecipeLabelLength;
            uxLocationEdit.MaxLength = instrument.RecipeLabelLength;
            InitializeControls();

            TRAKPRO_ZONE foundZone = null;

            if (!string.IsNullOrEmpty(zoneName))
            {
                // Name and type must both match, since a monitoring zone and a classification zone
                // may share a name.
                foundZone = (TRAKPRO_ZONE)instrument.Zones.Find(z => z.Name.Equals(zoneName) &&
                    z.ZoneType.Equals(zoneType));
            }
            if (foundZone == null)
            {
                // No matching zone: only Create is offered, and only on an unlocked device.
                EnableZoneActions(!instrument.Locked, false, false);
            }
            else
            {
                // Layout is suspended while many controls change and resumed once at the end of
                // this branch.
                SuspendLayout();
                // The page edits this new object, not the one held in instrument.Zones;
                // SetModified(false) then enables Create and Delete and disables Save.
                selectedZone = new TRAKPRO_ZONE(foundZone);
                SetModified(false);

                // Locations are copied before ZoneLocked, which reads the copy.
                CreateLocationsCopy();

                selectedZoneIsLocked = ZoneLocked();
                selectedStandardIndex = -1;
                uxZone.Text = zoneName;
                // The radio button is set before UpdateZoneType, which reads it to choose which
                // rows to show.
                if (selectedZone.Type == ZoneType.ZoneType_Monitor)
                    radioButtonMonitoringType.Checked = true;
                else
                    radioButtonClassificationType.Checked = true;
                UpdateZoneType();
                if (selectedZone.Type == ZoneType.ZoneType_Monitor)
                {
                    // Set the report to manual and set the setting to that of the current class of the zone.
                    selectedStandard = ManualReportConfiguration.Instance;
                    // ManualReportConfiguration.Instance is one shared object, so the class level
                    // and status set here are seen by every holder of that instance.
                    selectedStandard.ClassLevelIndex = selectedZone.ZoneClass;
                    selectedStandard.RoomStatusIndex = RecipeStatus.AsBuilt;
                    uxStandard.SelectedIndex = -1;
                    selectedStandardIndex = uxStandard.SelectedIndex;
                }
                else
                {
                    // Standard numbers start at 1, so this needs a classification zone's Standard
                    // to be between 1 and 4.
                    selectedStandard = standardsReports[selectedZone.Standard - 1];
                    // The standard works at the highest of the three classes; for example As Built
                    // 1, At Rest 3 and In Operation 2 give 3.
                    ushort maxClassLevel = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
                    selectedStandard.ClassLevelIndex = maxClassLevel;
                    selectedStandard.RoomStatusIndex = RecipeStatus.AsBuilt;
                    // IndexOf finds the element just taken from standardsReports, because the
                    // combo box holds those same objects.
                    uxStandard.SelectedIndex = uxStandard.Items.IndexOf(selectedStandard);
                    selectedStandardIndex = uxStandard.SelectedIndex;
                }
                // These run in order: the class lists need selectedStandard, the recipe controls
                // and sample-time text need the class levels, and the area and location controls
                // need the standard for the required-location count.
                UpdateClassLevelControl();
                UpdateRecipeControls();
                UpdateMinSampleTime();
                UpdateStandardCutPointsSpecified();

                UpdateAreaControl();
                UpdateLocationsControls();

                // Editing needs an unlocked device, the FactoryOperator role and no locked
                // location in the zone.
                EnableControls(!instrument.Locked && userPermissions.Allow(UserRole.FactoryOperator) && !selectedZoneIsLocked);
                // Save stays disabled until an edit calls SetModified(true).
                EnableZoneActions(!instrument.Locked, !selectedZoneIsLocked && !instrument.Locked, false);

                // v1.4 - change to ft3 for units of that class
                if (selectedZone.Recipe.VolumeDisplayUnit == VolumeType.m3)
                {
                    // Standards 1 to 4 are the four in standardsReports; m3 is switched to cubic
                    // feet for any of them. This runs after the recipe controls are filled, so
                    // they are filled again in the new unit.
                    if ((selectedZone.Standard == (int)StandardType.ISO146441_2015) || (selectedZone.Standard == (int)StandardType.EUGMP_2008) || (selectedZone.Standard == (int)StandardType.EUGMP_2022) || (selectedZone.Standard == (int)StandardType.ChinaGMP_2010))
                    {
                        selectedZone.Recipe.VolumeDisplayUnit = VolumeType.cf;
                        UpdateRecipeControls();
                    }
                }
                ResumeLayout();
            }
            // Handlers respond to user edits again from here.
            initializing = false;
        }

        public void Reinitialize()
        {
            // Rebuilds the page from the stored nodes, which drops unsaved edits because
            // selectedZone is built again from instrument.Zones.
            InitializePage(deviceNode, selectedZoneNode, ipCommunication);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns every control to an empty default state and disables the page; selectedZone and
        /// the standards are left as they are.
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();
            uxZone.Text = string.Empty;
            radioButtonMonitoringType.Checked = true;
            uxStandard.SelectedIndex = -1;
            uxAsBuiltClass.Items.Clear();
            uxAtRestClass.Items.Clear();
            uxInOperationClass.Items.Clear();
            uxArea.Text = string.Empty;
            uxSqFt.Checked = false;
            // Square metres is the default area unit.
            uxSqMtr.Checked = true;
            uxLocations.Items.Clear();
            uxLocations.SelectedIndex = -1;
            uxLocationEdit.Clear();
            uxLocationsRequired.Text = string.Empty;
            uxMinRequiredSampleTime.Text = string.Empty;
            // Recipe fields get their defaults and every direct child control is disabled until a
            // zone is loaded.
            InitializeRecipeControls();
            EnableRecipeControls(false);

            // the classify limits panel shares the monitor limits panel's place
            panelClassifyLimits.Location = panelMonitorLimits.Location;
            panelClassifyLimits.Size = panelMonitorLimits.Size;
            // The counts per cubic metre label takes the units list's place, since UpdateZoneType
            // shows one or the other.
            labelThresholdUnitCountsPerM3.Left = uxUnits.Left;
            ResumeLayout();
        }

        /// <summary>
        /// Enables or disables every direct child of the page; controls inside a disabled group box
        /// or panel also stop taking input, so this covers nested controls too.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            foreach (Control control in Controls)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets the Create, Delete and Save buttons from the given flags; a user without the
        /// FactoryOperator role never gets any of the three.
        /// </summary>
        private void EnableZoneActions(bool allowCreate, bool allowDelete, bool allowSave)
        {
            uxZoneCreate.Enabled = allowCreate && userPermissions.Allow(UserRole.FactoryOperator);
            uxZoneDelete.Enabled = allowDelete && userPermissions.Allow(UserRole.FactoryOperator);
            buttonSave.Enabled = allowSave && userPermissions.Allow(UserRole.FactoryOperator);
        }

        /// <summary>
        /// Reports whether any copied location of the zone being edited is locked; a zone with no
        /// locations is not locked.
        /// </summary>
        private bool ZoneLocked()
        {
            List<ILocation> zoneLocations = locationsCopy.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);

            foreach (ILocation location in zoneLocations)
            {
                if (location.Locked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds locationsCopy as one new copy per instrument location; each element of
        /// instrument.Locations must be a ModbusMap2Location, or the foreach cast throws.
        /// </summary>
        private void CreateLocationsCopy()
        {
            // Cleared first so that repeated calls do not append duplicates.
            locationsCopy.Clear();
            foreach (ModbusMap2Location original in instrument.Locations)
            {
                // Edits from the list box act on these copies until buttonSave_Click writes them
                // back by LocationId.
                locationsCopy.Add(new ModbusMap2Location(original));
            }
        }

        /// <summary>
        /// Refills the As Built, At Rest and In Operation class lists from the selected standard
        /// and selects the zone's classes.
        /// </summary>
        private void UpdateClassLevelControl()
        {
            // The three class handlers are detached so that clearing and refilling the lists does
            // not run ConfigureRecipe and mark the zone modified.
            this.uxAsBuiltClass.SelectedIndexChanged -= new System.EventHandler(this.uxAsBuiltClass_SelectedIndexChanged);
            this.uxAtRestClass.SelectedIndexChanged -= new System.EventHandler(this.uxAtRestClass_SelectedIndexChanged);
            this.uxInOperationClass.SelectedIndexChanged -= new System.EventHandler(this.uxInOperationClass_SelectedIndexChanged);
            // TPL-838 Changing Classification on Zone page for unclassified (M) zone results in discrepancy with displayed results on Graph Screen
            uxAsBuiltClass.Items.Clear();
            uxAtRestClass.Items.Clear();
            uxInOperationClass.Items.Clear();

            // With no standard the lists stay empty.
            if (selectedStandard == null) return;
            uxAsBuiltClass.SuspendLayout();
            uxAtRestClass.SuspendLayout();
            uxInOperationClass.SuspendLayout();
            // All three lists receive the same class names from the standard.
            List<string> classLevels = selectedStandard.ClassLevelStrings.ToList();
            foreach (string classLevel in classLevels)
            {
                uxAsBuiltClass.Items.Add(classLevel);
                uxAtRestClass.Items.Add(classLevel);
                uxInOperationClass.Items.Add(classLevel);
            }
            // Zone class values are list indexes, so each must be below the number of class names
            // or the assignment throws.
            uxAsBuiltClass.SelectedIndex = selectedZone.ZoneClass;
            uxAtRestClass.SelectedIndex = selectedZone.ZoneAtRestClass;
            uxInOperationClass.SelectedIndex = selectedZone.ZoneInOperationClass;
            uxAsBuiltClass.ResumeLayout();
            uxAtRestClass.ResumeLayout();
            uxInOperationClass.ResumeLayout();
            // TPL-838 Changing Classification on Zone page for unclassified (M) zone results in discrepancy with displayed results on Graph Screen
            this.uxAsBuiltClass.SelectedIndexChanged += new System.EventHandler(this.uxAsBuiltClass_SelectedIndexChanged);
            this.uxAtRestClass.SelectedIndexChanged += new System.EventHandler(this.uxAtRestClass_SelectedIndexChanged);
            this.uxInOperationClass.SelectedIndexChanged += new System.EventHandler(this.uxInOperationClass_SelectedIndexChanged);
        }

        /// <summary>
        /// Shows the zone's area and unit and passes the area into the selected standard, so
        /// location counts use the zone's own area.
        /// </summary>
        private void UpdateAreaControl()
        {
            if (selectedStandard == null || selectedZone == null) return;
            uxArea.Text = selectedZone.Area.ToString();
            uxSqFt.Checked = (selectedZone.AreaUnits == AreaUnits.ft2);
            uxSqMtr.Checked = (selectedZone.AreaUnits == AreaUnits.m2);
            // Only the area property matching the checked radio is set; a zone whose unit is
            // neither square feet nor square metres leaves both radios clear and its area is
            // treated as square metres.
            if (uxSqFt.Checked)
            {
                selectedStandard.RoomAreaSquareFeet = selectedZone.Area;
            }
            else
            {
                selectedStandard.RoomAreaSquareMetres = selectedZone.Area;
            }
        }

        /// <summary>
        /// Sets the zone's largest particle from the standard's largest required size for the
        /// current class.
        /// </summary>
        private void UpdateLargestParticleSizeControl(bool classLevelChanged)
        {
            if (selectedZone == null || selectedStandard == null)
            {
                return;
            }
            // The standard's index of the largest required size picks the size only when it lies
            // inside CurrentChannelSizes; otherwise LargestParticle keeps its old value.
            if (selectedStandard.CurrentChannelSizes != null &&
                selectedStandard.MaximumRequiredParticleSizeIndexesForClass < selectedStandard.CurrentChannelSizes.Length)
            {
                selectedZone.LargestParticle = selectedStandard.CurrentChannelSizes[selectedStandard.MaximumRequiredParticleSizeIndexesForClass];
            }
        }

        #region Take1 - Reqs.Locations.Sampling, v1.3


        /// <summary>
        /// Writes whether the listed locations meet the standard's minimum and marks the
        /// insufficient word in bold red.
        /// </summary>
        private void UpdateLocationsRequired()
        {
            int minimumLocations = 0;
            if (selectedStandard != null)
            {
                // The minimum depends on the area last pushed into the standard;
                // uxArea_TextChanged sets that area before calling here.
                minimumLocations = selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea;

                StringBuilder sb = new StringBuilder();
                // For example 2 listed locations against a minimum of 5 reads as the insufficient
                // resource word with 2/5.
                sb.AppendFormat("Current number of locations is {0} at {1}/{2}.",
                    uxLocations.Items.Count < minimumLocations ? Resources.T_insufficient : Resources.T_sufficient,
                    uxLocations.Items.Count, minimumLocations);
                uxLocationsRequired.Text = sb.ToString();
                // highlight the word insufficient if necessary
                int p_insufficient = uxLocationsRequired.Find(Resources.T_insufficient);
                // Find returns -1 when the word is absent, and the sentence starts with fixed
                // text, so a match is never at position 0 and a value above 0 means found.
                if (p_insufficient > 0)
                {
                    Font normalFont = uxLocationsRequired.Font;
                    Font boldFont = new Font(normalFont, FontStyle.Bold);
                    uxLocationsRequired.Select(p_insufficient, Resources.T_insufficient.Length);
                    uxLocationsRequired.SelectionFont = boldFont;
                    uxLocationsRequired.SelectionColor = Color.Red;
                }
            }
            else
            {
                uxLocationsRequired.Text = string.Empty;
            }
        }

        #endregion


        /// <summary>
        /// Lists the zone's locations from the copy and refreshes the selection state and the
        /// requirement text.
        /// </summary>
        private void UpdateLocationsControls()
        {
            uxLocations.SuspendLayout();
            uxLocations.Items.Clear();
            // Only valid locations of the selected zone are listed, taken from the copy so that
            // unsaved additions and removals show.
            List<ILocation> zoneLocations = locationsCopy.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);

            foreach (ILocation zoneLocation in zoneLocations)
            {
                if (zoneLocation.IsValid)
                {
                    string name = zoneLocation.Name;
                    uxLocations.Items.Add(name);
                }
            }
            if (uxLocations.Items.Count > 0)
            {
                // The first location is selected when any exist.
                uxLocations.SelectedIndex = 0;
            }
            uxLocations.ResumeLayout();
            uxLocationEdit.Text = string.Empty;
            // Called directly to sync the Remove button and the name box with the new selection;
            // like the event path it returns at once while initializing is set.
            uxLocations_SelectedIndexChanged(this, null);

            UpdateLocationsRequired();
        }

        #endregion


        /// <summary>
        /// Writes one line per room status comparing the recipe's sample time with the time the
        /// standard requires, together with the sampled volume, and colours each insufficient word.
        /// </summary>
        private void UpdateMinSampleTime()
        {
            // Cleared first, so with no standard or no zone the box stays empty.
            uxMinRequiredSampleTime.Text = string.Empty;
            if (selectedStandard == null)
                return;
            if (selectedZone == null)
                return;

            StringBuilder builder = new StringBuilder();
            TimeSpan ts;
            // Volumes here are shown in the standard's unit, not the recipe's display unit.
            VolumeType volumeType = selectedStandard.VolumeUnits;
            decimal volumeDm3 = 0.0m;

            // The dual standard checks only the At Rest time, against a fixed one minute.
            if (selectedStandard.standardType == StandardType.STNDRD_dual)
            {
                ts = new TimeSpan(0, 1, 0);
                decimal volume = (decimal)ts.TotalSeconds * instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE;

                if (selectedZone.Recipe != null)
                {
                    // Litres are seconds times litres per minute divided by 60; for example 120
                    // seconds at 50 L/min gives 100 litres before conversion to the standard's
                    // unit.
                    volumeDm3 = (decimal)selectedZone.Recipe.AtRestSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE);
                    // Hours come from TotalHours, so times over a day still show in full; for
                    // example 3725 seconds reads 01:02:05 and 26 hours reads 26:00:00.
                    builder.AppendFormat("Current sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                        selectedZone.Recipe.AtRestSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                        ((int)selectedZone.Recipe.AtRestSampleTime.TotalHours).ToString(TIME_FORMAT),
                        selectedZone.Recipe.AtRestSampleTime.Minutes.ToString(TIME_FORMAT),
                        selectedZone.Recipe.AtRestSampleTime.Seconds.ToString(TIME_FORMAT),
                        Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                        StandardStrings.VolumeUnits[(int)volumeType]);
                }
            }
            else if (selectedStandard.standardType == StandardType.STNDRD_dualOperational
                || selectedStandard.standardType == StandardType.STNDRD_dualRocket
                || selectedStandard.standardType == StandardType.STNDRD_IsoRocket)
            {
                // The dual operational and rocket types show At Rest and In Operation lines only,
                // each judged against the larger of the computed requirement and the standard's
                // minimum.
                computeLargestParticleAndMinSampleTime();
                int tss = 0;
                // For example a computed requirement of 300 seconds against a standard minimum of
                // 60 gives 300, so a recipe At Rest time of 240 seconds is insufficient.
                tss = (int)Math.Max(atRestSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                decimal volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.AtRestSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE);

                builder.AppendLine();
                builder.AppendFormat("At Rest sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.AtRestSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.AtRestSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);

                tss = (int)Math.Max(inOperationSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.InOperationSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE);

                builder.AppendLine();
                builder.AppendFormat("In Operation sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.InOperationSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.InOperationSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);
            }
            else
            {

                // Every other standard shows As Built, At Rest and In Operation lines, each judged
                // the same way against its own requirement.
                computeLargestParticleAndMinSampleTime();
                int tss = 0;
                tss = (int)Math.Max(asBuiltSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                decimal volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.SampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE);

                builder.AppendFormat("As Built sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.SampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.SampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.SampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.SampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);

                tss = (int)Math.Max(atRestSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.AtRestSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE);

                builder.AppendLine();
                builder.AppendFormat("At Rest sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.AtRestSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.AtRestSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);

                tss = (int)Math.Max(inOperationSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.InOperationSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / SECONDS_PER_MINUTE);

                builder.AppendLine();
                builder.AppendFormat("In Operation sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.InOperationSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.InOperationSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);
            }
            uxMinRequiredSampleTime.Text = builder.ToString();

            // color red the words insufficient
            int j = uxMinRequiredSampleTime.Find(TPLSecureFormsApp.Properties.Resources.T_insufficient);
            // Each later search starts one character past the last match, so every occurrence is
            // visited; Find returns -1 after the last one.
            while (j != -1)
            {
                Font regularFont = uxMinRequiredSampleTime.Font;
                Font boldFont = new Font(regularFont, FontStyle.Bold);
                uxMinRequiredSampleTime.SelectionFont = regularFont;
                uxMinRequiredSampleTime.SelectionColor = Color.Red;
                uxMinRequiredSampleTime.Select(j, 12);
                j = uxMinRequiredSampleTime.Find(TPLSecureFormsApp.Properties.Resources.T_insufficient, ++j, RichTextBoxFinds.None);
            }
        }

        /// <summary>
        /// Switches the zone to the chosen standard, or to the manual configuration when nothing is
        /// selected, resets its class levels and rebuilds the recipe from the new standard.
        /// </summary>
        private void uxStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while filling, while closing, and with no zone loaded.
            if (initializing || Closing || selectedZone == null)
                return;

            // Selecting the standard already in use changes nothing.
            if (uxStandard.SelectedIndex == selectedStandardIndex)
                return;

            if (uxStandard.SelectedIndex == -1)
            {
                // No selection means the manual configuration and Standard MANUAL.
                selectedStandardIndex = uxStandard.SelectedIndex;
                selectedStandard = ManualReportConfiguration.Instance;
                selectedZone.Standard = (ushort)StandardType.MANUAL;
            }
            else
            {
                selectedStandardIndex = uxStandard.SelectedIndex;
                selectedStandard = (StandardsReportConfiguration)uxStandard.SelectedItem;
                // Zone standard numbers are the list index plus one, matching how InitializePage
                // reads them back.
                selectedZone.Standard = (ushort)(selectedStandardIndex + 1);
            }

            // uxArea must hold a number here, since decimal.Parse throws on empty or non-numeric
            // text. The area is copied into the newly chosen standard object, because each
            // standard keeps its own area.
            decimal area = decimal.Parse(uxArea.Text);
            if (uxSqFt.Checked)
            {
                selectedStandard.RoomAreaSquareFeet = area;
            }
            else
            {
                selectedStandard.RoomAreaSquareMetres = area;
            }

            // UpdateZoneType reads selectedZone.Standard, so it runs after the number is set
            // above.
            UpdateZoneType();

            // For the EU and China GMP standards the At Rest and In Operation classes start at the
            // standard's current class level and As Built is reset to 0; every other standard
            // starts all three at class 0.
            if (selectedZone.Standard == (int)StandardType.EUGMP_2008
                || selectedZone.Standard == (int)StandardType.EUGMP_2022
                || selectedZone.Standard == (int)StandardType.ChinaGMP_2010)
            {

                selectedZone.ZoneClass = 0;
                selectedZone.ZoneAtRestClass = (ushort)selectedStandard.ClassLevelIndex;
                selectedZone.ZoneInOperationClass = (ushort)selectedStandard.ClassLevelIndex;
            }
            else
            {
                selectedZone.ZoneClass = 0;
                selectedZone.ZoneAtRestClass = 0;
                selectedZone.ZoneInOperationClass = 0;
            }

            if (selectedZone.Standard == (int)StandardType.MANUAL)
            {
                // For the manual configuration the standard's cut points become a copy of the
                // instrument's calibrated sizes, of the same length.
                UpdateLargestParticleSizeControl(true);

                selectedStandard.CutPointsSizesMicrometersSpecified = new decimal[instrument.CalibratedCutPointSizesMicrometres.Length];
                Array.Copy(instrument.CalibratedCutPointSizesMicrometres, selectedStandard.CutPointsSizesMicrometersSpecified, selectedStandard.CutPointsSizesMicrometersSpecified.Length);
            }
            else
            {
                UpdateLargestParticleSizeControl(false);
                UpdateStandardCutPointsSpecified();
            }

            // Class lists are rebuilt for the new standard before ConfigureRecipe, which resets
            // the recipe to defaults and fills its limits and sample times from the standard.
            UpdateClassLevelControl();

            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            // The area unit radios follow the standard's measurement system.
            uxSqMtr.Checked = selectedStandard.MetricMeasurements;
            uxSqFt.Checked = !selectedStandard.MetricMeasurements;
            SetModified(true);
        }

        /// <summary>
        /// Applies a new As Built class and rebuilds the recipe limits, sample times and location
        /// requirement.
        /// </summary>
        private void uxAsBuiltClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            // The list index is the class number.
            selectedZone.ZoneClass = (ushort)uxAsBuiltClass.SelectedIndex;
            // The standard works at the highest of the three classes; for example As Built 2 with
            // At Rest 0 and In Operation 1 gives 2.
            ushort max = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
            selectedStandard.ClassLevelIndex = max;

            // Manual zones keep their cut points; other standards recompute the largest particle
            // for the new class.
            if (selectedZone.Standard != (int)StandardType.MANUAL)
            {
                UpdateLargestParticleSizeControl(true);
                UpdateStandardCutPointsSpecified();
            }

            // For the dualRocket type the limit row follows this class; UserDefinedLimits has four
            // rows, so the class must be 0 to 3.
            if (selectedStandard.standardType == StandardType.STNDRD_dualRocket)
            {
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneClass];
            }

            // The recipe is rebuilt for the new class, then the controls, sample-time text and
            // required locations are refreshed.
            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            UpdateLocationsRequired();
            SetModified(true);
        }

        /// <summary>
        /// Applies a new At Rest class and rebuilds the recipe, keeping In Operation in step for
        /// the GMP standards.
        /// </summary>
        private void uxAtRestClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            // The list index is stored as the At Rest class, and the standard again takes the
            // highest of the three.
            selectedZone.ZoneAtRestClass = (ushort)uxAtRestClass.SelectedIndex;
            ushort max = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
            selectedStandard.ClassLevelIndex = max;

            if (selectedZone.Standard != (int)StandardType.MANUAL)
            {
                if (selectedZone.Standard == (int)StandardType.EUGMP_2008
                    || selectedZone.Standard == (int)StandardType.EUGMP_2022
                    || selectedZone.Standard == (int)StandardType.ChinaGMP_2010)
                {
                    // EU and China GMP keep In Operation at the At Rest class. When the index
                    // changes, this assignment runs uxInOperationClass_SelectedIndexChanged first,
                    // which rebuilds the recipe once before this handler rebuilds it again.
                    uxInOperationClass.SelectedIndex = uxAtRestClass.SelectedIndex;
                }

                UpdateLargestParticleSizeControl(true);
                UpdateStandardCutPointsSpecified();
            }

            if (selectedStandard.standardType == StandardType.STNDRD_dualRocket)
            {
                // The dualRocket limit row follows the At Rest class here.
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneAtRestClass];
            }

            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            UpdateLocationsRequired();
            SetModified(true);
        }

        /// <summary>
        /// Applies a new In Operation class with the same steps as the As Built handler, and the In
        /// Operation class picks the dualRocket limit row.
        /// </summary>
        private void uxInOperationClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            selectedZone.ZoneInOperationClass = (ushort)uxInOperationClass.SelectedIndex;
            ushort max = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
            selectedStandard.ClassLevelIndex = max;

            if (selectedZone.Standard != (int)StandardType.MANUAL)
            {
                UpdateLargestParticleSizeControl(true);
                UpdateStandardCutPointsSpecified();
            }

            if (selectedStandard.standardType == StandardType.STNDRD_dualRocket)
            {
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneInOperationClass];
            }

            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            UpdateLocationsRequired();
            SetModified(true);
        }

        /// <summary>
        /// Asks the standard whether the room status and class pair is allowed.
        /// </summary>
        private bool CheckStatusAndClass(int statusIndex, int classIndex)
        {
            if (selectedStandard.IsValidRoomStatusAndClass(statusIndex, classIndex))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lets only digits, control keys and one decimal separator into the area box.
        /// </summary>
        private void uxArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the first character of the culture's decimal separator is accepted, for example
            // '.' or ','.
            char dec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

            // Control keys such as Backspace pass through; other non-digit characters are dropped.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != dec)
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == dec) && ((sender as TextBox).Text.IndexOf(dec) > -1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the area text in the zone when focus leaves the box.
        /// </summary>
        private void uxArea_Leave(object sender, EventArgs e)
        {
            if (initializing || Closing) return;
            if (selectedZone == null) return;

            // An empty box leaves the stored area unchanged; other text is parsed with the current
            // culture.
            if (uxArea.Text != "")
            {
                decimal area = decimal.Parse(uxArea.Text);
                selectedZone.Area = area;
            }
        }

        /// <summary>
        /// Switches the zone's area unit to square feet and re-applies the area limits.
        /// </summary>
        private void uxSqFt_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing) return;
            if (selectedZone == null) return;
            // Both radios raise CheckedChanged when the selection moves, so only the one that
            // became checked acts.
            if (!uxSqFt.Checked) return;

            selectedZone.AreaUnits = AreaUnits.ft2;
            // Re-runs the area handler so the area is capped and stored in the standard in the new
            // unit; for example 50000 becomes 39826 in square feet.
            uxArea_TextChanged(this, new EventArgs());
        }

        private void uxSqMtr_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing) return;
            if (selectedZone == null) return;
            if (!uxSqMtr.Checked) return;

            selectedZone.AreaUnits = AreaUnits.m2;
            // Switching to square metres re-caps the area the same way; for example 5000 becomes
            // 3700.
            uxArea_TextChanged(this, new EventArgs());
        }

        /// <summary>
        /// Adds one location, named from the edit box or generated, when the device still has a
        /// free slot.
        /// </summary>
        private void uxLocationAdd_Click(object sender, EventArgs e)
        {
            if (initializing || Closing) return;

            if (selectedZone == null) return;

            // Free slots are counted on the copy, which includes unsaved additions.
            if (locationsCopy.GetAvailableLocations() > 0)
            {
                AddLocation();
                SetModified(true);
            }
            else
            {
                MessageBox.Show("There are no more available locations which may be configured on this device.");
            }
        }

        /// <summary>
        /// Adds generated locations until the list holds the standard's minimum number.
        /// </summary>
        private void uxLocationAuto_Click(object sender, EventArgs e)
        {
            int availableLocations = locationsCopy.GetAvailableLocations();
            // The free slots must cover the whole minimum, counted before any are added; for
            // example 3 free slots against a minimum of 5 shows the message below.
            if (availableLocations > 0 && availableLocations >= this.selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea)
            {
                int lcns = this.selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea;

                // A required count of 0 is reported as a zero area.
                if (lcns == 0)
                {
                    MessageBox.Show("Please enter a non-zero value for the zone area.");
                    return;
                }

                // An empty edit box makes AddLocation generate the names.
                uxLocationEdit.Text = string.Empty;

                // Locations already listed count toward the minimum; for example 2 listed against
                // a minimum of 5 adds three.
                while (uxLocations.Items.Count < (lcns))
                {
                    AddLocation();
                }
                SetModified(true);
            }
            else
            {
                MessageBox.Show("There are not enough available locations which may be configured on this device.");
            }
        }

        /// <summary>
        /// Creates one location for the zone in the list box, the copy and the tree, named from the
        /// edit box or with a generated numbered name.
        /// </summary>
        private void AddLocation()
        {
            string name;
            TreeNode node;
            int locationIndex;

            if (string.IsNullOrEmpty(uxLocationEdit.Text))
            {
                // With no typed name the base is TELDEVIAStrings.Location for label lengths above
                // 10, otherwise Loc, followed by 01.
                name = instrument.RecipeLabelLength > 10 ? TELDEVIAStrings.Location : "Loc";
                name += "01";

                // is the location name already in the list?
                if (uxLocations.FindStringExact(name) > -1)
                {
                    int relativeIndex = -1;
                    int locationNumber;
                    String prefix = "";
                    // the incremented location name will not be in the list (hopefully)
                    if (name.StartsWith("Location"))
                    {
                        // The prefix length marks where the number starts: 8 characters for
                        // Location, 3 for Loc. A name with neither prefix is left as it is and is
                        // rejected as a duplicate below.
                        prefix = "Location";
                        relativeIndex = 8;
                    }
                    else if (name.StartsWith("Loc"))
                    {
                        prefix = "Loc";
                        relativeIndex = 3;
                    }
                    if (relativeIndex > -1
                      && relativeIndex < name.Length)
                    {
                        do
                        {
                            // The digits after the prefix are parsed and increased until the name
                            // is free; for example with Loc01 and Loc02 listed, Loc01 becomes
                            // Loc02, then Loc03. Digits that fail to parse end the loop, and the
                            // taken name is then rejected below.
                            string substr = name.Substring(relativeIndex);
                            try
                            {
                                locationNumber = Convert.ToInt16(substr);
                                locationNumber++;
                                name = string.Format("{0}{1}", prefix, locationNumber.ToString(TIME_FORMAT));
                            }
                            catch (Exception)
                            {
                                break;
                            }
                        } while (uxLocations.FindStringExact(name) >= 0);
                    }
                }
            }
            else
            {
                name = uxLocationEdit.Text;
            }

            // A typed name, or a generated one that is still taken, is refused here.
            if (uxLocations.FindStringExact(name) >= 0)
            {
                MessageBox.Show("This name already exists. Please enter another.");
                return;
            }

            uxLocations.Items.Add(name);

            // AddNew reserves a location in the copy for this zone and returns its index, or -1
            // when no slot is free.
            locationIndex = locationsCopy.AddNew(name, selectedZone.ZoneId);
            if (locationIndex == -1)
            {
                MessageBox.Show(string.Format("Unable to create a new location. The maximum number of locations for this device have already been defined."));
                return;
            }
            locationsCopy[locationIndex].Modified = true;

            SetModified(true);
            // The tree node's Name is set to the location name so that uxLocationRemove_Click can
            // remove it with RemoveByKey.
            node = new TreeNode(name, (int)TrakProLiteForms.Images.Location, (int)TrakProLiteForms.Images.Location);
            node.Name = node.Text;
            node.Tag = NodeType.LOCATION;
            selectedZoneNode.Nodes.Add(node);

            UpdateLocationsRequired();
        }

        /// <summary>
        /// Removes the selected location from the list box, the copy, the instrument and the tree.
        /// </summary>
        private void uxLocationRemove_Click(object sender, EventArgs e)
        {
            if (initializing || Closing) return;

            if (uxLocations.SelectedIndex < 0) return;

            // The name, together with the zone id, identifies the location in both lists.
            int index = uxLocations.SelectedIndex;
            string name = (string)uxLocations.SelectedItem;
            uxLocations.Items.RemoveAt(index);
            locationsCopy.Remove(name, selectedZone.ZoneId);
            // The instrument's own location is removed at once, before any save, while additions
            // stay in the copy until buttonSave_Click writes them back.
            instrument.Locations.Remove(name, selectedZone.ZoneId);

            selectedZoneNode.Nodes.RemoveByKey(name);

            uxLocationEdit.Clear();
            uxLocations.SelectedIndex = -1;
            UpdateLocationsRequired();

            SetModified(true);
        }

        /// <summary>
        /// Syncs the Remove button and the name box with the selected location.
        /// </summary>
        private void uxLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing) return;

            // With nothing selected Remove is disabled and a new name can be typed.
            if (uxLocations.SelectedIndex < 0)
            {
                uxLocationRemove.Enabled = false;
                uxLocationEdit.Enabled = true;
                return;
            }
            // A locked location cannot be removed; if the name is not found in the copy, the
            // Remove button keeps its last state.
            int index = locationsCopy.Find(uxLocations.Text, selectedZone.ZoneId);
            if (index >= 0)
            {
                uxLocationRemove.Enabled = !locationsCopy[index].Locked;
            }

            // The name box is filled with its TextChanged handler detached, so selecting a
            // location does not mark the zone modified.
            uxLocationEdit.TextChanged -= uxLocationEdit_TextChanged;
            uxLocationEdit.Text = (string)uxLocations.SelectedItem;
            uxLocationEdit.TextChanged += uxLocationEdit_TextChanged;
        }

        /// <summary>
        /// Returns true when the caller may move on: no zone, no unsaved change, or the user
        /// answered Yes to the warning, which also clears the flag. Answering No returns false and
        /// keeps the edits.
        /// </summary>
        public bool CheckZoneModified()
        {
            if (selectedZone == null)
                return true;

            if (selectedZone.Modified)
            {
                if (MessageBox.Show(TPLSecureFormsApp.Properties.Resources.changeMadeWarning, TPLSecureFormsApp.Properties.Resources.devWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
                selectedZone.Modified = false;
            }

            return true;
        }

        /// <summary>
        /// Adds a new zone to the instrument, copying the current zone's settings and locations
        /// when there is one, and selects its tree node.
        /// </summary>
        private void uxZoneCreate_Click(object sender, EventArgs e)
        {
            // Unsaved edits to the current zone must be confirmed before a new zone is made.
            if (!CheckZoneModified())
            {
                return;
            }

            // AddNew adds a zone to the instrument and returns its index, or -1 when the device
            // holds no more zones.
            int i = instrument.Zones.AddNew();
            if (i == -1)
            {
                MessageBox.Show(string.Format("Unable to create a new zone. The maximum number of zones for this device have already been defined."));
                return;
            }
            JsonZone newZone = (JsonZone)instrument.Zones[i];
            if (selectedZone != null)
            {
                // The new zone takes the current zone's type, classes, standard, area and largest
                // particle.
                newZone.Type = selectedZone.Type;
                newZone.ZoneClass = selectedZone.ZoneClass;
                newZone.ZoneAtRestClass = selectedZone.ZoneAtRestClass;
                newZone.ZoneInOperationClass = selectedZone.ZoneInOperationClass;
                newZone.Standard = (StandardType)selectedZone.Standard;
                newZone.AreaUnits = selectedZone.AreaUnits;
                newZone.Area = selectedZone.Area;
                newZone.LargestParticle = selectedZone.LargestParticle;
                // A new zone starts as a copy of the selected zone's settings, with its own copy
                // of the recipe.
                newZone.Recipe = new JsonZone((JsonZone)selectedZone).Recipe;
            }
            else
            {
                // With no zone selected a new blank JsonZone becomes selectedZone and the location
                // copy is emptied; the new zone gets default recipe channels from the instrument.
                selectedZone = new JsonZone();
                locationsCopy.Clear();
                newZone.Recipe = new JsonRecipe();
                newZone.Recipe.SetDefaults(instrument.ChannelSizes, (int)instrument.NumberOfChannels);
            }

            // Numbering starts one past the count of valid zones and steps up until the name is
            // unused; for example with 2 valid zones and Zone03 taken, the name is Zone04.
            int j = instrument.Zones.GetValid().Count + 1;
            StringBuilder sb = new StringBuilder();
            do
            {
                sb.Length = 0;
                sb.AppendFormat("Zone{0}", j.ToString(TIME_FORMAT));
                ++j;
            } while (instrument.Zones.Find(sb.ToString()) >= 0);
            newZone.Name = sb.ToString();
            // The name is cut to the device's label length.
            if (newZone.Name.Length > instrument.RecipeLabelLength)
            {
                newZone.Name = newZone.Name.Substring(0, instrument.RecipeLabelLength);
            }

            List<ILocation> cl = new LocationList(0);
            // Locations are copied only from a zone with an id: each name is added again to the
            // instrument with the new zone's index i as its zone id, and the copied list is passed
            // on for the tree nodes.
            if (selectedZone.ZoneId != -1)
            {
                cl = instrument.Locations.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);
                foreach (var loc in cl)
                {
                    instrument.Locations.AddNew(loc.Name, i);
                }
            }

            // locations usually copied...
            selectedZoneNode = uiManager.AddZoneAndLocationNodes(deviceNode, newZone, cl);
            // The new zone's node becomes the selected and checked node in the tree.
            treeView.SelectedNode = selectedZoneNode;
            treeView.SelectedNode.Checked = true;

            // SetModified acts on selectedZone, which here is still the zone selected before, or
            // the blank one made above.
            SetModified(true);
            uxZone.Focus();

            string auditLogAction = string.Format("Zone Modify: Zone {0} added.",
                newZone.Name);
            // Creation is written to the audit log under the current user.
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, auditLogAction);
        }

        /// <summary>
        /// Deletes the selected zone and its locations after confirmation and saves the
        /// configuration at once.
        /// </summary>
        private void uxZoneDelete_Click(object sender, EventArgs e)
        {
            if (selectedZoneNode == null)
            {
                return;
            }

            // Answering No leaves everything unchanged.
            if (MessageBox.Show(string.Format("Are you sure you want to delete Zone {0}?", selectedZone.Name), "Zone Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // The zone's locations are collected from the copy before the zone is removed, then
            // removed from the copy, the instrument and its workflows.
            List<ILocation> cl = locationsCopy.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);

            instrument.Zones.Remove(selectedZone.ZoneId);
            locationsCopy.RemoveLocations(cl);
            instrument.Locations.RemoveLocations(cl);
            instrument.Workflows.RemoveLocations(cl);

            string auditLogAction = string.Format("Zone Modify: Zone {0} deleted.", selectedZone.Name);
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, auditLogAction);

            // The parent node, such as the Monitor or Classify group, is selected once the zone's
            // node is gone; with no parent the device node is selected and the page is cleared.
            TreeNode zoneNode = selectedZoneNode.Parent;
            selectedZoneNode.Remove();

            if (zoneNode != null)
            {
                treeView.SelectedNode = zoneNode;
            }
            else
            {
                treeView.SelectedNode = deviceNode;
                InitializeControls();
            }
            // need to save deletion of locations
            mainPage.SaveCurrentConfigFile((JsonDevice)instrument);
        }

        /// <summary>
        /// Sets the zone's largest particle to the cut point of its highest enabled channel.
        /// </summary>
        private void UpdateLargestParticleSize()
        {
            if (initializing || Closing)
                return;
            if (selectedZone == null || selectedStandard == null)
                return;

            decimal cutPoint = 0.0m;
            // The loop keeps overwriting, so the result is the size of the highest-numbered
            // enabled channel; for example with channels 0, 2 and 3 enabled it is channel 3's
            // size. With no channel enabled it is 0.
            for (int i = 0; i < selectedZone.Recipe.ChannelEnable.Length; i++)
            {
                if (selectedZone.Recipe.ChannelEnable[i])
                {
                    cutPoint = selectedZone.Recipe.CutPointsSizesMicrometersSpecified[i];
                }
            }
            selectedZone.LargestParticle = cutPoint;
            UpdateStandardCutPointsSpecified();
        }

        private void UpdateStandardCutPointsSpecified()
        {
        }

        #region Fields

        private const int SECONDS_PER_MINUTE = 60;

        /// <summary>
        /// Order must match CountUnits values, because UpdateRecipeControls selects an item by
        /// casting the enum to an int.
        /// Static array shared by all page instances; element changes affect every page.
        /// </summary>
        private static string[] unitsAll = { "Counts", "Counts/ft³", "Counts/m³" };

        #endregion Fields
        /// <summary>
        /// Rebuilds the recipe's channels, limits and sample times from the selected standard and
        /// the zone's classes. With false, channels are reset to defaults and re-enabled from the
        /// standard; with true the user's channel choice is kept and only limits and times are
        /// refilled.
        /// </summary>
        private void ConfigureRecipe(bool largestParticleSizeChanged = false)
        {
            var recipe = selectedZone.Recipe; // shorthand

            // reset the channel list
            if (!largestParticleSizeChanged)
            {
                // A full rebuild resets the recipe's channels to the instrument's defaults and
                // flags the recipe as modified.
                recipe.SetDefaults(instrument.ChannelSizes,
                    (int)instrument.NumberOfChannels);
                recipe.Modified = true;
            }

            // clear the alert and alarm settings
            var recipeChannels = recipe.CutPointsSizesMicrometersSpecified;

            // Manual zones, or a missing standard, get no limits from a standard; only the reset
            // above applies to them.
            if (selectedStandard != null && selectedZone.Standard != (int)StandardType.MANUAL)
            {
                for (var ch = 0; ch < recipeChannels.Length; ch++)
                {
                    if (!largestParticleSizeChanged)
                    {
                        // On a full rebuild every channel and alarm starts off and is switched on
                        // below only where the standard covers it.
                        recipe.ChannelEnable[ch] = false;
                        recipe.AlarmEnable[ch] = false;
                    }
                    // All thresholds are zeroed first, so channels the standard does not cover end
                    // with zero limits.
                    recipe.AtRestAlertThreshold[ch] = 0; // not used
                    recipe.AtRestActionThreshold[ch] = 0;
                    recipe.InOperationAlertThreshold[ch] = 0; // not used
                    recipe.InOperationActionThreshold[ch] = 0;
                    recipe.AsBuiltActionThreshold[ch] = 0;
                }

                // Update the data limit display switches
                recipe.UnitType = selectedZone.Recipe.UnitType;
                recipe.ParticleCountUnits = selectedZone.Recipe.ParticleCountUnits;
                recipe.VolumeDisplayUnit = selectedZone.Recipe.VolumeDisplayUnit;

                // Obtain classification limits
                var SavedClassLevelIndex = selectedStandard.ClassLevelIndex;
                // Each status needs its own class level and room status set on the shared standard
                // before its limits are read; Clone keeps each set of limits as a separate array.
                selectedStandard.ClassLevelIndex = selectedZone.ZoneAtRestClass;
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                // A user-defined standard takes its limit row from the class of the status being
                // read.
                if (selectedStandard.standardType == StandardType.UserDefined)
                    selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneAtRestClass];
                var sar = (decimal[])selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.Clone();
                selectedStandard.ClassLevelIndex = selectedZone.ZoneInOperationClass;
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                if (selectedStandard.standardType == StandardType.UserDefined)
                    selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneInOperationClass];
                var sio = (decimal[])selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.Clone();
                selectedStandard.ClassLevelIndex = selectedZone.ZoneClass;
                selectedStandard.RoomStatusIndex = RecipeStatus.AsBuilt;
                var sab = (decimal[])selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.Clone();
                // Only the class level is restored. RoomStatusIndex stays at AsBuilt, and
                // computeLargestParticleAndMinSampleTime relies on that when it reads the as-built
                // volume for ISO 14644 and PAS 210 before setting any status.
                selectedStandard.ClassLevelIndex = SavedClassLevelIndex;

                // Fill in the alert and alarm setting
                var channelCount = instrument.NumberOfChannels;
                // Each recipe channel is matched to the standard's channel list by exact size; a
                // channel with no match, or beyond the instrument's channel count, keeps zero
                // limits.
                for (var ch = 0; ch < recipeChannels.Length; ch++)
                {
                    var channelSizeIndex = Array.FindIndex(selectedStandard.CurrentChannelSizes, sz => sz == recipeChannels[ch]);
                    if (channelSizeIndex >= 0 && ch < channelCount) // enable the channel
                    {
                        try
                        {
                            // Converting decimal to uint drops any fraction, and a negative value
                            // or one above uint.MaxValue throws OverflowException, which stores 0;
                            // for example 3520.7 gives 3520 and -1 gives 0.
                            recipe.AtRestActionThreshold[ch] = (uint)sar[channelSizeIndex];
                        }
                        catch (OverflowException)
                        {
                            recipe.AtRestActionThreshold[ch] = 0;
                        }
                        try
                        {
                            recipe.InOperationActionThreshold[ch] = (uint)sio[channelSizeIndex];
                        }
                        catch (OverflowException)
                        {
                            recipe.InOperationActionThreshold[ch] = 0;
                        }
                        try
                        {
                            recipe.AsBuiltActionThreshold[ch] = (uint)sab[channelSizeIndex];
                        }
                        catch (OverflowException)
                        {
                            recipe.AsBuiltActionThreshold[ch] = 0;
                        }
                        if (!largestParticleSizeChanged)
                        {
                            // A channel is on when its size is no larger than the zone's largest
                            // particle and its index is at or above
                            // MinimumRequiredParticleSizeIndexesForClass; its alarm is on when the
                            // channel is on and has any nonzero limit.
                            recipe.ChannelEnable[ch] = recipeChannels[ch] <= selectedZone.LargestParticle &&
                                                       channelSizeIndex >= selectedStandard.MinimumRequiredParticleSizeIndexesForClass;
                            recipe.AlarmEnable[ch] = recipe.ChannelEnable[ch] &&
                                                     (recipe.AtRestActionThreshold[ch] > 0 || recipe.InOperationActionThreshold[ch] > 0 || recipe.AsBuiltActionThreshold[ch] != 0);
                        }
                    }
                }

                // Leaves a user-defined standard on the At Rest row.
                if (selectedStandard.standardType == StandardType.UserDefined)
                {
                    selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneAtRestClass];
                }

                // Sample times are recomputed for the new limits and copied into the recipe,
                // replacing the times the user had set.
                computeLargestParticleAndMinSampleTime();

                selectedZone.Recipe.SampleTime = asBuiltSampleTime;
                selectedZone.Recipe.AtRestSampleTime = atRestSampleTime;
                selectedZone.Recipe.InOperationSampleTime = inOperationSampleTime;
            }
        }

        /// <summary>
        /// Computes the required sample time given the largest channel enabled.
        /// It modifies asBuiltSampleTime, atRestSampleTime and inOperationSampleTime.
        /// </summary>
        private void computeLargestParticleAndMinSampleTime()
        {
            decimal asBuiltMinVolume;
            decimal atRestMinVolume;
            decimal inOperationMinVolume;

            // For BSI PAS 210 and ISO 14644 2023 the At Rest class drives all three volumes, and
            // the As Built volume is read under whatever room status the standard holds on entry.
            if (selectedStandard.standardType == StandardType.BSI_PAS_210_CONTAMCLASS||
                selectedStandard.standardType == StandardType.ISO_14644_2023)
            {
                selectedStandard.ClassLevelIndex = selectedZone.ZoneAtRestClass;
                calculateChannelCutPoints();
                asBuiltMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                atRestMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                inOperationMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
            }
            else if (selectedStandard.standardType == StandardType.UserDefined)
            {
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneAtRestClass];
                selectedStandard.ClassLevelIndex = selectedZone.ZoneAtRestClass;
                // Cut points of the enabled channels are pushed into the standard and kept to
                // choose which limits to check.
                var recipeChannels = calculateChannelCutPoints().ToList();

                // ch1 and ch2 bound the limit indexes checked: with only 0.5 present index 0, with
                // only 5 present index 1, with both indexes 0 and 1, and with neither the loop
                // runs zero times.
                int ch1 = 1;
                int ch2 = 0;

                if (recipeChannels.Contains(0.5m) && !recipeChannels.Contains(5m))
                {
                    ch1 = 0;//ch1 is the index of the smallest channel
                    ch2 = 1;//ch2 is the index of the largest channel
                }
                else if (!recipeChannels.Contains(0.5m) && recipeChannels.Contains(5m))
                {
                    ch1 = 1;
                    ch2 = 2;
                }
                else if (recipeChannels.Contains(0.5m) && recipeChannels.Contains(5m))
                {
                    ch1 = 0;
                    ch2 = 2;
                }
                bool hasAtRestError = false;
                bool hasInOperationError = false;

                // Any negative limit in that range sets the At Rest volume to 0, so its sample
                // time is 0 and is not raised to the standard minimum below.
                List<decimal> limit = this.selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.ToList();
                for (var ch = ch1; ch < ch2; ch++)
                {
                    if (limit[ch] < 0)
                    {
                        hasAtRestError = true;
                    }
                }
                atRestMinVolume = hasAtRestError ? 0 : selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneInOperationClass];
                selectedStandard.ClassLevelIndex = selectedZone.ZoneInOperationClass;
                recipeChannels = calculateChannelCutPoints().ToList();
                var limit2 = this.selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.ToList();
                for (var ch = ch1; ch < ch2; ch++)
                {
                    if (limit2[ch] < 0)
                    {
                        hasInOperationError = true;
                    }
                }
                inOperationMinVolume = hasInOperationError ? 0 : selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                // As Built takes the In Operation volume, since the standard is still set for In
                // Operation here.
                asBuiltMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
            }
            else
            {
                // Other standards set the class, recompute the cut points and set the room status
                // before each read, once per status.
                selectedStandard.ClassLevelIndex = selectedZone.ZoneClass;
                calculateChannelCutPoints();
                selectedStandard.RoomStatusIndex = RecipeStatus.AsBuilt;
                asBuiltMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.ClassLevelIndex = selectedZone.ZoneAtRestClass;
                calculateChannelCutPoints();
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                atRestMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.ClassLevelIndex = selectedZone.ZoneInOperationClass;
                calculateChannelCutPoints();
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                inOperationMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
            }

            // Sample times follow from the minimum volumes and the instrument's flow rate through
            // VolumeCalculator.
            var flowRate = new UDouble();
            flowRate.Value = (double)this.instrument.FlowRateLitresPerMinute;

            asBuiltSampleTime = VolumeCalculator.GetSampleTime((double)asBuiltMinVolume,
                flowRate);
            atRestSampleTime = VolumeCalculator.GetSampleTime((double)atRestMinVolume,
                flowRate);
            inOperationSampleTime = VolumeCalculator.GetSampleTime((double)inOperationMinVolume,
                flowRate);

            var minSampleTimeForStandard = selectedStandard.MinimumRequiredSampleTimeForStandard;
            // Nonzero times below the standard's minimum are raised to it; for example 45 seconds
            // with a 60-second minimum becomes 60, while 0 stays 0.
            if (asBuiltSampleTime < minSampleTimeForStandard && asBuiltSampleTime.TotalSeconds != 0)
                asBuiltSampleTime = minSampleTimeForStandard;
            if (atRestSampleTime < minSampleTimeForStandard && atRestSampleTime.TotalSeconds != 0)
                atRestSampleTime = minSampleTimeForStandard;
            if (inOperationSampleTime < minSampleTimeForStandard && inOperationSampleTime.TotalSeconds != 0)
                inOperationSampleTime = minSampleTimeForStandard;
        }

        /// <summary>
        /// Find the enabled/disabled channels and save it in the Standards Report Configuration Object.
        /// </summary>
        private decimal[] calculateChannelCutPoints()
        {
            List<decimal> tempArray = new List<decimal>();
            tempArray.Clear();

            // Cut points of the enabled channels are taken in channel order; for example sizes
            // 0.3, 0.5, 1 and 5 with channels 1 and 3 enabled give 0.5 and 5. ChannelEnable needs
            // at least as many entries as the cut point array.
            var recipeChannels = selectedZone.Recipe.CutPointsSizesMicrometersSpecified;


            for (var i = 0; i < recipeChannels.Count(); i++)
            {
                if (selectedZone.Recipe.ChannelEnable[i])
                {
                    tempArray.Add(selectedZone.Recipe.CutPointsSizesMicrometersSpecified[i]);
                }
            }

            int tempListSize = tempArray.Count;
            var tempdouble = new decimal[tempListSize];

            for (var i = 0; i < tempListSize; i++)
            {
                tempdouble[i] = tempArray[i];
            }

            selectedStandard.CutPointsSizesMicrometersSpecified = tempdouble;
            return tempdouble;
        }

        /// <summary>
        /// Clamps the typed area to at least 1 and at most the unit's limit, then updates the
        /// standard and the required location count.
        /// </summary>
        private void uxArea_TextChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (selectedZone == null)
                return;

            // Text that fails to parse counts as 0 and is raised to the minimum below.
            var area = 0m;
            decimal.TryParse(uxArea.Text, out area);

            if (area < 1)
            {
                // minimum area is 1
                area = 1;
                // The text is rewritten with this handler detached, so the write does not call it
                // again.
                uxArea.TextChanged -= uxArea_TextChanged;
                uxArea.Text = area.ToString();
                uxArea.TextChanged += uxArea_TextChanged;
                uxArea.Refresh();
            }

            // Square feet are capped at feet_sq_limit and square metres at meters_sq_limit; for
            // example 50000 typed with square feet checked becomes 39826.
            if (uxSqFt.Checked)
            {
                if (area > feet_sq_limit)
                {
                    area = feet_sq_limit;
                    uxArea.TextChanged -= uxArea_TextChanged;
                    uxArea.Text = area.ToString();
                    uxArea.TextChanged += uxArea_TextChanged;
                    uxArea.Refresh();
                }
                // The clamped area goes into the standard, not the zone; uxArea_Leave stores the
                // zone's area.
                selectedStandard.RoomAreaSquareFeet = area;
            }
            else
            {
                if (area > meters_sq_limit)
                {
                    area = meters_sq_limit;
                    uxArea.TextChanged -= uxArea_TextChanged;
                    uxArea.Text = area.ToString();
                    uxArea.TextChanged += uxArea_TextChanged;
                    uxArea.Refresh();
                }
                selectedStandard.RoomAreaSquareMetres = area;
            }

            // The required location count depends on the new area.
            UpdateLocationsRequired();
            SetModified(true);

        }


        /// <summary>
        /// Keeps the zone's name in step with the name box.
        /// </summary>
        private void uxZone_TextChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (selectedZone == null)
                return;

            // The name changes with every keystroke; emptiness and uniqueness are checked only on
            // save.
            SetModified(true);
            selectedZone.Name = uxZone.Text;
        }

        private void uxLocationEdit_TextChanged(object sender, EventArgs e)
        {
            if (selectedZone == null)
                return;

            // Typing a location name marks the zone modified but renames no location.
            SetModified(true);
        }


        /// <summary>
        /// Switches the zone between monitoring and classification, resetting its classes and
        /// choosing a standard.
        /// </summary>
        private void radioButtonClassification_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (selectedZone == null)
                return;

            // The zone type follows the Classify radio, and all three class levels restart at 0.
            selectedZone.Type =
                radioButtonClassificationType.Checked ? ZoneType.ZoneType_Classify : ZoneType.ZoneType_Monitor;

            selectedZone.ZoneClass = 0;
            selectedZone.ZoneAtRestClass = 0;
            selectedZone.ZoneInOperationClass = 0;

            if (selectedZone.Type == ZoneType.ZoneType_Classify)
            {
                // Selecting the first standard raises uxStandard_SelectedIndexChanged when the
                // index changes, which rebuilds the recipe; the count units are then set to per
                // cubic metre.
                uxStandard.SelectedItem = standardsReports[0];
                selectedZone.Recipe.ParticleCountUnits = CountUnits.CountUnitsM3;
                selectedZone.Recipe.LimitsCountUnits = CountUnits.CountUnitsM3;
            }
            else
            {
                // With no standard selected, the standard handler switches the zone to the manual
                // configuration.
                uxStandard.SelectedIndex = -1; // none
            }

            SetModified(true);
        }

        /// <summary>
        /// Shows, hides, enables and relabels controls for the zone's type and standard.
        /// </summary>
        private void UpdateZoneType()
        {
            // Rows follow the radio button and selectedZone.Standard, so a zone must be loaded.
            var isClassifying = radioButtonClassificationType.Checked;
            // isIso14644 is true for BSI PAS 210, user-defined and ISO 14644 2023; these hide the
            // As Built rows.
            var isIso14644 = selectedZone.Standard == (int)StandardType.BSI_PAS_210_CONTAMCLASS || selectedZone.Standard == (int)StandardType.UserDefined || selectedZone.Standard == (int)StandardType.ISO_14644_2023;

            // A classification zone outside that group shows As Built, At Rest and In Operation
            // rows, and one inside it shows At Rest and In Operation. A monitoring zone shows only
            // the At Rest row, relabelled as plain class, sample time and volume, plus the gas
            // list.
            label40.Visible = isClassifying && !isIso14644;
            uxAsBuiltClass.Visible = isClassifying && !isIso14644;
            label6.Visible = true;
            uxAtRestClass.Visible = true;
            label7.Visible = isClassifying;
            uxInOperationClass.Visible = isClassifying;

            labelAsBuiltSampleTime.Visible = isClassifying && !isIso14644;
            uxAsBuiltSampleTimeHours.Visible = isClassifying && !isIso14644;
            uxAsBuiltSampleTimeMinutes.Visible = isClassifying && !isIso14644;
            uxAsBuiltSampleTimeSeconds.Visible = isClassifying && !isIso14644;

            labelAtRestSampleTime.Visible = true;
            uxAtRestSampleTimeHours.Visible = true;
            uxAtRestSampleTimeMinutes.Visible = true;
            uxAtRestSampleTimeSeconds.Visible = true;

            labelInOperationSampleTime.Visible = isClassifying;
            uxInOperationSampleTimeHours.Visible = isClassifying;
            uxInOperationSampleTimeMinutes.Visible = isClassifying;
            uxInOperationSampleTimeSeconds.Visible = isClassifying;

            labelAsBuiltVolume.Visible = isClassifying && !isIso14644;
            uxAsBuiltVolume.Visible = isClassifying && !isIso14644;
            labelAtRestVolume.Visible = true;
            uxAtRestVolume.Visible = true;
            labelInOperationVolume.Visible = isClassifying;
            uxInOperationVolume.Visible = isClassifying;

            labelGas.Visible = !isClassifying;
            comboBoxGas.Visible = !isClassifying;

            labelClassifyAsBuilt.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold1.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold2.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold3.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold4.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold5.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold6.Visible = !isClassifying || (isClassifying && !isIso14644);

            // Classification zones show a fixed counts per cubic metre label in place of the units
            // list.
            labelThresholdUnitCountsPerM3.Visible = isClassifying;
            uxUnits.Visible = !labelThresholdUnitCountsPerM3.Visible;

            // Area, area unit and standard controls take input only for classification zones.
            uxSqMtr.Enabled = isClassifying;
            uxSqFt.Enabled = isClassifying;

            uxAsBuiltClass.Enabled = isClassifying;
            uxAtRestClass.Enabled = isClassifying;
            uxInOperationClass.Enabled = !isClassifying || (isClassifying && !isIso14644);
            label40.Enabled = isClassifying;
            label6.Enabled = isClassifying;
            label7.Enabled = !isClassifying || (isClassifying && !isIso14644);
            uxArea.Enabled = isClassifying;
            label42.Enabled = isClassifying;
            uxStandard.Enabled = isClassifying;
            label38.Enabled = isClassifying;

            if (isClassifying)
            {
                label6.Text = "At Rest Class:";
                labelAtRestSampleTime.Text = "At Rest Sample Time:";
                labelAtRestVolume.Text = "At Rest Volume:";
            }
            else
            {
                label6.Text = "Class:";
                labelAtRestSampleTime.Text = "Sample Time:";
                labelAtRestVolume.Text = "Volume:";
            }

            // Only one of the two limit panels is shown; InitializeControls places them on top of
            // each other.
            panelMonitorLimits.Visible = !isClassifying;
            panelClassifyLimits.Visible = isClassifying;
        }

        private void EnableRecipeControls(bool enabled)
        {
            // Sets Enabled on every direct child control of the page, the same as EnableControls.
            foreach (Control c in Controls)
                c.Enabled = enabled;
        }

        /// <summary>
        /// Sets the recipe controls to default times and the cubic feet unit and clears the channel
        /// group.
        /// </summary>
        private void InitializeRecipeControls()
        {
            SuspendLayout();
            // Defaults are one cycle and 10 seconds for start delay, hold time and every sample
            // time.
            uxCycles.Value = 1;
            uxStartDelayHours.Value = 0;
            uxStartDelayMinutes.Value = 0;
            uxStartDelaySeconds.Value = 10;
            uxHoldTimeHours.Value = 0;
            uxHoldTimeMinutes.Value = 0;
            uxHoldTimeSeconds.Value = 10;
            uxAsBuiltSampleTimeHours.Value = 0;
            uxAsBuiltSampleTimeMinutes.Value = 0;
            uxAsBuiltSampleTimeSeconds.Value = 10;
            uxAtRestSampleTimeHours.Value = 0;
            uxAtRestSampleTimeMinutes.Value = 0;
            uxAtRestSampleTimeSeconds.Value = 10;
            uxInOperationSampleTimeHours.Value = 0;
            uxInOperationSampleTimeMinutes.Value = 0;
            uxInOperationSampleTimeSeconds.Value = 10;

            // Cubic feet is the default volume unit.
            uxFt3.Checked = true;
            uxLiters.Checked = false;
            uxM3.Checked = false;

            InitializeChannelControls();
            ResumeLayout();
        }

        private void InitializeChannelControls()
        {
            // Clears text boxes, unchecks check boxes and resets track bars among the direct
            // children of the channel group; controls nested deeper are not reached.
            foreach (Control c in groupBoxChannels.Controls)
            {
                if (c is TextBox)
                {
                    ((TextBox)c).Text = string.Empty;
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = false;
                }
                else if (c is TrackBar)
                {
                    ((TrackBar)c).Value = ((TrackBar)c).Minimum;
                }
            }
        }

        /// <summary>
        /// Fills timing, volume, unit, gas and channel controls from the zone's recipe without
        /// running their change handlers.
        /// </summary>
        private void UpdateRecipeControls()
        {
            // Nothing is shown for a zone without a recipe.
            if (selectedZone.Recipe == null)
                return;

            SuspendLayout();

            // Time and volume handlers are detached while filling, so the filled values are
            // neither written back nor turned into volumes again.
            uxAsBuiltSampleTimeHours.ValueChanged -= uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeMinutes.ValueChanged -= uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeSeconds.ValueChanged -= uxSampleTime_ValueChanged;
            uxAsBuiltVolume.TextChanged -= uxVolume_TextChanged;

            uxAtRestSampleTimeHours.ValueChanged -= uxSampleTime_ValueChanged;
            uxAtRestSampleTimeMinutes.ValueChanged -= uxSampleTime_ValueChanged;
            uxAtRestSampleTimeSeconds.ValueChanged -= uxSampleTime_ValueChanged;
            uxAtRestVolume.TextChanged -= uxVolume_TextChanged;

            uxInOperationSampleTimeHours.ValueChanged -= uxSampleTime_ValueChanged;
            uxInOperationSampleTimeMinutes.ValueChanged -= uxSampleTime_ValueChanged;
            uxInOperationSampleTimeSeconds.ValueChanged -= uxSampleTime_ValueChanged;
            uxInOperationVolume.TextChanged -= uxVolume_TextChanged;

            // Cycles above the spinner's maximum are shown as the maximum.
            uxCycles.Value = selectedZone.Recipe.Cycles > uxCycles.Maximum
                ? uxCycles.Maximum
                : selectedZone.Recipe.Cycles;

            // Hours come from TotalHours, so 26 hours shows as 26; a value outside a spinner's
            // range makes the assignment throw.
            uxStartDelayHours.Value = (uint)selectedZone.Recipe.DelayTime.TotalHours;
            uxStartDelayMinutes.Value = selectedZone.Recipe.DelayTime.Minutes;
            uxStartDelaySeconds.Value = selectedZone.Recipe.DelayTime.Seconds;
            uxHoldTimeHours.Value = (uint)selectedZone.Recipe.HoldTime.TotalHours;
            uxHoldTimeMinutes.Value = selectedZone.Recipe.HoldTime.Minutes;
            uxHoldTimeSeconds.Value = selectedZone.Recipe.HoldTime.Seconds;
            uxAsBuiltSampleTimeHours.Value = (uint)selectedZone.Recipe.SampleTime.TotalHours;
            uxAsBuiltSampleTimeMinutes.Value = selectedZone.Recipe.SampleTime.Minutes;
            uxAsBuiltSampleTimeSeconds.Value = selectedZone.Recipe.SampleTime.Seconds;
            uxAtRestSampleTimeHours.Value = (uint)selectedZone.Recipe.AtRestSampleTime.TotalHours;
            uxAtRestSampleTimeMinutes.Value = selectedZone.Recipe.AtRestSampleTime.Minutes;
            uxAtRestSampleTimeSeconds.Value = selectedZone.Recipe.AtRestSampleTime.Seconds;
            uxInOperationSampleTimeHours.Value = (uint)selectedZone.Recipe.InOperationSampleTime.TotalHours;
            uxInOperationSampleTimeMinutes.Value = selectedZone.Recipe.InOperationSampleTime.Minutes;
            uxInOperationSampleTimeSeconds.Value = selectedZone.Recipe.InOperationSampleTime.Seconds;

            // Volumes are computed from the sample times in the recipe's display unit before the
            // unit radio is set.
            UpdateVolumeControl();

            switch (selectedZone.Recipe.VolumeDisplayUnit)
            {
                case VolumeType.FT3:
                    uxFt3.Checked = true;
                    break;
                // A recipe in litres is shown and stored as cubic metres, with the volumes
                // recomputed in that unit.
                case VolumeType.Liters:
                    uxM3.Checked = true;
                    selectedZone.Recipe.VolumeDisplayUnit = VolumeType.M3;
                    UpdateVolumeControl();
                    break;
                case VolumeType.M3:
                    uxM3.Checked = true;
                    break;
            }

            // update the units
            uxUnits.Items.Clear();
            // The units list is refilled from unitsAll and indexed by the recipe's count unit.
            uxUnits.Items.AddRange(unitsAll);
            uxUnits.SelectedIndex = (int)selectedZone.Recipe.ParticleCountUnits;
            // The gas list index is the gas type's enum value.
            comboBoxGas.SelectedIndex = (int)selectedZone.Recipe.GasType;

            UpdateChannelControls();
            
            uxAsBuiltSampleTimeHours.ValueChanged += uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeMinutes.ValueChanged += uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeSeconds.ValueChanged += uxSampleTime_ValueChanged;
            uxAsBuiltVolume.TextChanged += uxVolume_TextChanged;

            uxAtRestSampleTimeHours.ValueChanged += uxSampleTime_ValueChanged;
            uxAtRestSampleTimeMinutes.ValueChanged += uxSampleTime_ValueChanged;
            uxAtRestSampleTimeSeconds.ValueChanged += uxSampleTime_ValueChanged;
            uxAtRestVolume.TextChanged += uxVolume_TextChanged;

            uxInOperationSampleTimeHours.ValueChanged += uxSampleTime_ValueChanged;
            uxInOperationSampleTimeMinutes.ValueChanged += uxSampleTime_ValueChanged;
            uxInOperationSampleTimeSeconds.ValueChanged += uxSampleTime_ValueChanged;
            uxInOperationVolume.TextChanged += uxVolume_TextChanged;

            ResumeLayout();
        }

        /// <summary>
        /// Converts a volume in the given unit to whole seconds of sampling at the given flow rate.
        /// </summary>
        private int VolumeToSeconds(VolumeType volumeType, decimal flowRateLPM, decimal volume)
        {
            var seconds = 0m;
            // The volume is turned into litres and divided by the flow; for example 1 m³ at 28.3
            // L/min is 1000 / 28.3 × 60 = 2120.1 seconds. flowRateLPM must be nonzero, since
            // decimal division by zero throws; an unknown unit gives one minute.
            switch (volumeType)
            {
                case VolumeType.Liters:
                    seconds = volume / flowRateLPM * SECONDS_PER_MINUTE;
                    break;
                case VolumeType.FT3:
                    seconds = volume * 28.3m / flowRateLPM * SECONDS_PER_MINUTE;
                    break;
                case VolumeType.M3:
                    seconds = volume * 1000 / flowRateLPM * SECONDS_PER_MINUTE;
                    break;
                default:
                    seconds = SECONDS_PER_MINUTE;
                    break;
            }

            int internSeconds = 0;
            try
            {
                // Rounds up, so 2120.1 becomes 2121; a result too large for an int gives 360000,
                // which is above MaxRunTime, so callers cap or reject it.
                internSeconds = Convert.ToInt32(Math.Ceiling(seconds));
            }
            catch (OverflowException)
            {
                internSeconds = 360000;
            }

            return internSeconds;
        }

        /// <summary>
        /// Converts seconds of sampling at the instrument's flow rate into a volume in the given
        /// unit.
        /// </summary>
        private decimal SecondsToVolume(int seconds, VolumeType volumeUnits)
        {
            // Seconds times litres per second, then divided by 1000 for cubic metres or by 28.3
            // for cubic feet; for example 120 seconds at 50 L/min is 100 litres, 0.1 m³ or about
            // 3.5336 ft³. Other units give 0.
            switch (volumeUnits)
            {
                case VolumeType.Liters:
                    return seconds * (instrument.FlowRateLitresPerMinute / 60.0m);

                case VolumeType.M3:
                    return seconds * (instrument.FlowRateLitresPerMinute / 1000m / 60.0m);

                case VolumeType.FT3:
                   return seconds * (instrument.FlowRateLitresPerMinute / 28.3m / 60.0m);

                default:
                    return 0.0m;
            }
        }

        /// <summary>
        /// Refreshes the three volume boxes from the recipe's sample times.
        /// </summary>
        private void UpdateVolumeControl()
        {
            if (selectedZone.Recipe == null)
                return;

            // Each sample time becomes a volume in the recipe's display unit, shown with four
            // decimals.
            var volume = SecondsToVolume((int)selectedZone.Recipe.SampleTime.TotalSeconds, selectedZone.Recipe.VolumeDisplayUnit);
            uxAsBuiltVolume.Text = volume.ToString("F4");

            volume = SecondsToVolume((int)selectedZone.Recipe.AtRestSampleTime.TotalSeconds, selectedZone.Recipe.VolumeDisplayUnit);
            uxAtRestVolume.Text = volume.ToString("F4");

            volume = SecondsToVolume((int)selectedZone.Recipe.InOperationSampleTime.TotalSeconds, selectedZone.Recipe.VolumeDisplayUnit);
            uxInOperationVolume.Text = volume.ToString("F4");
        }

        /// <summary>
        /// Fills the per-channel size, enable and limit controls from the recipe with their change
        /// handlers detached.
        /// </summary>
        private void UpdateChannelControls()
        {
            // The monitoring boxes and the classify boxes show the same recipe arrays, and
            // matching boxes share a change handler, so an edit in either writes the same element.
            JsonRecipe recipe = selectedZone.Recipe;

            // Temporarily remove the event handlers for the channel related controls.
            uxChannelEnable1.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold1.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold1.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold1.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold1.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold1.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold1.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold1.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable2.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold2.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold2.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold2.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold2.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold2.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold2.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold2.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable3.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold3.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold3.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold3.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold3.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold3.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold3.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold3.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable4.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold4.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold4.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold4.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold4.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold4.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold4.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold4.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable5.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold5.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold5.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold5.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold5.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold5.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold5.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold5.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable6.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold6.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold6.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold6.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold6.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold6.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold6.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold6.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable7.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold7.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold7.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold7.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold7.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold7.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold7.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold7.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable8.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold8.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold8.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold8.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold8.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold8.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold8.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold8.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            // Initialize the status of the controls.
            bool enabled = false;

            // Channels 1 to 6 are filled only when the instrument has at least six channels; box n
            // shows array index n - 1.
            if (instrument.NumberOfChannels >= 6)
            {
                // Initialize the status of the controls.
                enabled = recipe.ChannelEnable[0];

                // Size text is the stored size divided by 1000; for example 500 shows as 0.5. The
                // enable check box stays usable while the other fields follow the channel's
                // enabled state.
                uxChannelSize1.Text = (recipe.ChannelSizes[0] / 1000.0).ToString();
                uxChannelSize1.Enabled = enabled;
                uxChannelEnable1.Checked = enabled;
                uxChannelEnable1.Enabled = true;

                uxAtRestAlertThreshold1.Text = recipe.AtRestAlertThreshold[0].ToString();
                uxAtRestAlertThreshold1.Enabled = enabled;
                uxAtRestActionThreshold1.Text = recipe.AtRestActionThreshold[0].ToString();
                uxAtRestActionThreshold1.Enabled = enabled;
                uxInOperationAlertThreshold1.Text = recipe.InOperationAlertThreshold[0].ToString();
                uxInOperationAlertThreshold1.Enabled = enabled;
                uxInOperationActionThreshold1.Text = recipe.InOperationActionThreshold[0].ToString();
                uxInOperationActionThreshold1.Enabled = enabled;

                uxClassifyAtRestActionThreshold1.Text = recipe.AtRestActionThreshold[0].ToString();
                uxClassifyAtRestActionThreshold1.Enabled = enabled;
                uxClassifyInOperationActionThreshold1.Text = recipe.InOperationActionThreshold[0].ToString();
                uxClassifyInOperationActionThreshold1.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold1.Text = recipe.AsBuiltActionThreshold[0].ToString();
                uxClassifyAsBuiltActionThreshold1.Enabled = enabled;

                enabled = recipe.ChannelEnable[1];

                uxChannelSize2.Text = (recipe.ChannelSizes[1] / 1000.0).ToString();
                uxChannelSize2.Enabled = enabled;
                uxChannelEnable2.Checked = enabled;
                uxChannelEnable2.Enabled = true;

                uxAtRestAlertThreshold2.Text = recipe.AtRestAlertThreshold[1].ToString();
                uxAtRestAlertThreshold2.Enabled = enabled;
                uxAtRestActionThreshold2.Text = recipe.AtRestActionThreshold[1].ToString();
                uxAtRestActionThreshold2.Enabled = enabled;
                uxInOperationAlertThreshold2.Text = recipe.InOperationAlertThreshold[1].ToString();
                uxInOperationAlertThreshold2.Enabled = enabled;
                uxInOperationActionThreshold2.Text = recipe.InOperationActionThreshold[1].ToString();
                uxInOperationActionThreshold2.Enabled = enabled;

                uxClassifyAtRestActionThreshold2.Text = recipe.AtRestActionThreshold[1].ToString();
                uxClassifyAtRestActionThreshold2.Enabled = enabled;
                uxClassifyInOperationActionThreshold2.Text = recipe.InOperationActionThreshold[1].ToString();
                uxClassifyInOperationActionThreshold2.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold2.Text = recipe.AsBuiltActionThreshold[1].ToString();
                uxClassifyAsBuiltActionThreshold2.Enabled = enabled;

                enabled = recipe.ChannelEnable[2];

                uxChannelSize3.Text = (recipe.ChannelSizes[2] / 1000.0).ToString();
                uxChannelSize3.Enabled = enabled;
                uxChannelEnable3.Checked = enabled;
                uxChannelEnable3.Enabled = true;

                uxAtRestAlertThreshold3.Text = recipe.AtRestAlertThreshold[2].ToString();
                uxAtRestAlertThreshold3.Enabled = enabled;
                uxAtRestActionThreshold3.Text = recipe.AtRestActionThreshold[2].ToString();
                uxAtRestActionThreshold3.Enabled = enabled;
                uxInOperationAlertThreshold3.Text = recipe.InOperationAlertThreshold[2].ToString();
                uxInOperationAlertThreshold3.Enabled = enabled;
                uxInOperationActionThreshold3.Text = recipe.InOperationActionThreshold[2].ToString();
                uxInOperationActionThreshold3.Enabled = enabled;

                uxClassifyAtRestActionThreshold3.Text = recipe.AtRestActionThreshold[2].ToString();
                uxClassifyAtRestActionThreshold3.Enabled = enabled;
                uxClassifyInOperationActionThreshold3.Text = recipe.InOperationActionThreshold[2].ToString();
                uxClassifyInOperationActionThreshold3.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold3.Text = recipe.AsBuiltActionThreshold[2].ToString();
                uxClassifyAsBuiltActionThreshold3.Enabled = enabled;

                enabled = recipe.ChannelEnable[3];

                uxChannelSize4.Text = (recipe.ChannelSizes[3] / 1000.0).ToString();
                uxChannelSize4.Enabled = enabled;
                uxChannelEnable4.Checked = enabled;
                uxChannelEnable4.Enabled = true;

                uxAtRestAlertThreshold4.Text = recipe.AtRestAlertThreshold[3].ToString();
                uxAtRestAlertThreshold4.Enabled = enabled;
                uxAtRestActionThreshold4.Text = recipe.AtRestActionThreshold[3].ToString();
                uxAtRestActionThreshold4.Enabled = enabled;
                uxInOperationAlertThreshold4.Text = recipe.InOperationAlertThreshold[3].ToString();
                uxInOperationAlertThreshold4.Enabled = enabled;
                uxInOperationActionThreshold4.Text = recipe.InOperationActionThreshold[3].ToString();
                uxInOperationActionThreshold4.Enabled = enabled;

                uxClassifyAtRestActionThreshold4.Text = recipe.AtRestActionThreshold[3].ToString();
                uxClassifyAtRestActionThreshold4.Enabled = enabled;
                uxClassifyInOperationActionThreshold4.Text = recipe.InOperationActionThreshold[3].ToString();
                uxClassifyInOperationActionThreshold4.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold4.Text = recipe.AsBuiltActionThreshold[3].ToString();
                uxClassifyAsBuiltActionThreshold4.Enabled = enabled;

                enabled = recipe.ChannelEnable[4];

                uxChannelSize5.Text = (recipe.ChannelSizes[4] / 1000.0).ToString();
                uxChannelSize5.Enabled = enabled;
                uxChannelEnable5.Checked = enabled;
                uxChannelEnable5.Enabled = true;

                uxAtRestAlertThreshold5.Text = recipe.AtRestAlertThreshold[4].ToString();
                uxAtRestAlertThreshold5.Enabled = enabled;
                uxAtRestActionThreshold5.Text = recipe.AtRestActionThreshold[4].ToString();
                uxAtRestActionThreshold5.Enabled = enabled;
                uxInOperationAlertThreshold5.Text = recipe.InOperationAlertThreshold[4].ToString();
                uxInOperationAlertThreshold5.Enabled = enabled;
                uxInOperationActionThreshold5.Text = recipe.InOperationActionThreshold[4].ToString();
                uxInOperationActionThreshold5.Enabled = enabled;

                uxClassifyAtRestActionThreshold5.Text = recipe.AtRestActionThreshold[4].ToString();
                uxClassifyAtRestActionThreshold5.Enabled = enabled;
                uxClassifyInOperationActionThreshold5.Text = recipe.InOperationActionThreshold[4].ToString();
                uxClassifyInOperationActionThreshold5.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold5.Text = recipe.AsBuiltActionThreshold[4].ToString();
                uxClassifyAsBuiltActionThreshold5.Enabled = enabled;

                enabled = recipe.ChannelEnable[5];

                uxChannelSize6.Text = (recipe.ChannelSizes[5] / 1000.0).ToString();
                uxChannelSize6.Enabled = enabled;
                uxChannelEnable6.Checked = enabled;
                uxChannelEnable6.Enabled = true;

                uxAtRestAlertThreshold6.Text = recipe.AtRestAlertThreshold[5].ToString();
                uxAtRestAlertThreshold6.Enabled = enabled;
                uxAtRestActionThreshold6.Text = recipe.AtRestActionThreshold[5].ToString();
                uxAtRestActionThreshold6.Enabled = enabled;
                uxInOperationAlertThreshold6.Text = recipe.InOperationAlertThreshold[5].ToString();
                uxInOperationAlertThreshold6.Enabled = enabled;
                uxInOperationActionThreshold6.Text = recipe.InOperationActionThreshold[5].ToString();
                uxInOperationActionThreshold6.Enabled = enabled;

                uxClassifyAtRestActionThreshold6.Text = recipe.AtRestActionThreshold[5].ToString();
                uxClassifyAtRestActionThreshold6.Enabled = enabled;
                uxClassifyInOperationActionThreshold6.Text = recipe.InOperationActionThreshold[5].ToString();
                uxClassifyInOperationActionThreshold6.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold6.Text = recipe.AsBuiltActionThreshold[5].ToString();
                uxClassifyAsBuiltActionThreshold6.Enabled = enabled;
            }

            // Channels 7 and 8 are filled only on an eight-channel instrument.
            if (instrument.NumberOfChannels == 8)
            {
                // Initialize the status of the controls.
                enabled = recipe.ChannelEnable[6];

                uxChannelSize7.Text = (recipe.ChannelSizes[6] / 1000.0).ToString();
                uxChannelSize7.Enabled = enabled;
                uxChannelEnable7.Checked = enabled;
                uxChannelEnable7.Enabled = true;

                uxAtRestAlertThreshold7.Text = recipe.AtRestAlertThreshold[6].ToString();
                uxAtRestAlertThreshold7.Enabled = enabled;
                uxAtRestActionThreshold7.Text = recipe.AtRestActionThreshold[6].ToString();
                uxAtRestActionThreshold7.Enabled = enabled;
                uxInOperationAlertThreshold7.Text = recipe.InOperationAlertThreshold[6].ToString();
                uxInOperationAlertThreshold7.Enabled = enabled;
                uxInOperationActionThreshold7.Text = recipe.InOperationActionThreshold[6].ToString();
                uxInOperationActionThreshold7.Enabled = enabled;

                uxClassifyAtRestActionThreshold7.Text = recipe.AtRestActionThreshold[6].ToString();
                uxClassifyAtRestActionThreshold7.Enabled = enabled;
                uxClassifyInOperationActionThreshold7.Text = recipe.InOperationActionThreshold[6].ToString();
                uxClassifyInOperationActionThreshold7.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold7.Text = recipe.AsBuiltActionThreshold[6].ToString();
                uxClassifyAsBuiltActionThreshold7.Enabled = enabled;

                enabled = recipe.ChannelEnable[7];

                uxChannelSize8.Text = (recipe.ChannelSizes[7] / 1000.0).ToString();
                uxChannelSize8.Enabled = enabled;
                uxChannelEnable8.Checked = enabled;
                uxChannelEnable8.Enabled = true;

                uxAtRestAlertThreshold8.Text = recipe.AtRestAlertThreshold[7].ToString();
                uxAtRestAlertThreshold8.Enabled = enabled;
                uxAtRestActionThreshold8.Text = recipe.AtRestActionThreshold[7].ToString();
                uxAtRestActionThreshold8.Enabled = enabled;
                uxInOperationAlertThreshold8.Text = recipe.InOperationAlertThreshold[7].ToString();
                uxInOperationAlertThreshold8.Enabled = enabled;
                uxInOperationActionThreshold8.Text = recipe.InOperationActionThreshold[7].ToString();
                uxInOperationActionThreshold8.Enabled = enabled;

                uxClassifyAtRestActionThreshold8.Text = recipe.AtRestActionThreshold[7].ToString();
                uxClassifyAtRestActionThreshold8.Enabled = enabled;
                uxClassifyInOperationActionThreshold8.Text = recipe.InOperationActionThreshold[7].ToString();
                uxClassifyInOperationActionThreshold8.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold8.Text = recipe.AsBuiltActionThreshold[7].ToString();
                uxClassifyAsBuiltActionThreshold8.Enabled = enabled;
            }
            else
            {
                // Otherwise the limit boxes of channels 7 and 8 are blanked and, like their enable
                // boxes, disabled.
                enabled = false;

                uxChannelEnable7.Enabled = uxChannelEnable8.Enabled = enabled;

                uxAtRestAlertThreshold7.Text = "";
                uxAtRestAlertThreshold7.Enabled = enabled;
                uxAtRestActionThreshold7.Text = "";
                uxAtRestActionThreshold7.Enabled = enabled;
                uxInOperationAlertThreshold7.Text = "";
                uxInOperationAlertThreshold7.Enabled = enabled;
                uxInOperationActionThreshold7.Text = "";
                uxInOperationActionThreshold7.Enabled = enabled;

                uxClassifyAtRestActionThreshold7.Text = "";
                uxClassifyAtRestActionThreshold7.Enabled = enabled;
                uxClassifyInOperationActionThreshold7.Text = "";
                uxClassifyInOperationActionThreshold7.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold7.Text = "";
                uxClassifyAsBuiltActionThreshold7.Enabled = enabled;

                uxAtRestAlertThreshold8.Text = "";
                uxAtRestAlertThreshold8.Enabled = enabled;
                uxAtRestActionThreshold8.Text = "";
                uxAtRestActionThreshold8.Enabled = enabled;
                uxInOperationAlertThreshold8.Text = "";
                uxInOperationAlertThreshold8.Enabled = enabled;
                uxInOperationActionThreshold8.Text = "";
                uxInOperationActionThreshold8.Enabled = enabled;

                uxClassifyAtRestActionThreshold8.Text = "";
                uxClassifyAtRestActionThreshold8.Enabled = enabled;
                uxClassifyInOperationActionThreshold8.Text = "";
                uxClassifyInOperationActionThreshold8.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold8.Text = "";
                uxClassifyAsBuiltActionThreshold8.Enabled = enabled;
            }

            // Restore the event handlers for the channel related controls.
            uxChannelEnable1.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold1.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold1.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold1.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold1.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold1.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold1.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold1.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable2.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold2.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold2.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold2.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold2.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold2.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold2.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold2.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable3.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold3.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold3.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold3.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold3.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold3.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold3.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold3.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable4.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold4.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold4.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold4.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold4.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold4.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold4.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold4.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable5.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold5.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold5.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold5.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold5.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold5.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold5.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold5.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable6.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold6.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold6.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold6.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold6.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold6.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold6.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold6.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable7.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold7.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold7.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold7.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold7.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold7.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold7.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold7.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable8.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold8.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold8.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold8.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold8.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold8.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold8.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold8.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;
        }

        /// <summary>
        /// Sets the zone's and recipe's modified flags and swaps which zone buttons are enabled.
        /// </summary>
        private void SetModified(bool modified)
        {
            // With no zone nothing changes.
            if (selectedZone != null)
            {
                selectedZone.Modified = modified;

                if (selectedZone.Recipe != null)
                    selectedZone.Recipe.Modified = modified;

                // A modified zone can only be saved; an unmodified one can be created from or
                // deleted but not saved. The FactoryOperator role is still required for each
                // button.
                EnableZoneActions(!modified, !modified, modified);
            }
        }

        private void uxCycles_Click(object sender, EventArgs e)
        {
            // A click applies the spinner's current value through the change handler.
            uxCycles_ValueChanged(sender, e);
        }

        private void uxCycles_ValueChanged(object sender, EventArgs e)
        {
            if (initializing)
                return;

            if (selectedZone == null)
                return;

            // The spinner value is stored as a whole number of cycles.
            selectedZone.Recipe.Cycles = (uint)uxCycles.Value;
            SetModified(true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call; base disposal
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void uxTiming_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key releases in any timing spinner go to the change handler for its row; senders
            // that are not NumericUpDown controls are ignored.
            System.Windows.Forms.NumericUpDown tb = sender as System.Windows.Forms.NumericUpDown;
            if (tb != null)
            {
                if (tb == uxStartDelayHours || tb == uxStartDelayMinutes || tb == uxStartDelaySeconds)
                {
                    uxStartDelay_ValueChanged(sender, e);
                }
                else if (tb == uxAsBuiltSampleTimeHours || tb == uxAsBuiltSampleTimeMinutes || tb == uxAsBuiltSampleTimeSeconds)
                {
                    uxSampleTime_ValueChanged(sender, e);
                }
                else if (tb == uxAtRestSampleTimeHours || tb == uxAtRestSampleTimeMinutes || tb == uxAtRestSampleTimeSeconds)
                {
                    uxSampleTime_ValueChanged(sender, e);
                }
                else if (tb == uxInOperationSampleTimeHours || tb == uxInOperationSampleTimeMinutes || tb == uxInOperationSampleTimeSeconds)
                {
                    uxSampleTime_ValueChanged(sender, e);
                }
                else if (tb == uxHoldTimeHours || tb == uxHoldTimeMinutes || tb == uxHoldTimeSeconds)
                {
                    uxHoldTime_ValueChanged(sender, e);
                }
            }
        }

        private void uxStartDelay_ValueChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // The hours, minutes and seconds spinners form the delay; for example 1, 30 and 5 give
            // 01:30:05, and TimeSpan carries minutes or seconds above 59 into the next unit.
            TimeSpan startDelay = new TimeSpan(System.Convert.ToInt32(uxStartDelayHours.Value),
                                               System.Convert.ToInt32(uxStartDelayMinutes.Value),
                                               System.Convert.ToInt32(uxStartDelaySeconds.Value));
            selectedZone.Recipe.DelayTime = startDelay;
            UpdateMinSampleTime();
            SetModified(true);
        }

        /// <summary>
        /// Stores a sample time changed in any of the three rows and shows its volume.
        /// </summary>
        private void uxSampleTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            decimal vol = 0;
            // The sender picks the row, and that row's three spinners form the new time.
            if (sender == uxAsBuiltSampleTimeHours || sender == uxAsBuiltSampleTimeMinutes || sender == uxAsBuiltSampleTimeSeconds)
            {
                TimeSpan sampleTime = new TimeSpan(System.Convert.ToInt32(uxAsBuiltSampleTimeHours.Value),
                                                            System.Convert.ToInt32(uxAsBuiltSampleTimeMinutes.Value),
                                                            System.Convert.ToInt32(uxAsBuiltSampleTimeSeconds.Value));
                // Litres are the flow times minutes, shown in the checked unit; for example 2
                // minutes at 50 L/min is 100 L, 3.5336 ft³ or 0.1000 m³. Setting the text raises
                // uxVolume_TextChanged, which derives a time again from that text.
                vol = instrument.FlowRateLitresPerMinute * (decimal)(sampleTime.TotalMinutes);
                if (uxLiters.Checked)
                    uxAsBuiltVolume.Text = vol.ToString("F4");
                else if (uxFt3.Checked)
                    uxAsBuiltVolume.Text = (vol * (1m / 28.3m)).ToString("F4");
                else if (uxM3.Checked)
                    uxAsBuiltVolume.Text = (vol * 0.001m).ToString("F4");
                // The spinner time is stored last, so it replaces any time the volume handler
                // stored from the text.
                selectedZone.Recipe.SampleTime = sampleTime;
            }
            else if (sender == uxAtRestSampleTimeHours || sender == uxAtRestSampleTimeMinutes || sender == uxAtRestSampleTimeSeconds)
            {
                TimeSpan sampleTime = new TimeSpan(System.Convert.ToInt32(uxAtRestSampleTimeHours.Value),
                                                            System.Convert.ToInt32(uxAtRestSampleTimeMinutes.Value),
                                                            System.Convert.ToInt32(uxAtRestSampleTimeSeconds.Value));
                vol = instrument.FlowRateLitresPerMinute * (decimal)(sampleTime.TotalMinutes);
                if (uxLiters.Checked)
                    uxAtRestVolume.Text = vol.ToString("F4");
                else if (uxFt3.Checked)
                    uxAtRestVolume.Text = (vol * (1m / 28.3m)).ToString("F4");
                else if (uxM3.Checked)
                    uxAtRestVolume.Text = (vol * 0.001m).ToString("F4");
                selectedZone.Recipe.AtRestSampleTime = sampleTime;
            }
            else if (sender == uxInOperationSampleTimeHours || sender == uxInOperationSampleTimeMinutes || sender == uxInOperationSampleTimeSeconds)
            {
                TimeSpan sampleTime = new TimeSpan(System.Convert.ToInt32(uxInOperationSampleTimeHours.Value),
                                                            System.Convert.ToInt32(uxInOperationSampleTimeMinutes.Value),
                                                            System.Convert.ToInt32(uxInOperationSampleTimeSeconds.Value));
                vol = instrument.FlowRateLitresPerMinute * (decimal)(sampleTime.TotalMinutes);
                if (uxLiters.Checked)
                    uxInOperationVolume.Text = vol.ToString("F4");
                else if (uxFt3.Checked)
                    uxInOperationVolume.Text = (vol * (1m / 28.3m)).ToString("F4");
                else if (uxM3.Checked)
                    uxInOperationVolume.Text = (vol * 0.001m).ToString("F4");
                selectedZone.Recipe.InOperationSampleTime = sampleTime;
            }
            UpdateMinSampleTime();
            SetModified(true);
        }

        private void uxHoldTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // The hold time is built from its spinners like the start delay and stored in the
            // recipe.
            TimeSpan holdTime = new TimeSpan(System.Convert.ToInt32(uxHoldTimeHours.Value),
                                             System.Convert.ToInt32(uxHoldTimeMinutes.Value),
                                             System.Convert.ToInt32(uxHoldTimeSeconds.Value));
            selectedZone.Recipe.HoldTime = holdTime;
            UpdateMinSampleTime();
            SetModified(true);
        }

        /// <summary>
        /// Stores a typed At Rest alert limit for one channel.
        /// </summary>
        private void uxChannelAtRestAlertThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // The box's Tag holds the channel index into the recipe arrays. Empty text is ignored;
            // text that is not a whole number in uint range leaves the stored limit unchanged but
            // still marks the zone modified.
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.AtRestAlertThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelAtRestActionThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // Same rules as the At Rest alert handler; the value goes to the At Rest action limits
            // shared by the monitoring and classify boxes.
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.AtRestActionThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelInOperationAlertThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // In Operation alert limit, parsed the same way.
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.InOperationAlertThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelInOperationActionThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // In Operation action limit, parsed the same way and shared by the monitoring and
            // classify boxes.
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.InOperationActionThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelAsBuiltActionThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // As Built action limit, parsed the same way; in UpdateChannelControls only the
            // classify As Built boxes use this handler.
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.AsBuiltActionThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelThreshold_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and control keys are let through, so limits are typed as whole
            // non-negative numbers.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables or disables a channel, refusing to disable the last one, then rebuilds limits
        /// and sample times.
        /// </summary>
        private void uxChannelEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.CheckBox cb = sender as System.Windows.Forms.CheckBox;
            bool timedMode = true;
            JsonRecipe recipe = selectedZone.Recipe;
            // The check box Tag holds the channel index.
            int i = int.Parse(cb.Tag.ToString());
            recipe.ChannelEnable[i] = cb.Checked;
            // Make sure not all of the channels are disabled
            if (!recipe.ChannelEnable.Any(b => b == true))
            {
                // Unchecking the last enabled channel is undone: the box is checked again, which
                // raises this handler again while it is attached, and that inner call runs the
                // full update with the channel on.
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.T_At_least_one_channel_must_be_enabled,
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                cb.Checked = true;
                recipe.ChannelEnable[i] = true;
                return;
            }
            if (!cb.Checked && !timedMode)
            {
                // A disabled channel also disables all of the alarms.
                for (int b = 0; b < recipe.AlarmEnable.Length; b++)
                {
                    recipe.AlarmEnable[b] = false;
                }
            }
            // The largest particle moves to the highest enabled channel, then
            // ConfigureRecipe(true) refills limits and sample times while keeping the user's
            // channel choice.
            UpdateLargestParticleSize();
            ConfigureRecipe(true);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            SetModified(true);
        }

        private void SetDifferentialControlMode(bool summingModeChanged)
        {
            if (selectedZone == null) return;
        }

        private void uxVolume_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same filter as the area box: digits, control keys and a single decimal separator.
            char decimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != decimalSeperator)
            {
                e.Handled = true;
            }
            if (e.KeyChar == decimalSeperator && ((System.Windows.Forms.TextBox)sender).Text.IndexOf(decimalSeperator) > -1)
            {
                e.Handled = true;
            }
        }

        private void uxUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // A classification zone always stores per cubic metre whatever the list shows. Other
            // zones map the list index directly onto CountUnits, so the list order must match the
            // enum.
            if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Classify)
            {
                selectedZone.Recipe.ParticleCountUnits = TELDEVIA.CC.Core.Interfaces.CountUnits.CountUnitsM3;
            }
            else
            {
                selectedZone.Recipe.ParticleCountUnits = (TELDEVIA.CC.Core.Interfaces.CountUnits)uxUnits.SelectedIndex;
            }
            SetModified(true);
        }

        private void uxFt3_Click(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;
            // Only the displayed unit and the volume boxes change; the zone is not marked
            // modified.
            selectedZone.Recipe.VolumeDisplayUnit = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet;
            UpdateVolumeControl();
        }

        private void uxM3_Click(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;
            // Shows volumes in cubic metres, again without marking the zone modified.
            selectedZone.Recipe.VolumeDisplayUnit = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters;
            UpdateVolumeControl();
        }

        private void uxLiters_Click(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;
            // Shows volumes in litres, again without marking the zone modified.
            selectedZone.Recipe.VolumeDisplayUnit = TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
            UpdateVolumeControl();
        }

        /// <summary>
        /// Checks that the three volume boxes convert to sample times within range, showing a
        /// warning when they do not.
        /// </summary>
        private bool IsVolumeValid()
        {
            decimal newVol;
            bool valid = true;
            TELDEVIA.CC.Core.Interfaces.VolumeType vType;
            // The unit follows the radios and is cubic metres when neither litres nor cubic feet
            // is checked.
            if (uxLiters.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
            else if (uxFt3.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet;
            else
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters;

            // The three boxes are checked in order and checking stops at the first failure; a box
            // whose text does not parse fails too.
            if (decimal.TryParse(uxAsBuiltVolume.Text, out newVol))
            {
                // A time of 0 seconds or above MaxRunTime fails; for example a volume of 0 gives 0
                // seconds, and the 360000 overflow value is too large.
                int newTime = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                if (newTime <= 0 || newTime > MaxRunTime)  // Max of 359999 seconds is 99:59:59.  In days it is 4.16666...
                {
                    // On failure the box is refilled from its spinners by calling the sample time
                    // handler with that row's hours spinner as sender, and then focused.
                    uxSampleTime_ValueChanged(uxAsBuiltSampleTimeHours, null);
                    uxAsBuiltVolume.Focus();
                    valid = false;
                }
                else if (decimal.TryParse(uxAtRestVolume.Text, out newVol))
                {
                    newTime = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    if (newTime <= 0 || newTime > MaxRunTime)  // Max of 359999 seconds is 99:59:59.  In days it is 4.16666...
                    {
                        uxSampleTime_ValueChanged(uxAtRestSampleTimeHours, null);
                        uxAtRestVolume.Focus();
                        valid = false;
                    }
                    else if (decimal.TryParse(uxInOperationVolume.Text, out newVol))
                    {
                        newTime = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                        if (newTime <= 0 || newTime > MaxRunTime)  // Max of 359999 seconds is 99:59:59.  In days it is 4.16666...
                        {
                            uxSampleTime_ValueChanged(uxInOperationSampleTimeHours, null);
                            uxInOperationVolume.Focus();
                            valid = false;
                        }
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else
                {
                    valid = false;
                }
            }
            else
            {
                valid = false;
            }

            if (!valid)
            {
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.volumeOutOfRange,
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return valid;
        }

       /// <summary>
       /// Checks that enabled channels have the limits the zone needs, showing a warning when they
       /// do not.
       /// </summary>
       private bool IsLimitsValid()
        {
            bool valid = true;
            // ChannelSizes sets how many channels are checked, so the other recipe arrays must be
            // at least that long.
            int[] particleSizeChannels = selectedZone.Recipe.ChannelSizes;
            // Only enabled channels must have nonzero limits. Which limits are required depends on
            // the zone: all four for a monitoring zone, the action limits including As Built for
            // standard 1, and otherwise the At Rest and In Operation action limits. The first zero
            // ends the check.
            for (int i = 0; i < particleSizeChannels.Length; i++)
            {
                if (selectedZone.Recipe.ChannelEnable[i])
                {
                    if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Monitor)
                    {
                        if (selectedZone.Recipe.AtRestAlertThreshold[i] == 0 || selectedZone.Recipe.AtRestActionThreshold[i] == 0 ||
                            selectedZone.Recipe.InOperationAlertThreshold[i] == 0 || selectedZone.Recipe.InOperationActionThreshold[i] == 0)
                        {
                            valid = false;
                            break;
                        }
                    }
                    else if(selectedZone.Standard == (int)StandardType.ISO146441_2015)
                    {
                        if (selectedZone.Recipe.AsBuiltActionThreshold[i] == 0 || selectedZone.Recipe.AtRestActionThreshold[i] == 0 ||
                            selectedZone.Recipe.InOperationActionThreshold[i] == 0)
                        {
                            valid = false;
                            break;
                        }
                    }
                    else
                    {
                        if (selectedZone.Recipe.AtRestActionThreshold[i] == 0 || selectedZone.Recipe.InOperationActionThreshold[i] == 0)
                        {
                            valid = false;
                            break;
                        }
                    }
                }
            }
            if (!valid)
            {
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.limitsOutOfRange,
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return valid;
        }

        /// <summary>
        /// Turns a typed volume into a sample time for its row and updates the spinners and the
        /// recipe.
        /// </summary>
        private void uxVolume_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            decimal newVol;
            TELDEVIA.CC.Core.Interfaces.VolumeType vType;
            // The unit is chosen from the radios as in IsVolumeValid.
            if (uxLiters.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
            else if (uxFt3.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet;
            else
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters;
            if (sender == uxAsBuiltVolume)
            {
                if (decimal.TryParse(uxAsBuiltVolume.Text, out newVol))
                {
                    // Text that does not parse is ignored until it does; a parsed volume becomes
                    // whole seconds capped at MaxRunTime.
                    int sec = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    sec = Math.Min(sec, MaxRunTime);
                    TimeSpan newTime = TimeSpan.FromSeconds(sec);

                    // remove the event handlers so that the changes below don't trigger them
                    uxAsBuiltSampleTimeHours.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeMinutes.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeSeconds.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);

                    // The seconds are split into the three spinners. For example, 3725 seconds
                    // gives 1 hour, (3725 - 3600) / 60 = 2 minutes and 3725 % 60 = 5 seconds. The
                    // cap to MaxRunTime above keeps the time within 99:59:59.
                    uxAsBuiltSampleTimeHours.Value = sec / 3600;
                    uxAsBuiltSampleTimeMinutes.Value = (sec - (sec / 3600 * 3600)) / 60;
                    uxAsBuiltSampleTimeSeconds.Value = (sec % 60);

                    // reattach the event handlers
                    uxAsBuiltSampleTimeHours.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeMinutes.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeSeconds.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);

                    // The stored time is the capped whole seconds, so the spinners and the recipe
                    // agree.
                    selectedZone.Recipe.SampleTime = newTime;
                    UpdateMinSampleTime();
                    SetModified(true);
                }
            }
            else if (sender == uxAtRestVolume)
            {
                if (decimal.TryParse(uxAtRestVolume.Text, out newVol))
                {
                    // The At Rest box follows the same steps as the As Built box.
                    int sec = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    sec = Math.Min(sec, MaxRunTime);
                    TimeSpan newTime = TimeSpan.FromSeconds(sec);

                    // remove the event handlers so that the changes below don't trigger them
                    uxAtRestSampleTimeHours.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeMinutes.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeSeconds.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);

                    uxAtRestSampleTimeHours.Value = sec / 3600;
                    uxAtRestSampleTimeMinutes.Value = (sec - (sec / 3600 * 3600)) / 60;
                    uxAtRestSampleTimeSeconds.Value = (sec % 60);

                    // reattach the event handlers
                    uxAtRestSampleTimeHours.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeMinutes.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeSeconds.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);

                    selectedZone.Recipe.AtRestSampleTime = newTime;
                    UpdateMinSampleTime();
                    SetModified(true);
                }
            }
            else if (sender == uxInOperationVolume)
            {
                if (decimal.TryParse(uxInOperationVolume.Text, out newVol))
                {
                    // The In Operation box follows the same steps.
                    int sec = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    sec = Math.Min(sec, MaxRunTime);
                    TimeSpan newTime = TimeSpan.FromSeconds(sec);

                    // remove the event handlers so that the changes below don't trigger them
                    uxInOperationSampleTimeHours.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeMinutes.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeSeconds.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);

                    uxInOperationSampleTimeHours.Value = sec / 3600;
                    uxInOperationSampleTimeMinutes.Value = (sec - (sec / 3600 * 3600)) / 60;
                    uxInOperationSampleTimeSeconds.Value = (sec % 60);

                    // reattach the event handlers
                    uxInOperationSampleTimeHours.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeMinutes.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeSeconds.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);

                    selectedZone.Recipe.InOperationSampleTime = newTime;
                    UpdateMinSampleTime();
                    SetModified(true);
                }
            }
        }

        /// <summary>
        /// Rewrites a volume box from its stored sample time when focus leaves it.
        /// </summary>
        private void uxVolume_Leave(object sender, System.EventArgs e)
        {
            if (sender == uxAsBuiltVolume)
            {
                // The box is rewritten with its handler detached, so the rewrite does not change
                // the time; partial or rounded entries are replaced by the volume actually used,
                // with four decimals.
                uxAsBuiltVolume.TextChanged -= new System.EventHandler(uxVolume_TextChanged);
                TELDEVIA.CC.Core.Interfaces.VolumeType cv = uxFt3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet : uxM3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters : TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
                uxAsBuiltVolume.Text = SecondsToVolume(System.Convert.ToInt32(selectedZone.Recipe.SampleTime.TotalSeconds), cv).ToString("F4");
                uxAsBuiltVolume.TextChanged += new System.EventHandler(uxVolume_TextChanged);
            }
            else if (sender == uxAtRestVolume)
            {
                // The At Rest box is rewritten the same way from its stored time.
                uxAtRestVolume.TextChanged -= new System.EventHandler(uxVolume_TextChanged);
                TELDEVIA.CC.Core.Interfaces.VolumeType cv = uxFt3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet : uxM3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters : TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
                uxAtRestVolume.Text = SecondsToVolume(System.Convert.ToInt32(selectedZone.Recipe.AtRestSampleTime.TotalSeconds), cv).ToString("F4");
                uxAtRestVolume.TextChanged += new System.EventHandler(uxVolume_TextChanged);
            }
            else if (sender == uxInOperationVolume)
            {
                // The In Operation box is rewritten the same way from its stored time.
                uxInOperationVolume.TextChanged -= new System.EventHandler(uxVolume_TextChanged);
                TELDEVIA.CC.Core.Interfaces.VolumeType cv = uxFt3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet : uxM3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters : TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
                uxInOperationVolume.Text = SecondsToVolume(System.Convert.ToInt32(selectedZone.Recipe.InOperationSampleTime.TotalSeconds), cv).ToString("F4");
                uxInOperationVolume.TextChanged += new System.EventHandler(uxVolume_TextChanged);
            }
        }

        /// <summary>
        /// Validates the zone, writes it and its locations back to the instrument, moves its tree
        /// node if the type changed, and saves the configuration.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            if (selectedZone == null) return;
            // The recipe is checked first, so the validators never see a null recipe. The limits
            // are validated only for EU GMP Annex 1:2022.
            if (selectedZone.Recipe == null || !IsVolumeValid() || (selectedZone.Standard == (int)StandardType.EUGMP_2022 && !IsLimitsValid()))
            {
                System.Windows.Forms.MessageBox.Show(
                    "Invalid entries, cannot save.",
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Check the zone name
            if (uxZone.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("The zone name is invalid.  Please select a different name.");
                uxZone.Focus();
                return;
            }

            // make sure the new name is unique
            string newZoneName = uxZone.Text.Trim();
            // A name is taken only by another zone of the same type, so monitoring and
            // classification zones may share names; the comparison uses the trimmed name.
            TrakProLiteClassLibrary.IZone existingZone = (TrakProLiteClassLibrary.IZone)instrument.Zones.Find(z => z.Name == newZoneName && z.ZoneType == selectedZone.Type && z.ZoneId != selectedZone.ZoneId);
            if (existingZone != null)
            {
                System.Windows.Forms.MessageBox.Show("The name selected is already defined on the instrument.  Please select a different name.");
                uxZone.Focus();
                return;
            }

            int minNumberOfLocations = 0;
            if (selectedStandard != null)
            {
                // Save is refused while fewer locations are listed than the standard requires.
                minNumberOfLocations = selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea;

                if (uxLocations.Items.Count < minNumberOfLocations)
                {
                    System.Windows.Forms.MessageBox.Show(
                        string.Format("Current number of locations is {0}.", Properties.Resources.T_insufficient),
                        Properties.Resources.save);
                    uxLocations.Focus();
                    return;
                }
            }

            // The flags are cleared before writing, which disables Save and enables Create and
            // Delete again.
            SetModified(false);

            bool typeChanged = false;
            // A type change is detected against the stored zone before it is replaced below.
            TrakProLiteClassLibrary.IZone zone = (TrakProLiteClassLibrary.IZone)instrument.Zones.Find(z => z.ZoneId == selectedZone.ZoneId);
            if (zone != null && selectedZone.Type != zone.Type) typeChanged = true;

            string detailString = string.Format(
                "Zone Modify: Zone {0} modified."
                , uxZone.Text);

            AuditLogManager.Instance.LogAction(this.loginManager.CurrentUser, detailString);

            // The zone is stored as a new object built from the working copy, at the position
            // given by its ZoneId.
            instrument.Zones[selectedZone.ZoneId] = new TrakProLiteClassLibrary.JsonZone((TrakProLiteClassLibrary.JsonZone)selectedZone);

            if (locationsCopy != null)
            {
                // Every valid copied location is written back by LocationId; unassigned ones, with
                // ZoneId -1, are stored with an empty name.
                foreach (ILocation lt in locationsCopy.GetValid())
                {
                    if (lt.ZoneId == -1) lt.Name = string.Empty;
                    instrument.Locations[lt.LocationId] = lt;
                }
            }

            // Text and Name both follow the zone name, keeping the node findable by key.
            selectedZoneNode.Text = selectedZone.Name;
            selectedZoneNode.Name = selectedZone.Name;

            if (typeChanged)
            {
                // Remove this node from the parent node and add it to the new parent node
                TreeNode tn = selectedZoneNode;
                TreeNode parentNode = uiManager.GetConfigZoneParentNode(treeView, deviceNode, false);
                TreeNode newParentNode = null;
                if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Monitor)
                {
                    newParentNode = uiManager.GetConfigMonitorNode(treeView, parentNode, true);
                }
                else
                {
                    newParentNode = uiManager.GetConfigClassifyNode(treeView, parentNode, true);
                }
                // The node is removed and then re-added under the Monitor node for a monitoring
                // zone, or the Classify node otherwise. It is reselected so the tree keeps
                // pointing at the saved zone.
                selectedZoneNode.Remove();
                newParentNode.Nodes.Add(tn);
                treeView.SelectedNode = tn;
                selectedZoneNode = tn;

                //if modifying a cleanroom zone to a maintenance zone then remove the locations from the workflow step if there is one
                if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Classify)
                {
                    // Locations are taken from locationsCopy by zone id. This assumes
                    // locationsCopy is set whenever the type changes to classification.
                    List<ILocation> zoneLocations = locationsCopy.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);
                    instrument.Workflows.RemoveLocations(zoneLocations);
                }
            }
            // The whole device configuration is saved, including this zone and its locations.
            mainPage.SaveCurrentConfigFile((TELDEVIA.JsonDevice)instrument);
        }

        private void comboBoxGas_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initializing || this.Closing) return;
            if (selectedZone == null) return;
            // The list index is cast straight to GasTypeEnum, so the list order must match the
            // enum.
            selectedZone.Recipe.GasType = (TELDEVIA.CC.Core.DataModels.Recipe.GasTypeEnum)comboBoxGas.SelectedIndex;
            SetModified(true);
        }
    }
}
