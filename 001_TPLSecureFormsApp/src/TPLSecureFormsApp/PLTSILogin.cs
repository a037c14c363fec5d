/*
 * Loads user accounts from a Jet database through OLE DB into an in-memory DataSet, answers
 * lookups against that copy, writes edits back, and keeps the state of the logged-in user.
 * Initialize has to run first: it builds the connection and adapter and fills the Version and
 * Users tables that every other method reads. Edits such as disabling a user, changing a password
 * or setting an id change the cached row and then call UpdateTable, which pushes all pending
 * changes in one pass. Passwords are stored as JSON produced with a contract resolver and a
 * class-wide key. ValidatePassword can check Active Directory before comparing with the stored
 * copy, and LogIn and LogOut write audit entries.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.DirectoryServices;
using TELDEVIA;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security;
using TELDEVIA.Globals;
using UserRole = TELDEVIA.Globals.UserRole;

namespace TPLSecureFormsApp
{
    public class TELDEVIALoginManager
    {
        /// <summary>
        /// HashPassword and UnHashPassword both build their resolver with this key, so a stored
        /// password can only be read back with the same key it was written with.
        /// </summary>
        static readonly string _teldeviaEncyptionKey = "<password-encryption-key>";

        /// <summary>
        /// Created only in Initialize for a JET database and reused by UpdateTable, so its select
        /// text ends up as the USERS query.
        /// </summary>
        private OleDbDataAdapter dbAdapter;
        private OleDbConnection dbConnection; 
        /// <summary>
        /// Holds the Version and Users tables; all lookups and edits work on this cached copy until
        /// UpdateTable writes it back.
        /// </summary>
        private DataSet dbTables;

        private int dbVersion;

        /// <summary>
        /// Together with currentUser and currentPW, this is the session state that LogIn sets and
        /// that the constructor, Initialize and LogOut reset.
        /// </summary>
        private int currentUserId;
        
        public string ApplicationUser { get { return applicationUser; }}

        private string applicationUser = string.Empty;
        private string currentUser = string.Empty;
        private string currentPW = string.Empty;

        public TELDEVIALoginManager()
        {
            if (dbTables == null)
            {
                // Starts empty; the Version and Users tables exist only after Initialize has
                // filled them.
                dbTables = new DataSet();
            }
            
            currentUser = string.Empty;
            currentPW = string.Empty;
            currentUserId = 0;
        }

        public void Initialize(string db, string appUser, DBType dbtype)
        {
            applicationUser = appUser;
            
            string userName = "Admin";
            string password = null;
            string oledbPW = "<database-password>";

            // Only the JET path builds a connection; any other type leaves the adapter and
            // connection null, so UpdateTable returns 0 and the tables stay unfilled.
            if (dbtype == DBType.JET)
            {
                // The connection string is built piece by piece and skips empty parts. For a db of
                // "C:\data\app.mdb" it gets the data source, then User Id=Admin; the null password
                // adds nothing, and the database password is appended last.
                string source = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db;

                if (!string.IsNullOrEmpty(userName))
                {
                    source += ";User Id=" + userName;
                }

                if (!string.IsNullOrEmpty(password))
                {
                    source += ";Password=" + password;
                }

                if (!string.IsNullOrEmpty(oledbPW))
                {
                    source += ";Jet OLEDB:Database Password=" + oledbPW;
                }

                dbConnection = new OleDbConnection(source);

                dbAdapter = new OleDbDataAdapter("SELECT * FROM Version", dbConnection);

                try
                {
                    // DatabaseVersion reads row 0, so an empty Version table throws here; the
                    // catch swallows that, and the line after the finally falls back to 0.
                    dbAdapter.Fill(dbTables, DBTables.Version);
                    var dbVersion = DatabaseVersion; // this is to trigger a Exception to catch if entry is not in the database
                }
                catch (SystemException) { }
                finally
                {
                    dbAdapter.Fill(dbTables, DBTables.Version); // do this again to make modifications
                }

                // A missing version row gives 0, which can never match the expected version.
                dbVersion = dbTables.Tables[DBTables.Version].Rows.Count > 0 ? DatabaseVersion : 0; // no entry: an incorrect version

                dbAdapter.SelectCommand.CommandText = "SELECT * FROM USERS";
                dbAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey; // Username is the key that Rows.Find looks up
                dbAdapter.Fill(dbTables, DBTables.Users);

                // A version mismatch is only written to the audit log; loading still goes on.
                if (dbVersion != DB_Constants.DB_VERSION)
                {
                    AuditLogManager.Instance.LogAction(Properties.Resources.T_Incorrect_Database_Version);
                }
            }

            currentUser = string.Empty;
            currentPW = string.Empty;
            currentUserId = 0;
        }

        public int DatabaseVersion
        {
            get 
            {
                return (int)dbTables.Tables[DBTables.Version].Rows[0]["CurrentVersion"];
            }
        }

        public UserPermissions GetPermissions(string uName)
        {
            // Rows.Find looks a user up by username and returns null when there is no such user.
            DataRow myRow = dbTables.Tables[DBTables.Users].Rows.Find(uName);
            if (myRow != null)
            {
                UserPermissions up = new UserPermissions();
                
                UserRole role;
                // If the stored role text does not parse, Role is left unset rather than failing.
                if (Enum.TryParse((string)myRow[UsersTable.Role], out role))
                {
                    up.Role = role;
                }

                // Casting the Enabled column throws if the field is DBNull.
                up.Enabled = (bool)myRow[UsersTable.Enabled];

                return up;
            }
            else
            {
                return null;
            }
        }

        public bool FirstTimeLoginAfterAccountModified(string uName)
        {
            // For an unknown user GetUserValue returns null, and unboxing that to bool throws.
            return (bool)GetUserValue(uName, "PasswordUpdate");
        }

        public object GetUserValue(string uName, string fieldName)
        {
            DataRow myRow = dbTables.Tables[DBTables.Users].Rows.Find(uName);

            if (myRow != null)
            {
                return myRow[fieldName];
            }

            return null;
        }

        public string GetUserName(int userId)
        {
            string username = string.Empty;

            // UserId is not the key, so this scans every row and takes the first match; if no row
            // matches, the empty string is returned.
            var query = dbTables.Tables[DBTables.Users].Rows.Cast<DataRow>().Where(myRow => (int)myRow["UserId"] == userId);

            if (query != null)
            {
                if (query.Count() > 0)
                {
                    username = (string)query.ElementAt(0)[UsersTable.Username];
                }
            }

            return username;
        }

        public bool DisableUser(string username)
        {
            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                DataRow user = tUsers.Rows.Find(username);
                if (user != null)
                {
                    user[UsersTable.Enabled] = false;
                    // UpdateTable writes every pending change in the DataSet, not just this row,
                    // and true means at least one row was saved.
                    return UpdateTable() > 0;
                }
            }
            return false;
        }

        public bool ChangePassword(string username, string newPassword)
        {
            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                DataRow user = tUsers.Rows.Find(username);
                if (user != null)
                {
                    if (((string)user[UsersTable.Password]) != newPassword)
                    {
                        // The stored value is the JSON from HashPassword. Clearing PasswordUpdate
                        // makes FirstTimeLoginAfterAccountModified return false from now on.
                        user[UsersTable.Password] = HashPassword(newPassword);
                        user[UsersTable.TimeStamp] = DateTime.Now;
                        user[UsersTable.PasswordUpdate] = false;
                        // On a save failure UpdateTable has already rolled back the edits. If it
                        // returns 0 without an error (no adapter), the edits stay pending in
                        // memory.
                        if (UpdateTable() == 0)
                        {
                            return false;
                        }
                        // The session keeps the plain password only after the save has succeeded.
                        currentPW = newPassword;
                        return true;
                    }
                }
            }

            return false;
        }

        public string CurrentUser { get { return currentUser; } set { currentUser = value; } }
        public string CurrentPW { get { return currentPW; } }

        public int CurrentUserId { get { return currentUserId; } set { currentUserId = value; } }

        /// <summary>
        /// Returns -1 both when the Users table is missing and when the name is unknown.
        /// </summary>
        public int UserId(string username)
        {
            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                DataRow user = tUsers.Rows.Find(username);
                if (user != null)
                {
                    return (int)user[UsersTable.UserId];
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Controls if the user is removed and its states
        /// </summary>
        public void LogOut()
        {
            if (!string.IsNullOrEmpty(currentUser))
            {
                string log = string.Format("User Logout: {0} [Id:{1} logged out.", currentUser, currentUserId);

                AuditLogManager.Instance.LogAction(currentUser, log);
            }

            currentUser = string.Empty;
            currentPW = string.Empty;
            currentUserId = 0;
        }
        /// <summary>
        /// Logs a user into the system. This is a state that is tracked to make sure all actions are tracked
        /// </summary>
        /// <param name="username">User Name</param>
        /// <param name="pw">Password</param>
        public void LogIn(string username, string pw)
        {
            // The name is read back from the row, so currentUser takes the stored spelling. LogIn
            // itself checks no password, and an unknown name leaves currentUser null.
            currentUser = (string)GetUserValue(username, UsersTable.Username);
            currentPW = pw;
            currentUserId = UserId(currentUser);

            string log = string.Format("User Login: {0} logged in. Id = {1}", currentUser, currentUserId);
            AuditLogManager.Instance.LogAction(currentUser, log);
        }

        public DataTable GetUsersTable()
        {
           return dbTables.Tables[DBTables.Users];
        }

        public int UpdateTable()
        {
            int recordno = 0;

            // Without Initialize on a JET database these are null and nothing is saved.
            if (dbAdapter == null || dbTables == null || dbConnection == null) 
            {
                return 0; 
            }

            dbAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            if (dbTables.HasChanges()) 
            {
                // OLE DB binds the ? placeholders by position, so the order of the Parameters.Add
                // calls must match the column order in the SQL. Each parameter takes its value
                // from the column named as its source.
                dbAdapter.InsertCommand = new OleDbCommand("INSERT INTO USERS ([Username], [Password], [Enabled], [Role], [TimeStamp], [UserId], [PasswordUpdate]) VALUES (?, ?, ?, ?, ?, ?, ?)", dbConnection);
                dbAdapter.InsertCommand.Parameters.Add("@Username", OleDbType.VarWChar, 32, UsersTable.Username);
                dbAdapter.InsertCommand.Parameters.Add("@Password", OleDbType.VarWChar, 128, UsersTable.Password);
                dbAdapter.InsertCommand.Parameters.Add("@Enabled", OleDbType.Boolean, 1, UsersTable.Enabled);
                dbAdapter.InsertCommand.Parameters.Add("@Role", OleDbType.VarWChar, 32, UsersTable.Role);
                dbAdapter.InsertCommand.Parameters.Add("@TimeStamp", OleDbType.Date, 1, UsersTable.TimeStamp);
                dbAdapter.InsertCommand.Parameters.Add("@UserId", OleDbType.UnsignedInt, 4, UsersTable.UserId);
                dbAdapter.InsertCommand.Parameters.Add("@PasswordUpdate", OleDbType.Boolean, 1, UsersTable.PasswordUpdate);
                
                
                dbAdapter.UpdateCommand = new OleDbCommand("UPDATE USERS SET [Username] = ?, [Password] = ?, [Enabled] = ?, [Role] = ?, [TimeStamp] = ?, [UserId] = ?, [PasswordUpdate] = ? WHERE ([Username] = ?)", dbConnection);
                dbAdapter.UpdateCommand.Parameters.Add("@Username", OleDbType.VarWChar, 32, UsersTable.Username);
                dbAdapter.UpdateCommand.Parameters.Add("@Password", OleDbType.VarWChar, 128, UsersTable.Password);
                dbAdapter.UpdateCommand.Parameters.Add("@Enabled", OleDbType.Boolean, 1, UsersTable.Enabled);
                dbAdapter.UpdateCommand.Parameters.Add("@Role", OleDbType.VarWChar, 32, UsersTable.Role);
                dbAdapter.UpdateCommand.Parameters.Add("@TimeStamp", OleDbType.Date, 1, UsersTable.TimeStamp);
                dbAdapter.UpdateCommand.Parameters.Add("@UserId", OleDbType.Integer, 4, UsersTable.UserId);
                dbAdapter.UpdateCommand.Parameters.Add("@PasswordUpdate", OleDbType.Boolean, 1, UsersTable.PasswordUpdate);
                // The eighth parameter fills the WHERE clause, so the row is matched by its
                // Username value.
                dbAdapter.UpdateCommand.Parameters.Add("@Username", OleDbType.VarWChar, 32, UsersTable.Username);

                try
                {
                    // Returns the number of rows the adapter wrote.
                    recordno = dbAdapter.Update(dbTables, DBTables.Users);
                }
                catch (Exception myError)
                {
                    MessageBox.Show(string.Format("{0}: {1}", Properties.Resources.T_Update_database_failed, myError.Message), 
                        Properties.Resources.T_Error , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // RejectChanges undoes every pending edit in the DataSet, not only the ones
                    // for this update.
                    dbTables.RejectChanges(); // the users in memory stay as the database holds them
                }
            }
            return recordno;
        }

        public bool IsValidUserId(int id)
        {
            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                // Returns true only when no row has this id, meaning the id is free. With ids 1, 2
                // and 5, the value 3 gives true and 2 gives false. A missing table gives false.
                string query = string.Format("UserId = {0}", id);
                if (tUsers.Select(query).Length == 0)
                {
                    return true;
                }
            }
            
            return false;
        }

        public int MaxUserId()
        {
            int maxValue = -1;

            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                // Rows with an id above zero are sorted ascending, so the last one holds the
                // largest id. With ids 0, 3 and 7 this gives 7; with only 0 it gives -1.
                DataRow maxRow = tUsers.Select("UserId > 0", "UserId ASC").LastOrDefault();
                if(maxRow != null)
                {
                    maxValue = (int)maxRow["UserId"];
                }
            }

            return maxValue;
        }

        public bool UpdateUserId(string username, int id, bool updateNew = false)
        {
            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                DataRow user = tUsers.Rows.Find(username);
                if (user != null)
                {
                    user["UserId"] = id; // Update user Id
                    if (updateNew)
                    {
                        // When updateNew is set, the role is set to Engineer in the same save as
                        // the id.
                        user[UsersTable.Role] = UserRole.Engineer; // Engineer
                    }
                    return UpdateTable() > 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Serializes a PasswordSettings holding the plain text to indented JSON. The password
        /// property is marked JsonEncrypt, and the resolver built with the class key handles it, so
        /// the result is JSON text rather than a one-way digest.
        /// </summary>
        public string HashPassword(string password)
        {
            Newtonsoft.Json.JsonSerializerSettings jsSerialize = new Newtonsoft.Json.JsonSerializerSettings();
            jsSerialize.Formatting = Newtonsoft.Json.Formatting.Indented;
            jsSerialize.ContractResolver = new EncryptedStringPropertyResolver(_teldeviaEncyptionKey);

            PasswordSettings PSetting = new PasswordSettings();
            PSetting.password = password;
            return Newtonsoft.Json.JsonConvert.SerializeObject(PSetting, jsSerialize);
        }

        public string UnHashPassword(string content)
        {
            Newtonsoft.Json.JsonSerializerSettings jsSerialize = new Newtonsoft.Json.JsonSerializerSettings();
            jsSerialize.Formatting = Newtonsoft.Json.Formatting.Indented;
            jsSerialize.ContractResolver = new EncryptedStringPropertyResolver(_teldeviaEncyptionKey);

            // Reverses HashPassword with the same settings and key; content written under a
            // different key cannot be read back here.
            PasswordSettings PSetting = Newtonsoft.Json.JsonConvert.DeserializeObject<PasswordSettings>(content, jsSerialize);

            return PSetting.password;
        }

        public bool ValidatePassword(string uname, string pwd, bool useActiveDirectory)
        {

            DataTable tUsers = dbTables.Tables[DBTables.Users];
            if (tUsers != null)
            {
                DataRow user = tUsers.Rows.Find(uname);
                // The lookup from Rows.Find may match a name in a different case, but this
                // comparison is case-sensitive. So "admin" against a stored "Admin" is rejected.
                if (user != null && string.Compare(uname, (string)user[UsersTable.Username], false) == 0)
                {
                    // The two built-in accounts never go to Active Directory and are always
                    // checked against the stored password.
                    if (useActiveDirectory && string.Compare(uname, TELDEVIAStrings.SuperUser, false) != 0 &&  string.Compare(uname, TELDEVIAStrings.TELDEVIAAdmin, false) != 0)
                    {
                        if (IsValidADUser(uname, pwd))
                        {
                            // After a successful directory check, the stored copy is overwritten
                            // with the directory password so the local comparison below matches.
                            // If that save fails, the old stored value decides the result.
                            ChangePassword(uname, pwd);
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // The plain input is compared with the decrypted stored value.
                    if (pwd == UnHashPassword((string)user[UsersTable.Password]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsValidADUser(string uname, string pwd)
        {
            if (AuthenticateUser(GetCurrentDomainPath(), uname, pwd))
            {
                return true;
            }

            return false;
        }

        private bool AuthenticateUser(string domainName, string userName, string password)
        {
            bool authenticated = false;
            try
            {
                // The entry binds with the given credentials; wrong credentials surface as an
                // exception when the search runs, and the catch turns that into false.
                using (DirectoryEntry entry = new DirectoryEntry(domainName, userName, password))
                using (DirectorySearcher ds = new DirectorySearcher(entry))
                {
                    if(ds.FindOne() !=  null)
                    { 
                        authenticated = true;
                    }
                }
            }
            catch (Exception)
            {
                authenticated = false;
            }
            return authenticated;
        }

        /// Get current domain path
        private string GetCurrentDomainPath()
        {
            try
            {
                using (DirectoryEntry de = new DirectoryEntry("LDAP://RootDSE"))
                {
                    return "LDAP://" + de.Properties["defaultNamingContext"][0].ToString();
                }
            }
            catch
            {
                // Any failure to reach the directory gives an empty path. AuthenticateUser's catch
                // then turns any error from binding with that path into false.
                return "";
            }
        }
    }

    public class PasswordSettings
    {
        /// <summary>
        /// The resolver built in HashPassword and UnHashPassword acts on this attribute.
        /// </summary>
        [JsonEncrypt]
        public string password { get; set; }
    }
}
