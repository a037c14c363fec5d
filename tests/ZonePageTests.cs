/*
 * Drives the zone configuration page inside the full main window, connected to the instrument that
 * InstrumentStandIn serves on loopback, and checks what the page shows and what reaches the
 * instrument, its configuration file, the tree and the audit log. The constructor connects, makes
 * sure a FactoryOperator user named zones exists, logs it in and adds the device to the main
 * window's tree. Select then moves the tree to a zone so the main window puts the zone page into
 * its page panel; tests must do this before C can find anything. Answering runs an action while
 * answering and collecting the message boxes it raises, and Reconnect reads the instrument's state
 * over a second, short-lived connection. Dispose closes the window, disconnects, stops the
 * instrument and deletes the configuration file that saving writes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TELDEVIA;
using TELDEVIA.CC.Core;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Communication;
using TPLSecureFormsApp;
using TrakProLiteClassLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The zone page in the main window on the instrument stand-in (stubs/Instrument, a copy of its
    /// device file on a free loopback port), driven through its controls as a user would.
    /// </summary>
    [Collection("UserDatabase")]
    public class ZonePageTests : IDisposable
    {
        /// <summary>
        /// Shared across the UserDatabase collection, so the user row the constructor adds stays
        /// for later tests.
        /// </summary>
        private readonly UserDatabaseFixture db;
        private readonly InstrumentStandIn instrument = new InstrumentStandIn();
        private readonly TELDEVIA_JSON_IPCommunication ip;
        private readonly JsonDevice device;
        private readonly MainFRM main;
        private readonly TreeView tree;
        /// <summary>
        /// Not readonly: Select, and one test directly, reset it to whichever page the main window
        /// is showing.
        /// </summary>
        private ZoneConfigurationPage page;

        public ZonePageTests(UserDatabaseFixture db)
        {
            this.db = db;
            ip = new TELDEVIA_JSON_IPCommunication { Port = instrument.Port };
            device = ip.Connect(IPAddress.Loopback, true, 5, true, 0);
            // A null permissions result is taken to mean the user is missing, so the row is added
            // and the table written only on the first run against the shared database.
            if (db.LoginMgr.GetPermissions("zones") == null)
            {
                db.LoginMgr.GetUsersTable().Rows.Add("zones", db.LoginMgr.HashPassword("pw"), true, "FactoryOperator", DateTime.Now, 30, false);
                db.LoginMgr.UpdateTable();
            }
            // Log entries are written under this name, which Actions filters on.
            db.LoginMgr.CurrentUser = "zones";
            main = new MainFRM(db.LoginMgr);
            main.Show();
            // The main window's own device tree is used, so selecting a node makes the main window
            // switch pages.
            tree = (TreeView)main.Controls.Find("uxDeviceTree", true)[0];
            new UIManager().AddDeviceNode(tree, device);
        }

        public void Dispose()
        {
            main.Dispose();
            ip.Disconnect(device);
            instrument.Dispose();
            // Saving writes serial number plus .tsicfg into the startup folder; the file is
            // removed so it does not carry into the next test.
            File.Delete(Path.Combine(Application.StartupPath, device.SerialNumber + ".tsicfg"));
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Pre-order walk: each node comes before its descendants, through every level of the
            // tree.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        /// <summary>Selects the zone's node in the tree; the main window shows the zone page.</summary>
        private void Select(string zone)
        {
            tree.SelectedNode = All(tree.Nodes).First(n => n.Text == zone && NodeType.Zone.Equals(n.Tag));
            // The zone page is taken as the first control in uxPagePanel; the cast fails if the
            // main window is showing anything else.
            page = (ZoneConfigurationPage)main.Controls.Find("uxPagePanel", true)[0].Controls[0];
        }

        private T C<T>(string name) where T : Control
        {
            // Searches only within the current page, so it must follow Select.
            return (T)page.Controls.Find(name, true)[0];
        }

        /// <summary>Runs the action answering every message box it shows; returns their texts.</summary>
        private static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            // Polls every 50 ms on the UI thread; a modal message box opened by the action runs
            // its own message loop, so the ticks still fire while the action is blocked.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Message boxes are matched by their type name, and each one's text is read
                    // from its private msgbox_text field.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        // Setting DialogResult on a modal form closes it and makes the call that
                        // showed it return this answer.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                // The using block disposes the timer as soon as the action returns, so boxes
                // opened later are not answered.
                action();
            }
            return texts;
        }

        private JsonDevice Reconnect()
        {
            // The read uses its own device object, separate from the one the page edits; it is
            // disconnected at once and the object is kept for the assertions.
            JsonDevice read = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
            ip.Disconnect(read);
            return read;
        }

        private List<string> Actions()
        {
            // Audit log actions for the zones user, in the order the query returns them.
            return db.Sql("SELECT Action FROM Logs WHERE Username = 'zones'").Select(r => (string)r[0]).ToList();
        }


        [Fact]
        public void AZoneIsCreatedSavedAndDeleted()
        {
            Select("Corridor");
            // Create starts a new zone named Zone03, and its node carries Door and Hatch, the
            // locations of Corridor.
            C<Button>("uxZoneCreate").PerformClick();
            Assert.Equal("Zone03", tree.SelectedNode.Text);
            Assert.Equal(new[] { "Door", "Hatch" }, tree.SelectedNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            C<TextBox>("uxZone").Text = "Annex";
            // Typing a threshold for channel 2 is expected to enable its at-rest alert; channel 2
            // is index 1 in the recipe's channels.
            C<TextBox>("uxAtRestAlertThreshold2").Text = "100";
            // No message box during Save means it went through without errors.
            Assert.Empty(Answering(DialogResult.OK, () => C<Button>("buttonSave").PerformClick()));
            Alarm alert = DeviceConfigurationFile.Deserialize(Path.Combine(Application.StartupPath, device.SerialNumber + ".tsicfg"))
                .NewConfiguration.Zones.Single(z => z.Name == "Annex").Recipe.Channels[1].LimitAtRestAlert;
            Assert.Equal(new object[] { true, 100u }, new object[] { alert.Enabled, alert.Threshold });

            // The instrument stores the zone as a monitor zone with both locations under its id,
            // and the tree node is renamed.
            JsonDevice read = Reconnect();
            IZone annex = (IZone)read.Zones.Find(z => z.Name == "Annex");
            Assert.Equal(TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Monitor, annex.Type);
            Assert.Equal(new[] { "Door", "Hatch" }, read.Locations.GetAllFromZone(annex.ZoneId).Select(l => l.Name));
            Assert.Equal("Annex", tree.SelectedNode.Text);

            // Delete asks for confirmation; Yes removes the zone, its locations and its tree node.
            Answering(DialogResult.Yes, () => C<Button>("uxZoneDelete").PerformClick());
            read = Reconnect();
            Assert.Equal(new[] { "Cleanroom A", "Corridor" }, read.Zones.GetValid().Select(z => z.Name));
            Assert.Empty(read.Locations.GetAllFromZone(annex.ZoneId));
            Assert.DoesNotContain(All(tree.Nodes), n => n.Text == "Annex");
            // Only the last three entries are compared, since the shared database can hold earlier
            // entries for this user.
            Assert.Equal(new[] { "Zone Modify: Zone Zone03 added.", "Zone Modify: Zone Annex modified.", "Zone Modify: Zone Annex deleted." },
                Actions().Skip(Actions().Count - 3));
        }

        [Fact]
        public void AddNewWithoutAZoneMakesOneWithTheInstrumentsChannels()
        {
            // A Monitor node is not a zone, so Create has no zone to start from.
            tree.SelectedNode = All(tree.Nodes).First(n => NodeType.Monitor.Equals(n.Tag));
            // Set directly because Select only accepts zone nodes.
            page = (ZoneConfigurationPage)main.Controls.Find("uxPagePanel", true)[0].Controls[0];
            C<Button>("uxZoneCreate").PerformClick();
            C<TextBox>("uxLocationEdit").Text = "Entry";
            C<Button>("uxLocationAdd").PerformClick();
            Assert.Empty(Answering(DialogResult.OK, () => C<Button>("buttonSave").PerformClick()));

            IZone zone = (IZone)Reconnect().Zones.Find(z => z.Name == "Zone03");
            // The new recipe takes the instrument's channel sizes for its first eight channels and
            // a single cycle.
            Assert.Equal(device.ChannelSizes, zone.Recipe.ChannelSizes.Take(8));
            Assert.Equal(1u, zone.Recipe.Cycles);
            Assert.Equal("Entry", Reconnect().Locations.GetAllFromZone(zone.ZoneId).Single().Name);
        }

        [Fact]
        public void AZoneMadeClassificationMovesToTheClassifyNodeOnSave()
        {
            Select("Corridor");
            // Switching to classification fills the standard box, starting at ISO 14644-1:2015.
            C<RadioButton>("radioButtonClassificationType").Checked = true;
            Assert.Equal("ISO 14644-1:2015", C<ComboBox>("uxStandard").Text);
            C<ComboBox>("uxAtRestClass").SelectedIndex = 3;
            // Auto tops the location list up to the count the chosen class requires before saving.
            C<Button>("uxLocationAuto").PerformClick();
            Assert.Empty(Answering(DialogResult.OK, () => C<Button>("buttonSave").PerformClick()));

            // Saving a classification zone moves its node under the Classify node, and the node
            // stays selected.
            Assert.Equal(new[] { "Corridor", TELDEVIAStrings.ClassifyNode }, new[] { tree.SelectedNode.Text, tree.SelectedNode.Parent.Text });
            // Corridor is the zone at index 1 on the instrument; its standard is stored as 1.
            IZone corridor = (IZone)Reconnect().Zones[1];
            Assert.Equal(TELDEVIA.CC.Core.Interfaces.ZoneType.ZoneType_Classify, corridor.Type);
            Assert.Equal(1, corridor.Standard);
            var saved = DeviceConfigurationFile.Deserialize(Path.Combine(Application.StartupPath, device.SerialNumber + ".tsicfg")).NewConfiguration.Zones[1];
            // Only the at-rest class was chosen, so the as-built and in-operation classes are
            // saved as 0.
            Assert.Equal(new int?[] { 0, 3, 0 }, new[] { saved.AsBuildClass, saved.AtRestClass, saved.OperationClass });
            // The file's recipe holds the times, channels and limits that the page shows.
            Assert.Equal(new[] { Time("AtRest"), Time("InOperation"), Time("AsBuilt") },
                new[] { RecipeStatus.AtRest, RecipeStatus.InOperation, RecipeStatus.AsBuilt }.Select(s => saved.Recipe.GetSampleTime(s).ToString()));
            // Checkbox i belongs to channel i, which is recipe index i - 1.
            Assert.Equal(Enumerable.Range(1, 8).Select(i => C<CheckBox>("uxChannelEnable" + i).Checked), saved.Recipe.Channels.Select(c => c.Enabled));
            Assert.Equal(device.ChannelSizes, saved.Recipe.Channels.Select(c => c.ChannelSize));
            // Channels 2 and 7 sit at recipe indices 1 and 6, the same channels whose text boxes
            // Limits reads.
            Assert.Equal(new[] { Limits("AtRest"), Limits("InOperation"), Limits("AsBuilt") },
                new Func<Channel, Alarm>[] { c => c.LimitAtRestAction, c => c.LimitInOperationAction, c => c.LimitAsBuiltAction }
                    .Select(limit => limit(saved.Recipe.Channels[1]).Threshold + "/" + limit(saved.Recipe.Channels[6]).Threshold));
        }

        [Theory]
        [InlineData(DialogResult.No, "Corridor")]
        [InlineData(DialogResult.Yes, "Cleanroom A")]
        public void LeavingAChangedZoneAsksFirst(DialogResult answer, string shown)
        {
            // The device node is selected first so the data grid is shown; with No the test
            // expects it to still hold five rows after disconnecting.
            tree.SelectedNode = tree.Nodes[0];
            var grid = (DataGridView)main.Controls.Find("uxDataGrid", true)[0];
            Select("Corridor");
            C<TextBox>("uxZone").Text = "Corridor 2";
            // Leaving the edited zone prompts once: No keeps Corridor selected, and Yes discards
            // the edit and moves on.
            Assert.Equal(new[] { "Changes have been made. Do you want to discard them?" }, Answering(answer, () => Select("Cleanroom A")));
            Assert.Equal(shown, tree.SelectedNode.Text);

            // Disconnect leaves the page the same way, to the data view without the instrument's records.
            C<TextBox>("uxZone").Text = "Changed";
            var menu = (MenuStrip)main.Controls.Find("uxMenuStrip", true)[0];
            // Disconnect gives the same single prompt; Yes removes the device node, empties the
            // grid and shows it, while No leaves the device, the grid and the page in place.
            Assert.Single(Answering(answer, () => menu.Items["disconnectMenuItem"].PerformClick()));
            Assert.Equal(answer == DialogResult.Yes ? 0 : 1, tree.Nodes.Count);
            Assert.Equal(answer == DialogResult.Yes ? 0 : 5, grid.Rows.Count);
            Assert.Equal(answer == DialogResult.Yes ? grid : page, main.Controls.Find("uxPagePanel", true)[0].Controls[0]);
        }

        [Fact]
        public void LocationsAreAddedAutoAddedToTheMinimumAndRemoved()
        {
            Select("Cleanroom A");
            var locations = C<ListBox>("uxLocations");
            C<TextBox>("uxLocationEdit").Text = "Door2";
            C<Button>("uxLocationAdd").PerformClick();
            // Loc1 is the first of Cleanroom A's three locations.
            locations.SelectedItem = "Loc1";
            C<Button>("uxLocationRemove").PerformClick();
            Assert.Equal(new[] { "Loc2", "Loc3", "Door2" }, locations.Items.Cast<string>());

            // Auto appends LocationNN names until the count reaches the six required; three remain
            // after the edits, so three are added.
            C<Button>("uxLocationAuto").PerformClick();
            Assert.Equal(new[] { "Loc2", "Loc3", "Door2", "Location01", "Location02", "Location03" }, locations.Items.Cast<string>());
            Assert.Equal("Current number of locations is sufficient at 6/6.", C<RichTextBox>("uxLocationsRequired").Text);
            // The zone's tree node mirrors the list in the same order.
            Assert.Equal(locations.Items.Cast<string>(), tree.SelectedNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Empty(Answering(DialogResult.OK, () => C<Button>("buttonSave").PerformClick()));

            // Both sides are sorted, so only the names are compared, not their order.
            Assert.Equal(locations.Items.Cast<string>().OrderBy(n => n), Reconnect().Locations.GetAllFromZone(0).Select(l => l.Name).OrderBy(n => n));
        }

        private string Time(string state)
        {
            // Formats the state's sample time as hh:mm:ss from its three NumericUpDowns, each
            // padded to two digits; 0, 24 and 23 give 00:24:23.
            return string.Join(":", new[] { "Hours", "Minutes", "Seconds" }.Select(u => C<NumericUpDown>("ux" + state + "SampleTime" + u).Value.ToString("00")));
        }

        private string Limits(string state)
        {
            // Action thresholds for channels 2 and 7 joined as ch2/ch7, the same form the theory
            // data uses.
            return C<TextBox>("uxClassify" + state + "ActionThreshold2").Text + "/" + C<TextBox>("uxClassify" + state + "ActionThreshold7").Text;
        }

        /// <summary>Limits at 0.5 and 5 µm (channels 2 and 7) and minimum sample times at 28.3 L/min.</summary>
        [Theory]
        [InlineData(1, 1, "3520/29", "352000/2900", "3520/20", "00:24:23", "00:35:21")]   // EU GMP 2008: at rest B, as built A (1 m³)
        [InlineData(3, 3, "3520000/29000", "0/0", "3520/20", "00:01:00", "00:35:21")]      // China GMP: D (no in-operation limits)
        [InlineData(0, 5, "352000/2930", "0/0", "352000/2930", "00:01:00", "00:01:00")]   // ISO 14644-1: class 7
        public void AStandardAndClassGiveTheirLimitsAndMinimumSampleTime(int standard, int atRestClass, string atRest, string inOperation, string asBuilt, string atRestTime, string asBuiltTime)
        {
            Select("Cleanroom A");
            // Standard and class are chosen by combo index; each data row's comment names the
            // standard and class those indices stand for.
            C<ComboBox>("uxStandard").SelectedIndex = standard;
            C<ComboBox>("uxAtRestClass").SelectedIndex = atRestClass;
            Assert.Equal(new[] { atRest, inOperation, asBuilt }, new[] { Limits("AtRest"), Limits("InOperation"), Limits("AsBuilt") });
            // As an example, 1 m³ at 28.3 L/min is 1000 / 28.3 = 35.34 min, or 35 min 20.1 s, and
            // the expected 00:35:21 takes that up to the next whole second.
            Assert.Equal(new[] { atRestTime, asBuiltTime }, new[] { Time("AtRest"), Time("AsBuilt") });
            Assert.Contains("At Rest sample time is sufficient at " + atRestTime, C<RichTextBox>("uxMinRequiredSampleTime").Text);
        }

        [Theory]
        [InlineData(false, "5000", "3700")]
        [InlineData(true, "50000", "39826")]
        [InlineData(false, "0", "1")]
        public void TheAreaIsKeptWithinItsLimits(bool squareFeet, string typed, string kept)
        {
            Select("Cleanroom A");
            C<RadioButton>(squareFeet ? "uxSqFt" : "uxSqMtr").Checked = true;
            C<TextBox>("uxArea").Text = typed;
            // The square-foot cap is the metre cap converted: 3700 m² × 10.7639 ≈ 39826.4 ft²,
            // kept as 39826; zero is raised to 1.
            Assert.Equal(kept, C<TextBox>("uxArea").Text);
        }

        [Theory]
        [InlineData("uxFt3", "1", "2.0000")]
        [InlineData("uxM3", "0.0283", "0.0566")]
        [InlineData("uxLiters", "28.3", "56.6000")]
        public void AVolumeBecomesASampleTimeAndBack(string unit, string volume, string twoMinutes)
        {
            Select("Corridor");
            C<RadioButton>(unit).PerformClick();
            // Each case types a volume of 28.3 L, one minute at 28.3 L/min; two minutes doubles
            // it, shown with four decimals.
            C<TextBox>("uxAtRestVolume").Text = volume;
            Assert.Equal("00:01:00", Time("AtRest"));
            C<NumericUpDown>("uxAtRestSampleTimeMinutes").Value = 2;
            Assert.Equal(twoMinutes, C<TextBox>("uxAtRestVolume").Text);
        }

        [Theory]
        [InlineData("10000")]   // 600000 s, past 99:59:59
        [InlineData("0")]
        public void ASampleTimeOutOfRangeIsRefused(string cubicFeet)
        {
            Select("Corridor");
            C<RadioButton>("uxFt3").PerformClick();
            // 10000 ft³ at 1 ft³ a minute is 10000 minutes, 600000 s, beyond 99:59:59 (359999 s);
            // 0 gives no time at all, and Save shows the range error and then refuses.
            C<TextBox>("uxAtRestVolume").Text = cubicFeet;
            Assert.Equal(new[] { "The volume is out of range.", "Invalid entries, cannot save." },
                Answering(DialogResult.OK, () => C<Button>("buttonSave").PerformClick()));
            // The instrument keeps Corridor's one-minute at-rest sample time.
            Assert.Equal(TimeSpan.FromMinutes(1), ((IZone)Reconnect().Zones[1]).Recipe.AtRestSampleTime);
        }

        [Fact]
        public void TheLastEnabledChannelCannotBeDisabled()
        {
            Select("Corridor");
            // Channels 1 to 7 are cleared, leaving channel 8 as the only enabled one.
            for (int i = 1; i < 8; i++)
            {
                C<CheckBox>("uxChannelEnable" + i).Checked = false;
            }
            // Clearing the last enabled channel shows a message, and the box ends up checked
            // again.
            Assert.Equal(new[] { "At least one channel must be enabled" }, Answering(DialogResult.OK, () => C<CheckBox>("uxChannelEnable8").Checked = false));
            Assert.True(C<CheckBox>("uxChannelEnable8").Checked);
        }
    }
}
