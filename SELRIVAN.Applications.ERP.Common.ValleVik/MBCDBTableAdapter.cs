/*
 * Runs parameterized OleDb queries for the typed table adapters. A subclass passes a table factory
 * and an ordered array of SQL texts, which on first use become one OleDbCommand each, all sharing
 * one connection built from settings or configuration. GetDataBy, ScalarBy, DateScalarBy and
 * NonQueryBy bind values by position. Each opens the connection only when it is closed and closes
 * only a connection it opened itself, so a caller that keeps the connection open with a
 * Transaction set can run several calls as one unit. Reader values reach the typed columns through
 * ToColumnValue.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using SELRIVAN.Common.CalviMex;

namespace SELRIVAN.Applications.ERP.Common.ValleVik
{
    /// <summary>
    ///     The body that the DataSet designer writes into every TableAdapter (connection, transaction,
    ///     adapter, command collection, query execution), shared by the hand-written adapters. Each adapter
    ///     passes its SQL: [0] is the plain SELECT of all database columns that MBCDBCommon builds the
    ///     INSERT/UPDATE/DELETE statements from.
    /// </summary>
    public class MBCDBTableAdapter<TTable> : Component where TTable : DataTable
    {
        /// <summary>The 15 audit columns every table ends with.</summary>
        public const string COMMON_COLUMNS = "Active, Owner, OwnerGroup, Permission, CreateBy, CreateDate, CreateIP, CreateHost, UpdateBy, UpdateDate, UpdateIP, UpdateHost, LockBy, LockDate, LockCode";

        private OleDbDataAdapter _adapter;
        private OleDbConnection _connection;
        private OleDbTransaction _transaction;
        private OleDbCommand[] _commandCollection;
        /// <summary>
        /// Entry i becomes CommandCollection[i]; the subclass methods pass these positions to
        /// GetDataBy and the scalar helpers.
        /// </summary>
        private readonly string[] _commandTexts;
        /// <summary>
        /// Lets GetDataBy create a new, empty typed table on each call.
        /// </summary>
        private readonly Func<TTable> _newTable;

        protected MBCDBTableAdapter(Func<TTable> newTable, params string[] commandTexts)
        {
            _newTable = newTable;
            _commandTexts = commandTexts;
        }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                // Built on first access with command 0 as its SELECT; FillBy later replaces
                // SelectCommand with whichever command it ran.
                if (_adapter == null)
                {
                    _adapter = new OleDbDataAdapter();
                    _adapter.SelectCommand = CommandCollection[0];
                }
                return _adapter;
            }
        }

        internal OleDbConnection Connection
        {
            get
            {
                if (_connection == null) InitConnection();
                return _connection;
            }
            set
            {
                // The field is assigned before the loop, because reading CommandCollection may
                // build the commands now, and they take their connection from the getter, which
                // then returns this value.
                _connection = value;
                foreach (OleDbCommand command in CommandCollection) command.Connection = value;
            }
        }

        internal OleDbTransaction Transaction
        {
            get { return _transaction; }
            set
            {
                _transaction = value;
                // Every command gets the transaction, including command 0, whose Transaction
                // Update passes on to the row writer.
                foreach (OleDbCommand command in CommandCollection) command.Transaction = value;
            }
        }

        protected OleDbCommand[] CommandCollection
        {
            get
            {
                // The first access builds all commands, and through the Connection getter also the
                // connection.
                if (_commandCollection == null) InitCommandCollection();
                return _commandCollection;
            }
        }

        /// <summary>
        ///     The database the adapters open: the ValleVik ConnectionString setting when the program has set
        ///     it, else the ConnectionStringForUpdate entry of the configuration.
        /// </summary>
        public static string GetConnectionString()
        {
            string connectionString = null;
            try
            {
                // A missing setting or a non-string value throws inside the try and is treated
                // like an empty one. If the configuration entry is also absent, null is returned.
                connectionString = (string)Properties.Settings.Default["ConnectionString"];
            }
            catch (Exception) { }
            if (string.IsNullOrEmpty(connectionString))
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
                if (settings != null) connectionString = settings.ConnectionString;
            }
            return connectionString;
        }

        private void InitConnection()
        {
            // The connection is only created here; OpenIfClosed opens it per call.
            _connection = new OleDbConnection(GetConnectionString());
        }

        private void InitCommandCollection()
        {
            _commandCollection = new OleDbCommand[_commandTexts.Length];
            for (int i = 0; i < _commandTexts.Length; i++)
            {
                _commandCollection[i] = new OleDbCommand();
                // All commands share this one connection, so an adapter instance works on a single
                // connection.
                _commandCollection[i].Connection = Connection;
                _commandCollection[i].CommandText = _commandTexts[i];
                _commandCollection[i].CommandType = CommandType.Text;
            }
        }

        private OleDbCommand Prepare(int index, object[] values)
        {
            OleDbCommand command = CommandCollection[index];
            // Commands are reused across calls, so earlier parameters must go; otherwise a second
            // call would send twice as many values.
            command.Parameters.Clear();
            foreach (object value in values)
            {
                // OleDb matches "?" marks by position, not by name, so values must come in the
                // order the marks appear, and their count must match. A null becomes DBNull.Value.
                DbParameter parameter = command.CreateParameter();
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private static bool OpenIfClosed(DbCommand command)
        {
            // State is a flag enum, so the Open bit is masked out. The method returns true only
            // when this call opened the connection, so the caller's finally closes only that one.
            if ((command.Connection.State & ConnectionState.Open) == ConnectionState.Open) return false;
            command.Connection.Open();
            return true;
        }

        /// <summary>Fills the table with the rows of CommandCollection[index].</summary>
        protected int FillBy(int index, TTable dataTable, params object[] values)
        {
            OleDbCommand command = Prepare(index, values);
            Adapter.SelectCommand = command;
            // The table is cleared first so it holds only this query's rows.
            dataTable.Clear();
            bool opened = OpenIfClosed(command);
            int count = 0;
            try
            {
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DataRow row = dataTable.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Columns are matched by name: result columns the table lacks are
                            // skipped, and table columns the query does not return keep their
                            // defaults.
                            DataColumn column = dataTable.Columns[reader.GetName(i)];
                            if (column != null) row[column] = ToColumnValue(reader.GetValue(i), column.DataType);
                        }
                        dataTable.Rows.Add(row);
                        count++;
                    }
                }
            }
            finally
            {
                if (opened) command.Connection.Close();
            }
            // Marks the loaded rows Unchanged so Update does not treat them as inserts. It is not
            // reached if reading throws.
            dataTable.AcceptChanges();
            return count;
        }

        protected TTable GetDataBy(int index, params object[] values)
        {
            TTable dataTable = _newTable();
            FillBy(index, dataTable, values);
            return dataTable;
        }

        protected object ScalarBy(int index, params object[] values)
        {
            OleDbCommand command = Prepare(index, values);
            bool opened = OpenIfClosed(command);
            try
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar yields null when no row comes back. Mapping that to DBNull gives
                // callers one value to test: for example, GetUpdateDate with an unknown code gets
                // DBNull here and null from DateScalarBy.
                return value ?? DBNull.Value;
            }
            finally
            {
                if (opened) command.Connection.Close();
            }
        }

        protected DateTime? DateScalarBy(int index, params object[] values)
        {
            object value = ScalarBy(index, values);
            if (value == DBNull.Value) return null;
            // A string date from the provider is parsed with the invariant culture.
            return (DateTime)ToColumnValue(value, typeof(DateTime));
        }

        protected int NonQueryBy(int index, params object[] values)
        {
            OleDbCommand command = Prepare(index, values);
            bool opened = OpenIfClosed(command);
            try
            {
                // Returns the provider's count of affected rows.
                return command.ExecuteNonQuery();
            }
            finally
            {
                if (opened) command.Connection.Close();
            }
        }

        /// <summary>Writes an added, modified or deleted row through the adapter's command connection.</summary>
        public virtual int Update(DataRow dataRow)
        {
            // The provider name always comes from the ConnectionStringForUpdate entry, even when
            // the connection string came from the Settings value.
            string providerName = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"].ProviderName;
            return MBCDBCommon.WriteRow(CommandCollection[0].Connection, CommandCollection[0].Transaction, providerName, CommandCollection[0].CommandText, dataRow, false);
        }

        internal static object ToColumnValue(object value, Type type)
        {
            // Null, DBNull and values already of the column type pass through unchanged, except
            // that null becomes DBNull.
            if (value == null || value == DBNull.Value || type.IsInstanceOfType(value)) return value ?? DBNull.Value;
            if (type == typeof(DateTime) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
            if (type == typeof(bool) && value is string)
                return ((string)value) != "0" && !string.Equals((string)value, "false", StringComparison.OrdinalIgnoreCase);
            // Values for byte[] columns are returned as they are.
            if (type == typeof(byte[])) return value;
            // Anything else goes through Convert.ChangeType with the invariant culture; for
            // example, decimal 3.0 for an Int32 column gives 3. A value that cannot be converted
            // throws.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
