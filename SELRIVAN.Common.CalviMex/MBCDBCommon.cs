/*
 * Stamps audit columns on DataRows and writes one row at a time to the database, using SQL derived
 * from a rule's SELECT text. DataAddRow, DataUpdateRow, DataDeleteRow and the handler-free
 * WriteRow all lead into Execute. Execute opens the connection if needed and raises the rule's
 * before handler, which can cancel. It then has BuildCommand make the INSERT, UPDATE or DELETE,
 * runs it, raises the after handler and accepts the row's changes. Updates and deletes filter on
 * the primary key and, unless overridden, on the UpdateDate the row was read with, so a row
 * changed meanwhile matches nothing and the count is 0.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Interfaces;

namespace SELRIVAN.Common.CalviMex
{
    /// <summary>
    ///     Common field stamping and the single-row INSERT/UPDATE/DELETE of the business rules, built from the
    ///     rule's base SELECT (CommandCollection[0]) and raising the rule's OnBefore*/OnAfter* handlers.
    /// </summary>
    public static class MBCDBCommon
    {
        private enum Action { Add, Update, Delete }

        /// <summary>
        /// Filled on first use and then kept for the life of the process, so the DNS lookup runs
        /// once.
        /// </summary>
        private static string _ipAddress;

        private static string UserName { get { return Environment.UserName; } }

        private static string HostName { get { return Environment.MachineName; } }

        private static string IPAddress
        {
            get
            {
                if (_ipAddress == null)
                {
                    // This loopback default stays when DNS fails or the host has no non-loopback
                    // IPv4 address.
                    _ipAddress = "127.0.0.1";
                    try
                    {
                        foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                        {
                            // Takes the first non-loopback IPv4 address in the order DNS returns
                            // them; IPv6 addresses are passed over.
                            if (address.AddressFamily == AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(address))
                            {
                                _ipAddress = address.ToString();
                                break;
                            }
                        }
                    }
                    catch (Exception) { }
                }
                return _ipAddress;
            }
        }

        /// <summary>The time stamped into CreateDate/UpdateDate, whole milliseconds so that it survives the database.</summary>
        private static DateTime Now
        {
            get
            {
                DateTime now = DateTime.Now;
                // Drops the sub-millisecond ticks, so 12:00:00.1234567 becomes 12:00:00.1230000,
                // and keeps the Kind. This lets the stored UpdateDate compare equal when
                // BuildCommand later uses it in its WHERE check.
                return new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerMillisecond, now.Kind);
            }
        }

        private static void Set(DataRow row, string columnName, object value, bool onlyIfNull)
        {
            // Columns the table lacks are skipped, so the same stamping works on tables that have
            // only some of the audit columns.
            if (!row.Table.Columns.Contains(columnName)) return;
            if (onlyIfNull && row[columnName] != DBNull.Value) return;
            row[columnName] = value;
        }

        /// <summary>Stamps the audit columns of a row about to be added.</summary>
        public static DataRow SetCommonFieldDataForAdd(this DataRow row)
        {
            // One timestamp serves both the create and the update columns, so a new row's
            // CreateDate equals its UpdateDate.
            DateTime now = Now;
            // Active, Owner, OwnerGroup and Permission are defaults filled only when empty; the
            // Create columns below are always overwritten.
            Set(row, "Active", true, true);
            Set(row, "Owner", UserName, true);
            Set(row, "OwnerGroup", string.Empty, true);
            Set(row, "Permission", string.Empty, true);
            Set(row, "CreateBy", UserName, false);
            Set(row, "CreateDate", now, false);
            Set(row, "CreateIP", IPAddress, false);
            Set(row, "CreateHost", HostName, false);
            return SetUpdateFields(row, now);
        }

        /// <summary>Stamps the audit columns of a row about to be updated.</summary>
        public static DataRow SetCommonFieldDataForUpdate(this DataRow row)
        {
            // A deleted row's values can no longer be set, so it is returned unstamped.
            if (row.RowState == DataRowState.Deleted) return row;
            return SetUpdateFields(row, Now);
        }

        private static DataRow SetUpdateFields(DataRow row, DateTime now)
        {
            Set(row, "UpdateBy", UserName, false);
            Set(row, "UpdateDate", now, false);
            Set(row, "UpdateIP", IPAddress, false);
            Set(row, "UpdateHost", HostName, false);
            return row;
        }

        /// <summary>Sets a column value; null and an empty string are stored as DBNull.</summary>
        public static DataRow SetDBValue(DataRow row, DataColumn column, object value)
        {
            // Only an empty string counts as no value; whitespace is stored as it is.
            if (value == null || (value is string && ((string)value).Length == 0))
                row[column] = DBNull.Value;
            else
                row[column] = value;
            return row;
        }

        public static int DataAddRow(IBusinessRule rule, DbConnection connection, DbTransaction transaction, string providerName, string selectCommandText, DataRow row)
        {
            // isOverride has no effect on inserts, because BuildCommand returns the INSERT before
            // any WHERE is built.
            return Execute(rule, connection, transaction, providerName, selectCommandText, row, Action.Add, true);
        }

        public static int DataUpdateRow(IBusinessRule rule, DbConnection connection, DbTransaction transaction, string providerName, string selectCommandText, DataRow row, bool isOverride)
        {
            return Execute(rule, connection, transaction, providerName, selectCommandText, row, Action.Update, isOverride);
        }

        public static int DataDeleteRow(IBusinessRule rule, DbConnection connection, DbTransaction transaction, string providerName, string selectCommandText, DataRow row, bool isOverride)
        {
            return Execute(rule, connection, transaction, providerName, selectCommandText, row, Action.Delete, isOverride);
        }

        /// <summary>Writes a row by its RowState without raising any handler (a TableAdapter's Update).</summary>
        internal static int WriteRow(DbConnection connection, DbTransaction transaction, string providerName, string selectCommandText, DataRow row, bool isOverride)
        {
            switch (row.RowState)
            {
                // Detached rows are inserted as well, and Execute then skips AcceptChanges for
                // them.
                case DataRowState.Added:
                case DataRowState.Detached:
                    return Execute(null, connection, transaction, providerName, selectCommandText, row, Action.Add, true);
                case DataRowState.Modified:
                    return Execute(null, connection, transaction, providerName, selectCommandText, row, Action.Update, isOverride);
                case DataRowState.Deleted:
                    return Execute(null, connection, transaction, providerName, selectCommandText, row, Action.Delete, isOverride);
            }
            // Unchanged rows write nothing and report 0.
            return 0;
        }

        /// <summary>The provider's adapter: the factory of the connection itself, else the one registered for providerName.</summary>
        private static DbDataAdapter CreateAdapter(DbConnection connection, string providerName)
        {
            // GetFactory on a connection gives null when its provider exposes no factory, and then
            // the factory registered for providerName is used.
            DbProviderFactory factory = DbProviderFactories.GetFactory(connection);
            if (factory == null) factory = DbProviderFactories.GetFactory(providerName);
            return factory.CreateDataAdapter();
        }

        private static int Execute(IBusinessRule rule, DbConnection connection, DbTransaction transaction, string providerName, string selectCommandText, DataRow row, Action action, bool isOverride)
        {
            DbDataAdapter adapter = CreateAdapter(connection, providerName);
            bool opened = false;
            // A connection opened here is closed in finally. One the caller already had open stays
            // open, so the caller's transaction keeps its connection.
            if ((connection.State & ConnectionState.Open) != ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                // The handler receives this same object, so setting Cancel there stops the write
                // and 0 is returned.
                MBCDBBeforeActionEventArgs before = new MBCDBBeforeActionEventArgs(adapter, connection, transaction, row);
                if (rule != null)
                {
                    if (action == Action.Add) rule.OnBeforeAddRow(rule, before);
                    else if (action == Action.Update) rule.OnBeforeUpdateRow(rule, before);
                    else rule.OnBeforeDeleteRow(rule, before);
                }
                if (before.Cancel) return 0;

                // Built after the handler, which may still change the row.
                DbCommand command = BuildCommand(connection, transaction, selectCommandText, row, action, isOverride);
                if (action == Action.Add) adapter.InsertCommand = command;
                else if (action == Action.Update) adapter.UpdateCommand = command;
                else adapter.DeleteCommand = command;
                // The command runs directly; putting it on the adapter only lets the after handler
                // reach it through the args. On an update or delete, a count of 0 means the key or
                // the UpdateDate no longer matched.
                int count = command.ExecuteNonQuery();

                MBCDBAfterActionEventArgs after = new MBCDBAfterActionEventArgs(adapter, connection, transaction, row);
                if (rule != null)
                {
                    if (action == Action.Add) rule.OnAfterAddRow(rule, after);
                    else if (action == Action.Update) rule.OnAfterUpdateRow(rule, after);
                    else rule.OnAfterDeleteRow(rule, after);
                }
                // AcceptChanges removes a deleted row from its table and makes a modified row's
                // current values its original ones, so the next update checks against the
                // UpdateDate just written.
                if (row.RowState != DataRowState.Detached) row.AcceptChanges();
                return count;
            }
            finally
            {
                if (opened) connection.Close();
            }
        }

        private static DbCommand BuildCommand(DbConnection connection, DbTransaction transaction, string selectCommandText, DataRow row, Action action, bool isOverride)
        {
            // The column list is the text between SELECT and FROM, and the table is the first name
            // after FROM. For example, "SELECT [ID], Name FROM dbo.Item WHERE ..." gives the table
            // dbo.Item and the columns ID and Name.
            Match match = Regex.Match(selectCommandText, @"^\s*SELECT\s+(?<columns>.+?)\s+FROM\s+(?<table>[\w\[\]\.]+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success) throw new ArgumentException("Not a plain SELECT: " + selectCommandText);
            string tableName = match.Groups["table"].Value;
            DataTable table = row.Table;

            DbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            // Modified and deleted rows have an Original version, so keys and UpdateDate come from
            // the values as read, even when a key was edited. Rows without one use their Default
            // values.
            DataRowVersion keyVersion = row.HasVersion(DataRowVersion.Original) ? DataRowVersion.Original : DataRowVersion.Default;

            StringBuilder sql = new StringBuilder();
            if (action != Action.Delete)
            {
                StringBuilder names = new StringBuilder();
                StringBuilder values = new StringBuilder();
                foreach (string part in match.Groups["columns"].Value.Split(','))
                {
                    // Brackets are stripped so "[Name]" matches the column Name. A part such as "a
                    // AS b" matches no column and is skipped.
                    string columnName = part.Trim().Trim('[', ']');
                    if (!table.Columns.Contains(columnName)) continue;
                    // On update, primary-key columns are left out of SET because they identify the
                    // row in WHERE.
                    if (action == Action.Update && Array.IndexOf(table.PrimaryKey, table.Columns[columnName]) >= 0) continue;
                    string marker = AddParameter(command, row[columnName]);
                    if (names.Length > 0) { names.Append(", "); values.Append(", "); }
                    // For an insert, names collects the column list and values collects the
                    // markers. For an update, names collects "column = ?" pairs and values goes
                    // unused.
                    names.Append(action == Action.Add ? columnName : columnName + " = " + marker);
                    values.Append(marker);
                }
                if (action == Action.Add)
                    return Finish(command, sql.Append("INSERT INTO ").Append(tableName).Append(" (").Append(names).Append(") VALUES (").Append(values).Append(")"));
                sql.Append("UPDATE ").Append(tableName).Append(" SET ").Append(names);
            }
            else
            {
                sql.Append("DELETE FROM ").Append(tableName);
            }

            string separator = " WHERE ";
            foreach (DataColumn key in table.PrimaryKey)
            {
                sql.Append(separator).Append("(").Append(key.ColumnName).Append(" = ").Append(AddParameter(command, row[key, keyVersion])).Append(")");
                separator = " AND ";
            }
            // Optimistic check: unless isOverride, the UpdateDate read earlier must still be in
            // the database. A NULL original needs IS NULL, since "= NULL" never matches.
            if (!isOverride && table.Columns.Contains("UpdateDate"))
            {
                object updateDate = row["UpdateDate", keyVersion];
                if (updateDate == DBNull.Value)
                    sql.Append(separator).Append("(UpdateDate IS NULL)");
                else
                    sql.Append(separator).Append("(UpdateDate = ").Append(AddParameter(command, updateDate)).Append(")");
            }
            return Finish(command, sql);
        }

        /// <summary>
        /// Parameters are positional: every marker is "?", and the names p0, p1, and so on only
        /// count them. Values must therefore be added in the order their markers appear in the SQL,
        /// which BuildCommand keeps, with SET values first, then the keys, then UpdateDate.
        /// </summary>
        private static string AddParameter(DbCommand command, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "p" + command.Parameters.Count;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return "?";
        }

        private static DbCommand Finish(DbCommand command, StringBuilder sql)
        {
            command.CommandText = sql.ToString();
            return command;
        }
    }
}
