// Stand-in for System.Data.OleDb's data adapter and command builder (Jet OLE DB engine; Mono has none).
// The builder derives INSERT/UPDATE/DELETE with '?' markers from a one-table SELECT that includes its primary key.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
    {
        OleDbCommand select, insert, update, delete;

        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { select = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { select = new OleDbCommand(selectCommandText, selectConnection); }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

        public new OleDbCommand SelectCommand { get { return select; } set { select = value; } }
        public new OleDbCommand InsertCommand { get { return insert; } set { insert = value; } }
        public new OleDbCommand UpdateCommand { get { return update; } set { update = value; } }
        public new OleDbCommand DeleteCommand { get { return delete; } set { delete = value; } }
        IDbCommand IDbDataAdapter.SelectCommand { get { return select; } set { select = (OleDbCommand)value; } }
        IDbCommand IDbDataAdapter.InsertCommand { get { return insert; } set { insert = (OleDbCommand)value; } }
        IDbCommand IDbDataAdapter.UpdateCommand { get { return update; } set { update = (OleDbCommand)value; } }
        IDbCommand IDbDataAdapter.DeleteCommand { get { return delete; } set { delete = (OleDbCommand)value; } }

        public event OleDbRowUpdatingEventHandler RowUpdating;
        public event OleDbRowUpdatedEventHandler RowUpdated;

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new OleDbRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
        }
        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
        }
        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            var h = RowUpdating;
            if (h != null) h(this, (OleDbRowUpdatingEventArgs)value);
        }
        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            var h = RowUpdated;
            if (h != null) h(this, (OleDbRowUpdatedEventArgs)value);
        }
    }

    public sealed class OleDbRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public OleDbRowUpdatingEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping) { }
        public new OleDbCommand Command { get { return (OleDbCommand)base.Command; } set { base.Command = value; } }
    }

    public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping) { }
        public new OleDbCommand Command { get { return (OleDbCommand)base.Command; } }
    }

    public delegate void OleDbRowUpdatingEventHandler(object sender, OleDbRowUpdatingEventArgs e);
    public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder() { QuotePrefix = "["; QuoteSuffix = "]"; }
        public OleDbCommandBuilder(OleDbDataAdapter adapter) : this() { DataAdapter = adapter; }

        public new OleDbDataAdapter DataAdapter { get { return (OleDbDataAdapter)base.DataAdapter; } set { base.DataAdapter = value; } }
        public new OleDbCommand GetInsertCommand() { return (OleDbCommand)base.GetInsertCommand(); }
        public new OleDbCommand GetInsertCommand(bool useColumnsForParameterNames) { return (OleDbCommand)base.GetInsertCommand(useColumnsForParameterNames); }
        public new OleDbCommand GetUpdateCommand() { return (OleDbCommand)base.GetUpdateCommand(); }
        public new OleDbCommand GetUpdateCommand(bool useColumnsForParameterNames) { return (OleDbCommand)base.GetUpdateCommand(useColumnsForParameterNames); }
        public new OleDbCommand GetDeleteCommand() { return (OleDbCommand)base.GetDeleteCommand(); }
        public new OleDbCommand GetDeleteCommand(bool useColumnsForParameterNames) { return (OleDbCommand)base.GetDeleteCommand(useColumnsForParameterNames); }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            var type = row[SchemaTableColumn.DataType] as Type;
            if (type != null) ((OleDbParameter)parameter).OleDbType = OleDbParameter.ForType(type);
        }
        protected override string GetParameterName(int parameterOrdinal) { return "p" + parameterOrdinal; }
        protected override string GetParameterName(string parameterName) { return parameterName; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return "?"; }
        public override string QuoteIdentifier(string unquotedIdentifier) { return "[" + unquotedIdentifier.Replace("]", "]]") + "]"; }
        public override string UnquoteIdentifier(string quotedIdentifier)
        {
            string s = quotedIdentifier;
            if (s.Length > 1 && s[0] == '[' && s[s.Length - 1] == ']') s = s.Substring(1, s.Length - 2).Replace("]]", "]");
            return s;
        }
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = (OleDbDataAdapter)adapter;
            if (adapter == base.DataAdapter) a.RowUpdating -= Handler;
            else a.RowUpdating += Handler;
        }
        void Handler(object sender, OleDbRowUpdatingEventArgs e) { RowUpdatingHandler(e); }
    }
}
