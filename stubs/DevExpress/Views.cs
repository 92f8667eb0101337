// Stand-in for DevExpress grid views, written for this project. A view reads and edits its rows through a
// CurrencyManager (row handle = list index, focused row = position) and shows them in its own DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        public BaseView() { }
        public GridControl GridControl { get { return grid; } set { grid = value; } }
        string name = "";
        public string Name { get { return name; } set { name = value ?? ""; } }
        protected virtual string ViewName { get { return "BaseView"; } }
        internal ViewInfo.BaseViewInfo ViewInfo;
        internal Handler.BaseViewHandler Handler;
        internal virtual Control Display { get { throw new NotSupportedException(); } }
        internal virtual void BindTo(object dataSource, string dataMember, BindingContext ctx) { }
        internal virtual void CollectViews(ArrayList list) { list.Add(this); }
        internal virtual BaseView FocusedDetailOrSelf() { return this; }
        public virtual void CloseEditor() { }
        public virtual bool UpdateCurrentRow() { return true; }
        public virtual void RefreshData() { }

        public event KeyEventHandler KeyDown, KeyUp;
        public event MouseEventHandler MouseDown, MouseUp;
        public event EventHandler DoubleClick;
        protected internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        protected internal void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        protected internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        protected internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        protected internal void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        protected virtual void OnVisibleChanged() { }
        internal void FireVisibleChanged() { OnVisibleChanged(); }

        int initCount;
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) OnEndInit(); }
        protected bool IsInitializing { get { return initCount > 0; } }
        internal virtual void OnEndInit() { }

        internal virtual ExportTable GetExportTable() { return new ExportTable(); }
        /// <summary>
        /// The options are not passed on here, so they have no effect; DevExpress applies them to
        /// the file it writes.
        /// </summary>
        public void ExportToXls(string fileName, XtraPrinting.XlsExportOptions options) { Exporter.ToXls(GetExportTable(), fileName); }
        public void ExportToText(string fileName, XtraPrinting.TextExportOptions options) { Exporter.ToText(GetExportTable(), fileName, options); }
        public void ExportToRtf(string fileName) { Exporter.ToRtf(GetExportTable(), fileName); }
        public void ExportToPdf(string fileName) { Exporter.ToPdf(GetExportTable(), fileName); }
    }

    public class ColumnView : BaseView
    {
        readonly GridColumnCollection columns;
        readonly SortedSet<int> selected = new SortedSet<int>();
        readonly GridOptionsView optionsView = new GridOptionsView();
        readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        readonly GridOptionsDetail optionsDetail = new GridOptionsDetail();
        readonly Dictionary<int, RowStyleEventArgs> rowStyles = new Dictionary<int, RowStyleEventArgs>();
        readonly List<ColumnView> details = new List<ColumnView>();
        internal readonly DataGridView Grid;
        Control display;
        TabControl detailTabs;
        object dataSource;
        string dataMember = "";
        BindingContext context;
        CurrencyManager cm;
        int lastPosition = GridControl.InvalidRowHandle, lastCount;
        bool syncing, rowDirty;
        GridColumn focusedColumn;
        object userRow; // the row last added for the new-item row

        public ColumnView(GridControl grid)
        {
            GridControl = grid;
            columns = new GridColumnCollection(this);
            Grid = new ViewGrid(this)
            {
                AutoGenerateColumns = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false, Dock = DockStyle.Fill,
                BackgroundColor = SystemColors.Window, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (ViewOptions o in new ViewOptions[] { optionsView, optionsBehavior, optionsSelection }) o.Changed += (s, e) => ApplyOptions();
            HookGrid();
            ApplyOptions();
        }

        // ---- display ----
        internal override Control Display
        {
            get
            {
                GridLevelNode level = GridControl != null ? GridControl.FindLevel(this) : null;
                if (display != null && (display != Grid || level == null || level.Nodes.Count == 0)) return display;
                if (level == null || level.Nodes.Count == 0) return display = Grid;
                SplitContainer split = new SplitContainer { Orientation = Orientation.Horizontal, Dock = DockStyle.Fill, SplitterDistance = 120 };
                split.Panel1.Controls.Add(Grid);
                detailTabs = new TabControl { Dock = DockStyle.Fill };
                split.Panel2.Controls.Add(detailTabs);
                foreach (GridLevelNode n in level.Nodes)
                {
                    ColumnView dv = n.LevelTemplate as ColumnView ?? new GridView();
                    dv.GridControl = GridControl;
                    dv.relationName = n.RelationName;
                    details.Add(dv);
                    TabPage page = new TabPage(n.RelationName);
                    Control c = dv.Display; c.Dock = DockStyle.Fill;
                    page.Controls.Add(c);
                    detailTabs.TabPages.Add(page);
                }
                return display = split;
            }
        }
        string relationName;

        void HookGrid()
        {
            DataGridView g = Grid;
            g.DataError += (s, e) => { e.ThrowException = false; };
            g.KeyDown += (s, e) => RaiseKeyDown(e);
            g.KeyUp += (s, e) => RaiseKeyUp(e);
            g.MouseDown += (s, e) => RaiseMouseDown(e);
            g.MouseUp += (s, e) => RaiseMouseUp(e);
            g.DoubleClick += (s, e) => RaiseDoubleClick(e);
            g.VisibleChanged += (s, e) => FireVisibleChanged();
            g.SelectionChanged += (s, e) => SelectionFromGrid();
            g.CurrentCellChanged += (s, e) => { if (g.CurrentCell != null) focusedColumn = ColumnOf(g.CurrentCell.ColumnIndex); };
            g.EditingControlShowing += (s, e) => ApplyEditorLimits(e.Control as TextBox);
            g.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (g.CurrentCell == null || !g.IsCurrentCellDirty) return;
                RaiseCellEvent(CellValueChanging, g.CurrentCell.RowIndex, ColumnOf(g.CurrentCell.ColumnIndex), g.CurrentCell.EditedFormattedValue);
                if (g.CurrentCell is DataGridViewCheckBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            g.CellValueChanged += (s, e) => { if (e.RowIndex >= 0 && !syncing) { rowDirty = true; RaiseCellEvent(CellValueChanged, e.RowIndex, ColumnOf(e.ColumnIndex), g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value); } };
            // cell text is drawn as it is: Mono's text cells take '&' for a mnemonic
            g.CellPainting += (s, e) =>
            {
                if (e.RowIndex < 0 || !(e.FormattedValue is string) || ((string)e.FormattedValue).IndexOf('&') < 0 || !(g.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)) return;
                e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
                bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, (string)e.FormattedValue, e.CellStyle.Font, e.CellBounds, sel ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                e.Handled = true;
            };
            g.RowPrePaint += (s, e) => rowStyles.Remove(e.RowIndex);
            g.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                GridColumn col = ColumnOf(e.ColumnIndex);
                if (col != null && col.ColumnEdit != null && !(g.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) && !(g.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) && !(col.ColumnEdit is RepositoryItemTextEdit && col.ColumnEdit.GetType() == typeof(RepositoryItemTextEdit)))
                { e.Value = col.ColumnEdit.GetDisplayText(e.Value); e.FormattingApplied = true; }
                RowStyleEventArgs rs = RowStyleOf(e.RowIndex);
                if (rs != null)
                {
                    if (rs.Appearance.Options.UseBackColor && !rs.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = rs.Appearance.BackColor;
                    if (rs.Appearance.Options.UseForeColor && !rs.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = rs.Appearance.ForeColor;
                }
            };
        }

        void ApplyEditorLimits(TextBox tb)
        {
            if (tb == null || cm == null || Grid.CurrentCell == null) return;
            GridColumn col = ColumnOf(Grid.CurrentCell.ColumnIndex);
            RepositoryItemTextEdit te = col != null ? col.ColumnEdit as RepositoryItemTextEdit : null;
            DataView dv = cm.List as DataView;
            int max = te != null && te.MaxLength > 0 ? te.MaxLength : 0;
            if (max == 0 && dv != null && col != null && dv.Table.Columns.Contains(col.FieldName)) max = Math.Max(0, dv.Table.Columns[col.FieldName].MaxLength);
            tb.MaxLength = max > 0 ? max : 32767;
        }

        // A user's move to another grid row (Mono raises no RowValidating): the row left is validated first, and the
        // new-item row becomes a new row of the list, added here (Mono's grid adds it twice to an empty list).
        internal bool LeaveRow(ref int row)
        {
            if (syncing || cm == null || row < 0 || row == cm.Position) return true;
            int at = cm.Position, count = cm.Count;
            if (Grid.CurrentCellAddress.Y == at && (!AllowLeaveRow(at) || !ValidateCurrent(false))) return false;
            if (row > at) row -= count - cm.Count;
            if (row != Grid.NewRowIndex || !Grid.AllowUserToAddRows) return true;
            cm.AddNew();
            userRow = cm.Current;
            RaiseInitNewRow(row = cm.Position);
            return true;
        }

        internal void ColumnOptionsChanged(GridColumn col) { foreach (DataGridViewColumn c in Grid.Columns) if (c.Tag == col) ApplyColumnReadOnly(c); }

        RowStyleEventArgs RowStyleOf(int row)
        {
            if (RowStyle == null) return null;
            RowStyleEventArgs rs;
            if (!rowStyles.TryGetValue(row, out rs)) { rs = new RowStyleEventArgs(row); RowStyle(this, rs); rowStyles[row] = rs; }
            return rs;
        }

        GridColumn ColumnOf(int gridColumnIndex)
        {
            if (gridColumnIndex < 0 || gridColumnIndex >= Grid.Columns.Count) return null;
            return Grid.Columns[gridColumnIndex].Tag as GridColumn;
        }

        internal void ColumnsChanged() { if (!IsInitializing) BuildGridColumns(); }

        void ApplyOptions()
        {
            bool editable = optionsBehavior.Editable;
            Grid.ReadOnly = !editable;
            // only a shown grid has a new-item row (a hidden one would make rows as the list's position moves)
            Grid.AllowUserToAddRows = editable && Grid.Visible && optionsView.NewItemRowPosition != NewItemRowPosition.None && (cm == null || (cm.List is IBindingList && ((IBindingList)cm.List).AllowNew));
            // a read-only view keeps no untouched new row that the grid made while it could add rows
            DataRowView cur = !editable && cm != null && cm.Position >= 0 && cm.Position < cm.Count ? cm.Current as DataRowView : null;
            if (cur != null && cur.IsNew && !rowDirty) cm.CancelCurrentEdit();
            Grid.MultiSelect = optionsSelection.MultiSelect;
            // Either even/odd appearance option turns on one fixed tint for every second row here;
            // DevExpress paints even and odd rows from the view's EvenRow and OddRow appearances.
            Grid.AlternatingRowsDefaultCellStyle.BackColor = optionsView.EnableAppearanceEvenRow || optionsView.EnableAppearanceOddRow ? Color.FromArgb(240, 244, 250) : Color.Empty;
            foreach (DataGridViewColumn c in Grid.Columns) ApplyColumnReadOnly(c);
        }

        void ApplyColumnReadOnly(DataGridViewColumn c)
        {
            GridColumn col = c.Tag as GridColumn;
            if (col != null && !Grid.ReadOnly) c.ReadOnly = !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly || (col.ColumnEdit != null && col.ColumnEdit.ReadOnly);
        }

        void BuildGridColumns()
        {
            syncing = true;
            try
            {
                Grid.Columns.Clear();
                PropertyDescriptorCollection props = cm != null ? cm.GetItemProperties() : null;
                foreach (GridColumn col in VisibleColumns)
                {
                    PropertyDescriptor pd = props != null ? props.Find(col.FieldName, true) : null;
                    DataGridViewColumn c = col.ColumnEdit == null && pd != null && pd.PropertyType == typeof(bool) ? new DataGridViewCheckBoxColumn() : CreateGridColumn(col.ColumnEdit);
                    c.HeaderText = col.Caption;
                    c.Name = string.IsNullOrEmpty(col.Name) ? col.FieldName : col.Name;
                    if (pd != null) c.DataPropertyName = col.FieldName;
                    c.FillWeight = Math.Max(1, col.Width);
                    c.Width = Math.Max(5, col.Width);
                    c.Tag = col;
                    c.SortMode = DataGridViewColumnSortMode.Automatic;
                    Grid.Columns.Add(c);
                    ApplyColumnReadOnly(c);
                }
            }
            finally { syncing = false; }
        }

        static DataGridViewColumn CreateGridColumn(RepositoryItem item)
        {
            if (item is RepositoryItemCheckEdit) return new DataGridViewCheckBoxColumn { ThreeState = false };
            RepositoryItemLookUpEditBase lookup = item as RepositoryItemLookUpEditBase;
            if (lookup != null || item is RepositoryItemRadioGroup)
            {
                List<KeyValuePair<object, string>> pairs = new List<KeyValuePair<object, string>>();
                if (lookup != null) { IList l = lookup.GetList(); if (l != null) for (int i = 0; i < l.Count; i++) pairs.Add(new KeyValuePair<object, string>(lookup.GetKeyValue(i), lookup.GetDisplayText(i))); }
                else foreach (XtraEditors.Controls.RadioGroupItem it in ((RepositoryItemRadioGroup)item).Items) pairs.Add(new KeyValuePair<object, string>(it.Value, it.Description));
                DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, ValueMember = "Key", DisplayMember = "Value" };
                c.DataSource = pairs;
                return c;
            }
            return new DataGridViewTextBoxColumn { CellTemplate = new TextCell() };
        }

        // An empty input gives the column's null value, as WinForms' cell does (Mono's tries to convert it).
        class TextCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                return "".Equals(formattedValue) && ValueType != typeof(string) ? cellStyle.DataSourceNullValue : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        // The view's grid: a user's move to another cell asks the view first; the view adds the rows of the new-item row.
        class ViewGrid : DataGridView
        {
            readonly ColumnView view;
            public ViewGrid(ColumnView view) { this.view = view; }
            protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
            {
                return view.LeaveRow(ref rowIndex) && base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            protected override void OnUserAddedRow(DataGridViewRowEventArgs e) { if (DataSource == null) base.OnUserAddedRow(e); }
            // A click takes the keyboard before it moves the current cell (Mono's click focuses only within a focused form). Mono's
            // grid clears the selection as its list's position follows the click: a ctrl-click toggles its row in the selection
            // before, and a shift-click selects the rows from the last row clicked without shift.
            int anchor = -1;
            protected override void OnMouseDown(MouseEventArgs e)
            {
                Focus();
                int row = HitTest(e.X, e.Y).RowIndex;
                DataGridViewRow[] before = SelectedRows.Cast<DataGridViewRow>().ToArray();
                base.OnMouseDown(e);
                Keys keys = ModifierKeys;
                if (!MultiSelect || row < 0 || row >= Rows.Count) return;
                if (keys == Keys.Control) foreach (DataGridViewRow r in before.Union(new[] { Rows[row] })) r.Selected = before.Contains(r) != (r.Index == row);
                if (keys == Keys.Shift && anchor >= 0 && anchor < Rows.Count) foreach (DataGridViewRow r in Rows) r.Selected = r.Index >= Math.Min(anchor, row) && r.Index <= Math.Max(anchor, row);
                if (keys != Keys.Shift) anchor = row;
            }
        }

        // ---- data ----
        public object DataSource { get { return dataSource; } }
        internal void SetDataSource(object ds, string dm) { BindTo(ds, dm, context ?? new BindingContext()); }

        // a grid shown again after its list was reloaded while hidden gets its rows again
        protected override void OnVisibleChanged()
        {
            ApplyOptions();
            if (Grid.Visible && cm != null && Grid.Rows.Count != RowCount + (Grid.AllowUserToAddRows ? 1 : 0)) BindTo(dataSource, dataMember, context);
        }

        internal override void BindTo(object ds, string dm, BindingContext ctx)
        {
            if (cm != null) { cm.PositionChanged -= OnPositionChanged; cm.ListChanged -= OnListChanged; cm.CurrentItemChanged -= OnCurrentItemChanged; }
            dataSource = ds; dataMember = dm ?? ""; context = ctx;
            cm = null;
            if (ds != null)
            {
                try { cm = (CurrencyManager)ctx[ds, dataMember]; } catch (ArgumentException) { cm = null; }
            }
            if (cm != null) { cm.PositionChanged += OnPositionChanged; cm.ListChanged += OnListChanged; cm.CurrentItemChanged += OnCurrentItemChanged; }
            if (columns.Count == 0 && cm != null) PopulateColumns();
            selected.Clear();
            syncing = true;
            try
            {
                Grid.DataSource = null;
                Grid.BindingContext = ctx;
                BuildGridColumns();
                if (ds != null) { Grid.DataMember = dataMember; Grid.DataSource = ds; }
            }
            finally { syncing = false; }
            ApplyOptions();
            lastCount = RowCount;
            int prev = lastPosition;
            lastPosition = FocusedRowHandle;
            if (prev != lastPosition) RaiseFocusedRowChanged(prev, lastPosition);
            RefreshDetails();
        }

        public void PopulateColumns()
        {
            if (cm == null) return;
            BeginInit();
            columns.Clear();
            int i = 0;
            foreach (PropertyDescriptor p in cm.GetItemProperties())
            {
                if (typeof(IList).IsAssignableFrom(p.PropertyType) || typeof(IBindingList).IsAssignableFrom(p.PropertyType)) continue;
                columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ });
            }
            EndInit();
        }

        internal override void OnEndInit() { BuildGridColumns(); ApplyOptions(); }

        void OnPositionChanged(object sender, EventArgs e)
        {
            int prev = lastPosition;
            lastPosition = FocusedRowHandle;
            if (prev == lastPosition) return;
            rowDirty = false;
            if (optionsSelection.MultiSelect && !Grid.Focused && !syncing) { selected.Clear(); if (lastPosition >= 0) selected.Add(lastPosition); SelectionToGrid(); }
            RaiseFocusedRowChanged(prev, lastPosition);
            RefreshDetails();
        }

        void OnCurrentItemChanged(object sender, EventArgs e) { if (!syncing) RefreshDetails(); }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            int n = RowCount;
            // a reload drops the open editor with what was typed into it
            if (e.ListChangedType == ListChangedType.Reset && Grid.IsCurrentCellInEditMode) Grid.CancelEdit();
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemDeleted) selected.RemoveWhere(h => h >= n);
            if (n != lastCount) { lastCount = n; if (RowCountChanged != null) RowCountChanged(this, EventArgs.Empty); }
        }

        void RefreshDetails()
        {
            if (details.Count == 0) return;
            DataRowView drv = GetRow(FocusedRowHandle) as DataRowView;
            foreach (ColumnView dv in details)
            {
                object child = null;
                try { if (drv != null && drv.Row.Table.ChildRelations.Contains(dv.relationName)) child = drv.CreateChildView(dv.relationName); } catch { }
                dv.BindTo(child, "", new BindingContext());
            }
        }

        internal IList List { get { return cm != null ? cm.List : null; } }
        public int RowCount { get { IList l = List; return l == null ? 0 : l.Count; } }
        // No row is grouped here, so every visible row is a data row.
        public int DataRowCount { get { return RowCount; } }

        public int FocusedRowHandle
        {
            get { return cm == null || cm.Count == 0 ? GridControl.InvalidRowHandle : cm.Position; }
            set
            {
                if (cm == null || value < 0 || value >= cm.Count || value == cm.Position) return;
                if (!AllowLeaveRow(cm.Position) || !ValidateCurrent(false)) return;
                SetPosition(value);
            }
        }

        void SetPosition(int value)
        {
            cm.Position = value;
            if (Grid.Rows.Count > value && Grid.Columns.Count > 0)
            {
                syncing = true;
                try { int c = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn(); if (c >= 0) Grid.CurrentCell = Grid.Rows[value].Cells[c]; }
                catch (InvalidOperationException) { }
                finally { syncing = false; }
            }
        }
        int FirstVisibleGridColumn() { foreach (DataGridViewColumn c in Grid.Columns) if (c.Visible) return c.Index; return -1; }

        bool AllowLeaveRow(int handle)
        {
            if (BeforeLeaveRow == null || handle < 0) return true;
            RowAllowEventArgs a = new RowAllowEventArgs();
            BeforeLeaveRow(this, a);
            return a.Allow;
        }

        // Raises ValidateRow for the edited focused row, then commits it (or keeps it open when invalid).
        bool ValidateCurrent(bool fromGrid)
        {
            if (cm == null || cm.Position < 0 || cm.Position >= cm.Count) return true;
            if (!fromGrid) CloseEditor();
            object row = cm.Current;
            DataRowView drv = row as DataRowView;
            bool edited = rowDirty || (drv != null && (drv.IsEdit || drv.IsNew || drv.Row.RowState == DataRowState.Detached));
            if (!edited) return true;
            if (row == userRow && drv != null && drv.IsNew && !rowDirty) { Grid.CurrentCell = null; cm.CancelCurrentEdit(); OnPositionChanged(cm, EventArgs.Empty); return true; } // an untouched new-item row is no row
            ValidateRowEventArgs a = new ValidateRowEventArgs(cm.Position, row);
            if (ValidateRow != null) ValidateRow(this, a);
            if (cm.Position < Grid.Rows.Count) Grid.Rows[cm.Position].ErrorText = a.Valid ? "" : a.ErrorText;
            if (!a.Valid) return false;
            try { cm.EndCurrentEdit(); } catch (Exception ex) { if (cm.Position < Grid.Rows.Count) Grid.Rows[cm.Position].ErrorText = ex.Message; return false; }
            // Mono's list reports a committed new row as added again, and its grid shows it twice: the rows are read anew
            if (Grid.Rows.Count > RowCount + (Grid.AllowUserToAddRows ? 1 : 0)) cm.Refresh();
            rowDirty = false;
            return true;
        }

        public object GetRow(int rowHandle) { IList l = List; return l != null && rowHandle >= 0 && rowHandle < l.Count ? l[rowHandle] : null; }
        public DataRow GetDataRow(int rowHandle) { DataRowView v = GetRow(rowHandle) as DataRowView; return v != null ? v.Row : null; }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        PropertyDescriptor Prop(string field) { return cm == null || string.IsNullOrEmpty(field) ? null : cm.GetItemProperties().Find(field, true); }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : GetRowCellValue(rowHandle, column.FieldName); }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle); PropertyDescriptor p = Prop(fieldName);
            return row == null || p == null ? null : p.GetValue(row);
        }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            if (column != null && column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(v);
            return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (column != null) SetRowCellValue(rowHandle, column.FieldName, value, column); }
        void SetRowCellValue(int rowHandle, string fieldName, object value, GridColumn column)
        {
            object row = GetRow(rowHandle); PropertyDescriptor p = Prop(fieldName);
            if (row == null || p == null) return;
            IEditableObject eo = row as IEditableObject;
            bool focused = rowHandle == FocusedRowHandle;
            if (focused && eo != null) eo.BeginEdit();
            p.SetValue(row, value ?? DBNull.Value);
            if (focused) rowDirty = true; else if (eo != null) eo.EndEdit();
            Grid.InvalidateRow(rowHandle < Grid.Rows.Count ? rowHandle : 0);
            RaiseCellEvent(CellValueChanged, rowHandle, column, value);
        }

        void RaiseCellEvent(CellValueChangedEventHandler h, int row, GridColumn col, object value) { if (h != null && col != null) h(this, new CellValueChangedEventArgs(row, col, value)); }
        void RaiseInitNewRow(int handle) { if (InitNewRow != null) InitNewRow(this, new InitNewRowEventArgs(handle)); }
        void RaiseFocusedRowChanged(int prev, int now) { if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, now)); }

        public void AddNewRow()
        {
            if (cm == null || !ValidateCurrent(false)) return;
            cm.AddNew();
            rowDirty = true;
            RaiseInitNewRow(cm.Position);
        }
        public void DeleteRow(int rowHandle) { if (cm != null && rowHandle >= 0 && rowHandle < cm.Count) { cm.RemoveAt(rowHandle); selected.Remove(rowHandle); } }
        public void DeleteSelectedRows()
        {
            foreach (int h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h);
            selected.Clear();
        }
        public override bool UpdateCurrentRow() { CloseEditor(); return ValidateCurrent(false); }
        public void CancelUpdateCurrentRow() { if (Grid.IsCurrentCellInEditMode) Grid.CancelEdit(); if (cm != null) cm.CancelCurrentEdit(); rowDirty = false; }
        public override void CloseEditor() { if (Grid.IsCurrentCellInEditMode) try { Grid.EndEdit(); } catch (InvalidOperationException) { } }
        public virtual void ShowEditor() { if (Grid.CurrentCell != null && !Grid.ReadOnly) Grid.BeginEdit(true); }
        /// <summary>
        /// Always null here, because the cells are edited by the inner DataGridView; in DevExpress
        /// this returns the open in-place editor while a cell is being edited.
        /// </summary>
        public XtraEditors.BaseEdit ActiveEditor { get { return null; } }
        /// <summary>
        /// Only cached RowStyle results are dropped and the grid repainted; DevExpress's
        /// RefreshData updates the view from its data source.
        /// </summary>
        public override void RefreshData() { rowStyles.Clear(); Grid.Invalidate(); }
        public void MoveBy(int delta) { if (RowCount > 0) FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, FocusedRowHandle + delta)); }
        /// <summary>
        /// Rows are never grouped here, so this is always false; in DevExpress, group rows have
        /// negative handles and this tells them apart.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        /// <summary>
        /// With no grouping there are no child rows, so this gives 0 and the next method gives the
        /// invalid handle; DevExpress gives a group row's child count and child handles.
        /// </summary>
        public int GetChildRowCount(int rowHandle) { return 0; }
        public int GetChildRowHandle(int rowHandle, int childIndex) { return GridControl.InvalidRowHandle; }

        // ---- master-detail ----
        public int GetRelationCount(int rowHandle) { Control d = Display; return details.Count; }
        /// <summary>
        /// Details exist here only for the focused row, bound anew as it moves and shown in tabs
        /// below the grid; DevExpress shows a detail inside the master grid for each expanded
        /// master row.
        /// </summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            Control d = Display;
            if (relationIndex < 0 || relationIndex >= details.Count || rowHandle != FocusedRowHandle) return null;
            return details[relationIndex];
        }
        internal override void CollectViews(ArrayList list) { list.Add(this); Control d = Display; foreach (ColumnView v in details) v.CollectViews(list); }
        internal override BaseView FocusedDetailOrSelf()
        {
            foreach (ColumnView v in details) if (v.Display.ContainsFocus) return v.FocusedDetailOrSelf();
            return this;
        }

        // ---- selection ----
        void SelectionToGrid()
        {
            if (Grid.Rows.Count != RowCount + (Grid.AllowUserToAddRows ? 1 : 0)) return;
            syncing = true;
            try
            {
                foreach (DataGridViewRow r in Grid.Rows)
                {
                    bool sel = selected.Contains(r.Index);
                    if (r.Selected != sel) r.Selected = sel;
                }
            }
            finally { syncing = false; }
        }
        void SelectionFromGrid()
        {
            if (syncing || !optionsSelection.MultiSelect) return;
            selected.Clear();
            foreach (DataGridViewRow r in Grid.SelectedRows) if (!r.IsNewRow) selected.Add(r.Index);
        }
        public int[] GetSelectedRows()
        {
            if (!optionsSelection.MultiSelect) return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
            return selected.ToArray();
        }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public GridCell[] GetSelectedCells()
        {
            List<GridCell> cells = new List<GridCell>();
            foreach (int h in GetSelectedRows()) foreach (GridColumn col in VisibleColumns) cells.Add(new GridCell(h, col));
            return cells.ToArray();
        }

        // ---- columns ----
        public GridColumnCollection Columns { get { return columns; } }
        public GridColumnReadOnlyCollection VisibleColumns
        {
            get { return new GridColumnReadOnlyCollection(columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex)); }
        }
        public GridColumn FocusedColumn { get { return focusedColumn ?? (VisibleColumns.Count > 0 ? VisibleColumns[0] : null); } }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            GridHitInfo hi = new GridHitInfo();
            DataGridView.HitTestInfo t = Grid.HitTest(x, y);
            // Only RowHandle is set here, for a cell or row header within the data rows;
            // DevExpress's hit info also names the column and the kind of element hit.
            if ((t.Type == DataGridViewHitTestType.Cell || t.Type == DataGridViewHitTestType.RowHeader) && t.RowIndex < RowCount) hi.RowHandle = t.RowIndex;
            return hi;
        }

        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridOptionsDetail OptionsDetail { get { return optionsDetail; } }
        /// <summary>
        /// Stored only, since no focus drawing here reads it; in DevExpress it sets how the focused
        /// cell or row is outlined.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event ValidateRowEventHandler ValidateRow;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event CellValueChangedEventHandler CellValueChanging, CellValueChanged;
        public event InitNewRowEventHandler InitNewRow;
        public event RowStyleEventHandler RowStyle;
        public event EventHandler RowCountChanged;

        internal override ExportTable GetExportTable()
        {
            ExportTable t = new ExportTable();
            GridColumnReadOnlyCollection cols = VisibleColumns;
            foreach (GridColumn c in cols) t.Headers.Add(c.Caption);
            for (int r = 0; r < RowCount; r++)
            {
                DataRowView drv = GetRow(r) as DataRowView;
                if (drv != null && drv.IsNew) continue;
                object[] values = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++)
                {
                    GridColumn c = cols[i];
                    object v = GetRowCellValue(r, c);
                    values[i] = c.ColumnEdit != null && !(c.ColumnEdit is RepositoryItemCheckEdit) && c.ColumnEdit.GetType() != typeof(RepositoryItemTextEdit) ? c.ColumnEdit.GetDisplayText(v) : v;
                }
                t.Rows.Add(values);
            }
            return t;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : Base.ColumnView
    {
        public GridView() : this(null) { }
        public GridView(GridControl grid) : base(grid) { }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// No bands are defined or drawn here, so this view is a plain GridView; DevExpress's banded
    /// views group column headers under bands.
    /// </summary>
    public class BandedGridView : Grid.GridView
    {
        public BandedGridView(GridControl grid) : base(grid) { }
    }
    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView(GridControl grid) : base(grid) { }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>
    /// Records are shown as rows of the same table grid here; DevExpress's LayoutView shows each
    /// record as a card.
    /// </summary>
    public class LayoutView : Base.ColumnView
    {
        public LayoutView(GridControl grid) : base(grid) { }
    }
}
