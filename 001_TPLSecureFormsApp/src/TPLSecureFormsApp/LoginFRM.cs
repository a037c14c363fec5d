/*
 * A login dialog that requires a name and a password before it may close with OK, and lets a new
 * non-admin user choose a numeric user ID. Leaving the name box looks the name up through the
 * login manager. An existing ID is shown locked, while an unknown name unlocks the ID box and
 * shows the required marker. When OK closes the form, LoginFRM_FormClosing checks the name, then
 * the password, then the ID if its box is unlocked, and cancels the close at the first failure. A
 * valid ID is stored through UpdateUserId.
 */
using System.Windows.Forms;
using System;
using TELDEVIA;

namespace TPLSecureFormsApp {
    public partial class LoginFRM : Form {
        private TELDEVIALoginManager loginMgr = null;
        private const int CP_NOCLOSE_BUTTON = 0x200;

        public LoginFRM(TELDEVIALoginManager loginMgr)
        {
            InitializeComponent();
            InitializeStrings();
            this.loginMgr = loginMgr;
        }

        private void LoginFRM_Load(object sender, EventArgs e) {
            // The ID box starts locked until a name lookup in usernameTB_Leave unlocks it.
            // tooltipPos has its text cleared and serves only as the anchor for ID messages.
            userId_textbox.Enabled = false;
            userId_textbox.ReadOnly = true;
            toolTip_userId.AutoPopDelay = 5000; //5sec
            tooltipPos.Text = "";
        }

        //Disable close button
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The bit is ORed into the base parameters, so every other class style is kept.
                cp.ClassStyle |= CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        private void InitializeStrings() {
            this.userLBL.Text = Properties.Resources.username;
            this.passwordLBL.Text = Properties.Resources.password;
            this.okBTN.Text = Properties.Resources.ok;
            this.cancelBTN.Text = Properties.Resources.cancel;
            this.userId_label.Text = Properties.Resources.T_User_Id_colon;
            this.req_userId.Visible = false;
        }

        /// <summary>
        /// Clears any earlier tooltip first. It then accepts IDs from 1 to 65535 that the login
        /// manager still reports as free. Each failure shows its message for 5 seconds and returns
        /// false.
        /// </summary>
        private bool isUserIdValid(int id) {
            bool retVal = true;
            toolTip_userId.RemoveAll();
            toolTip_userId.Hide(tooltipPos);

            if (id < 1 || (id > ushort.MaxValue)) {
                string msg;
                msg = string.Format("{0} {1} {2} - {3}",
                                        Properties.Resources.T_Please_enter_a_user_id_number,
                                        Properties.Resources.T_between,
                                        2,
                                        ushort.MaxValue);
                toolTip_userId.Show(msg, tooltipPos, 5000);
                retVal = false;
            }
            else if (!loginMgr.IsValidUserId(id)) {
                string msg;
                msg = string.Format("{0} {1} {2}.{3}{4}",
                                        Properties.Resources.T_User_Id,
                                        id,
                                        Properties.Resources.T_is_already_taken,
                                        Environment.NewLine,
                                        Properties.Resources.T_Please_enter_a_different_user_id_number);
                toolTip_userId.Show(msg, tooltipPos, 5000);
                retVal = false;
            }
            return retVal;
        }

        private void usernameTB_Leave(object sender, EventArgs e) {

            // Focus on Cancel means the user is leaving toward Cancel, so no lookup runs. The
            // raised closing event does nothing in LoginFRM_FormClosing unless DialogResult is OK.
            if (cancelBTN.Focused) {
                //if the cancel buttons was pressen 
                this.OnFormClosing(new FormClosingEventArgs(CloseReason.UserClosing, false));
                return;
            }
            int user_id = 0;
            userId_textbox.Text = "";
            // The assignment runs only for a non-empty name. UserId is read as negative on error,
            // 0 for a name without an ID, and the ID otherwise.
            if (string.IsNullOrEmpty(usernameTB.Text) || ((user_id = loginMgr.UserId(usernameTB.Text)) < 0)) {
                //Error or empty username disable Id feature
                userId_textbox.Enabled = false;
                userId_textbox.ReadOnly = true;
                req_userId.Visible = false;
            }
            else if ((user_id == 0) && (string.Compare(this.usernameTB.Text, TELDEVIAStrings.TELDEVIAAdmin) != 0)) {
                //not fonundm and not admin, the feature should be enabled
                userId_textbox.Enabled = true;
                userId_textbox.ReadOnly = false;
                req_userId.Visible = true;
            }
            else {
                //Exists so display the existing ID, locked again if an earlier name unlocked it
                userId_textbox.Text = string.Format("{0}", user_id);
                userId_textbox.Enabled = false;
                userId_textbox.ReadOnly = true;
                req_userId.Visible = false;
            }
        }

        private void LoginFRM_FormClosing(object sender, FormClosingEventArgs e) {
            // Only OK, from the button or from Enter as AcceptButton, leads to validation. Cancel
            // closes without any checks.
            if (DialogResult != DialogResult.OK) {
                return;
            }
            if (string.IsNullOrEmpty(usernameTB.Text)) {
                MessageBox.Show(Properties.Resources.T_Please_enter_a_valid_user_name,
                Properties.Resources.T_Login_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting Cancel keeps the dialog open so the user can correct the field.
                e.Cancel = true;
            }
            else if (string.IsNullOrEmpty(passwordTB.Text)) {
                MessageBox.Show(Properties.Resources.T_Please_enter_a_valid_password,
                Properties.Resources.T_Login_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else if (userId_textbox.Enabled) {
                //check user Id only if it was OK clicked
                int user_id = 0;
                // A failed parse leaves 0, which isUserIdValid rejects as out of range. Both "abc"
                // and "70000" keep the form open.
                int.TryParse(userId_textbox.Text, out user_id);
                if (isUserIdValid(user_id)) {
                    //update users Id
                    loginMgr.UpdateUserId(usernameTB.Text, user_id, true);
                } else {
                    e.Cancel = true;
                }
            }
        }
    }
}
