// Stand-in for System.Data.OleDb.OleDbDataReader (Jet OLE DB engine; Mono has none): reads an SQLite (or MariaDB) result.
// Columns declared BOOLEAN / DATETIME / NUMERIC come back as bool / DateTime / decimal (Mono.Data.Sqlite maps
// the declared types); a computed column whose text has the stored date form (Now()) comes back as DateTime.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d{1,7})?$");
        readonly DbCommand command;
        readonly DbDataReader reader;
        readonly OleDbConnection closeConnection;
        bool onRow;

        internal OleDbDataReader(DbCommand command, DbDataReader reader, OleDbConnection closeConnection)
        {
            this.command = command; this.reader = reader; this.closeConnection = closeConnection;
        }

        public override bool Read()
        {
            try { return onRow = reader.Read(); }
            catch (DbException e) { throw new OleDbException(e.Message, e); }
        }
        public override bool NextResult() { onRow = false; return reader.NextResult(); }
        public override void Close()
        {
            if (reader.IsClosed) return;
            reader.Close();
            command.Dispose();
            if (closeConnection != null) closeConnection.Close();
        }
        public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }

        bool Computed(int i) { return reader is SqliteDataReader && reader.GetDataTypeName(i).Length == 0; }

        public override Type GetFieldType(int ordinal)
        {
            Type t = reader.GetFieldType(ordinal);
            if (t == typeof(string) && onRow && Computed(ordinal) && GetValue(ordinal) is DateTime) return typeof(DateTime);
            return t;
        }

        public override object GetValue(int ordinal)
        {
            object v = reader.GetValue(ordinal);
            string s = v as string;
            if (s != null && DateText.IsMatch(s) && Computed(ordinal))
                return DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            return v;
        }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        /// <summary>
        /// These typed getters go through Convert, so in this stub a value of another type, such as
        /// a string of digits read by GetInt32, is converted, while the real OleDbDataReader does
        /// no conversion and throws InvalidCastException.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid(Convert.ToString(v)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        /// <summary>
        /// A NULL column gives an empty string here, because Convert.ToString turns DBNull into "",
        /// whereas the real reader throws InvalidCastException.
        /// </summary>
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this, closeConnection != null); }
    }
}
