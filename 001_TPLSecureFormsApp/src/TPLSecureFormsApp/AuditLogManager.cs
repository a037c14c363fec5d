/*
 * Keeps one shared audit log for the application. Initialize opens an Access database through OLE
 * DB, loads its Version and LOGS tables into a static DataSet and records the current user.
 * LogAction adds a row to the in-memory Logs table and at once writes it back through the shared
 * adapter's insert command in UpdateTable. Initialize must run before logging: until the Logs
 * table exists, LogAction does nothing and UpdateTable returns 0. A stored version that differs
 * from DB_Constants.DB_VERSION is itself written to the log.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using TPLSecureFormsApp.Properties;


namespace TPLSecureFormsApp
{
    public sealed class AuditLogManager
    {
        /// <summary>
        /// Created lazily by Instance. The adapter, connection, DataSet and user below are static,
        /// so every caller shares them.
        /// </summary>
        static AuditLogManager instance = null;
        static readonly object padlock = new object();

        static OleDbDataAdapter dbAdapter = null;
        static OleDbConnection dbConnection = null;
        static DataSet dbTables = null;
        static int dbVersion;
        static string applicationUser = String.Empty;
        public static String ApplicationUser
        {
            get
            {
                return applicationUser;
            }
        }

        public static AuditLogManager Instance
        {
            get
            {
                lock (padlock)
                {
                    // The lock stops two threads from each building an instance on first access.
                    return instance ?? (instance = new AuditLogManager());
                }
            }
        }

        AuditLogManager()
        {
            // The DataSet is created once here and stays empty until Initialize fills it.
            if (dbTables == null)
            {
                dbTables = new DataSet();
            }
        }

        public void Initialize(String db, String appUser, DBType dbtype)
        {
            applicationUser = appUser;
            String ADMIN = "Admin";

            String TELDEVIA_KEY = "DB_PASSWORD_PLACEHOLDER";
            String PASSWD = null;   // use for password protected database

            if (dbtype == DBType.ACCESS_DB)
            {
                // Only the Access branch builds a connection and adapter. For any other DBType
                // they stay null, the Logs table is never created, and logging does nothing.
                String strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db;
                if (!String.IsNullOrEmpty(ADMIN))
                {
                    strConnection += ";User Id=" + ADMIN;                 // set admin user
                }

                if (!String.IsNullOrEmpty(PASSWD))
                {
                    strConnection += ";Password=" + PASSWD;               // set password for user
                }

                // The fixed key is added as the Jet database password, which is needed to open an
                // encrypted file.
                if (!String.IsNullOrEmpty(TELDEVIA_KEY))
                {
                    strConnection += ";Jet OLEDB:Database Password=" + TELDEVIA_KEY;       // for encrypted database
                }

                dbConnection = new OleDbConnection(strConnection);
                dbAdapter = new OleDbDataAdapter("SELECT * FROM Version", dbConnection);
                try
                {
                    dbAdapter.Fill(dbTables, DBTables.Version);
                    // Reading the version throws when the Version table has no rows, and the empty
                    // catch lets Initialize carry on.
                    int x = DatabaseVersion;
                }
                catch (System.SystemException)
                {
                }
                finally
                {
                    dbAdapter.Fill(dbTables, DBTables.Version);     // get table schema and fill dataset
                }
                // DB_VERSION is 4, so a stored CurrentVersion of 3 fails the check below. An empty
                // table, which gives 0, fails it too.
                dbVersion = dbTables.Tables[DBTables.Version].Rows.Count > 0 ? DatabaseVersion : 0; // save version now (no entry: incorrect)... "Update" function obliterates pdbTables data
                dbAdapter.SelectCommand.CommandText = "SELECT * FROM LOGS";
                // The same adapter is reused for LOGS, and UpdateTable later points it back at
                // this table.
                dbAdapter.Fill(dbTables, DBTables.Logs);

                if (dbVersion != DB_Constants.DB_VERSION)
                {
                    // This log entry can be written here because the Logs table was filled on the
                    // line above.
                    LogAction(Resources.T_Incorrect_Database_Version);
                }
            }
        }

        public int DatabaseVersion
        {
            get
            {
                // Reads the first row only. It throws when the Version table is missing or has no
                // rows.
                return (int)(dbTables.Tables[DBTables.Version].Rows[0]["CurrentVersion"]);
            }
        }

        public void LogAction(string action)
        {
            LogAction(applicationUser, action);
        }

        public void LogAction(string username, string action)
        {
            DataTable dt = dbTables.Tables[DBTables.Logs];
            if (dt != null)
            {
                // Values are placed by position, so the Logs columns must run in the order
                // username, action, time.
                dt.Rows.Add(new object[] { username, action, DateTime.Now });
                UpdateTable(dt);
            }
        }

        public void UpdateLogsTable()
        {
            UpdateTable(dbTables.Tables[DBTables.Logs]);
        }

        public int UpdateTable(DataTable tbl)
        {
            int i = 0;

            // Returns 0 when Initialize has not opened an Access database.
            if (dbAdapter == null || dbTables == null || dbConnection == null)
            {
                return 0;
            }
            dbAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            if (dbTables.HasChanges())
            {
                // Only the Logs table is written back. For any other table, pending changes stay
                // unsaved and 0 is returned.
                if (tbl == dbTables.Tables[DBTables.Logs])
                {
                    dbAdapter.SelectCommand.CommandText = "SELECT * FROM LOGS";

                    // Must include parameters here to add new Records to database since no primarykey is included.
                    dbAdapter.InsertCommand = new OleDbCommand("INSERT INTO LOGS ([Username], [Action] ) VALUES (?, ?)", dbConnection);
                    // The insert sends only Username and Action, taken from the new rows' columns
                    // of those names. The time set in LogAction is not part of it.
                    dbAdapter.InsertCommand.Parameters.Add("@Username", OleDbType.VarWChar, 32, LogsTable.Username);
                    dbAdapter.InsertCommand.Parameters.Add("@Action", OleDbType.VarWChar, 1024, LogsTable.Action);

                    try
                    {
                        i = dbAdapter.Update(dbTables, DBTables.Logs);
                    }
                    catch (Exception ex)
                    {
                        // On failure the error is shown in a box and 0 is returned.
                        MessageBox.Show(string.Format("{0}: {1}", Resources.T_Update_database_failed, ex.Message), Resources.T_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            return i;
        }

        public DataTable GetLogTable()
        {
            // Returns null until Initialize has filled the Logs table.
            return dbTables.Tables[DBTables.Logs];
        }
    }
}
