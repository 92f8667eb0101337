// Stand-in for System.Data.OleDb's connection, transaction, exception and provider factory (the Jet
// OLE DB engine, which Mono does not have). "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=<file>" opens
// <file> as an SQLite database through Mono.Data.Sqlite; other keys (passwords, Jet OLEDB:*) are ignored.
// "Provider=SQLOLEDB" (SQL Server, not to be had here) opens the server's database on MariaDB through
// MySqlConnector; Integrated Security logs in as the OS user on this machine's server; AttachDbFilename fails.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        string connectionString = "", dataSource = "", provider = "";
        ConnectionState state;
        internal DbConnection Db;
        internal OleDbTransaction Tx;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (state != ConnectionState.Closed) throw new InvalidOperationException("Close the connection before changing its connection string.");
                connectionString = value ?? "";
                var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
                provider = Key(b, "Provider");
                dataSource = Key(b, "Data Source");
            }
        }
        static string Key(DbConnectionStringBuilder b, string key) { object v; return b.TryGetValue(key, out v) ? Convert.ToString(v).Trim() : ""; }
        /// <summary>
        /// Always empty in this stub, even for an SQLOLEDB string with an Initial Catalog, while
        /// the real OleDbConnection reports the database name.
        /// </summary>
        public override string Database { get { return ""; } }
        public override string DataSource { get { return dataSource; } }
        public string Provider { get { return provider; } }
        /// <summary>
        /// While closed, this stub gives an empty string, where the real OleDbConnection throws
        /// InvalidOperationException.
        /// </summary>
        public override string ServerVersion { get { return Db == null ? "" : Db.ServerVersion; } }
        public override ConnectionState State { get { return state; } }
        protected override DbProviderFactory DbProviderFactory { get { return OleDbFactory.Instance; } }

        public override void Open()
        {
            if (state != ConnectionState.Closed) throw new InvalidOperationException("The connection is already open.");
            if (provider.Length == 0) throw new ArgumentException("The connection string names no Provider.");
            if (provider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase)) { Opened(OpenSqlServer()); return; }
            if (!provider.StartsWith("Microsoft.Jet.OLEDB.", StringComparison.OrdinalIgnoreCase) && !provider.StartsWith("Microsoft.ACE.OLEDB.", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Provider '" + provider + "' is not available here.");
            string file = dataSource.Replace("|DataDirectory|", (AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory) + "/");
            if (Path.DirectorySeparatorChar == '/') file = file.Replace('\\', '/');
            file = file.Length == 0 ? "" : Path.GetFullPath(file);
            if (!File.Exists(file)) throw new OleDbException("No database file '" + file + "'.");
            if (!IsSqliteFile(file)) throw new OleDbException("'" + file + "' is not a database file.");
            var db = new SqliteConnection("Data Source=" + file + ";Version=3;Journal Mode=Default");
            try
            {
                db.Open();
                using (var c = db.CreateCommand())
                {
                    c.CommandText = "PRAGMA busy_timeout=10000; PRAGMA cache_spill=OFF; SELECT count(*) FROM sqlite_master;";
                    c.ExecuteScalar();
                }
            }
            catch (DbException e)
            {
                db.Dispose();
                bool locked = e.Message.IndexOf("locked", StringComparison.OrdinalIgnoreCase) >= 0 || e.Message.IndexOf("busy", StringComparison.OrdinalIgnoreCase) >= 0;
                throw new OleDbException("'" + file + (locked ? "' is in use: " : "' is not a database file: ") + e.Message);
            }
            Opened(db);
        }

        void Opened(DbConnection db)
        {
            Db = db;
            state = ConnectionState.Open;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        // The keys GenerateDatabaseConnectStringForm writes, mapped onto MariaDB's: the server (Server or Data Source), the
        // catalog and the login or, with Integrated Security, the OS user through MariaDB's unix_socket login on the
        // socket of this machine's server (Debian's path).
        DbConnection OpenSqlServer()
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            if (Key(b, "AttachDbFilename").Length > 0) throw new OleDbException("There is no SQL Server here to attach a database file to.");
            var m = new MySqlConnectionStringBuilder { Server = Key(b, "Server").Length > 0 ? Key(b, "Server") : dataSource, Database = Key(b, "Initial Catalog"),
                UserID = Key(b, "User ID"), Password = Key(b, "Password"), Pooling = false };
            if (string.Equals(Key(b, "Integrated Security"), "True", StringComparison.OrdinalIgnoreCase))
            {
                m.Server = "/run/mysqld/mysqld.sock"; m.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket; m.UserID = Environment.UserName;
            }
            var db = new MySqlConnection(m.ConnectionString);
            try
            {
                db.Open();
                using (var c = db.CreateCommand())
                {
                    c.CommandText = "SET SESSION sql_mode = CONCAT(@@sql_mode, ',ANSI_QUOTES')";
                    c.ExecuteNonQuery();
                }
            }
            catch (MySqlException e)
            {
                db.Dispose();
                throw new OleDbException(e.Message, e);
            }
            return db;
        }

        static bool IsSqliteFile(string file)
        {
            var head = new byte[16];
            using (var f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                if (f.Read(head, 0, 16) != 16) return false;
            return Text.Encoding.ASCII.GetString(head) == "SQLite format 3\0";
        }

        public override void Close()
        {
            if (state == ConnectionState.Closed) return;
            if (Tx != null) Tx.Dispose();
            Db.Dispose();
            Db = null;
            state = ConnectionState.Closed;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        /// <summary>
        /// This stub throws for every provider, SQLOLEDB included, while the real connection
        /// changes the current database.
        /// </summary>
        public override void ChangeDatabase(string value) { throw new NotSupportedException("Jet does not support ChangeDatabase."); }

        public new OleDbTransaction BeginTransaction() { return BeginTransaction(IsolationLevel.ReadCommitted); }
        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel) { return (OleDbTransaction)BeginDbTransaction(isolationLevel); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (state != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            if (Tx != null) throw new InvalidOperationException("A transaction is already running on this connection.");
            // A write lock is taken at once (BEGIN IMMEDIATE), as Jet locks on first write, so a transaction never fails half way on a lock.
            if (isolationLevel == IsolationLevel.Unspecified) isolationLevel = IsolationLevel.ReadCommitted;
            Tx = new OleDbTransaction(this, Db.BeginTransaction(Db is SqliteConnection ? IsolationLevel.Serializable : isolationLevel), isolationLevel);
            return Tx;
        }

        public new OleDbCommand CreateCommand() { return new OleDbCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        OleDbConnection connection;
        readonly DbTransaction inner;
        readonly IsolationLevel level;

        internal OleDbTransaction(OleDbConnection connection, DbTransaction inner, IsolationLevel level)
        {
            this.connection = connection; this.inner = inner; this.level = level;
        }
        internal DbTransaction Inner { get { return inner; } }
        public new OleDbConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return level; } }

        public override void Commit() { Check(); inner.Commit(); End(); }
        public override void Rollback() { Check(); try { inner.Rollback(); } finally { End(); } }
        void Check()
        {
            if (connection == null) throw new InvalidOperationException("The transaction has ended.");
        }
        void End()
        {
            connection.Tx = null;
            connection = null;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && connection != null) Rollback();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message) : base(message) { }
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    // DbProviderFactories.GetFactory(anOleDbConnection) returns this factory.
    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();
        OleDbFactory() { }

        /// <summary>
        /// Only the data adapter is overridden, so CreateConnection, CreateCommand and
        /// CreateParameter fall back to DbProviderFactory's default of null, whereas the real
        /// OleDbFactory returns OleDb objects.
        /// </summary>
        public override DbDataAdapter CreateDataAdapter() { return new OleDbDataAdapter(); }
    }
}
