// Stand-in for the Jet/Access OLE DB provider behind System.Data.OleDb (Mono throws "OleDb is not
// implemented"): the OleDb members that 001's TELDEVIALoginManager and AuditLogManager call, handing
// on to SQLite through Mono.Data.Sqlite. The connection string stays the Jet one; the stand-in opens
// the file named by its Data Source. The code's SQL runs as it is: SQLite takes its bracketed names
// and its positional '?' parameters.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Only five members, numbered from 0 in declaration order, whereas the real OleDbType has many
    /// more with values taken from the OLE DB type codes.
    /// </summary>
    public enum OleDbType
    {
        Boolean,
        Date,
        Integer,
        UnsignedInt,
        VarWChar
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString;
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                // Only Data Source is read; Provider and every other Jet key are ignored. With
                // FailIfMissing, Open fails on a missing file instead of SQLite creating an empty
                // database.
                DbConnectionStringBuilder jet = new DbConnectionStringBuilder { ConnectionString = value };
                Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = (string)jet["Data Source"], FailIfMissing = true }.ToString());
            }
        }

        public override string Database => Sqlite.Database;
        public override string DataSource => Sqlite.DataSource;
        public override string ServerVersion => Sqlite.ServerVersion;
        public override ConnectionState State => Sqlite.State;
        public override void ChangeDatabase(string databaseName) => Sqlite.ChangeDatabase(databaseName);
        public override void Open() => Sqlite.Open();
        public override void Close() => Sqlite.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Sqlite.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new OleDbCommand(null, this);
    }

    public sealed class OleDbCommand : DbCommand
    {
        private readonly SqliteCommand sqlite = new SqliteCommand();
        private OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new OleDbParameterCollection(sqlite.Parameters);
        }

        public new OleDbParameterCollection Parameters { get; }

        public override string CommandText { get { return sqlite.CommandText; } set { sqlite.CommandText = value; } }
        public override int CommandTimeout { get { return sqlite.CommandTimeout; } set { sqlite.CommandTimeout = value; } }
        public override CommandType CommandType { get { return sqlite.CommandType; } set { sqlite.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return sqlite.UpdatedRowSource; } set { sqlite.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (OleDbConnection)value;
                sqlite.Connection = connection?.Sqlite;
            }
        }

        protected override DbParameterCollection DbParameterCollection => sqlite.Parameters;
        protected override DbTransaction DbTransaction { get { return sqlite.Transaction; } set { sqlite.Transaction = (SqliteTransaction)value; } }
        public override void Cancel() => sqlite.Cancel();
        public override int ExecuteNonQuery() => sqlite.ExecuteNonQuery();
        public override object ExecuteScalar() => sqlite.ExecuteScalar();
        public override void Prepare() => sqlite.Prepare();
        protected override DbParameter CreateDbParameter() => sqlite.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => sqlite.ExecuteReader(behavior);
    }

    public sealed class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal OleDbParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        /// <summary>
        /// The name is not handed on: the SQL's '?' placeholders take the parameters in the order they
        /// are added, as OLE DB does.
        /// </summary>
        public DbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn)
        {
            // Every type not listed, VarWChar included, becomes DbType.String, and a
            // SqliteParameter is returned where the real Add returns an OleDbParameter.
            DbType type = oleDbType == OleDbType.Boolean ? DbType.Boolean
                : oleDbType == OleDbType.Date ? DbType.DateTime
                : oleDbType == OleDbType.Integer ? DbType.Int32
                : oleDbType == OleDbType.UnsignedInt ? DbType.UInt32
                : DbType.String;
            SqliteParameter parameter = new SqliteParameter(type, size, sourceColumn);
            parameters.Add(parameter);
            return parameter;
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
    }
}
