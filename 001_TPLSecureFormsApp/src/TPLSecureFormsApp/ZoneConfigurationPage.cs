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
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.JSONEnums;
using TELDEVIA;
using TELDEVIA.Communication;
using TPLSecureFormsApp.Properties;
using TELDEVIA.Fusion.Core;
using System.ComponentModel;
using TPLSecureFormsApp.Utilities;

namespace TPLSecureFormsApp
{
    using TRAKPRO_ZONE = JsonZone;
    using TRAKPRO_RECIPE = JsonRecipe;

    public partial class ZoneConfigurationPage : UserControl
    {
        #region Private Members

        private IInstrument instrument;
        private TELDEVIA_JSON_IPCommunication ipCommunication;
        private TreeNode deviceNode;
        private TrakProLiteClassLibrary.IZone selectedZone;
        private LocationList locationsCopy = new LocationList();
        private bool selectedZoneIsLocked;
        private TreeView treeView;
        private UIManager uiManager;
        private TELDEVIALoginManager loginManager;
        private TreeNode selectedZoneNode;
        private StandardsReportConfiguration selectedStandard = null;
        private int selectedStandardIndex = -1;
        private MainFRM mainPage = null;

        private bool initializing = true;

        private const string TIME_FORMAT = "00";
        private const string VOLUME_FORMAT = "0.###";
        public bool Closing = false;


        /// <summary>
        /// The two area limits match each other in size: 3700 square metres is about 39826 square
        /// feet.
        /// </summary>
        readonly int meters_sq_limit = 3700;
        readonly int feet_sq_limit = 39826;

        private StandardsReportConfiguration[] standardsReports;

        private UserPermissions userPermissions = new UserPermissions();

        /// <summary>
        /// 359999 seconds is 99:59:59, the most the two-digit hour, minute and second fields can
        /// show.
        /// </summary>
        private const int MaxRunTime = 359999;
        private TimeSpan asBuiltSampleTime;
        private TimeSpan atRestSampleTime;
        private TimeSpan inOperationSampleTime;

        public event StatusBarUpdater UpdateStatusBar;

        //Constructor 
        public ZoneConfigurationPage(MainFRM parent, TreeView treeView, UIManager uiMgr, TELDEVIALoginManager loginMgr)
        {
            InitializeComponent();
            this.treeView = treeView;
            mainPage = parent;
            uiManager = uiMgr;
            loginManager = loginMgr;
            InitializeControls();
        }

        #endregion

        #region Designer Controls

        private IContainer components;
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

        public UserPermissions UserPermissions
        {
            set { userPermissions = value; }
            get { return userPermissions; }
        }

        /// <summary>
        /// Pairs of concentration limits; only the first pair is applied to the standards on this
        /// page.
        /// </summary>
        private decimal[][] UserDefinedLimits = new decimal[][] {
            new decimal[] { new decimal(3520), new decimal(20) },
            new decimal[] { new decimal(3520), new decimal(29) },
            new decimal[] { new decimal(0), new decimal(0) },
            new decimal[] { new decimal(3520000), new decimal(29300) }
        };

        public void InitializePage(TreeNode deviceNode, TreeNode selectedNode, TELDEVIA_JSON_IPCommunication ip)
        {
            // State is cleared first so an early return below leaves no fields from the previously
            // shown device or zone.
            instrument = null;
            selectedZone = null;
            selectedZoneNode = null;
            uxDeviceName.Text = string.Empty;
            InitializeControls();
            EnableControls(false);

            // With no device node every control stays disabled.
            if (deviceNode == null) return;

            selectedZoneNode = selectedNode;
            instrument = (IInstrument)deviceNode.Tag;
            this.deviceNode = deviceNode;
            ipCommunication = ip;

            // A device without zones gets an empty, disabled page and no device name.
            if (instrument == null || !instrument.HasZones) return;

            uxDeviceName.Text = instrument.Name;

            // Initialize standards
            ISO146441_2015_ReportConfiguration newConfig = ISO146441_2015_ReportConfiguration.Copy;
            // Channel sizes are divided by 1000 to get the smallest size in the unit the standard
            // uses; sizes the instrument cannot measure are trimmed from the ISO configuration
            // only.
            decimal minimumSize = (decimal)(instrument.ChannelSizes[0] / 1000.0);
            newConfig.TrimInvalid(minimumSize);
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
                    // Every standard starts with the first user-defined limit pair; each entry of
                    // UserDefinedLimits is a pair of decimals.
                    standardsReports[index].UserConcentrationLimits = UserDefinedLimits[0];
                }
            }

