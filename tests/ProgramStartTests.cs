/*
 * Tests sign-in and user administration of the forms program against a real user database file.
 * UserDatabaseFixture creates the file once per collection through Program.CreateUserDatabase,
 * adds two Logs rows and five users, and initializes the audit log and login managers on it. The
 * tests call Program.CheckAccount and the login manager directly, drive private members of
 * LoginFRM and LogPage through reflection, and read results back with raw SQL. Every test in the
 * collection shares that one file. Tests that change a user therefore work on a user of their own,
 * such as changer or newbie.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELDEVIA;
using TELDEVIA.Globals;
using TPLSecureFormsApp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A new user database in a temporary file, made as the program makes it, with both managers
    /// initialized on it. AuditLogManager is one per process: every test class that uses it joins
    /// the collection "UserDatabase".
    /// </summary>
    public class UserDatabaseFixture : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps concurrent runs apart. Dispose deletes the file once the
        /// collection is done.
        /// </summary>
        public readonly string Db = Path.Combine(Path.GetTempPath(), "ProgramStartTests-" + Guid.NewGuid() + ".db");
        public readonly TELDEVIALoginManager LoginMgr = new TELDEVIALoginManager();

        public UserDatabaseFixture()
        {
            Program.CreateUserDatabase(Db);
            // The two entries are 40 and 10 days old in local time. In the activity-log theory, a
            // 60-day window finds both, while the page's default dates find only the recent one.
            Sql("INSERT INTO Logs (Username, Action, TimeStamp) VALUES " +
                "('history', 'Old entry', datetime('now', 'localtime', '-40 days')), " +
                "('history', 'Recent entry', datetime('now', 'localtime', '-10 days'))");
            // "tester" is the name under which actions logged without a user are recorded, as the
            // last Logs assertion shows.
            AuditLogManager.Instance.Initialize(Db, "tester", DBType.ACCESS_DB);
            LoginMgr.Initialize(Db, "tester", DBType.JET);

            DataTable users = LoginMgr.GetUsersTable();
            // The number column is the user id: engineer is 7, matching "Id = 7" in the login log
            // and the id shown by the login form. The last flag marks a first login after
            // modification and is true only for changer. newbie and newcomer get id 0, which the
            // id check rejects, so the login form asks them for an id.
            users.Rows.Add("engineer", LoginMgr.HashPassword("pw"), true, "Engineer", DateTime.Now, 7, false);
            users.Rows.Add("disabled", LoginMgr.HashPassword("pw"), true, "Engineer", DateTime.Now, 8, false);
            users.Rows.Add("changer", LoginMgr.HashPassword("old"), true, "Engineer", DateTime.Now, 9, true);
            users.Rows.Add("newbie", LoginMgr.HashPassword("pw"), true, "FactoryOperator", DateTime.Now, 0, false);
            users.Rows.Add("newcomer", LoginMgr.HashPassword("pw"), true, "FactoryOperator", DateTime.Now, 0, false);
            // UpdateTable writes the added rows back first, so the account that DisableUser
            // changes already exists.
            LoginMgr.UpdateTable();
            LoginMgr.DisableUser("disabled");
        }

        /// <summary>
        /// Runs SQL on the file itself, with the values as parameters @p0, @p1, ... (SQLite, loaded by name: the program copies it beside the tests).
        /// </summary>
        public List<object[]> Sql(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            // Passing true to Type.GetType makes a missing assembly throw instead of returning
            // null.
            using (DbConnection connection = (DbConnection)Activator.CreateInstance(Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite", true), "Data Source=" + Db))
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public void Dispose()
        {
            File.Delete(Db);
        }
    }

    [CollectionDefinition("UserDatabase")]
    public class UserDatabaseCollection : ICollectionFixture<UserDatabaseFixture>
    {
    }

    [Collection("UserDatabase")]
    public class ProgramStartTests
    {
        private readonly UserDatabaseFixture f;

        public ProgramStartTests(UserDatabaseFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// A wrong field name makes GetField return null, and the GetValue call on it then throws a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Exceptions thrown inside the invoked method arrive wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        [Fact]
        public void NewDatabaseHasVersion4AndAnAdministratorWhoMustChangePassword()
        {
            // The administrator comes from CreateUserDatabase itself, not from the fixture's rows,
            // and starts with the must-change-password state.
            Assert.Equal(DB_Constants.DB_VERSION, f.LoginMgr.DatabaseVersion);
            Assert.True(f.LoginMgr.FirstTimeLoginAfterAccountModified(TELDEVIAStrings.TELDEVIAAdmin));
            Assert.Equal(UserRole.Admin, f.LoginMgr.GetPermissions(TELDEVIAStrings.TELDEVIAAdmin).Role);
        }

        [Theory]
        [InlineData(TELDEVIAStrings.TELDEVIAAdmin, Program.FirstAdminPassword, true)]
        [InlineData("engineer", "pw", true)]
        [InlineData("engineer", "PW", false)]
        [InlineData("nobody", "pw", false)]
        [InlineData("disabled", "pw", false)]
        public void SignInNeedsTheRightPasswordOfAKnownEnabledAccount(string user, string password, bool accepted)
        {
            // The password check is case-sensitive, since "PW" fails for engineer. Both an unknown
            // name and a disabled account are refused.
            Assert.Equal(accepted, Program.CheckAccount(f.LoginMgr, user, password, false));
        }

        [Fact]
        public void PasswordChangeIsStoredAndEndsTheFirstLogin()
        {
            // changer was seeded with the first-login flag set, and ChangePassword clears it. A
            // second manager then rereads the file to show that the new hash and the cleared flag
            // were stored, not only held in memory.
            Assert.True(f.LoginMgr.FirstTimeLoginAfterAccountModified("changer"));
            Assert.True(f.LoginMgr.ChangePassword("changer", "new"));
            Assert.False(f.LoginMgr.FirstTimeLoginAfterAccountModified("changer"));

            TELDEVIALoginManager reread = new TELDEVIALoginManager();
            reread.Initialize(f.Db, "tester", DBType.JET);
            Assert.False(Program.CheckAccount(reread, "changer", "old", false));
            Assert.True(Program.CheckAccount(reread, "changer", "new", false));
            Assert.False(reread.FirstTimeLoginAfterAccountModified("changer"));
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(65536, false)]
        [InlineData(7, false)]
        [InlineData(1, true)]
        [InlineData(65535, true)]
        public void LoginUserIdMustBeFreeAndFrom1To65535(int id, bool valid)
        {
            using (LoginFRM login = new LoginFRM(f.LoginMgr))
            {
                Assert.Equal(valid, login.GetType().GetMethod("isUserIdValid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { id }));
            }
        }

        [Fact]
        public void LoginAsksANewUserForAnIdAndStoresItWithTheEngineerRole()
        {
            using (LoginFRM login = new LoginFRM(f.LoginMgr))
            {
                login.usernameTB.Text = "newbie";
                login.passwordTB.Text = "pw";
                // Leaving the name box looks the user up. newbie's stored id 0 is invalid, so the
                // id box is unlocked for entry.
                Call(login, "usernameTB_Leave", null, EventArgs.Empty);
                TextBox userId = Field<TextBox>(login, "userId_textbox");
                Assert.True(userId.Enabled);

                userId.Text = "12";
                // Closing with OK runs the save path, and Cancel staying false means validation
                // passed. The typed id 12 is stored and the role becomes Engineer, although newbie
                // was seeded as FactoryOperator.
                login.DialogResult = DialogResult.OK;
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Call(login, "LoginFRM_FormClosing", login, closing);
                Assert.False(closing.Cancel);
            }
            Assert.Equal(new object[] { 12, "Engineer" }, f.Sql("SELECT UserId, Role FROM Users WHERE Username = 'newbie'").Single());
        }

        [Fact]
        public void LoginLocksTheIdAgainWhenTheNameTurnsFromANewUserToAnExistingOne()
        {
            using (LoginFRM login = new LoginFRM(f.LoginMgr))
            {
                TextBox userId = Field<TextBox>(login, "userId_textbox");
                login.usernameTB.Text = "newcomer";
                Call(login, "usernameTB_Leave", null, EventArgs.Empty);
                Assert.True(userId.Enabled);

                login.usernameTB.Text = "engineer";
                // After newcomer has unlocked the box, switching to an existing user must lock it
                // again and show that user's stored id, here 7.
                Call(login, "usernameTB_Leave", null, EventArgs.Empty);
                Assert.Equal(new object[] { false, "7" }, new object[] { userId.Enabled, userId.Text });
            }
        }

        [Fact]
        public void LogInLogOutAndOtherActionsWriteLogsRows()
        {
            // LogIn and LogOut write their own audit texts, which include the user id. The modify
            // entry is written directly. Ordering by rowid checks the three rows in the order they
            // were written.
            f.LoginMgr.LogIn("engineer", "pw");
            AuditLogManager.Instance.LogAction("engineer", "User Modify: User engineer account modified.");
            f.LoginMgr.LogOut();
            AuditLogManager.Instance.LogAction("Application action");

            Assert.Equal(new[] { "User Login: engineer logged in. Id = 7", "User Modify: User engineer account modified.", "User Logout: engineer [Id:7 logged out." },
                f.Sql("SELECT Action FROM Logs WHERE Username = 'engineer' ORDER BY rowid").Select(r => (string)r[0]));
            // LogAction without a user name records the action under tester, with a timestamp.
            Assert.Single(f.Sql("SELECT TimeStamp FROM Logs WHERE Username = 'tester' AND Action = 'Application action' AND TimeStamp IS NOT NULL"));
        }

        /// <summary>
        /// A value of 0 keeps the page's default date. With a start 5 days in the future nothing
        /// matches, and an end 10 days ago still includes the 10-day-old entry. * works as a
        /// wildcard in both filters, a name starting with [ matches no row, and results come newest
        /// first.
        /// </summary>
        [Theory]
        [InlineData("history", "*", 0, 0, new[] { "Recent entry" })]
        [InlineData("hist*", "*entry", 60, 0, new[] { "Recent entry", "Old entry" })]
        [InlineData("*story", "Old*", 60, 0, new[] { "Old entry" })]
        [InlineData("*", "*", -5, 0, new string[0])]
        [InlineData("*", "*entry", 60, 10, new[] { "Recent entry", "Old entry" })]
        [InlineData("[history", "Old*entry", 60, 0, new string[0])]
        public void ActivityLogFiltersByDatesUserAndActionNewestFirst(string user, string action, int startDaysAgo, int endDaysAgo, string[] expected)
        {
            using (Form form = new Form())
            {
                // The page sits on a form before InitializePage is called. No search call follows
                // the filter changes, so the grid is expected to refresh from the control changes
                // themselves. Cells[1] holds the Action text.
                LogPage page = new LogPage(f.LoginMgr);
                form.Controls.Add(page);
                page.InitializePage();
                if (startDaysAgo != 0)
                {
                    Field<DateTimePicker>(page, "uxStartDate").Value = DateTime.Now.AddDays(-startDaysAgo);
                }
                if (endDaysAgo != 0)
                {
                    Field<DateTimePicker>(page, "uxEndDate").Value = DateTime.Now.AddDays(-endDaysAgo);
                }
                Field<TextBox>(page, "textBoxUser").Text = user;
                Field<TextBox>(page, "textBoxAction").Text = action;

                DataGridView grid = Field<DataGridView>(page, "uxLogsTable");
                Assert.Equal(expected, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            }
        }
    }
}
