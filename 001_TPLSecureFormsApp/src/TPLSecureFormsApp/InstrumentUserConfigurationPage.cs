using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using TrakProLiteClassLibrary;
using TELDEVIA.Fusion.Security.Accounts;

namespace TPLSecureFormsApp
{
    public partial class InstrumentUserConfigurationPage : UserControl
    {
        private static int minPasswordChars = 6;

        /// <summary>
        /// Gets user authority of the currently logged in user.
        /// </summary>
        public TELDEVIA.Globals.UserPermissions UserPermissions { get; set; } = new TELDEVIA.Globals.UserPermissions();

        /// <summary>
        /// Pointer to the currently selected device.
        /// </summary>
        private IInstrument instrument;

        private TELDEVIALoginManager loginManager;
        private bool initializing;
        private MainFRM mainPage;

        /// <summary>
        /// Pointer to the currently selected user.
        /// </summary>
        private UserAccount selectedUser;

        /// <summary>
        /// Index of the currently selected user.
        /// </summary>
        private int selectedUserIndex;

        private bool modified;
        private TreeView treeView;
        private TreeNode deviceNode;
        private TreeNode selectedUserNode;
        private UIManager uiManager;

        // Indicates that the container is closing.
        public bool Closing;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="tView"></param>
        /// <param name="uiMgr"></param>
        /// <param name="lMgr"></param>
        public InstrumentUserConfigurationPage(MainFRM parent, TreeView tView, UIManager uiMgr, TELDEVIALoginManager lMgr)
        {
            InitializeComponent();
            loginManager = lMgr;
            mainPage = parent;
            initializing = false;
            treeView = tView;
            uiManager = uiMgr;

            // These strings must match the cases in comboBoxRoles_SelectedIndexChanged and the
            // "Operator" default in InitializeControls.
            this.comboBoxRoles.Items.Add("Admin");
            this.comboBoxRoles.Items.Add("Operator");
            this.comboBoxRoles.Items.Add("Technician");

            InitializeControls();
        }

        /// <summary>
        /// public function to initialize the user page
        /// </summary>
        /// <param name="deviceNode"></param>
        public void InitializePage(TreeNode deviceNode, TreeNode selectedNode)
        {
            instrument = null;
            selectedUser = null;
            selectedUserNode = null;
            uxDeviceName.Text = string.Empty;
            InitializeControls();
            EnableControls(false);

            if (deviceNode == null)
            {
                return;
            }

            selectedUserNode = selectedNode;
            // The device node's Tag must be an IInstrument, or this cast throws.
            instrument = (IInstrument)deviceNode.Tag;
            this.deviceNode = deviceNode;
            uxDeviceName.Text = instrument.Name;

            selectedUserIndex = -1;
            string userName = string.Empty;

            // User nodes are recognised by a Tag holding TELDEVIA.NodeType.User. The account is then
            // looked up by the node's text, so the node text must stay equal to the account name.
            if (selectedNode != null && selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(TELDEVIA.NodeType) && (TELDEVIA.NodeType)selectedNode.Tag == TELDEVIA.NodeType.User)
            {
                userName = selectedNode.Text;
                UserAccount user = instrument.Users.Find(u => u.Name.Equals(userName));
                if (user != null)
                {
                    // The page edits this separate UserAccount, not the stored entry, and writes
                    // it back only in buttonSave_Click. The role handler gives it a new Roles list
                    // instead of changing the shared one, so the stored account keeps its roles
                    // until Save.
                    selectedUser = new UserAccount();
                    selectedUser.Name = user.Name;
                    selectedUser.Password = user.Password;
                    selectedUser.Roles = user.Roles;
                    selectedUser.Hidden = user.Hidden;
                    selectedUser.IsForcePasswordChangeNeeded = user.IsForcePasswordChangeNeeded;
                    selectedUser.GlobalId = user.GlobalId;
                    selectedUser.PasswordChangeDate = user.PasswordChangeDate;
                    // buttonSave_Click uses this index both to find the stored entry to overwrite
                    // and to let the edited name match the user's own entry. It stays -1 when no
                    // account matches the node text.
                    selectedUserIndex = instrument.Users.IndexOf(user);
                }
                SetModified(false);
            }

            if (selectedUser == null)
            {
                enableUserProfile(false);
                EnableActions(true, false, false, true);
                return;
            }

            // While this flag is set, the TextChanged, CheckedChanged and role handlers return
            // early. Filling the fields below therefore does not mark the user as modified or
            // overwrite selectedUser.
            initializing = true;

            uxUserName.Text = selectedUser.Name;
            uxPassword.Text = selectedUser.Password;
            uxConfirmPassword.Text = selectedUser.Password;

            if (selectedUser.Roles.Count > 0)
            {
                // SelectedItem only takes effect when the role's ToString() equals one of the
                // combo strings added in the constructor. Otherwise the combo keeps its previous
                // selection.
                this.comboBoxRoles.SelectedItem = selectedUser.Roles[0].ToString();
            }
            uxAccountEnabled.Checked = !selectedUser.Hidden;

            EnableControls(UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin));
            enableUserProfile(UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin));
            EnableActions(true, true, false, true);