            string zoneName = string.Empty;
            ZoneType zoneType = ZoneType.Monitoring;

            if (selectedNode != null &&
                selectedNode.Tag != null &&
                selectedNode.Tag.GetType() == typeof(NodeType) &&
                (NodeType)selectedNode.Tag == NodeType.Zone)
            {
                zoneName = selectedNode.Text;
                // The zone type is taken from the parent tree node text, so a zone node must
                // always have a parent.
                if (selectedNode.Parent.Text == TELDEVIAStrings.ClassifyNode)
                {
                    zoneType = ZoneType.Classify;
                }
            }

            // Set again because the earlier InitializeControls call and the early returns above
            // leave it unchanged; it stays true until the whole load finishes so change handlers
            // can tell a load from a user edit.
            initializing = true;
            uxZone.MaxLength = instrument.RecipeLabelLength;
            uxLocationEdit.MaxLength = instrument.RecipeLabelLength;
            InitializeControls();

            TRAKPRO_ZONE foundZone = default(TRAKPRO_ZONE);

            if (!string.IsNullOrEmpty(zoneName))
            {
                // Zones are matched by both name and type, so a monitoring and a classification
                // zone may share a name.
                foundZone = (TRAKPRO_ZONE)instrument.Zones.Find(z => z.Name.Equals(zoneName) &&
                    z.Type.Equals(zoneType));
            }
            if (foundZone == null)
            {
                EnableZoneActions(!instrument.Locked, false, false);
            }
            else
            {
                SuspendLayout();
                // Edits go to a copy of the found zone; the instrument's zone list is left as is
                // until saved.
                selectedZone = new TRAKPRO_ZONE(foundZone);
                SetModified(false);

                // The location copy must exist before ZoneLocked and UpdateLocationsControls,
                // which both read it.
                CreateLocationsCopy();

                selectedZoneIsLocked = ZoneLocked();
                selectedStandardIndex = -1;
                uxZone.Text = zoneName;
                if (selectedZone.Type == ZoneType.Monitoring)
                    radioButtonMonitoringType.Checked = true;
                else
                    radioButtonClassificationType.Checked = true;
                UpdateZoneType();
                if (selectedZone.Type == ZoneType.Monitoring)
                {
                    // Set the report to manual and set the setting to that of the current class of the zone.
                    selectedStandard = ManualReportConfiguration.Instance;
                    selectedStandard.ClassLevelIndex = selectedZone.ZoneClass;
                    selectedStandard.RoomStatusIndex = RecipeStatus.AsBuilt;
                    uxStandard.SelectedIndex = -1;
                    selectedStandardIndex = uxStandard.SelectedIndex;
                }
                else
                {
                    // Standard is stored 1-based on the zone while standardsReports is 0-based; a
                    // value of 0 or above 4 would index out of range here.
                    selectedStandard = standardsReports[selectedZone.Standard - 1];
                    // The standard is set to the highest of the three room-state classes so its
                    // tables cover every class the zone uses.
                    ushort maxClassLevel = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
                    selectedStandard.ClassLevelIndex = maxClassLevel;
                    selectedStandard.RoomStatusIndex = RecipeStatus.AsBuilt;
                    // IndexOf finds the entry because uxStandard holds the very objects in
                    // standardsReports, not copies.
                    uxStandard.SelectedIndex = uxStandard.Items.IndexOf(selectedStandard);
                    selectedStandardIndex = uxStandard.SelectedIndex;
                }
                UpdateClassLevelControl();
                UpdateRecipeControls();
                UpdateMinSampleTime();
                UpdateStandardCutPointsSpecified();

                UpdateAreaControl();
                UpdateLocationsControls();

                // Editing needs an unlocked instrument, the factory operator role and no locked
                // location in the zone.
                EnableControls(!instrument.Locked && userPermissions.Allow(UserRole.FactoryOperator) && !selectedZoneIsLocked);
                EnableZoneActions(!instrument.Locked, !selectedZoneIsLocked && !instrument.Locked, false);

                // v1.4 - change to ft3 for units of that class
                if (selectedZone.Recipe.VolumeDisplayUnit == VolumeType.m3)
                {
                    // Standards 1 to 4 are the four in standardsReports; m3 is switched to cubic
                    // feet for any of them. This runs after the recipe controls are filled, so
                    // those controls show the value from before the switch.
                    if ((selectedZone.Standard == 1) || (selectedZone.Standard == 2) || (selectedZone.Standard == 3) || (selectedZone.Standard == 4))
                    {
                        selectedZone.Recipe.VolumeDisplayUnit = VolumeType.cf;
                    }
                }
                ResumeLayout();
            }
            // Also reached when no zone was found, so handlers run normally after an empty page.
            initializing = false;
        }

        public void Reinitialize()
        {
            InitializePage(deviceNode, selectedZoneNode, ipCommunication);
        }

        #endregion

        #region Private Methods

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
            uxSqMtr.Checked = true;
            uxLocations.Items.Clear();
            uxLocations.SelectedIndex = -1;
            uxLocationEdit.Clear();
            uxLocationsRequired.Text = string.Empty;
            uxMinRequiredSampleTime.Text = string.Empty;
            InitializeRecipeControls();
            EnableRecipeControls(false);

            // the classify limits panel shares the monitor limits panel's place
            panelClassifyLimits.Location = panelMonitorLimits.Location;
            panelClassifyLimits.Size = panelMonitorLimits.Size;
            labelThresholdUnitCountsPerM3.Left = uxUnits.Left;
            ResumeLayout();
        }

        private void EnableControls(bool enabled)
        {
            // Only the page's direct child controls are switched; nested controls follow their
            // container's enabled state.
            foreach (Control control in Controls)
            {
                control.Enabled = enabled;
            }
        }

        private void EnableZoneActions(bool allowCreate, bool allowDelete, bool allowSave)
        {
            // Each action also needs the factory operator role, whatever the caller passes.
            uxZoneCreate.Enabled = allowCreate && userPermissions.Allow(UserRole.FactoryOperator);
            uxZoneDelete.Enabled = allowDelete && userPermissions.Allow(UserRole.FactoryOperator);
            buttonSave.Enabled = allowSave && userPermissions.Allow(UserRole.FactoryOperator);
        }

        private bool ZoneLocked()
        {
            // A zone counts as locked if any one of its locations is locked; a zone with no
            // locations is never locked.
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

        private void CreateLocationsCopy()
        {
            locationsCopy.Clear();
            // Every instrument location is cast to ModbusMap2Location; any other ILocation type
            // would throw here.
            foreach (ModbusMap2Location original in instrument.Locations)
            {
                locationsCopy.Add(new ModbusMap2Location(original));
            }
        }

        private void UpdateClassLevelControl()
        {
            // Handlers are detached while the lists are refilled so clearing and setting indexes
            // does not run the edit logic or mark the zone changed.
            this.uxAsBuiltClass.SelectedIndexChanged -= new System.EventHandler(this.uxAsBuiltClass_SelectedIndexChanged);
            this.uxAtRestClass.SelectedIndexChanged -= new System.EventHandler(this.uxAtRestClass_SelectedIndexChanged);
            this.uxInOperationClass.SelectedIndexChanged -= new System.EventHandler(this.uxInOperationClass_SelectedIndexChanged);
            // TPL-838 Changing Classification on Zone page for unclassified (M) zone results in discrepancy with displayed results on Graph Screen
            uxAsBuiltClass.Items.Clear();
            uxAtRestClass.Items.Clear();
            uxInOperationClass.Items.Clear();

            // With no standard the lists are left empty and the handlers stay detached.
            if (selectedStandard == null) return;
            uxAsBuiltClass.SuspendLayout();
            uxAtRestClass.SuspendLayout();
            uxInOperationClass.SuspendLayout();
            List<string> classLevels = selectedStandard.ClassLevelStrings;
            foreach (string classLevel in classLevels)
            {
                uxAsBuiltClass.Items.Add(classLevel);
                uxAtRestClass.Items.Add(classLevel);
                uxInOperationClass.Items.Add(classLevel);
            }
            // The zone's class numbers are used as list indexes, so each must be below the number
            // of class strings, or setting SelectedIndex throws.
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

        private void UpdateAreaControl()
        {
            if (selectedStandard == null || selectedZone == null) return;
            uxArea.Text = selectedZone.Area.ToString();
            // Any area unit other than feet or metres leaves both radio buttons unchecked and the
            // area goes to the metres setter.
            uxSqFt.Checked = (selectedZone.AreaUnits == (byte)AreaType.Feet);
            uxSqMtr.Checked = (selectedZone.AreaUnits == (byte)AreaType.Metres);
            if (uxSqFt.Checked)
            {
                selectedStandard.RoomAreaSquareFeet = selectedZone.Area;
            }
            else
            {
                selectedStandard.RoomAreaSquareMetres = selectedZone.Area;
            }
        }

        private void UpdateLargestParticleSizeControl(bool classLevelChanged)
        {
            if (selectedZone == null || selectedStandard == null)
            {
                return;
            }
            // The largest particle is only set when the required size index is within the channel
            // list; otherwise the zone keeps its old value.
            if (selectedStandard.CurrentChannelSizes != null &&
                selectedStandard.MaximumRequiredParticleSizeIndexesForClass < selectedStandard.CurrentChannelSizes.Length)
            {
                selectedZone.LargestParticle = selectedStandard.CurrentChannelSizes[selectedStandard.MaximumRequiredParticleSizeIndexesForClass];
            }
        }

        #region Take1 - Reqs.Locations.Sampling, v1.3


        private void UpdateLocationsRequired()
        {
            int minimumLocations = 0;
            if (selectedStandard != null)
            {
                // The minimum comes from the standard, which has already been given the room area
                // by UpdateAreaControl, so area changes must be pushed to the standard before this
                // runs.
                minimumLocations = selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea;

                StringBuilder sb = new StringBuilder();
                // Example: 3 locations listed with a minimum of 5 gives "Current number of
                // locations is insufficient at 3/5."; 5 or more reads sufficient.
                sb.AppendFormat("Current number of locations is {0} at {1}/{2}.",
                    uxLocations.Items.Count < minimumLocations ? Resources.T_insufficient : Resources.T_sufficient,
                    uxLocations.Items.Count, minimumLocations);
                uxLocationsRequired.Text = sb.ToString();
                // highlight the word insufficient if necessary
                int p_insufficient = uxLocationsRequired.Find(Resources.T_insufficient);
                // Find returns -1 when the word is absent; a match at index 0 is never
                // highlighted, but the formatted sentence always begins with fixed text, so the
                // word cannot start at 0.
                if (p_insufficient > 0)
                {
                    Font normalFont = uxLocationsRequired.Font;
                    // A new bold Font is built from the box's current font on every call that
                    // finds the word; only the selected range takes it, the rest keeps the normal
                    // font.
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


        private void UpdateLocationsControls()
        {
            uxLocations.SuspendLayout();
            uxLocations.Items.Clear();
            // Only locations whose ZoneId matches are shown, and invalid ones are skipped, so the
            // count checked against the minimum excludes them.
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
                uxLocations.SelectedIndex = 0;
            }
            uxLocations.ResumeLayout();
            uxLocationEdit.Text = string.Empty;
            // Called directly with null event args so the edit box and buttons match the first
            // location, or none when the list is empty.
            uxLocations_SelectedIndexChanged(this, null);

            UpdateLocationsRequired();
        }

        #endregion

    }
}
