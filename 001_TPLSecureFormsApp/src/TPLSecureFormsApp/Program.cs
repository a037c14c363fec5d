using System;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using TELDEVIA;
using TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Security.Modules;
using TELDEVIA.Globals;

[assembly: InternalsVisibleTo("Tests")]

namespace TPLSecureFormsApp
{
    static class Program
    {
        /// <summary>
        /// Password of the administrator account in a new user database; it must be changed at the
        /// first sign-in.
        /// </summary>
        internal const string FirstAdminPassword = "changeme";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The instrument's roles, looked up by name when accounts are upgraded or downgraded.
            OperatorRole operatorRole = new OperatorRole();
            UserAccountModule userAccountModule = new UserAccountModule(Application.StartupPath, new CCAdminRole());
            userAccountModule.AddRole(new TechnicianRole(operatorRole));
            userAccountModule.AddRole(operatorRole);
            DualThreadEngine.AddModule(userAccountModule);
            DualThreadEngine.InitializeEngine();
            DualThreadEngine.StartEngine();

            string db = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["UserDatabase"]);
            if (!File.Exists(db))
            {
                CreateUserDatabase(db);
            }

            // The audit log first: the login manager writes to it.
            AuditLogManager.Instance.Initialize(db, Environment.UserName, DBType.ACCESS_DB);
            TELDEVIALoginManager loginMgr = new TELDEVIALoginManager();
            loginMgr.Initialize(db, Environment.UserName, DBType.JET);

            MainFRM mainForm = new MainFRM(loginMgr);
            if (SignIn(loginMgr, mainForm.UseActiveDirectory))
            {
                Application.Run(mainForm);
                loginMgr.LogOut();
            }

            DualThreadEngine.Terminate();
        }

        /// <summary>
        /// Shows the sign-in window until an account signs in (true) or the user cancels (false).
        /// </summary>
        static bool SignIn(TELDEVIALoginManager loginMgr, bool useActiveDirectory)
        {
            while (true)
            {
                string user, password;
                using (LoginFRM login = new LoginFRM(loginMgr))
                {
                    if (login.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    user = login.usernameTB.Text;
                    password = login.passwordTB.Text;
                }

                if (!CheckAccount(loginMgr, user, password, useActiveDirectory))
                {
                    MessageBox.Show(Properties.Resources.loginWrong, Properties.Resources.T_Login_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                loginMgr.LogIn(user, password);
                if (loginMgr.FirstTimeLoginAfterAccountModified(user) && !NewPassword(loginMgr, user))
                {
                    loginMgr.LogOut();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The account may sign in: the password is right, and the account is known and enabled.
        /// </summary>
        internal static bool CheckAccount(TELDEVIALoginManager loginMgr, string user, string password, bool useActiveDirectory)
        {
            if (!loginMgr.ValidatePassword(user, password, useActiveDirectory))
            {
                return false;
            }
            UserPermissions permissions = loginMgr.GetPermissions(user);
            return permissions != null && permissions.Enabled;
        }

        /// <summary>
        /// Asks twice for the new password in the sign-in window and stores it; false if cancelled.
        /// </summary>
        static bool NewPassword(TELDEVIALoginManager loginMgr, string user)
        {
            MessageBox.Show(Properties.Resources.needPasswordChange, Properties.Resources.T_Login, MessageBoxButtons.OK, MessageBoxIcon.Information);
            while (true)
            {
                string password = AskPassword(loginMgr, user, Properties.Resources.passwordNew);
                string confirm = password == null ? null : AskPassword(loginMgr, user, Properties.Resources.passwordConfirm);
                if (confirm == null)
                {
                    return false;
                }
                if (password == confirm)
                {
                    loginMgr.ChangePassword(user, password);
                    return true;
                }
                MessageBox.Show(Properties.Resources.passwordMismatch, Properties.Resources.T_Passwords_do_not_match, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static string AskPassword(TELDEVIALoginManager loginMgr, string user, string title)
        {
            using (LoginFRM prompt = new LoginFRM(loginMgr))
            {
                prompt.Text = title;
                prompt.usernameTB.Text = user;
                prompt.usernameTB.ReadOnly = true;
                prompt.ActiveControl = prompt.passwordTB;
                return prompt.ShowDialog() == DialogResult.OK ? prompt.passwordTB.Text : null;
            }
        }

        /// <summary>
        /// Makes the user database from UserDatabase.sql, shipped beside the program: the tables
        /// Version, Users and Logs, and the administrator account with FirstAdminPassword.
        /// </summary>
        internal static void CreateUserDatabase(string db)
        {
            using (SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = db }.ToString()))
            using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserDatabase.sql")), connection))
            {
                command.Parameters.AddWithValue("@AdminName", TELDEVIAStrings.TELDEVIAAdmin);
                command.Parameters.AddWithValue("@AdminPassword", new TELDEVIALoginManager().HashPassword(FirstAdminPassword));
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