            initializing = false;
            Refresh();
        }

        /// <summary>
        /// Public function to un-initialize the user page.
        /// </summary>
        public void UninitializePage()
        {
            return;
        }

        /// <summary>
        /// Local function to initializes the form controls
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();
            uxUserName.Text = string.Empty;
            uxPassword.Text = string.Empty;
            uxConfirmPassword.Text = string.Empty;
            comboBoxRoles.SelectedItem = "Operator";
            uxAccountEnabled.Checked = true;
            ResumeLayout();
        }

        /// <summary>
        /// Local function to enable or disable form controls.
        /// Enable state is applied to all controls.
        /// </summary>
        /// <param name="enabled"></param>
        private void EnableControls(bool enabled)
        {
            // Only top-level controls are switched. The profile fields inside uxUserProfile follow
            // their group box's state.
            foreach (Control c in Controls)
            {
                c.Enabled = enabled;
            }
        }

        /// <summary>
        /// Local function to enable or disable the form level actions on user.
        /// </summary>
        /// <param name="allowCreate"></param>
        /// <param name="allowDelete"></param>
        /// <param name="allowSave"></param>
        private void EnableActions(bool allowCreate, bool allowDelete, bool allowSave, bool allowImport)
        {
            // Each action also requires Admin, whatever the caller asks for.
            buttonAddUser.Enabled = allowCreate && UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin);
            buttonDeleteUser.Enabled = allowDelete && UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin);
            buttonSave.Enabled = allowSave && UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin);
            buttonImportTPLSUsers.Enabled = allowImport && UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin);
        }

        /// <summary>
        /// Local function to enable or disable the controls specific to the selected user.
        /// </summary>
        /// <param name="enable"></param>
        private void enableUserProfile(bool enable)
        {
            uxUserName.Enabled = enable;
            uxPassword.Enabled = enable;
            uxConfirmPassword.Enabled = enable;
            comboBoxRoles.Enabled = enable;
            uxAccountEnabled.Enabled = enable;
        }

        /// <summary>
        /// Local function to track and indicate whether the user information has been modified.
        /// </summary>
        /// <param name="modified"></param>
        private void SetModified(bool modified)
        {
            if (selectedUser != null)
            {
                this.modified = modified;
                // While an edit is pending, only Save is offered. Add, Delete and Import come back
                // once the edit is saved or discarded. When no user is selected, the call does
                // nothing at all.
                EnableActions(!modified, !modified, modified, !modified);
            }
        }

        /// <summary>
        /// Public function called from container to determine if the user has been modified
        /// but is awaiting saving.
        /// </summary>
        /// <returns></returns>
        public bool CheckUserModified()
        {
            // With no user selected there is nothing unsaved, so callers may go ahead.
            if (selectedUser == null)
            {
                return true;
            }

            if (modified)
            {
                if (MessageBox.Show(Properties.Resources.changeMadeWarning,
                    Properties.Resources.devWarning,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
                // The user chose to discard the pending edit, so the flag is cleared and the next
                // check does not ask again.
                modified = false;
            }
            return true;
        }

        /// <summary>
        /// Local function to determine whether the user name is valid.
        /// Presents a dialog to user if invalid.
        /// </summary>
        /// <returns></returns>
        private bool isValidEntry()
        {
            if (String.IsNullOrEmpty(uxUserName.Text))
            {
                MessageBox.Show(Properties.Resources.T_Please_enter_a_valid_user_name, Properties.Resources.T_Invalid_username, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!isValidPassword(uxPassword.Text))
            {
                MessageBox.Show(Properties.Resources.T_Password_must_be_at_least, Properties.Resources.T_Invalid_password, MessageBoxButtons.OK, MessageBoxIcon.Error);
                uxPassword.Text = string.Empty;
                uxConfirmPassword.Text = string.Empty;
                uxPassword.Focus();
                return false;
            }
            if (String.Compare(uxPassword.Text, uxConfirmPassword.Text) != 0)
            {
                MessageBox.Show(Properties.Resources.passwordMismatch, Properties.Resources.T_Passwords_do_not_match, MessageBoxButtons.OK, MessageBoxIcon.Error);
                uxPassword.Text = string.Empty;
                uxConfirmPassword.Text = string.Empty;
                uxPassword.Focus();
                return false;
            }

            // With Active Directory in use, the name and password must also authenticate against
            // the directory.
            if (mainPage.UseActiveDirectory && !loginManager.IsValidADUser(uxUserName.Text, uxPassword.Text))
            {
                MessageBox.Show(Properties.Resources.T_Unable_to_authenticate_using_the_supplied_credentials, Properties.Resources.T_Settings);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Local function to determine if a password is valid.
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        private bool isValidPassword(String pw)
        {
            // The minimum is 6 characters. For example, "abc12" (5) is rejected and "abc123" (6)
            // is accepted. The text boxes also cap input at 16 characters.
            if (pw.Length < minPasswordChars)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Call this when the user account password has been modified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.WriteLine("got uxPassword_KeyDown event");
            // SetModified ignores this when no user is selected.
            SetModified(true);
        }

        /// <summary>
        /// Handler for the Create User button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddUser_Click(object sender, EventArgs e)
        {
            if (!CheckUserModified())
            {
                return;
            }

            enableUserProfile(true);
            uxCreateUser.Enabled = false;
            UserAccount newUsr = new UserAccount();

            // Set default user role to operator
            newUsr.Roles = new List<UserRole>();
            newUsr.Roles.Add(new TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles.OperatorRole());

            // Numbering starts one past the current count and steps up until the name is free. For
            // example, with 3 users it tries "User04", and if that name exists, "User05".
            // Find(string) returns an index, -1 when the name is absent.
            int usrIdx = instrument.Users.Count + 1;
            var makeName = new StringBuilder();
            do
            {
                makeName.Length = 0;
                makeName.AppendFormat("User{0}", usrIdx.ToString("00"));
                usrIdx++;
            } while (instrument.Users.Find(makeName.ToString()) >= 0);

            newUsr.Name = makeName.ToString();

            // Change password to default to no password
            newUsr.Password = string.Empty;
            // Truncate the name to the device's label length
            if (newUsr.Name.Length > instrument.RecipeLabelLength)
            {
                newUsr.Name = newUsr.Name.Substring(0, instrument.RecipeLabelLength);
            }

            newUsr.Hidden = false;
            newUsr.IsForcePasswordChangeNeeded = false;
            newUsr.GlobalId = Guid.NewGuid().ToString();
            newUsr.PasswordChangeDate = DateTime.Now;

            // AddNew returns false when the device already holds its maximum number of users.
            // Nothing is logged or added to the tree in that case.
            if (!instrument.Users.AddNew(newUsr))
            {
                MessageBox.Show($"Unable to create a new user. The maximum number of users for this device have already been defined.");
                return;
            }

            // The tree node is selected after the account is added so that the page shows the new
            // user.
            TreeNode newUserNode = uiManager.GetUserNode(deviceNode, newUsr.Name, true);
            treeView.SelectedNode = newUserNode;
            treeView.SelectedNode.Checked = true;

            SetModified(true);
            uxUserName.Focus();

            // Make entry in audit log for the new account
            string desc = $"User Modify: User {uxUserName.Text} account added.";
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, desc);
        }

        /// <summary>
        /// Handler for the Delete User button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteUser_Click(object sender, EventArgs e)
        {
            if (selectedUserNode == null)
            {
                return;
            }

            string userToDelete = uxUserName.Text;

            if (MessageBox.Show($"{Properties.Resources.userDeleteWarning} {userToDelete}?", Properties.Resources.userDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (instrument.Users.Find(u => u.Name.Equals(userToDelete)) == null)
            {
                MessageBox.Show($"{Properties.Resources.userDeleteError} {userToDelete}");
                uxUserName.Focus();
                return;
            }

            // Make entry in audit log for the deleted account
            string desc = $"User Modify: User {uxUserName.Text} account deleted.";
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, desc);

            instrument.Users.Remove(userToDelete);

            // The parent is read before the node is removed from the tree.
            TreeNode parentBranch = selectedUserNode.Parent;
            treeView.SelectedNode.Remove();

            if (parentBranch != null)
            {
                treeView.SelectedNode = parentBranch;
            }
            else
            {
                treeView.SelectedNode = deviceNode;
                InitializeControls();
            }

            // The instrument must be a TELDEVIA.JsonDevice for this cast; the whole device
            // configuration is written after each delete.
            mainPage.SaveCurrentConfigFile((TELDEVIA.JsonDevice)instrument);
        }

        /// <summary>
        /// Handler for the Save Changes button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (uxUserName.Text == "")
            {
                MessageBox.Show(Properties.Resources.usernameEmpty);
                uxUserName.Focus();
                return;
            }

            UserAccount existingUser = instrument.Users.Find(u => u.Name.Equals(uxUserName.Text));
            // A match is allowed only when it is the selected user's own entry, so renaming to any
            // other existing name is refused.
            if ((existingUser != null) && (instrument.Users.IndexOf(existingUser) != selectedUserIndex))
            {
                MessageBox.Show(Properties.Resources.userExists);
                uxUserName.Focus();
                return;
            }
            if (!isValidPassword(uxPassword.Text))
            {
                MessageBox.Show(Properties.Resources.T_Password_must_be_at_least, Properties.Resources.T_Invalid_password, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (String.Compare(uxPassword.Text, uxConfirmPassword.Text) != 0)
            {
                MessageBox.Show(Properties.Resources.passwordMismatch, Properties.Resources.T_Passwords_do_not_match, MessageBoxButtons.OK, MessageBoxIcon.Error);
                uxPassword.Text = string.Empty;
                uxConfirmPassword.Text = string.Empty;
                uxPassword.Focus();
                return;
            }

            // The flag is cleared first, which re-enables Add, Delete and Import and disables
            // Save.
            SetModified(false);
            // Only Name, Password, Roles and Hidden are written back. The other fields of the
            // stored entry keep their values.
            existingUser = instrument.Users[selectedUserIndex];
            existingUser.Name = selectedUser.Name;
            existingUser.Password = selectedUser.Password;
            existingUser.Roles = selectedUser.Roles;
            existingUser.Hidden = selectedUser.Hidden;

            uxCreateUser.Enabled = UserPermissions.Allow(TELDEVIA.Globals.UserRole.Admin);
            // The node text is kept equal to the account name so the next InitializePage lookup
            // finds it.
            selectedUserNode.Text = existingUser.Name;
            selectedUserNode.Name = existingUser.Name;

            // Make entry in audit log for the modified account
            string desc = $"User Modify: User {uxUserName.Text} account modified.";
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, desc);

            mainPage.SaveCurrentConfigFile((TELDEVIA.JsonDevice)instrument);
        }

        /// <summary>
        /// Handler for the change role for user event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
            {
                return;
            }
            if (selectedUser == null)
            {
                return;
            }

            selectedUser.Roles = new List<UserRole>();
            switch (comboBoxRoles.SelectedItem as string)
            {
                case "Admin":
                    selectedUser.Roles.Add(new TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles.CCAdminRole());
                    break;

                case "Operator":
                    selectedUser.Roles.Add(new TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles.OperatorRole());
                    break;

                case "Technician":
                    // The technician role is built around an operator role.
                    selectedUser.Roles.Add(new TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles.TechnicianRole(new TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles.OperatorRole()));
                    break;

                default:
                    break;
            }

            SetModified(true);
        }

        /// <summary>
        /// Handler for the set modified for user event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uxUserName_TextChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
            {
                return;
            }
            if (selectedUser == null)
            {
                return;
            }

            selectedUser.Name = uxUserName.Text;
            SetModified(true);
        }

        /// <summary>
        /// Handler for the set enabled for user event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uxAccountEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
            {
                return;
            }
            if (selectedUser == null)
            {
                return;
            }

            // The checkbox shows the inverse of Hidden: checked means the account is not hidden.
            selectedUser.Hidden = !uxAccountEnabled.Checked;
            SetModified(true);
        }

        /// <summary>
        /// Handler for the set modified for user event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uxPassword_TextChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
            {
                return;
            }
            if (selectedUser == null)
            {
                return;
            }

            selectedUser.Password = uxPassword.Text;
            SetModified(true);
        }

        private void buttonImportTPLSUsers_Click(object sender, EventArgs e)
        {
            if (!CheckUserModified())
            {
                return;
            }
            ImportUserFromTPLSDialog dlg = new ImportUserFromTPLSDialog(loginManager);
            TreeNode lastAdded = null;

            if (dlg.ShowDialog() == DialogResult.OK)
            {

                // Loop through the returned list and add the users to the current device.
                foreach (UserAccount user in dlg.List)
                {
                    // Users whose names already exist on the device are skipped, with one message
                    // for each.
                    if (instrument.Users.Find(user.Name) != -1)
                    {
                        MessageBox.Show(Properties.Resources.userExists);
                    }
                    else
                    {
                        if (!instrument.Users.AddNew(user))
                        {
                            MessageBox.Show($"Unable to create a new user. The maximum number of users for this device have already been defined.");
                            // Once the device is full, the remaining imported users are not tried.
                            break;
                        }

                        lastAdded = uiManager.GetUserNode(deviceNode, user.Name, true);
                        AuditLogManager.Instance.LogAction(loginManager.CurrentUser, $"User Modify: User {user.Name} account added.");
                    }
                }
                if (lastAdded != null)
                {
                    treeView.SelectedNode = lastAdded;
                    treeView.SelectedNode.Checked = true;
                }
                // The configuration is saved whenever the dialog returns OK, even if no user was
                // added.
                mainPage.SaveCurrentConfigFile((TELDEVIA.JsonDevice)instrument);
            }
            dlg.Dispose();
        }
    }
}
