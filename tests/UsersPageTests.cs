/*
 * Drives the instrument users page of MainFRM through its controls and private handlers. A
 * JsonDevice is connected over loopback to the per-test instrument, and the admin is logged in
 * through the shared fixture. Tests select tree nodes, fill page controls and invoke the page's
 * click handlers by reflection, while Answer replies to their modal dialogs from a timer. Results
 * are checked in the device object, the tree, the Logs table, the saved device file and a fresh
 * connection from Reconnect. A second class checks that each role chosen in the combo links up and
 * down to the exact role instances registered in a UserAccountModule.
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
using TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles;
using TELDEVIA.Communication;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;
using TELDEVIA.Fusion.Security.Modules;
using TPLSecureFormsApp;
using Xunit;
using Res = TPLSecureFormsApp.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// The instrument users page in MainFRM, on an instrument stand-in (stubs/Instrument) started
    /// on a free loopback port with a copy of its device file; the modal windows are answered by a timer.
    /// </summary>
    [Collection("UserDatabase")]
    public class UsersPageTests : IDisposable
    {
        /// <summary>
        /// Fixture shared by the UserDatabase collection; its LoginMgr and Sql are used here.
        /// </summary>
        private readonly UserDatabaseFixture f;
        private readonly InstrumentStandIn instrument = new InstrumentStandIn();
        private readonly TELDEVIA_JSON_IPCommunication ip = new TELDEVIA_JSON_IPCommunication();
        private readonly MainFRM main;
        private readonly TreeView tree;
        /// <summary>
        /// Replaced by Reconnect, so Dispose disconnects the latest connection and deletes the file
        /// named after its serial number.
        /// </summary>
        private JsonDevice device;
        private TreeNode deviceNode;
        private InstrumentUserConfigurationPage page;

        public UsersPageTests(UserDatabaseFixture fixture)
        {
            f = fixture;
            ip.Port = instrument.Port;
            // Connects to the instrument's port; the tests then edit the users of this JsonDevice.
            device = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
            // MainFRM receives the login manager after this admin login.
            f.LoginMgr.LogIn(TELDEVIAStrings.TELDEVIAAdmin, "");
            main = new MainFRM(f.LoginMgr);
            main.Show();
            tree = (TreeView)main.Controls.Find("uxDeviceTree", true)[0];
        }

        public void Dispose()
        {
            Answer(main.Close);   // an unsaved edit is discarded
            ip.Disconnect(device);
            instrument.Dispose();
            File.Delete(Path.Combine(Application.StartupPath, device.SerialNumber + DeviceConfigurationFile.ConfigFileExtension));
        }

        /// <summary>Shows the instrument in the tree, selects the user (or the Users node) and returns the page.</summary>
        private void Select(string user)
        {
            if (deviceNode == null)
            {
                // The device node is added once per test and kept, so later calls reuse it.
                deviceNode = new UIManager().AddDeviceNode(tree, device);
            }
            TreeNode users = deviceNode.Nodes.Cast<TreeNode>().First(n => NodeType.Users.Equals(n.Tag));
            // Selecting a node makes MainFRM show the users page, which is then found by its
            // control name. Each First call throws if the Users node or the named user is absent.
            tree.SelectedNode = user == null ? users : users.Nodes.Cast<TreeNode>().First(n => n.Text == user);
            page = (InstrumentUserConfigurationPage)main.Controls.Find("InstrumentUserConfigurationPage", true)[0];
        }

        private T Control<T>(string name) where T : Control => (T)page.Controls.Find(name, true)[0];

        /// <summary>
        /// Calls a private handler by name with a null sender and empty event args, inside Answer
        /// so that its dialogs are answered.
        /// </summary>
        private List<string> Click(string handler, params string[] import) => Answer(() =>
            typeof(InstrumentUserConfigurationPage).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty }), import);

        /// <summary>
        /// Runs the action; each modal window is answered: the import dialog with the names
        /// checked and OK, a message box with Yes. Returns the message boxes' texts.
        /// </summary>
        private List<string> Answer(Action action, params string[] import)
        {
            var messages = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // The WinForms timer ticks on the UI thread, so it runs inside a modal dialog's
            // message loop while the action is blocked there. The open forms are copied first
            // because setting DialogResult closes a form and changes OpenForms.
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    if (form is ImportUserFromTPLSDialog)
                    {
                        var list = (CheckedListBox)form.Controls["uxUsers"];
                        foreach (string name in import)
                            list.SetItemChecked(list.Items.IndexOf(name), true);
                        form.DialogResult = DialogResult.OK;
                        continue;
                    }
                    // Message boxes are read through their private msgbox_text field; answering
                    // Yes confirms any discard or delete prompt.
                    messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally so no later dialog is answered by this timer, even when the
                // action throws.
                timer.Stop();
            }
            return messages;
        }

        /// <summary>
        /// Reading back through a new connection proves a change reached the instrument, not only
        /// the local object.
        /// </summary>
        private JsonDevice Reconnect()
        {
            ip.Disconnect(device);
            return device = ip.Connect(IPAddress.Loopback, false, 0, true, 0);
        }

        /// <summary>
        /// True when the Logs table has any row whose Action equals the text exactly.
        /// </summary>
        private bool Logged(string action) => f.Sql("SELECT 1 FROM Logs WHERE Action = @p0", action).Any();

        [Fact]
        public void AddNamesTheNextFreeUserAndStopsAtTheMaximum()
        {
            // Renaming the third user takes the name User04, so the added user must become User05.
            device.Users[2].Name = "User04";
            Select(null);

            Assert.Empty(Click("buttonAddUser_Click"));
            Assert.Equal("User05", device.Users[3].Name);
            Assert.Equal("User05", tree.SelectedNode.Text);
            Assert.True(Logged("User Modify: User User05 account added."));

            device.Users.MaxUsers = 4;
            Assert.Equal(2, Click("buttonAddUser_Click").Count);   // discard the pending edit; device full
            // Nothing is added once MaxUsers is reached.
            Assert.Equal(4, device.Users.Count);
        }

        /// <summary>
        /// The refusal column names a Resources property whose text must be the only message; null
        /// means the entry is valid and saved.
        /// </summary>
        [Theory]
        [InlineData("", "secret1", "secret1", "usernameEmpty")]
        [InlineData("Admin", "secret1", "secret1", "userExists")]
        [InlineData("Tech2", "abc12", "abc12", "T_Password_must_be_at_least")]
        [InlineData("Tech2", "secret1", "secret2", "passwordMismatch")]
        [InlineData("Tech2", "secret1", "secret1", null)]
        public void SaveRefusesBadEntriesAndStoresAGoodOne(string name, string password, string confirm, string refusal)
        {
            Select("Tech1");
            Control<TextBox>("uxUserName").Text = name;
            Control<TextBox>("uxPassword").Text = password;
            Control<TextBox>("uxConfirmPassword").Text = confirm;
            Control<ComboBox>("comboBoxRoles").SelectedItem = "Admin";

            List<string> messages = Click("buttonSave_Click");

            if (refusal != null)
            {
                // Generated resource properties are internal, hence the NonPublic static lookup.
                Assert.Equal(new[] { (string)typeof(Res).GetProperty(refusal, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) }, messages);
                // A refused save leaves the second user's name and password unchanged.
                Assert.Equal(new[] { "Tech1", "tech123" }, new[] { device.Users[1].Name, device.Users[1].Password });
                return;
            }
            Assert.Empty(messages);
            Assert.Equal("Tech2", tree.SelectedNode.Text);
            Assert.True(Logged("User Modify: User Tech2 account modified."));
            // The saved device file in the startup folder must also hold the new name.
            Assert.Contains("Tech2", DeviceConfigurationFile.Deserialize(Path.Combine(Application.StartupPath, device.SerialNumber + DeviceConfigurationFile.ConfigFileExtension)).NewConfiguration.Users.Select(u => u.Name));
            UserAccount saved = Reconnect().Users[1];
            Assert.Equal(new object[] { "Tech2", "secret1", "Admin" }, new object[] { saved.Name, saved.Password, saved.Roles[0].Name.TextKey });
        }

        [Fact]
        public void DeleteRemovesTheUserFromTheInstrumentAndTheTree()
        {
            Select("Operator1");

            Assert.Single(Click("buttonDeleteUser_Click"));   // the confirmation

            // Find returns -1 for a name no longer on the device.
            Assert.Equal(-1, device.Users.Find("Operator1"));
            Assert.DoesNotContain("Operator1", deviceNode.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));
            Assert.True(Logged("User Modify: User Operator1 account deleted."));
            Assert.Equal(new[] { "Admin", "Tech1" }, Reconnect().Users.Select(u => u.Name));
        }

        [Fact]
        public void ImportSkipsUsersAlreadyOnTheInstrumentAndAddsTheOthers()
        {
            // Renaming the second user to engineer makes that import collide with an existing
            // user.
            device.Users[1].Name = "engineer";
            Select(null);

            // Only the collision raises a message; the other checked name, disabled, is imported.
            Assert.Equal(new[] { Res.userExists }, Click("buttonImportTPLSUsers_Click", "engineer", "disabled"));

            Assert.Equal("disabled", tree.SelectedNode.Text);
            Assert.True(Logged("User Modify: User disabled account added."));
            UserAccount added = Reconnect().Users.Single(u => u.Name == "disabled");
            // The imported account keeps its password, role and Hidden flag, and the user count
            // rises from three to four.
            Assert.Equal(new object[] { 4, "pw", "Technician", true }, new object[] { device.Users.Count, added.Password, added.Roles[0].Name.TextKey, added.Hidden });
        }
    }

    /// <summary>The role combo's roles move up and down to the roles registered at the start.</summary>
    [Collection("Engine")]
    public class UsersPageRoleTests : IDisposable
    {
        private readonly UserAccountModule module = new UserAccountModule(Path.GetTempPath(), new CCAdminRole());

        public UsersPageRoleTests()
        {
            FusionEngineReset.Clear();
            // The same OperatorRole instance is passed to TechnicianRole and also registered, so
            // the Technician downgrade and the registered Operator are one object.
            OperatorRole operatorRole = new OperatorRole();
            module.AddRole(new TechnicianRole(operatorRole));
            module.AddRole(operatorRole);
            DualThreadEngine.AddModule(module);
        }

        public void Dispose()
        {
            FusionEngineReset.Clear();
        }

        [Theory]
        [InlineData("Admin", null, "Technician")]
        [InlineData("Technician", "Admin", "Operator")]
        [InlineData("Operator", "Technician", null)]
        public void EachRoleUpgradesAndDowngradesToTheRegisteredRole(string item, string up, string down)
        {
            var tree = new TreeView();
            JsonDevice device = new JsonDevice { Name = "Counter" };
            // The user starts with its own new OperatorRole, not the registered instance.
            device.Users.Add(new UserAccount { Name = "Tech1", Roles = new List<UserRole> { new OperatorRole() } });
            UIManager ui = new UIManager();
            TreeNode deviceNode = ui.AddDeviceNode(tree, device);
            var page = new InstrumentUserConfigurationPage(null, tree, ui, null);
            page.InitializePage(deviceNode, ui.GetUserNode(deviceNode, "Tech1", false));

            ((ComboBox)page.Controls.Find("comboBoxRoles", true)[0]).SelectedItem = item;

            // selectedUser is private, so it is read by reflection to see the role the combo set.
            var user = (UserAccount)typeof(InstrumentUserConfigurationPage).GetField("selectedUser", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
            UserRole role = user.Roles.Single();
            Assert.Equal(item, role.Name.TextKey);
            // Assert.Same checks identity: the linked roles must be the instances in module.Roles.
            // Admin has no upgrade and Operator no downgrade.
            Assert.Same(up == null ? null : module.Roles.Single(r => r.Name.TextKey == up), (role as IUpgradable)?.UpgradedRole());
            Assert.Same(down == null ? null : module.Roles.Single(r => r.Name.TextKey == down), (role as IDowngradable)?.DowngradedRole());
        }
    }
}
