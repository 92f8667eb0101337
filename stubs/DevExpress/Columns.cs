// Stand-in for DevExpress grid columns, options and event arguments, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        bool allowEdit = true, readOnly;
        internal GridColumn Owner;
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; Owner.OptionsChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Owner.OptionsChanged(); } }
    }

    public class GridColumn : Component
    {
        string fieldName = "", caption;
        int visibleIndex = -1, width = 75;
        RepositoryItem columnEdit;
        readonly OptionsColumn options = new OptionsColumn();
        internal ColumnView OwnerView;
        public GridColumn() { options.Owner = this; }
        public string Name { get; set; }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return string.IsNullOrEmpty(caption) ? fieldName : caption; } set { caption = value; Changed(); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(); } }
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set { if (value == Visible) return; visibleIndex = value ? (OwnerView != null ? OwnerView.VisibleColumns.Count : 0) : -1; Changed(); }
        }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public OptionsColumn OptionsColumn { get { return options; } }
        internal void Changed() { if (OwnerView != null) OwnerView.ColumnsChanged(); }
        internal void OptionsChanged() { if (OwnerView != null) OwnerView.ColumnOptionsChanged(this); }
        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : CollectionBase
    {
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public int Add(GridColumn c) { return List.Add(c); }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) List.Add(c); }
        public GridColumn ColumnByFieldName(string fieldName) { foreach (GridColumn c in List) if (c.FieldName == fieldName) return c; return null; }
        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).OwnerView = view; view.ColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).OwnerView = null; view.ColumnsChanged(); }
        protected override void OnClearComplete() { view.ColumnsChanged(); }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
    {
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> cols) { foreach (GridColumn c in cols) InnerList.Add(c); }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridCell
    {
        public GridCell(int rowHandle, Columns.GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public Columns.GridColumn Column { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewOptions
    {
        internal event EventHandler Changed;
        protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; Valid = true; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, Columns.GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public Columns.GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs() { Allow = true; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Bottom }
    public enum DrawFocusRectStyle { None, RowFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class GridOptionsView : Base.ViewOptions
    {
        bool showGroupPanel = true, even, odd;
        NewItemRowPosition newItem;
        public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; OnChanged(); } }
        public bool EnableAppearanceEvenRow { get { return even; } set { even = value; OnChanged(); } }
        public bool EnableAppearanceOddRow { get { return odd; } set { odd = value; OnChanged(); } }
        public NewItemRowPosition NewItemRowPosition { get { return newItem; } set { newItem = value; OnChanged(); } }
    }
    public class GridOptionsBehavior : Base.ViewOptions
    {
        bool editable = true;
        public bool Editable { get { return editable; } set { editable = value; OnChanged(); } }
    }
    public class GridOptionsCustomization : Base.ViewOptions
    {
        public bool AllowGroup { get; set; }
        public bool AllowFilter { get; set; }
    }
    public class GridOptionsSelection : Base.ViewOptions
    {
        bool multi, focusedCell = true, focusedRow = true, invert;
        public bool MultiSelect { get { return multi; } set { multi = value; OnChanged(); } }
        /// <summary>
        /// Always RowSelect and cannot be set in this stub; in DevExpress MultiSelectMode is
        /// settable, and CellSelect selects single cells.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get { return GridMultiSelectMode.RowSelect; } }
        public bool EnableAppearanceFocusedCell { get { return focusedCell; } set { focusedCell = value; OnChanged(); } }
        public bool EnableAppearanceFocusedRow { get { return focusedRow; } set { focusedRow = value; OnChanged(); } }
        public bool InvertSelection { get { return invert; } set { invert = value; OnChanged(); } }
    }
    public class GridOptionsDetail : Base.ViewOptions
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool ShowDetailTabs { get; set; }
    }

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; Appearance = new AppearanceObject(); }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Holds only a row handle, invalid unless set; DevExpress hit info also reports the column,
    /// the hit area and flags such as InRow.
    /// </summary>
    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public int RowHandle { get; internal set; }
    }
}
