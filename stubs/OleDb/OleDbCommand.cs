// Stand-in for System.Data.OleDb's command, parameters and OleDbType (Jet OLE DB engine; Mono has none).
// Runs the Jet SQL text on the connection's SQLite database: positional '?' markers are bound in order from
// Parameters, Now() becomes SQLite's local time; DateTime is stored as 'yyyy-MM-dd HH:mm:ss.fffffff' text,
// Boolean as 1/0, Decimal as a number. On a SQLOLEDB (MariaDB) connection [names] become `names` and values go as they are.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Gives the Jet-style OleDb command API on top of the connection's inner database command:
    /// Build checks the connection, translates the SQL text, attaches the connection's current
    /// transaction and binds one value per '?' marker by position. ExecuteNonQuery, ExecuteReader
    /// and ExecuteScalar all go through Build, and database errors come back as OleDbException.
    /// Parameter names are never used for binding, and any values beyond the marker count are
    /// ignored.
    /// </summary>
    public sealed class OleDbCommand : DbCommand
    {
        string commandText = "";
        int timeout = 30;
        OleDbConnection connection;
        OleDbTransaction transaction;
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; this.connection = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { this.transaction = transaction; }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get { return timeout; } set { timeout = value; } }
        /// <summary>
        /// CommandType is stored but never read by Build, so the text always runs as SQL, unlike
        /// the OleDb provider, which treats StoredProcedure and TableDirect text differently.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; } = true;
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
        public new OleDbConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (OleDbConnection)value; } }
        // A completed transaction reads as null, so a command left holding one runs on.
        public new OleDbTransaction Transaction { get { return transaction != null && transaction.Connection == null ? null : transaction; } set { transaction = value; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { transaction = (OleDbTransaction)value; } }
        public new OleDbParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        /// <summary>
        /// Cancel does nothing in this stub, unlike the OleDb provider, which asks the running
        /// command to stop.
        /// </summary>
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing here, while the real provider prepares the command on the data
        /// source.
        /// </summary>
        public override void Prepare() { }
        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public override int ExecuteNonQuery()
        {
            using (var c = Build("ExecuteNonQuery"))
                try { return c.ExecuteNonQuery(); }
                catch (DbException e) { throw new OleDbException(e.Message, e); }
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader())
                return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            var c = Build("ExecuteReader");
            try { return new OleDbDataReader(c, c.ExecuteReader(behavior & ~CommandBehavior.CloseConnection), (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null); }
            catch (DbException e) { c.Dispose(); throw new OleDbException(e.Message, e); }
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        DbCommand Build(string method)
        {
            if (connection == null) throw new InvalidOperationException(method + ": the command has no connection.");
            if (connection.State != ConnectionState.Open) throw new InvalidOperationException(method + ": the connection is not open.");
            if (Transaction != null && Transaction.Connection != connection) throw new InvalidOperationException("The command's transaction belongs to another connection.");
            int markers;
            var c = connection.Db.CreateCommand();
            bool jet = connection.Db is SqliteConnection;
            c.CommandText = Translate(commandText, out markers, jet);
            c.CommandTimeout = timeout;
            // The connection's open transaction is enlisted even when the command's Transaction is
            // unset, whereas the OleDb provider throws InvalidOperationException when a command
            // without a transaction runs on a connection with a pending local transaction.
            if (connection.Tx != null) c.Transaction = connection.Tx.Inner;
            if (parameters.Count < markers) { c.Dispose(); throw new OleDbException("The SQL has " + markers + " parameter markers but only " + parameters.Count + " values."); }
            for (int i = 0; i < markers; i++)
            {
                var p = c.CreateParameter();
                p.ParameterName = "@p" + (i + 1);
                p.Value = jet ? ToDb(parameters[i].Value) : parameters[i].Value ?? DBNull.Value;
                c.Parameters.Add(p);
            }
            return c;
        }

        static readonly Regex NowCall = new Regex(@"\G(?i:now)\s*\(\s*\)");

        // Jet SQL → SQLite: '?' markers → @p1..@pn in order; Now() → local time text in the stored form.
        // Text in '...', "..." and [...] is kept as is. SQLite itself reads [names], True/False and Jet's other syntax used here.
        internal static string Translate(string sql, out int markers, bool jet = true)
        {
            var sb = new StringBuilder(sql.Length + 16);
            markers = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char ch = sql[i];
                if (ch == '\'' || ch == '"' || ch == '[')
                {
                    int end = sql.IndexOf(ch == '[' ? ']' : ch, i + 1);
                    if (end < 0) end = sql.Length - 1;
                    if (ch == '[' && !jet) sb.Append('`').Append(sql, i + 1, end - i - 1).Append('`');
                    else sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (ch == '?') sb.Append("@p").Append(++markers);
                else if (jet && (ch == 'n' || ch == 'N') && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')) && NowCall.Match(sql, i).Success)
                {
                    var m = NowCall.Match(sql, i);
                    sb.Append("(strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')");
                    i += m.Length - 1;
                }
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        static object ToDb(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is decimal)
            {
                decimal d = (decimal)v;
                if (d == decimal.Truncate(d) && d >= long.MinValue && d <= long.MaxValue) return (long)d;
                return (double)d;
            }
            if (v is Enum) return Convert.ToInt64(v);
            if (v is char || v is Guid) return v.ToString();
            return v;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        OleDbType? type;
        object value;
        string name = "", sourceColumn = "";

        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }
        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size) { SourceColumn = srcColumn; }
        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
            : this(parameterName, dbType, size, srcColumn)
        {
            Direction = direction; IsNullable = isNullable; Precision = precision; Scale = scale; SourceVersion = srcVersion; Value = value;
        }
        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction,
            byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
            : this(parameterName, dbType, size, direction, false, precision, scale, sourceColumn, sourceVersion, value)
        {
            SourceColumnNullMapping = sourceColumnNullMapping;
        }

        public OleDbType OleDbType
        {
            get { return type ?? TypeOf(value); }
            set { type = value; }
        }
        public override DbType DbType
        {
            get { return ToDbType(OleDbType); }
            set { type = FromDbType(value); }
        }
        public override void ResetDbType() { type = null; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get { return value; } set { this.value = value; } }
        public override byte Precision { get; set; }
        public override byte Scale { get; set; }
        public override string ToString() { return name; }

        internal static OleDbType TypeOf(object v)
        {
            // A parameter with no explicit type and a null or DBNull value reports Empty in this
            // stub, while the real OleDbParameter defaults to VarWChar.
            if (v == null || v is DBNull) return OleDbType.Empty;
            return ForType(v.GetType());
        }
        internal static OleDbType ForType(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: return OleDbType.Boolean;
                case TypeCode.Byte: return OleDbType.UnsignedTinyInt;
                case TypeCode.SByte: return OleDbType.TinyInt;
                case TypeCode.Int16: return OleDbType.SmallInt;
                case TypeCode.Int32: return OleDbType.Integer;
                case TypeCode.Int64: return OleDbType.BigInt;
                case TypeCode.Single: return OleDbType.Single;
                case TypeCode.Double: return OleDbType.Double;
                case TypeCode.Decimal: return OleDbType.Decimal;
                // A DateTime value gives Date here, while the real OleDbParameter infers
                // DBTimeStamp from a DateTime value.
                case TypeCode.DateTime: return OleDbType.Date;
                case TypeCode.String: case TypeCode.Char: return OleDbType.VarWChar;
            }
            if (t == typeof(byte[])) return OleDbType.VarBinary;
            if (t == typeof(Guid)) return OleDbType.Guid;
            return OleDbType.Variant;
        }
        static DbType ToDbType(OleDbType t)
        {
            switch (t)
            {
                case OleDbType.Boolean: return DbType.Boolean;
                case OleDbType.UnsignedTinyInt: return DbType.Byte;
                case OleDbType.TinyInt: return DbType.SByte;
                case OleDbType.SmallInt: return DbType.Int16;
                case OleDbType.Integer: return DbType.Int32;
                case OleDbType.BigInt: return DbType.Int64;
                case OleDbType.Single: return DbType.Single;
                case OleDbType.Double: return DbType.Double;
                case OleDbType.Currency: return DbType.Currency;
                case OleDbType.Decimal: case OleDbType.Numeric: case OleDbType.VarNumeric: return DbType.Decimal;
                case OleDbType.Date: case OleDbType.DBDate: case OleDbType.DBTimeStamp: case OleDbType.Filetime: return DbType.DateTime;
                case OleDbType.DBTime: return DbType.Time;
                case OleDbType.Guid: return DbType.Guid;
                case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary: return DbType.Binary;
                case OleDbType.Char: case OleDbType.VarChar: case OleDbType.LongVarChar: return DbType.AnsiString;
                case OleDbType.WChar: case OleDbType.VarWChar: case OleDbType.LongVarWChar: case OleDbType.BSTR: return DbType.String;
            }
            return DbType.Object;
        }
        static OleDbType FromDbType(DbType t)
        {
            switch (t)
            {
                case DbType.Boolean: return OleDbType.Boolean;
                case DbType.Byte: return OleDbType.UnsignedTinyInt;
                case DbType.SByte: return OleDbType.TinyInt;
                case DbType.Int16: return OleDbType.SmallInt;
                case DbType.Int32: return OleDbType.Integer;
                case DbType.Int64: return OleDbType.BigInt;
                case DbType.Single: return OleDbType.Single;
                case DbType.Double: return OleDbType.Double;
                case DbType.Currency: return OleDbType.Currency;
                case DbType.Decimal: case DbType.VarNumeric: return OleDbType.Decimal;
                case DbType.Date: return OleDbType.DBDate;
                case DbType.Time: return OleDbType.DBTime;
                case DbType.DateTime: case DbType.DateTime2: case DbType.DateTimeOffset: return OleDbType.Date;
                case DbType.Guid: return OleDbType.Guid;
                case DbType.Binary: return OleDbType.VarBinary;
                case DbType.AnsiString: return OleDbType.VarChar;
                case DbType.AnsiStringFixedLength: return OleDbType.Char;
                case DbType.StringFixedLength: return OleDbType.WChar;
                case DbType.String: case DbType.Xml: return OleDbType.VarWChar;
            }
            return OleDbType.Variant;
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public new OleDbParameter this[int index] { get { return items[index]; } set { items[index] = value; } }
        public new OleDbParameter this[string parameterName] { get { return items[Find(parameterName)]; } set { items[Find(parameterName)] = value; } }
        int Find(string name)
        {
            int i = IndexOf(name);
            if (i < 0) throw new IndexOutOfRangeException("No parameter named '" + name + "'.");
            return i;
        }

        /// <summary>
        /// There is no check that the parameter already belongs to another collection, which the
        /// real collection rejects with an exception.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
        public OleDbParameter Add(string parameterName, OleDbType oleDbType) { return Add(new OleDbParameter(parameterName, oleDbType)); }
        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size) { return Add(new OleDbParameter(parameterName, oleDbType, size)); }
        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn) { return Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn)); }
        /// <summary>
        /// A null value is added as a null entry without an error here, unlike the real collection,
        /// which throws ArgumentNullException.
        /// </summary>
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(Find(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[Find(parameterName)] = (OleDbParameter)value; }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
    }

    // The OLE DB type codes (DBTYPE_*).
    public enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8, IDispatch = 9,
        Error = 10, Boolean = 11, Variant = 12, IUnknown = 13, Decimal = 14, TinyInt = 16, UnsignedTinyInt = 17,
        UnsignedSmallInt = 18, UnsignedInt = 19, BigInt = 20, UnsignedBigInt = 21, Filetime = 64, Guid = 72,
        Binary = 128, Char = 129, WChar = 130, Numeric = 131, DBDate = 133, DBTime = 134, DBTimeStamp = 135,
        PropVariant = 138, VarNumeric = 139, VarChar = 200, LongVarChar = 201, VarWChar = 202, LongVarWChar = 203,
        VarBinary = 204, LongVarBinary = 205
    }
}
