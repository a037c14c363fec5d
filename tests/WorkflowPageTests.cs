/*
 * Exercises the workflow configuration page against a live instrument that InstrumentStandIn
 * serves on loopback, with the page hosted on its own in a plain form rather than in the main
 * window. Each test gets a fresh instrument, connection, page and user name, built in the
 * constructor and released in Dispose. Tests act through the page's own list boxes, buttons and
 * in-place editor. They then compare the list view rows, the page's private working workflow read
 * by reflection, the connected device, a second read from the instrument, the audit log and the
 * saved configuration file.
 */
using System;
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
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.Communication;
using TPLSecureFormsApp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The workflow page on an instrument read from the instrument stand-in (stubs/Instrument, a
    /// process on a free loopback port with a copy of its device file), driven through its own
    /// controls and handlers.
    /// </summary>
    [Collection("UserDatabase")]
    public class WorkflowPageTests : IDisposable
    {
        /// <summary>
        /// Shared collection fixture that owns the user database; used here only to query the Logs
        /// table.
        /// </summary>
        private readonly UserDatabaseFixture f;
        // Its own serial number, so its configuration file is not another test's.
        private readonly InstrumentStandIn instrument = new InstrumentStandIn(json => json.Replace("CC-000123", "CC-WORKFLOW"));
        /// <summary>
        /// The same connection object serves the page's device in the constructor and the second
        /// read after Save.
        /// </summary>
        private readonly TELDEVIA_JSON_IPCommunication ip = new TELDEVIA_JSON_IPCommunication();
        /// <summary>
        /// Device as read when the test starts; the tests expect its workflow to stay as it was
        /// until Save.
        /// </summary>
        private readonly JsonDevice device;
        private readonly MainFRM main;
        private readonly Form host = new Form();
        private readonly WorkflowConfigurationPage page;
        /// <summary>
        /// A new Guid per test instance gives a user name no other run shares, so the log query in
        /// the save test sees only this test's entries.
        /// </summary>
        private readonly TELDEVIALoginManager loginMgr = new TELDEVIALoginManager { CurrentUser = "workflow-" + Guid.NewGuid() };

        public WorkflowPageTests(UserDatabaseFixture f)
        {
            this.f = f;
            // The port must be set before Connect, which reaches the instrument on loopback at
            // that port.
            ip.Port = instrument.Port;
            device = ip.Connect(IPAddress.Loopback, false, 0, true, 0);

            main = new MainFRM(loginMgr);
            var tree = new TreeView();
            var uiManager = new UIManager();
            TreeNode deviceNode = uiManager.AddDeviceNode(tree, device);
            page = new WorkflowConfigurationPage(main, tree, uiManager, loginMgr);
            host.Controls.Add(page);
            host.Show();
            // The page needs both the device node and that node's child tagged NodeType.Workflow;
            // First throws if UIManager added no such child.
            page.InitializePage(deviceNode, deviceNode.Nodes.Cast<TreeNode>().First(n => NodeType.Workflow.Equals(n.Tag)));
        }

        public void Dispose()
        {
            // Windows are disposed first, then the device is disconnected and the instrument
            // stopped, the reverse of the setup order.
            host.Dispose();
            main.Dispose();
            ip.Disconnect(device);
            instrument.Dispose();
        }

        /// <summary>
        /// Searches the page's whole control tree and takes the first control with that name; an
        /// unknown name throws an index exception.
        /// </summary>
        private T Get<T>(string name) where T : Control => (T)page.Controls.Find(name, true)[0];

        private ListView Elements => Get<ListView>("listViewWorkflowElements");

        /// <summary>
        /// Each row as its sub-item texts, in the order the assertions index them: zone, location,
        /// sample id.
        /// </summary>
        private string[][] Rows => Elements.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();

        /// <summary>
        /// Reads the page's private selectedWorkflow field, the workflow being edited; the tests
        /// show it can differ from the device's workflow until Save.
        /// </summary>
        private IWorkflow Edited => (IWorkflow)typeof(WorkflowConfigurationPage).GetField("selectedWorkflow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);

        /// <summary>Chooses the zone and the location, and presses Add; true when it answered with a message box (closed here).</summary>
        private bool Add(string zone, string location)
        {
            // FindStringExact returns -1 for an unknown name, and that index clears the selection
            // instead of failing.
            var zones = Get<ListBox>("uxZones");
            zones.SelectedIndex = zones.FindStringExact(zone);
            var locations = Get<ListBox>("uxLocations");
            locations.SelectedIndex = locations.FindStringExact(location);
            bool shown = false;
            // PerformClick runs the handler synchronously; if it shows a modal message box, that
            // box's message loop keeps this UI-thread timer ticking, so the tick can find and
            // close the box and let the click return.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Any visible open form other than the host and the main window is taken to be the
                // answer box.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != host && o != main && o.Visible);
                if (box == null) return;
                timer.Stop();
                shown = true;
                box.Close();
            };
            timer.Start();
            Get<Button>("uxWorkflowElementAdd").PerformClick();
            // When no box appears the click returns by itself and shown stays false; the timer is
            // disposed either way.
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void ChoosingAZoneListsItsLocationsAndAddAddsThePair()
        {
            // The instrument's workflow starts with four elements, and the zone list offers only
            // Corridor.
            Assert.Equal(4, Rows.Length);
            Assert.Equal(new[] { "Corridor" }, Get<ListBox>("uxZones").Items.Cast<IZone>().Select(z => z.Name));
            Get<ListBox>("uxZones").SelectedIndex = 0;
            Assert.Equal(new[] { "Door", "Hatch" }, Get<ListBox>("uxLocations").Items.Cast<ILocation>().Select(l => l.Name));

            // No message box means the pair was accepted.
            Assert.False(Add("Corridor", "Hatch"));

            Assert.Equal(new[] { "Corridor", "Hatch", "" }, Rows[4]);
            // Each item's Tag holds the index of its element in the edited workflow; here it leads
            // to the element for Hatch, location id 4.
            var added = Edited.WorkflowElements[(int)Elements.Items[4].Tag];
            Assert.Equal(4, added.LocationId);
            Assert.True(Get<Button>("buttonSave").Enabled);
            // The connected device still has four valid elements, because Add changes only the
            // edited workflow.
            Assert.Equal(4, device.Workflows[0].WorkflowElements.Count(e => e.IsValid));
        }

        [Fact]
        public void AddRefusesAPairAlreadyInTheWorkflow()
        {
            // Corridor with Door is already in the workflow, so the page answers with a message
            // and adds nothing.
            Assert.True(Add("Corridor", "Door"));
            Assert.Equal(4, Rows.Length);
            Assert.Equal(4, Edited.WorkflowElements.Count(e => e.IsValid));
        }

        [Fact]
        public void RemoveRemovesTheSelectedElement()
        {
            // Item 1 is Loc2, whose location id is 1.
            Elements.Items[1].Selected = true;
            Get<Button>("uxWorkflowElementRemove").PerformClick();

            Assert.Equal(new[] { "Loc1", "Loc3", "Door" }, Rows.Select(r => r[1]));
            // Only valid elements are counted, so the removed element's slot is left out and the
            // ids skip 1.
            Assert.Equal(new[] { 0, 2, 3 }, Edited.WorkflowElements.Where(e => e.IsValid).Select(e => e.LocationId));
        }

        [Fact]
        public void ReinitializeLoadsTheDevicesWorkflowAgain()
        {
            Elements.Items[1].Selected = true;
            Get<Button>("uxWorkflowElementRemove").PerformClick();

            // Reinitialize drops the unsaved removal and rebuilds the list and the zone choices
            // from the device.
            page.Reinitialize();

            Assert.Equal(new[] { "Loc1", "Loc2", "Loc3", "Door" }, Rows.Select(r => r[1]));
            Assert.Equal(new[] { "Corridor" }, Get<ListBox>("uxZones").Items.Cast<IZone>().Select(z => z.Name));
            Assert.True(Get<ListBox>("uxZones").Enabled);
        }

        [Fact]
        public void AnEditedSampleIdIsStoredInItsElement()
        {
            var list = (WorkflowElementListView)Elements;
            // BeginEdit opens an in-place TextBox over the row, the list's only TextBox child;
            // EndEdit(true) commits its text to the row and the edited element.
            list.BeginEdit(list.Items[2]);
            list.Controls.OfType<TextBox>().Single().Text = "B-7";
            list.EndEdit(true);

            Assert.Equal("B-7", Rows[2][2]);
            Assert.Equal("B-7", Edited.WorkflowElements[2].SampleId);
            Assert.Equal("A-3", device.Workflows[0].WorkflowElements[2].SampleId);
        }

        [Fact]
        public void SaveWritesTheWorkflowToTheInstrumentWithItsAuditEntry()
        {
            // Loc1 is removed, Hatch is added and the new last row gets sample id C-2, so Save has
            // a deletion, an addition and a modification to record.
            Elements.Items[0].Selected = true;
            Get<Button>("uxWorkflowElementRemove").PerformClick();
            Add("Corridor", "Hatch");
            var list = (WorkflowElementListView)Elements;
            list.BeginEdit(list.Items.Cast<ListViewItem>().Last());
            list.Controls.OfType<TextBox>().Single().Text = "C-2";
            list.EndEdit(true);

            Get<Button>("buttonSave").PerformClick();

            // A successful save turns the Save button off until the next change.
            Assert.False(Get<Button>("buttonSave").Enabled);
            Assert.Equal(new object[] { "Workflow Modify: Workflow deleted.", "Workflow Modify: Workflow added.", "Workflow Modify: Workflow modified." },
                f.Sql("SELECT Action FROM Logs WHERE Username = @p0", loginMgr.CurrentUser).Select(r => r[0]));
            // The freed first slot holds the added element.
            JsonDevice reread = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
            // A second connection reads what the instrument stored; each element's LocationId
            // indexes the reread device's Locations.
            Assert.Equal(new[] { "Hatch:C-2", "Loc2:A-2", "Loc3:A-3", "Door:C-1" },
                reread.Workflows[0].WorkflowElements.Where(e => e.IsValid).Select(e => reread.Locations[e.LocationId].Name + ":" + e.SampleId));
            ip.Disconnect(reread);
            // Save also writes a configuration file named after the serial number set in the field
            // initialiser, in the startup folder; it is deleted so it does not remain after the
            // test.
            string path = Path.Combine(Application.StartupPath, "CC-WORKFLOW" + DeviceConfigurationFile.ConfigFileExtension);
            Assert.Equal(new[] { "Hatch", "Loc2", "Loc3", "Door" }, DeviceConfigurationFile.Deserialize(path).NewConfiguration.Workflows.Select(w => w.Location));
            File.Delete(path);
        }
    }
}
