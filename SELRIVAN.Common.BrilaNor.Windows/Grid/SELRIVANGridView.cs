/*
 * Extends the DevExpress GridView with behaviour the application's grids share: a row check that
 * rejects rows leaving a non-nullable DataColumn empty, a text editor length limit taken from the
 * bound DataTable, and copy and paste through tab-separated text. Copy builds quoted values from
 * either all data rows or the current selection, and sends each cell through a helper that writes
 * checkbox columns as True or False. Paste splits the incoming text into lines and tab-separated
 * fields, adds a new row for each line or fills the new-item row, and writes each value through
 * AssignValue and ConvertType, which take the target type from the DataColumn. The editor length
 * limit and primary key detection work only when DataSource is a BindingSource over a DataSet
 * whose DataMember names a table.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using SELRIVAN.Common.BrilaNor.Properties;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System.Globalization;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// SELRIVAN 標準グリッドビュー
    /// </summary>
    public class SELRIVANGridView : GridView
    {
        /// <summary>
        /// Designer-friendly constructor; passes null so the view is attached to a grid later and
        /// still gets the required-field check wired up.
        /// </summary>
        public SELRIVANGridView()
            : this(null)
        { }

        /// <summary>
        /// Hooks the required-field check into ValidateRow, so a view built through either
        /// constructor checks each row before the grid accepts it.
        /// </summary>
        public SELRIVANGridView(GridControl grid)
            : base(grid)
        {
            //必須項目入力チェック
            this.ValidateRow += new ValidateRowEventHandler(SELRIVANGridView_ValidateRow);
        }

        /// <summary>
        /// Reports a view name of its own, so this view type can be told apart from a plain
        /// GridView.
        /// </summary>
        protected override string ViewName
        {
            get { return "SELRIVANGridView"; }
        }

        /// <summary>
        /// Opens the in-place editor, then, when the grid is bound to a DataTable, limits a text
        /// editor to the MaxLength of the DataColumn behind the focused column.
        /// </summary>
        public override void ShowEditor()
        {
            // The base call must come first, because ActiveEditor only exists once the editor has
            // been shown.
            base.ShowEditor();

            //マスターの文字数を可変
            try
            {
                // Each cast is guarded by a type test. Any exception on the way, for example a
                // DataMember that names no table or a null focused column, ends in the empty catch
                // below, and the editor keeps its own limit.
                if (this.DataSource is BindingSource)
                {
                    BindingSource bs = (BindingSource)this.DataSource;
                    if (bs.DataSource is DataSet)
                    {
                        DataSet ds = (DataSet)bs.DataSource;
                        if (!string.IsNullOrEmpty(bs.DataMember))
                        {
                            DataTable dt = ds.Tables[bs.DataMember];

                            // Grid columns with no matching DataColumn, such as unbound columns,
                            // are left alone.
                            if (dt.Columns.Contains(this.FocusedColumn.FieldName))
                            {
                                DataColumn dc = dt.Columns[this.FocusedColumn.FieldName];
                                // Only editors that derive from TextEdit get a limit; any other
                                // editor type is not touched.
                                if (this.ActiveEditor is TextEdit)
                                {
                                    // MaxLength is -1 on a DataColumn with no limit, so only
                                    // positive limits are copied; for example a column with
                                    // MaxLength 20 caps the text editor at 20 characters.
                                    if (dc.MaxLength > 0)
                                    {
                                        TextEdit te = (TextEdit)this.ActiveEditor;
                                        te.Properties.MaxLength = dc.MaxLength;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch 
            { 
            }
        }

        #region メソッド
        /// <summary>
        /// 行選択モードで選択されたデータをArrayList型で取得する。
        /// </summary>
        /// <returns></returns>
        public ArrayList GetSelectedRowObjects()
        {
            // Returns the row objects behind the selection, with each object at most once; an
            // empty list when nothing is selected.
            ArrayList list = new ArrayList();

            // When whole groups are selected, the selected handles can mix data rows and group
            // rows.
            int[] rowHandles = this.GetSelectedRows();
            // 何か行が選択されている場合のみ
            if (rowHandles.Length > 0)
            {
                int rowHandle;
                object obj;
                foreach (int i in rowHandles)
                {
                    rowHandle = i;
                    // A selected group row stands for all the data rows beneath it, so its
                    // children are collected instead of the group row itself.
                    if (!this.IsGroupRow(rowHandle))
                    {
                        obj = this.GetRow(rowHandle);
                        if (!list.Contains(obj))
                        {
                            list.Add(obj);
                        }
                    }
                    else
                    {
                        // The helper is given the same list and returns it, so rows collected so
                        // far are kept and new rows are checked against them.
                        list = this.GetSelectedRowObject(list,rowHandle);
                    }
                }                                
            }
            return list;
        }

        /// <summary>
        /// Walks a group's children depth first, adding data rows and descending into nested
        /// groups; duplicates are skipped by object identity via Contains.
        /// </summary>
        private ArrayList GetSelectedRowObject(ArrayList list, int index)
        {
            // index is a group row handle here, and each child is reached by its position from 0
            // to the child count minus 1 within that group.
            for (int i = 0; i < this.GetChildRowCount(index); i++)
            {
                int rowHandle = this.GetChildRowHandle(index, i);

                if (this.IsDataRow(rowHandle))
                {
                    object obj = this.GetRow(rowHandle);
                    if (!list.Contains(obj))
                    {
                        list.Add(obj);
                    }
                }
                else if (this.IsGroupRow(rowHandle))
                {
                    list = this.GetSelectedRowObject(list, rowHandle); ;
                }
            }

            return list;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 必須チェック
        /// </summary>
        private void SELRIVANGridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Only rows bound through a DataRowView are checked; any other row object always
            // passes validation.
            if (e.Row is DataRowView)
            {
                DataRow row = ((DataRowView)e.Row).Row;
                // Columns are scanned in DataTable order, not grid order, so the column reported
                // is the first required empty one in the table schema.
                foreach (DataColumn dColumn in row.Table.Columns)
                {

                    // Columns whose schema disallows DBNull count as required; only the first
                    // empty one found is reported, because the loop breaks after setting the
                    // error.
                    if (!dColumn.AllowDBNull)
                    {
                        // Only DBNull counts as empty; an empty string in a string column passes
                        // the check.
                        if (row[dColumn] == DBNull.Value)
                        {
                            // Caption lookup order for the message: the grid column caption, then
                            // the DataColumn caption, then the raw column name.
                            string title = string.Empty;
                            // ColumnByFieldName searches the whole Columns collection, so a grid
                            // column that is hidden still supplies its caption.
                            GridColumn gColumn = this.Columns.ColumnByFieldName(dColumn.ColumnName);
                            if (gColumn != null)
                            {
                                title = gColumn.Caption;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(dColumn.Caption))
                                {
                                    title = dColumn.Caption;
                                }
                                else
                                {
                                    title = dColumn.ColumnName;
                                }
                            }
                            //ERR_REQUIRETOINPUT
                            e.ErrorText = string.Format(Resources.ERR_REQUIRETOINPUT, title);
                            // With Valid false the grid does not accept the row and shows
                            // ErrorText to the user.
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region "コピー＆ペースト関係"

        /// <summary>
        /// SelectedRowにより選択されたコピー
        /// </summary>
        /// <returns></returns>
        public string GetSelectedValues(SELRIVANGridCopyParameter param)
        {
            // Output format: every value is wrapped in double quotes, values in a row are joined
            // by tabs and rows by CRLF, with no trailing newline. Example: two rows with columns A
            // and B give "a1" tab "b1" CRLF "a2" tab "b2".
            string copyValue = string.Empty;
            int[] selectedRows = new int[] { };

            // AllRow takes data row handles 0 to DataRowCount-1 in view order, so hidden or filtered
            // rows are not included.
            if (param.CopyType == SELRIVANGridCopyParameter.CopyTypeEnum.AllRow)
            {
                ArrayList rowList = new ArrayList();
                for (int rowCount = 0; rowCount < this.DataRowCount; rowCount++)
                {
                    rowList.Add(rowCount);
                }
                // The boxed ints in the ArrayList become a typed int array, so both branches fill
                // the same selectedRows variable.
                selectedRows = (int[])rowList.ToArray(typeof(int));
            }
            else
            {
                // In cell selection mode this returns the handles of rows that hold at least one
                // selected cell.
                selectedRows = this.GetSelectedRows();
            }

            bool isFirst = true;

            // 複数列、行を1行分問答無用で選択する仕組み
            if (param.CopyType == SELRIVANGridCopyParameter.CopyTypeEnum.CurrentSelection && this.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect)
            {
                #region セル複数選択の場合

                // -1 means that no cell has been written yet, so the first cell gets no separator
                // in front of it.
                int oldRowHandle = -1;

                // columnList only serves to test whether any cell is selected; its order is not
                // used when the text is written.
                SortedList columnList = new SortedList();
                GridCell[] cellArray = GetSelectedCells();
                foreach (GridCell gCell in cellArray)
                {
                    int index = gCell.Column.VisibleIndex;
                    if (!columnList.Contains(index))
                    {
                        columnList.Add(index, index);
                    }
                }

                if (columnList.Count > 0)
                {
                    // 選択されているセルの列を調べる
                    cellArray = GetSelectedCells();
                    // The separator depends only on whether this cell's row handle matches the
                    // previous cell's. Example: cells (r0,A), (r0,B), (r1,A) give "a" tab "b" CRLF
                    // "a". Cells of one row that are not next to each other in the array would
                    // each start a new line.
                    foreach (GridCell gCell in cellArray)
                    {
                        // 先頭じゃない場合にはTabで区切る
                        if (oldRowHandle != -1 && oldRowHandle == gCell.RowHandle)
                        {
                            copyValue += '\t';
                        }
                        else if (oldRowHandle != -1 && oldRowHandle != gCell.RowHandle)
                        {
                            copyValue += "\r\n";
                        }

                        // Only the selected cells are written in this branch, so lines can hold
                        // different numbers of fields.
                        copyValue += "\"" + GetRowCellDisplayTextForCopy(gCell.RowHandle, gCell.Column) + "\"";
                        oldRowHandle = gCell.RowHandle;
                    }
                }
                
                #endregion
            }
            else
            {                
                #region ノーマル

                // セル複数選択の際にも動くようにデチューン
                foreach (int i in selectedRows)
                {
                    int rowHandle = i;

                    // Normal mode copies every visible column of each selected row, whatever cells
                    // were actually selected.
                    if (!isFirst)
                    {
                        copyValue += "\r\n";
                    }

                    // Columns are written in VisibleColumns order, which is their order on screen.
                    for (int colCount = 0; colCount < this.VisibleColumns.Count; colCount++)
                    {
                        copyValue += "\"" + GetRowCellDisplayTextForCopy(rowHandle, VisibleColumns[colCount]) + "\"";
                        // Tabs go only between fields, so a row with n visible columns gets n-1
                        // tabs.
                        if (colCount != this.VisibleColumns.Count - 1)
                        {
                            copyValue += '\t';
                        }
                    }

                    isFirst = false;
                }

                #endregion
            }
            return copyValue;
        }

        /// <summary>
        /// 行・列から値を取得して返す
        /// </summary>
        string GetRowCellDisplayTextForCopy(int rowNumber, GridColumn column)
        {
            // Checkbox columns are written from the raw cell value, not the display text. A value
            // that is not a bool, such as DBNull, gives an empty string.
            string ret = string.Empty;
            if (column.ColumnEdit != null)
            {
                RepositoryItem item = column.ColumnEdit;
                if (item is RepositoryItemCheckEdit)
                {
                    // Checkedらしい
                    object value = GetRowCellValue(rowNumber, column);
                    if (value != null)
                    {
                        if (value is bool)
                        {
                            // bool.ToString gives "True" or "False", text that Convert.ChangeType
                            // in ConvertType can read back when it is pasted into a bool column.
                            ret = Convert.ToBoolean(value).ToString();
                        }
                    }
                }
                else
                {
                    // そのまま
                    ret = this.GetRowCellDisplayText(rowNumber, column);
                }
            }
            else
            {
                // そのまま
                ret = this.GetRowCellDisplayText(rowNumber, column);
            }
            return ret;
        }

        /// <summary>
        /// 新規行を再生成しペーストを実行
        /// </summary>
        public void PasteToNewRow(SELRIVANGridPasteParameter param, string csvData)
        {
            // 初回貼り付け
            bool isFirst = true;

            if (!string.IsNullOrEmpty(csvData))
            {
                // CR characters are removed so that CRLF and LF line ends both split on LF; a CR
                // inside a field value is removed as well.
                csvData = csvData.Replace("\r".ToString(),string.Empty);

                string[] rows = SELRIVANControlCommon.SplitForCSV(csvData, '\n'.ToString(), false,false);

                //見出し行を保存しておく配列
                string[] titleArray = new string[] { };

                // Primary key column names of the bound DataTable are collected. They drive the
                // SetNewNumber and AvoidPrimaryKeyField options below, and stay empty if the
                // source is not a BindingSource over a DataSet.
                ArrayList arrKeys = new ArrayList();
                if (this.DataSource != null && this.DataSource is BindingSource)
                {
                    BindingSource dataView = (BindingSource)this.DataSource;
                    if (dataView.DataSource != null && dataView.DataSource is DataSet)
                    {
                        DataSet ds = (DataSet)dataView.DataSource;
                        if (!string.IsNullOrEmpty(dataView.DataMember))
                        {
                            if (ds.Tables.Contains(dataView.DataMember))
                            {
                                DataTable dt = ds.Tables[dataView.DataMember];
                                foreach (DataColumn dc in dt.PrimaryKey)
                                {
                                    arrKeys.Add(dc.ColumnName);
                                }
                            }
                        }
                    }
                }


                if (rows.Length > 0)
                {
                    // Blank lines are skipped and do not count as the header or the first pasted
                    // line.
                    foreach (string csvRow in rows)
                    {
                        //String.Empty, null は飛ばす
                        if (!string.IsNullOrEmpty(csvRow))
                        {
                            // When IsIncludeTitleLine is set, the first non-empty line is read as
                            // headers and is never pasted as data.
                            if (!isFirst || (isFirst && !param.IsIncludeTitleLine))
                            {
                                //区切りをTab
                                string[] pasteData = SELRIVANControlCommon.SplitForCSV(csvRow, '\t'.ToString(), false, true);

                                // A new row is added unless this is the first pasted line and the
                                // focus is already on the new-item row (a negative handle), which
                                // is then filled in place.
                                int newRow = this.FocusedRowHandle;
                                if (newRow >= 0 || !isFirst)
                                {
                                    this.AddNewRow();
                                }

                                // Column参照用のRow
                                DataRow row = this.GetFocusedDataRow();
                                //AddNewRowしていないと、 DataRow取得できない
                                if (row == null)
                                {
                                    this.AddNewRow();
                                    row = this.GetFocusedDataRow();
                                }

                                // GetFocusedDataRow gives null when the focused row is not backed
                                // by a DataRow, for example when the grid is not bound to a
                                // DataTable. Nothing from the line is written then, but the line
                                // still counts as pasted.
                                if (row != null)
                                {
                                    //見出しを使わない場合
                                    if (!param.IsIncludeTitleLine)
                                    {
                                        //短い方に合わせる
                                        int maxCount = pasteData.Length < this.VisibleColumns.Count ? pasteData.Length : this.VisibleColumns.Count;
                                        // colAdjust counts the key columns skipped so far and
                                        // moves the target column to the right, while i keeps
                                        // indexing the pasted values.
                                        int colAdjust = 0;
                                        for (int i = 0; i < maxCount; i++)
                                        {
                                            GridColumn viewColumn = null;

                                            // 実際に存在するViewのColumnかチェックする
                                            if (this.VisibleColumns.Count > i + colAdjust)
                                            {
                                                viewColumn = this.VisibleColumns[i + colAdjust];

                                                if (viewColumn != null)
                                                {
                                                    string fieldName = viewColumn.FieldName;
                                                    bool setValue = true;

                                                    // When both SetNewNumber and AvoidPrimaryKeyField
                                                    // are off, key columns are pasted like any other
                                                    // column.
                                                    if (arrKeys.Contains(fieldName))
                                                    {
                                                        // Keyの場合
                                                        if (param.SetNewNumber)
                                                        {
                                                            // 新番号
                                                            setValue = false;
                                                        }

                                                        // Skipping a key column moves the value index onto
                                                        // the next visible column, so the pasted data lines
                                                        // up with the non-key columns. Example: keys in
                                                        // column 0, values v0,v1 go into columns 1 and 2.
                                                        // The added offset also counts against maxCount, so
                                                        // trailing values may be dropped.
                                                        if (param.AvoidPrimaryKeyField)
                                                        {
                                                            // 値を代入しない
                                                            fieldName = null;
                                                            colAdjust++;

                                                            // 配列を増やしてViewだけ調整する
                                                            if (this.VisibleColumns.Count > i + colAdjust)
                                                            {
                                                                viewColumn = this.VisibleColumns[i + colAdjust];
                                                                fieldName = viewColumn.FieldName;
                                                                setValue = true;
                                                            }
                                                        }
                                                    }

                                                    // fieldName is empty when a key column was skipped
                                                    // and no visible column follows it, and for grid
                                                    // columns bound to no field; nothing is written in
                                                    // either case.
                                                    if (!string.IsNullOrEmpty(fieldName))
                                                    {
                                                        // A failure to convert or assign one value is
                                                        // swallowed, so that column keeps its value and the
                                                        // rest of the line is still pasted.
                                                        try
                                                        {
                                                            if (setValue)
                                                            {
                                                                this.AssignValue(param, row, viewColumn, pasteData[i]);
                                                            }
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // 見出し行は存在することが前提
                                        for (int i = 0; i < titleArray.Length; i++)
                                        {
                                            // Each header is matched against the caption or field
                                            // name of every visible column. A header that matches
                                            // none is ignored; one that matches several columns
                                            // fills each of them with the same value.
                                            string titleName = titleArray[i];
                                            string csvValue = pasteData.Length > i ? pasteData[i] : null;

                                            // ALLViewColumnを検査する
                                            foreach (GridColumn viewColumn in this.VisibleColumns)
                                            {
                                                // 見出し部分と同一だったらAssignをコール処理フローへ
                                                if (titleName == viewColumn.Caption || titleName == viewColumn.FieldName)
                                                {
                                                    bool setValue = true;

                                                    if (arrKeys.Contains(viewColumn.FieldName))
                                                    {
                                                        // Keyの場合
                                                        if (param.SetNewNumber)
                                                        {
                                                            // 新番号
                                                            setValue = false;
                                                        }
                                                    }

                                                    // If the data line has fewer fields than there are
                                                    // headers, the pasteData index fails here, and the
                                                    // catch leaves that column unset.
                                                    try
                                                    {
                                                        if (setValue)
                                                        {
                                                            this.AssignValue(param, row, viewColumn, pasteData[i]);
                                                        }
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }

                                    // UpdateCurrentRow posts the filled row, which runs the
                                    // required-field ValidateRow check, before the next line adds
                                    // another row.
                                    this.UpdateCurrentRow();
                                }

                            }
                            else
                            {
                                // 見出し取得
                                titleArray = SELRIVANControlCommon.SplitForCSV(csvRow, '\t');
                            }

                            // isFirst is cleared only after a non-empty line, so only that line
                            // can be the header or fill the new-item row in place.
                            isFirst = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 貼り付けを実行する
        /// </summary>
        void AssignValue(SELRIVANGridPasteParameter param, DataRow row, GridColumn column, string text)
        {
            RepositoryItem item = column.ColumnEdit;
            string fieldName = column.FieldName;

            // The target type comes from the DataColumn, not the grid column; a FieldName with no
            // DataColumn of that name fails here, and PasteToNewRow catches that.
            System.Type fieldType = row.Table.Columns[fieldName].DataType;

            // With DBValueFromDisplay set, pasted text is read as what the user sees, and for a
            // grid lookup editor it is turned back into the key value stored in the row.
            if (param.DBValueFromDisplay && item != null)
            {
                if (item is RepositoryItemGridLookUpEdit)
                {
                    // GridLookUpEdit 系
                    RepositoryItemGridLookUpEdit gLookup = (RepositoryItemGridLookUpEdit)item;

                    // 表示から判定
                    for (int i = 0; i < gLookup.View.RowCount; i++)
                    {
                        // Every row of the lookup's view is compared. If several rows have the
                        // same display text, the last match wins because each match overwrites the
                        // field; if none matches, the field keeps its value.
                        string displayText = gLookup.GetDisplayText(i);
                        if (displayText == text)
                        {
                            // 一致したらIDを内部参照する
                            object dataKey = gLookup.GetKeyValue(i);
                            row[fieldName] = ConvertType(fieldType, dataKey);
                        }
                    }
                }
                else
                {
                    // その他はそのまま
                    row[fieldName] = ConvertType(fieldType, text);
                }
            }
            else
            {
                // そのまま
                row[fieldName] = ConvertType(fieldType, text);
            }
        }

        /// <summary>
        /// 文字列型をDecimalに変換する
        /// </summary>
        /// <param name="fieldType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        object ConvertType(System.Type fieldType, object value)
        {
            // Strings for decimal columns are parsed with NumberStyles.Any in the current culture,
            // which accepts thousands separators, currency symbols and parentheses. For example,
            // "1,234.50" under an en-US culture gives 1234.50m.
            object ret = null;
            if (value is string && fieldType == typeof(decimal))
            {
                string text = value.ToString();
                decimal buf = 0;

                NumberStyles tempStyle = System.Globalization.NumberStyles.Any;
                CultureInfo tempCulture = CultureInfo.CurrentCulture;

                if (decimal.TryParse(text, tempStyle, tempCulture, out buf))
                {
                    ret = buf;
                }
                else
                {
                    ret = decimal.Parse(text);
                }
            }
            else 
            {
                // All other cases go through Convert.ChangeType, which needs IConvertible input.
                // An empty string for an int column, or null for a value-type column, throws, and
                // the caller's catch keeps the cell as it was.
                ret = Convert.ChangeType(value, fieldType);
            }

            return ret;
        }

        #endregion
    }
}
