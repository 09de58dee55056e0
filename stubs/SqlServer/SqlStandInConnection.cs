// Stands in for: System.Data.SqlClient.SqlConnection.
// Takes SQL Server connection strings (Data Source host[,port], Initial Catalog, User ID,
// Password, Connect Timeout, Pooling; MultipleActiveResultSets and Integrated Security are
// accepted and need nothing here) and talks to a PostgreSQL database of the same name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class SqlStandInConnection : DbConnection, ICloneable
    {
        private string _connectionString = "";
        private string _dataSource = "";
        private string _database = "";
        private string _host = "127.0.0.1";
        private int _port = 5432;
        private string _user;
        private string _password;
        private int _timeout = 15;
        private bool _pooling = true;
        private bool _localDb;
        private NpgsqlConnection _inner;

        // ALTER TABLE … NOCHECK CONSTRAINT all and the rows an adapter writes (the bulk copy): the
        // foreign keys are deferrable, so these run in one transaction with the constraints
        // deferred until the last table is switched on again or the connection closes.
        private readonly HashSet<string> _unchecked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private NpgsqlTransaction _deferred;

        public SqlStandInConnection()
        {
        }

        public SqlStandInConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal NpgsqlConnection Inner => _inner;

        internal string CatalogKey => _host + ":" + _port + "/" + _database;

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                if (State != ConnectionState.Closed)
                    throw new InvalidOperationException("The connection string can't be changed while the connection is open.");
                _connectionString = value ?? "";
                Parse();
            }
        }

        public override string Database => _database;

        public override string DataSource => _dataSource;

        public override int ConnectionTimeout => _timeout;

        public override string ServerVersion
        {
            get
            {
                if (_inner == null || State != ConnectionState.Open)
                    throw new InvalidOperationException("The connection is closed.");
                return _inner.ServerVersion;
            }
        }

        public override ConnectionState State
        {
            get
            {
                if (_inner == null)
                    return ConnectionState.Closed;
                return (_inner.FullState & ConnectionState.Open) != 0 ? ConnectionState.Open : _inner.State;
            }
        }

        protected override DbProviderFactory DbProviderFactory => SqlStandInFactory.Instance;

        private void Parse()
        {
            var csb = new DbConnectionStringBuilder { ConnectionString = _connectionString };
            string Get(params string[] keys)
            {
                foreach (var k in keys)
                    if (csb.TryGetValue(k, out var v) && v != null)
                        return v.ToString();
                return null;
            }

            _dataSource = Get("Data Source", "Server", "Address", "Addr", "Network Address") ?? "";
            _database = Get("Initial Catalog", "Database") ?? "";
            _user = Get("User ID", "UID", "User");
            _password = Get("Password", "PWD");
            _localDb = !string.IsNullOrEmpty(Get("AttachDBFilename", "Extended Properties", "Initial File Name")) ||
                       _dataSource.StartsWith("(localdb)", StringComparison.OrdinalIgnoreCase);
            // A timeout that doesn't parse as a whole number is skipped and the earlier value
            // kept, where SqlClient rejects the connection string.
            if (int.TryParse(Get("Connect Timeout", "Connection Timeout", "Timeout"), out var timeout))
                _timeout = timeout;
            // Only the word false turns pooling off here; SqlClient also takes no, so Pooling=no
            // still pools in this stub.
            _pooling = !string.Equals(Get("Pooling"), "false", StringComparison.OrdinalIgnoreCase);

            var host = _dataSource.Trim();
            if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
                host = host.Substring(4);
            _port = 5432;
            var comma = host.IndexOf(',');
            if (comma >= 0)
            {
                int.TryParse(host.Substring(comma + 1).Trim(), out _port);
                host = host.Substring(0, comma);
            }
            // The instance name after a backslash is dropped and only the port picks the server,
            // where SqlClient would look the named instance up; so Server=.\Inst goes to localhost
            // on 5432.
            var slash = host.IndexOf('\\');
            if (slash >= 0)
                host = host.Substring(0, slash);
            if (host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase) || host.Length == 0)
                host = "localhost";
            _host = host;
            if (_database.Length == 0 && _localDb)
                _database = System.IO.Path.GetFileNameWithoutExtension(Get("AttachDBFilename") ?? "");
        }

        internal string NpgsqlConnectionString(string database)
        {
            // Connect Timeout=0 means no limit in SqlClient, but here it becomes one second, and
            // values above 1024 are cut to 1024.
            var b = new NpgsqlConnectionStringBuilder
            {
                Host = _host,
                Port = _port,
                Database = database,
                Timeout = Math.Max(1, Math.Min(_timeout, 1024)),
                Pooling = _pooling,
                Enlist = false,
                SearchPath = PgNames.DefaultSchema + ",public"
            };
            if (!string.IsNullOrEmpty(_user))
                b.Username = _user;
            if (_password != null)
                b.Password = _password;
            return b.ConnectionString;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            // SqlClient opens LocalDB instances and attached database files; this stub refuses any
            // connection string that names one.
            if (_localDb)
                throw new NotSupportedException("SQL Server LocalDB database files can't be opened here; use a server database.");
            _inner = new NpgsqlConnection(NpgsqlConnectionString(_database));
            _inner.Open();
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (_inner == null)
                return;
            var wasOpen = State == ConnectionState.Open;
            try
            {
                _unchecked.Clear();
                var deferred = _deferred;
                _deferred = null;
                deferred?.Commit();
            }
            finally
            {
                _inner.Dispose();
            }
            _inner = null;
            if (wasOpen)
                OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// SqlClient throws here when the connection is closed; this stub just takes the new name,
        /// and on an open connection it closes and reopens, which commits deferred constraint work
        /// and drops any open transaction.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            var open = State == ConnectionState.Open;
            Close();
            _database = databaseName;
            if (open)
                Open();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is closed.");
            var level = isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel;
            return ActiveTransaction = new SqlStandInTransaction(this, _inner.BeginTransaction(level), level);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlStandInCommand { Connection = this };
        }

        public object Clone()
        {
            return new SqlStandInConnection(_connectionString);
        }

        internal SqlStandInTransaction ActiveTransaction { get; set; }

        /// <summary>Checks foreign keys only when the work is committed.</summary>
        internal void DeferConstraints()
        {
            if (_deferred != null)
                return;
            if (ActiveTransaction == null)
                _deferred = _inner.BeginTransaction();
            using (var cmd = new NpgsqlCommand("SET CONSTRAINTS ALL DEFERRED", _inner))
                cmd.ExecuteNonQuery();
        }

        /// <summary>ALTER TABLE t NOCHECK / CHECK CONSTRAINT all.</summary>
        internal void SetConstraintChecks(string table, bool check)
        {
            // In SQL Server, NOCHECK stays on the table for every connection, and rows written
            // meanwhile are never checked. Here it lasts only for this connection, and the
            // deferred foreign keys are checked at the commit below or in Close, so a bad row
            // fails there.
            if (!check)
            {
                DeferConstraints();
                _unchecked.Add(table);
                return;
            }
            _unchecked.Remove(table);
            if (_unchecked.Count == 0 && _deferred != null)
            {
                var tx = _deferred;
                _deferred = null;
                tx.Commit();
            }
        }

        #region GetSchema

        public override DataTable GetSchema()
        {
            return GetSchema("MetaDataCollections", null);
        }

        public override DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, null);
        }

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is closed.");
            string R(int i) => restrictionValues != null && restrictionValues.Length > i ? restrictionValues[i] : null;
            bool Matches(string value, string restriction) => restriction == null || string.Equals(value, restriction, StringComparison.OrdinalIgnoreCase);
            var catalog = PgCatalog.Get(this);

            // Only these three collections exist here; others that SqlConnection offers, such as
            // Databases or Indexes, throw ArgumentException below.
            switch (collectionName.ToLowerInvariant())
            {
                case "metadatacollections":
                {
                    var t = new DataTable("MetaDataCollections");
                    t.Columns.Add("CollectionName", typeof(string));
                    t.Columns.Add("NumberOfRestrictions", typeof(int));
                    t.Columns.Add("NumberOfIdentifierParts", typeof(int));
                    t.Rows.Add("MetaDataCollections", 0, 0);
                    t.Rows.Add("Tables", 4, 3);
                    t.Rows.Add("Columns", 4, 4);
                    return t;
                }
                case "tables":
                {
                    var t = new DataTable("Tables");
                    foreach (var c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                        t.Columns.Add(c, typeof(string));
                    foreach (var tab in catalog.Tables.Where(x => Matches(_database, R(0)) && Matches(x.Schema, R(1)) && Matches(x.Display, R(2))))
                    {
                        var type = tab.IsView ? "VIEW" : "BASE TABLE";
                        if (Matches(type, R(3)))
                            t.Rows.Add(_database, tab.Schema, tab.Display, type);
                    }
                    return t;
                }
                case "columns":
                {
                    var t = new DataTable("Columns");
                    t.Columns.Add("TABLE_CATALOG", typeof(string));
                    t.Columns.Add("TABLE_SCHEMA", typeof(string));
                    t.Columns.Add("TABLE_NAME", typeof(string));
                    t.Columns.Add("COLUMN_NAME", typeof(string));
                    t.Columns.Add("ORDINAL_POSITION", typeof(int));
                    t.Columns.Add("COLUMN_DEFAULT", typeof(string));
                    t.Columns.Add("IS_NULLABLE", typeof(string));
                    t.Columns.Add("DATA_TYPE", typeof(string));
                    t.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(int));
                    t.Columns.Add("NUMERIC_PRECISION", typeof(byte));
                    t.Columns.Add("NUMERIC_SCALE", typeof(int));
                    foreach (var tab in catalog.Tables.Where(x => Matches(_database, R(0)) && Matches(x.Schema, R(1)) && Matches(x.Display, R(2))))
                        foreach (var col in tab.Columns.Where(x => Matches(x.Display, R(3))))
                            t.Rows.Add(_database, tab.Schema, tab.Display, col.Display, col.Ordinal, col.Default,
                                col.Nullable ? "YES" : "NO", col.SqlServerType,
                                (object)col.MaxLength ?? DBNull.Value,
                                col.Precision.HasValue ? (object)(byte)col.Precision.Value : DBNull.Value,
                                (object)col.Scale ?? DBNull.Value);
                    return t;
                }
                default:
                    throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");
            }
        }

        #endregion
    }

    /// <summary>Stands in for: System.Data.SqlClient.SqlTransaction.</summary>
    public sealed class SqlStandInTransaction : DbTransaction
    {
        private SqlStandInConnection _connection;

        internal SqlStandInTransaction(SqlStandInConnection connection, NpgsqlTransaction inner, IsolationLevel level)
        {
            _connection = connection;
            Inner = inner;
            IsolationLevel = level;
        }

        internal NpgsqlTransaction Inner { get; private set; }

        public override IsolationLevel IsolationLevel { get; }

        protected override DbConnection DbConnection => _connection;

        public override void Commit()
        {
            Inner.Commit();
            Done();
        }

        public override void Rollback()
        {
            Inner.Rollback();
            Done();
        }

        private void Done()
        {
            if (_connection?.ActiveTransaction == this)
                _connection.ActiveTransaction = null;
            _connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Inner != null)
            {
                if (_connection != null && _connection.State == ConnectionState.Open)
                    Rollback();
                Inner.Dispose();
                Inner = null;
            }
            base.Dispose(disposing);
        }
    }
}
