/*
 * Turns a grid into a list of selectable rows, and reads and writes the selection as a single
 * string of ValueMember values joined by ListDelimiterChar through SelectedList. In MultiSelect
 * mode the selection is a Hashtable of DataRow objects: clicks update it through FocusedRowChanged
 * and MouseUp, with Ctrl, Shift or no modifier, and RowStyle colours each row by whether it is in
 * the table. In CheckBox mode a boolean column named by SelectedFieldName holds the selection, and
 * it is the only editable column. The last requested or observed list is kept in _TempSelectedList
 * and applied again whenever the row count changes, so a list set before the data arrives still
 * takes effect. Clicks and clearing do nothing while the hosting SELRIVANGridControl reports
 * read-only.
 */
using System;
using System.Collections.Generic;
using SELRIVAN.Common.BrilaNor.Properties;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

using DevExpress.XtraLayout.Customization;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// GridViewで、チェックボックスの情報をデリミタで区切って
    /// １つのフィールドに格納するデザインを実現するためのクラス
    /// GridControlをDesignerに貼り付ける際に、GridView設定をセットで持つことを想定
    /// ※GridLookUpEdit参考
    /// </summary>
    public class SELRIVANSimpleListGridView : SELRIVANGridView
    {
        /// <summary>
        /// Makes sure the view options in OnVisibleChanged are applied only once, on the first
        /// visibility change, after designer properties such as SelectionDisplayMode have been set.
        /// </summary>
        bool _IsFirstTime = true;
        
        // 選択したデータのキャッシュ
        private Hashtable _SelectedRowCache = new Hashtable();
        
        /// <summary>
        /// When empty, no value can be matched or reported: SetSelectedList matches no rows, and
        /// the MultiSelect branch of SelectedList returns nothing.
        /// </summary>
        private string _ValueMember = string.Empty;

        /// <summary>
        /// The same character joins values in the SelectedList getter and splits them in
        /// SetSelectedList.
        /// </summary>
        private char _ListDelimiterChar = ',';

        /// <summary>
        /// Only the first OnVisibleChanged reads it to set the view options; changing it later
        /// switches where SelectedList reads from, but leaves those options as they are.
        /// </summary>
        private SelectionDisplayModeEnum _SelectionDisplayMode = SelectionDisplayModeEnum.MultiSelect;
        public enum SelectionDisplayModeEnum
        {
            MultiSelect,
            CheckBox
        }

        //Color
        private Color _SelectedForeColor = SystemColors.ActiveCaptionText;
        private Color _SelectedBackColor = SystemColors.ActiveCaption;
        private Color _SelectedBackColor2 = SystemColors.ActiveCaption;

        private Color _UnSelectedForeColor = SystemColors.WindowText;
        private Color _UnSelectedBackColor = SystemColors.Window;
        private Color _UnSelectedBackColor2 = SystemColors.Window;

        private Color _BorderColor = SystemColors.WindowFrame;

        /// <summary>
        /// Handle of the row focused before the latest focus change, used as the anchor of a Shift
        /// range; it is -1 until focus first moves.
        /// </summary>
        private int _PreviousRow = -1;


        //Check付きリストのチェック項目フィールド名
        private string _SelectedFieldName = string.Empty;
        /// <summary>
        /// Check付きリストを使用する場合、
        /// そのチェック項目を持つフィールド名を設定する
        /// </summary>
        [DefaultValue("")]
        public string SelectedFieldName
        {
            get { return _SelectedFieldName; }
            set { _SelectedFieldName = value; }
        }

        protected override string ViewName
        {
            get { return "SELRIVANSimpleListGridView"; }
        }

        #region "プロパティ"
        /// <summary>
        /// 項目を得るフィールド名
        /// </summary>
        [DefaultValue("")]
        public string ValueMember
        {
            get { return _ValueMember; }
            set { _ValueMember = value; }
        }

        /// <summary>
        /// 項目の区切り文字
        /// </summary>
        [DefaultValue(',')]
        public char ListDelimiterChar
        {
            get
            {
                return _ListDelimiterChar;
            }
            set
            {
                _ListDelimiterChar = value;
            }
        }

        /// <summary>
        /// 選択表示モード
        /// </summary>
        [DefaultValue(SelectionDisplayModeEnum.MultiSelect)]
        public SelectionDisplayModeEnum SelectionDisplayMode
        {
            get
            {
                return _SelectionDisplayMode;
            }
            set
            {
                _SelectionDisplayMode = value;
            }
        }

        /// <summary>
        /// 選択リストを取得する（区切り文字は、ListDelimiterChar）
        /// </summary>
        [DefaultValue("")]
        public string SelectedList
        {
            // In MultiSelect mode the values come from the cached rows in Hashtable order, which
            // need not match grid order. In CheckBox mode they come from the checked rows in view
            // order, over the first RowCount handles.
            get
            {
                char delimiter = this.ListDelimiterChar;
                string ret = string.Empty;

                // The cache is turned into text only in MultiSelect mode; in CheckBox mode the
                // loop runs but adds nothing.
                foreach (DictionaryEntry entry in _SelectedRowCache)
                {
                    if (this.SelectionDisplayMode == SelectionDisplayModeEnum.MultiSelect)
                    {
                        DataRow row = (DataRow)entry.Value;
                        if (!string.IsNullOrEmpty(this.ValueMember))
                        {
                            // DBNull.ToString gives an empty string, so a row with a null key
                            // still adds an entry. Example: values "A" and null give "A,".
                            string val = row[this.ValueMember].ToString();

                            if (ret != string.Empty)
                            {
                                ret += delimiter;
                            }

                            ret += val;
                        }
                    }
                }

                if (this.SelectionDisplayMode == SelectionDisplayModeEnum.CheckBox)
                {
                    if (!string.IsNullOrEmpty(this.SelectedFieldName))
                    {
                        GridColumn gColumn = this.Columns[this.SelectedFieldName];

                        for (int i = 0; i < this.RowCount; i++)
                        {
                            object value = GetRowCellValue(i, gColumn);
                            if (value != null)
                            {
                                // bool.Parse throws on anything but "True"/"False" text, so the
                                // selected field must hold booleans.
                                if (value != DBNull.Value && value != null && bool.Parse(Convert.ToString(value)))
                                {
                                    bool selectFlag = Convert.ToBoolean(value);
                                    if (selectFlag)
                                    {
                                        DataRowView dataRow = (DataRowView)this.GetRow(i);
                                        string val = dataRow.Row[this.ValueMember].ToString();

                                        if (ret != string.Empty)
                                        {
                                            ret += delimiter;
                                        }

                                        ret += val;
                                    }
                                }
                            }
                        }
                    }
                }
                return ret;
            }

            set
            {
                // The requested list is kept so it can be re-applied whenever the row count
                // changes, for example after the data source is loaded or refreshed.
                _TempSelectedList = value;
                this.SetSelectedList(value);
            }
        }


        public Color SelectedForeColor
        {
            get
            {
                return _SelectedForeColor;
            }
            set
            {
                _SelectedForeColor = value;
            }
        }

        public Color SelectedBackColor
        {
            get
            {
                return _SelectedBackColor;
            }
            set
            {
                _SelectedBackColor = value;
            }
        }

        public Color SelectedBackColor2
        {
            get
            {
                return _SelectedBackColor2;
            }
            set
            {
                _SelectedBackColor2 = value;
            }
        }


        public Color UnSelectedForeColor
        {
            get
            {
                return _UnSelectedForeColor;
            }
            set
            {
                _UnSelectedForeColor = value;
            }
        }

        public Color UnSelectedBackColor
        {
            get
            {
                return _UnSelectedBackColor;
            }
            set
            {
                _UnSelectedBackColor = value;
            }
        }

        public Color UnSelectedBackColor2
        {
            get
            {
                return _UnSelectedBackColor2;
            }
            set
            {
                _UnSelectedBackColor2 = value;
            }
        }

        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
            }
        }

        /// <summary>
        /// False unless the view sits in a SELRIVANGridControl, so a plain GridControl host never
        /// blocks selection changes.
        /// </summary>
        bool IsReadOnly
        {
            get
            {
                bool ret = false;
                if (this.GridControl != null)
                {
                    if (this.GridControl is SELRIVANGridControl)
                    {
                        ret = ((SELRIVANGridControl)this.GridControl).IsReadOnly();
                    }
                }

                return ret;
            }
        }
        #endregion

        #region メソッド
        public SELRIVANSimpleListGridView()
            : this(null)
        { }

        /// <summary>
        /// All the selection behaviour is attached here through the view's own events, so it is in
        /// place before any data is bound.
        /// </summary>
        public SELRIVANSimpleListGridView(GridControl grid)
            : base(grid)
        {
            this.RowStyle += new RowStyleEventHandler(gridView_RowStyle);

            this.MouseDown += new System.Windows.Forms.MouseEventHandler(gridView_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(gridView_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(gridView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(gridView_KeyUp);
            this.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
            this.RowCountChanged += new EventHandler(gridView_RowCountChanged);
            this.CellValueChanging += new CellValueChangedEventHandler(gridView_CellValueChanging);
            this.CellValueChanged += new CellValueChangedEventHandler(gridView_CellValueChanged);
        }

        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();

            if (_IsFirstTime)
            {
                // With filtering and grouping turned off, row handles from 0 up stay plain data
                // rows, which the handle loops in SetSelectedList, SelectedList and the Shift
                // range rely on.
                this.OptionsCustomization.AllowFilter = false;
                this.OptionsCustomization.AllowGroup = false;
                this.OptionsSelection.EnableAppearanceFocusedCell = false;

                this.OptionsView.ShowGroupPanel = false;

                // The grid's own focus and selection highlight is turned off, so the only visible
                // selection is the colouring that RowStyle applies from the cache.
                this.OptionsSelection.InvertSelection = true;
                this.OptionsSelection.EnableAppearanceFocusedRow = false;
                this.FocusRectStyle = DrawFocusRectStyle.None;

                if (this.SelectionDisplayMode == SelectionDisplayModeEnum.MultiSelect)
                {
                    // In MultiSelect mode no cell can be edited, and rows are picked only by
                    // clicking or keyboard focus.
                    this.OptionsBehavior.Editable = false;
                    this.FocusRectStyle = DrawFocusRectStyle.None;
                }
                else
                {
                    // Only one row is focused at a time; the checks, not the grid selection, hold
                    // the choice.
                    this.OptionsSelection.MultiSelect = false;
                    // In CheckBox mode only the SelectedFieldName column is editable, and only
                    // when the hosting SELRIVANGridControl is not read-only.
                    this.OptionsBehavior.Editable = !this.IsReadOnly;

                    // Only columns that exist at this moment are set up; columns added later keep
                    // their own settings.
                    foreach (GridColumn column in this.Columns)
                    {
                        if (column.FieldName != this.SelectedFieldName)
                        {
                            column.OptionsColumn.AllowEdit = false;
                            column.OptionsColumn.ReadOnly = true;
                        }
                        else
                        {
                            column.OptionsColumn.AllowEdit = true;
                            column.OptionsColumn.ReadOnly = false;
                        }
                    }
                }

                _IsFirstTime = false;

            }
        }

        bool _IsRowCountChanging = false;
        /// <summary>
        /// Raised when rows are loaded or removed; handles may now point at other rows, so the
        /// remembered list is matched against the rows again.
        /// </summary>
        private void gridView_RowCountChanged(object sender, EventArgs e)
        {
            // The flag stops CellValueChanged, raised while the list is re-applied, from
            // overwriting _TempSelectedList with a partial state.
            if (this._TempSelectedList == null)
            {
                return;
            }
            _IsRowCountChanging = true;
            this.SetSelectedList(this._TempSelectedList);
            _IsRowCountChanging = false;
        }

        public void ClearSelectedList()
        {
            // Does nothing when the grid is read-only. This also blocks SetSelectedList from
            // clearing the previous selection in that case.
            if (!this.IsReadOnly)
            {
                if (this.SelectionDisplayMode == SelectionDisplayModeEnum.MultiSelect)
                {
                    _SelectedRowCache.Clear();
                }
                else if (this.SelectionDisplayMode == SelectionDisplayModeEnum.CheckBox)
                {
                    if (!string.IsNullOrEmpty(this.SelectedFieldName))
                    {
                        GridColumn gColumn = this.Columns[this.SelectedFieldName];
                        for (int i = 0; i < this.RowCount; i++)
                        {
                            this.SetRowCellValue(i, gColumn, false);
                        }
                    }
                }

                if (this != null)
                {
                    // RefreshData repaints the grid, so RowStyle colours the rows again from the
                    // current cache.
                    this.RefreshData();
                }
            }
        }

        /// <summary>
        /// Values are matched against ValueMember as text. Duplicate values in the list and
        /// repeated matches map to each row once. Values with no matching row are silently ignored.
        /// </summary>
        private void SetSelectedList(string selectedList)
        {
            // The list is split on every delimiter, keeping empty entries, so "A,,B" also tries
            // the empty value and selects rows whose ValueMember is empty or DBNull.
            char delimiter = this.ListDelimiterChar;
            string sLsit = selectedList;

            Hashtable newCache = new Hashtable();

            if (!string.IsNullOrEmpty(sLsit))
            {
                string[] valArray = sLsit.Split(delimiter);
                Hashtable tempArray = new Hashtable();
                foreach (string val in valArray)
                {
                    // Every value is compared with every row, so the cost grows with the number of
                    // values times the number of rows.
                    for (int i = 0; i < this.RowCount; i++)
                    {
                        DataRowView row = (DataRowView)this.GetRow(i);
                        if (!string.IsNullOrEmpty(this.ValueMember))
                        {
                            string currentValue = row.Row[this.ValueMember].ToString();

                            if (val == currentValue)
                            {
                                if (!tempArray.Contains(i))
                                {
                                    tempArray.Add(i, i);

                                    //保管時にDataRow丸ごと持つ(2009/07/21)
                                    newCache[row.Row] = row.Row;
                                }
                            }
                        }
                    }
                }

                //ClearをCallして大丈夫な箇所もあったが、念のためキャッシュ配列で管理しておく
                //newCacheは、削除する場合のため作ったもの(2009/07/21)
                this.ClearSelectedList();

                // Only CheckBox mode writes checks here; in MultiSelect mode the new cache alone
                // holds the selection.
                if (!string.IsNullOrEmpty(this.SelectedFieldName))
                {
                    GridColumn gColumn = this.Columns[this.SelectedFieldName];
                    foreach (DictionaryEntry obj in tempArray)
                    {
                        if (this.SelectionDisplayMode == SelectionDisplayModeEnum.CheckBox)
                        {
                            this.SetRowCellValue((int)obj.Key, gColumn, true);
                        }
                    }
                }

                // The cache is replaced after ClearSelectedList, because in MultiSelect mode that
                // call empties the old cache.
                _SelectedRowCache = newCache;
            }
            else
            {
                // A null or empty list simply clears the current selection.
                this.ClearSelectedList();
            }
        }

        /// <summary>
        /// Runs for each row as it is painted. Group rows and the new-item row have no DataRowView,
        /// so they keep the default look.
        /// </summary>
        private void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            DataRowView dataRow = (DataRowView)this.GetRow(e.RowHandle);
            if (dataRow != null)
            {
                DataRow row = dataRow.Row;

                bool isSelect = false;

                // A row's colours come from cache membership, not from the grid's own selection;
                // BackColor2 is set only when it differs, to give a gradient.
                if (_SelectedRowCache.Contains(row))
                {
                    isSelect = true;
                }

                e.Appearance.BorderColor = this.BorderColor;
                if (isSelect)
                {
                    e.Appearance.ForeColor = this.SelectedForeColor;
                    e.Appearance.BackColor = this.SelectedBackColor;

                    if (this.SelectedBackColor != this.SelectedBackColor2)
                    {
                        e.Appearance.BackColor2 = this.SelectedBackColor2;
                    }
                }
                else
                {
                    e.Appearance.ForeColor = this.UnSelectedForeColor;
                    e.Appearance.BackColor = this.UnSelectedBackColor;

                    if (this.UnSelectedBackColor != this.UnSelectedBackColor2)
                    {
                        e.Appearance.BackColor2 = this.UnSelectedBackColor2;
                    }
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Modifier state is tracked from key events on the view, because the mouse handlers get no
        /// modifier keys.
        /// </summary>
        bool _IsControlKeyDown = false;
        bool _IsShiftKeyDown = false;
        /// <summary>
        /// Set when focus moves to another row and cleared on every mouse down and up, so MouseUp
        /// can tell a click on the row that already had focus from one that moved focus.
        /// </summary>
        bool _IsMoved = false;

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            this._IsControlKeyDown = (e.Modifiers & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control ? true : false;
            this._IsShiftKeyDown = (e.Modifiers & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift ? true : false;
        }

        private void gridView_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key clears both flags, not only releasing Ctrl or Shift.
            this._IsControlKeyDown = false;
            this._IsShiftKeyDown = false;
        }

        private void gridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this._IsMoved = false;
        }

        private void gridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!this.IsReadOnly)
            {
                if (this.SelectionDisplayMode == SelectionDisplayModeEnum.MultiSelect)
                {
                    GridHitInfo info = this.CalcHitInfo(e.X, e.Y);

                    // 一番上の場合は万が一でも前の行を捕まえないのでハックする
                    if (_PreviousRow == -1 && info.RowHandle == 0)
                    {
                        _PreviousRow = 0;
                    }

                    // A click that also moved the focus has already been handled in
                    // FocusedRowChanged, so MouseUp acts only on a click on the row that already
                    // had focus.
                    if (!this._IsMoved)
                    {
                        // Here _PreviousRow already equals the focused handle from the last focus
                        // change, so a Shift click on that row selects only that row.
                        DataRowView dataRow = (DataRowView)this.GetRow(this.FocusedRowHandle);
                        if (dataRow != null)
                        {
                            this.ClickMethodForMultiSelect(dataRow.Row, this.FocusedRowHandle, this._PreviousRow);
                        }
                    }
                }
            }

            this._IsMoved = false;
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this._IsMoved = true;

            // Keyboard navigation also moves focus, so arrow keys change the selection just as
            // clicks do, and with Shift held they select a range.
            if (!this.IsReadOnly)
            {
                if (this.SelectionDisplayMode == SelectionDisplayModeEnum.MultiSelect)
                {
                    DataRowView dataRow = (DataRowView)this.GetRow(this.FocusedRowHandle);
                    if (dataRow != null)
                    {
                        this.ClickMethodForMultiSelect(dataRow.Row, e.FocusedRowHandle, e.PrevFocusedRowHandle);
                    }
                }
            }

            // Stored after the selection has been handled, so the next Shift selection starts from
            // this row.
            this._PreviousRow = e.FocusedRowHandle;
        }

        /// <summary>
        /// Ctrl toggles the row, Shift selects the range between the previous and current handles
        /// inclusive, and a plain click selects only this row. RefreshData repaints the row styles
        /// afterwards.
        /// </summary>
        private void ClickMethodForMultiSelect(DataRow row, int currentRow, int previousRow)
        {
            if (row != null)
            {
                bool nowSelected = _SelectedRowCache.Contains(row) ? true : false;

                if (this._IsControlKeyDown)
                {
                    #region Controlキーが押されていた場合

                    if (!nowSelected)
                    {
                        if (!_SelectedRowCache.Contains(row))
                        {
                            _SelectedRowCache[row] = row;
                        }
                    }
                    else
                    {
                        if (_SelectedRowCache.Contains(row))
                        {
                            _SelectedRowCache.Remove(row);
                        }
                    }

                    #endregion
                }
                else if (this._IsShiftKeyDown)
                {
                    #region Shiftキーが押されていた場合

                    int startIndex = 0;
                    int endIndex = 0;
                    // Example: previous 2 and current 5 select handles 2, 3, 4 and 5; previous 5
                    // and current 2 select the same range.
                    if (currentRow < previousRow)
                    {
                        startIndex = currentRow;
                        endIndex = previousRow;
                    }
                    else
                    {
                        startIndex = previousRow;
                        endIndex = currentRow;
                    }

                    // Shift replaces the current selection with the range; it does not add to it.
                    this.ClearSelectedList();
                    // Math.Max turns a -1 anchor, left when focus has never moved, into the first
                    // row.
                    for (int i = Math.Max(startIndex, 0); i <= endIndex; i++)
                    {
                        DataRowView tempRow = (DataRowView)this.GetRow(i);
                        _SelectedRowCache[tempRow.Row] = tempRow.Row;
                    }
                    #endregion
                }
                else
                {
                    #region 通常
                    this.ClearSelectedList();
                    _SelectedRowCache[row] = row;
                    #endregion
                }

                // The resulting text is recorded so that a later row count change does not bring
                // back an older selection.
                _TempSelectedList = this.SelectedList;
            }

            this.RefreshData();
        }






        /// <summary>
        /// Keeps the cache in step with the check column while the user ticks a box, before the
        /// value is committed, so RowStyle colours checked rows as selected.
        /// </summary>
        private void gridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (this.SelectionDisplayMode == SelectionDisplayModeEnum.CheckBox)
            {
                if (e.Column.FieldName == this.SelectedFieldName)
                {
                    bool nowSelected = false;

                    if (e.Value != null && Convert.ToBoolean(e.Value))
                    {
                        nowSelected = true;
                    }

                    DataRowView dataRow = (DataRowView)this.GetRow(e.RowHandle);
                    if (dataRow != null)
                    {
                        DataRow row = dataRow.Row;

                        if (nowSelected)
                        {
                            if (!_SelectedRowCache.Contains(row))
                            {
                                _SelectedRowCache[row] = row;
                            }
                        }
                        else
                        {
                            if (_SelectedRowCache.Contains(row))
                            {
                                _SelectedRowCache.Remove(row);
                            }
                        }
                    }
                }
            }
            // Commits the edit at once so the checkbox value reaches the data row together with
            // the cache update.
            this.UpdateCurrentRow();
        }
            


        /// <summary>
        /// Null until SelectedList is set or a selection is made; while it is null, a row count
        /// change leaves the selection as it is.
        /// </summary>
        string _TempSelectedList = null;
        /// <summary>
        /// An edit to any cell, not only the check column, reads SelectedList again into the
        /// remembered list.
        /// </summary>
        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (!this._IsRowCountChanging)
            {
                _TempSelectedList = this.SelectedList;
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds nothing to GridHandler beyond passing the view to the base constructor.
    /// </summary>
    public class SELRIVANSimpleListGridHandler : GridHandler
    {
        public SELRIVANSimpleListGridHandler(GridView gridView)
            : base(gridView)
        {
        }
    }

    /// <summary>
    /// Adds nothing to GridViewInfo beyond passing the view to the base constructor.
    /// </summary>
    public class SELRIVANSimpleListGridViewInfo : GridViewInfo
    {
        public SELRIVANSimpleListGridViewInfo(GridView gridView)
            : base(gridView)
        {
        }
    }

}
