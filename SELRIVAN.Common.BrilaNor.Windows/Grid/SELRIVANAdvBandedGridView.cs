/*
 * Extends a DevExpress advanced banded grid view with behaviour for views bound through a
 * BindingSource to a DataSet table. When a cell editor opens, its text length limit is copied from
 * the bound DataColumn, and when a row is validated, NOT NULL columns are checked and the first
 * empty one is reported. Selection helpers turn selected rows, including rows under selected group
 * rows, into a list of row objects, or into quoted, tab-separated text for the clipboard.
 * PasteToNewRow reverses this: it splits pasted text into lines and cells, adds a row per line and
 * writes each cell through AssignValue and ConvertType, matching columns by position or by a
 * header line.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections;

using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Globalization;
using DevExpress.Utils;
using SELRIVAN.Common.BrilaNor.Properties;
using SELRIVAN.Common.BrilaNor.Windows.Input;

using DevExpress.XtraGrid.Columns;
using System.Data;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// グリッドビュー
    /// </summary>
	public class SELRIVANAdvBandedGridView : AdvBandedGridView
    {
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        public SELRIVANAdvBandedGridView()
            : this(null)
        {
        }

        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        /// <param name="grid">AdvBandedGridView表示するGridControl</param>
        public SELRIVANAdvBandedGridView(GridControl grid)
            : base(grid)
        {
            // Wired in the constructor so every instance checks NOT NULL columns before a row is
            // accepted; the parameterless constructor chains here with a null grid, so it gets the
            // same handler.
            this.ValidateRow += new ValidateRowEventHandler(SELRIVANAdvBandedGridView_ValidateRow);
        }
        
        /// <summary>
        /// このビューの名前を返す
        /// </summary>
        protected override string ViewName
        {
            get
            {
                return "SELRIVANAdvBandedGridView";
            }
        }

        /// <summary>
        /// Shows the embedded cell editor.
        /// </summary>
        public override void ShowEditor()
        {
            // The base call runs first so that ActiveEditor exists before its MaxLength is changed
            // below.
            base.ShowEditor();
            try
            {
                // The length limit is applied only for a BindingSource over a DataSet with a
                // DataMember; any other data source leaves the editor's own limit in place.
                if (DataSource is BindingSource)
                {
                    BindingSource bindingSource = (BindingSource)DataSource;
                    if (bindingSource.DataSource is DataSet)
                    {
                        DataSet dataSet = (DataSet)bindingSource.DataSource;
                        if (!string.IsNullOrEmpty(bindingSource.DataMember))
                        {
                            // If DataMember names no table, the indexer returns null and the next
                            // line throws; the empty catch below absorbs that and any other lookup
                            // failure, so opening the editor still succeeds.
                            DataTable dataTable = dataSet.Tables[bindingSource.DataMember];
                            if (dataTable.Columns.Contains(FocusedColumn.FieldName))
                            {
                                DataColumn dataColumn = dataTable.Columns[FocusedColumn.FieldName];
                                if (ActiveEditor is TextEdit)
                                {
                                    // A DataColumn's MaxLength is -1 when unlimited, so only
                                    // positive limits are copied; for example, a column with
                                    // MaxLength 20 stops typing in the text editor at 20
                                    // characters.
                                    if (dataColumn.MaxLength > 0)
                                    {
                                        TextEdit txt = (TextEdit)ActiveEditor;
                                        txt.Properties.MaxLength = dataColumn.MaxLength;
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

        /// <summary>
        /// 選択中の行オブジェクトリストを取得する
        /// </summary>
        /// <returns>行オブジェクトリスト</returns>
        public System.Collections.ArrayList GetSelectedRowObjects()
        {
            System.Collections.ArrayList rtn = new System.Collections.ArrayList();

            // Selected handles can be data rows or group rows (negative handles); both kinds are
            // flattened into one list of row objects.
            int[] selectedIndex = GetSelectedRows();
            if (selectedIndex.Length > 0)
            {
                foreach (int i in selectedIndex)
                {
                    if (!IsGroupRow(i))
                    {
                        object rowObj = GetRow(i);
                        // The Contains check keeps a row once even when it is selected directly
                        // and also lies under a selected group, e.g. selecting group G with rows A
                        // and B plus row A yields [A, B].
                        if (!rtn.Contains(rowObj))
                        {
                            rtn.Add(rowObj);
                        }
                    }
                    else
                    {
                        // A selected group row contributes all data rows beneath it, found
                        // recursively, rather than an object of its own.
                        rtn = GetSelectedRowObject(rtn, i);
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// 指定グループが配下に持つ行オブジェクトリストを再帰的に取得する
        /// </summary>
        /// <param name="list">返却対象リストの初期値</param>
        /// <param name="index">起点グループ</param>
        /// <returns>行オブジェクトリスト</returns>
        private ArrayList GetSelectedRowObject(ArrayList list, int index)
        {
            // Walks each child of the group; data rows are added once, and nested group rows
            // recurse, so rows at any grouping depth are reached; the same list is passed down and
            // returned.
            for (int i = 0; i < GetChildRowCount(index); i++)
            {
                int row = GetChildRowHandle(index, i);

                if (IsDataRow(row))
                {
                    object rowObj = GetRow(row);
                    if (!list.Contains(rowObj))
                    {
                        list.Add(rowObj);
                    }
                }
                else if (IsGroupRow(row))
                {
                    list = GetSelectedRowObject(list, row);
                }
            }

            return list;
        }

        /// <summary>
        /// 行バリデーション
        /// </summary>
        /// <param name="sender">呼出元</param>
        /// <param name="e">パラメータ</param>
        void SELRIVANAdvBandedGridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // NOT NULL カラムに対し、Null確認
            if (e.Row is DataRowView)
            {
                // Only rows backed by a DataRowView are checked; each DataTable column with
                // AllowDBNull false is tested for DBNull.
                System.Data.DataRow dataRow = ((System.Data.DataRowView)e.Row).Row;
                foreach (System.Data.DataColumn col in dataRow.Table.Columns)
                {
                    if (!col.AllowDBNull)
                    {
                        if (dataRow[col] == DBNull.Value)
                        {
                            // NOT NULLカラムにNULL
                            string colName = string.Empty;

                            // 列に設定したHeader Captionを取得
                            GridColumn col1 = this.Columns.ColumnByFieldName(col.ColumnName);
                            // The message names the column by the grid column's caption when the
                            // field is shown in the grid, otherwise by the DataColumn's Caption,
                            // otherwise by its ColumnName.
                            if (col1 != null)
                            {
                                colName = col1.Caption;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(col.Caption))
                                {
                                    colName = col.Caption;
                                }
                                else
                                {
                                    colName = col.ColumnName;
                                }
                            }
                            // The resource string receives the column name as its format argument;
                            // setting Valid to false keeps the row from being accepted.
                            e.ErrorText = string.Format(Resources.ERR_REQUIRETOINPUT, colName);
                            e.Valid = false;
                            // Stops at the first empty required column, so only one error is
                            // reported per validation even if several columns are empty.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 選択中の値をExcel貼り付け出来るCSV形式で取得
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <returns>選択中の値</returns>
        public string GetSelectedValues(SELRIVANGridCopyParameter param)
        {
            string CSV = string.Empty;

            // 対象行番号リスト取得
            int[] selectedIndex = new int[0];
            // AllRow takes every handle from 0 to RowCount - 1; any other copy type takes the
            // grid's current row selection.
            if (param.CopyType == SELRIVANGridCopyParameter.CopyTypeEnum.AllRow)
            {
                // 全行リスト
                ArrayList alist = new ArrayList();
                for (int i = 0; i < RowCount; i++)
                {
                    alist.Add(i);
                }
                selectedIndex = (int[])alist.ToArray(typeof(int));
            }
            else
            {
                // 選択行リスト
                selectedIndex = GetSelectedRows();
            }


            // Tracks the first emitted row so CRLF is written only between rows, never before the
            // first or after the last.
            bool firstline = true;
            // Cell-by-cell copying is used only for CurrentSelection in CellSelect mode; every
            // other case, including AllRow, copies whole rows of all visible columns.
            if (param.CopyType == SELRIVANGridCopyParameter.CopyTypeEnum.CurrentSelection && (((GridOptionsSelection)(OptionsSelection)).MultiSelectMode == GridMultiSelectMode.CellSelect))
            {
                int RowID = -1;

                SortedList fieldList = new SortedList();
                // The visible indexes of the selected columns are gathered here, and cells are
                // copied only if at least one selected cell was found.
                foreach (GridCell c in GetSelectedCells())
                {
                    int val = c.Column.VisibleIndex;
                    if (!fieldList.Contains(val))
                    {
                        fieldList.Add(val, val);
                    }
                }

                if (fieldList.Count > 0)
                {
                    foreach (GridCell cell in GetSelectedCells())
                    {
                        // Cells are emitted in the order GetSelectedCells returns them: a tab
                        // separates cells with the same row handle, and CRLF starts a new line
                        // whenever the handle changes.
                        if (RowID != -1 && RowID == cell.RowHandle)
                        {
                            CSV += "\t";
                        }
                        else if (RowID != -1 && RowID != cell.RowHandle)
                        {
                            CSV += "\r\n";
                        }

                        {
                            // Every value is wrapped in double quotes; for cells (r0,A), (r0,B),
                            // (r1,A) the result is "a0"<TAB>"b0"<CRLF>"a1".
                            CSV = CSV + "\"" + GetRowCellDisplayTextForCopy(cell.RowHandle, cell.Column) + "\"";
                        }
                        RowID = cell.RowHandle;
                    }
                }
            }
            else
            {
                // 通常の複数 or 単数行を選択

                foreach (int id in selectedIndex)
                {
                    if (!firstline)
                    {
                        CSV += "\r\n";
                    }
                    // Each row writes all visible columns in visible order, with a tab after every
                    // column except the last, so a line never ends with a tab.
                    for (int y = 0; y < VisibleColumns.Count; y++)
                    {
                        // Display Textを取得（表示形式に即した文字列を取得する）

                          CSV = CSV + "\"" + GetRowCellDisplayTextForCopy(id, VisibleColumns[y]) + "\"";

                        if (y != VisibleColumns.Count - 1)
                        {
                            CSV += "\t";
                        }
                    }
                    firstline = false;
                }
            }

            return CSV;
        }


        /// <summary>
        /// コピー用にセルの表示文字列を取得する
        /// </summary>
        /// <param name="rowNumber">対象行</param>
        /// <param name="column">対象カラム</param>
        /// <returns>表示文字列</returns>
        private string GetRowCellDisplayTextForCopy(int rowNumber, GridColumn column)
        {
            string rtn = string.Empty;
            // Check-edit columns are copied as the underlying bool value ("True" or "False"); a
            // non-bool value such as DBNull leaves an empty string. Every other column uses the
            // grid's formatted display text.
            if (column.ColumnEdit != null)
            {
                RepositoryItem colEdit = column.ColumnEdit;
                if (colEdit is RepositoryItemCheckEdit)
                {
                    object value = GetRowCellValue(rowNumber, column);
                    if (value != null && value is bool)
                    {
                        rtn = Convert.ToBoolean(value).ToString();       //Display Value を値に
                    }
                }
                else
                {
                    rtn = GetRowCellDisplayText(rowNumber, column); //Display Valueを文字列に
                }
            }
            else
            {
                rtn = GetRowCellDisplayText(rowNumber, column); //Display Valueを文字列に
            }


            return rtn;

        }


        /// <summary>
        /// 選択中の値をExcel貼り付け方式で取得し貼り付ける
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <param name="csvData">CSVデータ</param>
        public void PasteToNewRow(SELRIVANGridPasteParameter param, string csvData)
        {
            bool first = true;
            // Null or empty text adds no rows.
            if (!string.IsNullOrEmpty(csvData))
            {
                // CRは削除　
                // CRを残した場合には、CRは削除されず末尾にてException発生させてしまうため。
                csvData = csvData.Replace("\r", string.Empty);

                // With CR removed, both CRLF and LF line breaks split here on LF alone.
                string[] lstRow = SELRIVANControlCommon.SplitForCSV(csvData, "\n", false, false);
                string[] rowCaption = new string[0];

                // 主キー取得
                ArrayList PKFieldList = new ArrayList();
                // Primary key column names come from the bound DataTable only for a BindingSource
                // over a DataSet whose DataMember names an existing table; otherwise the list
                // stays empty and no column counts as a key below.
                if (DataSource != null)
                {
                    if (DataSource is BindingSource)
                    {
                        BindingSource bs = (BindingSource)DataSource;
                        if (bs.DataSource != null)
                        {
                            if (bs.DataSource is DataSet)
                            {
                                DataSet ds = (DataSet)bs.DataSource;
                                if (!string.IsNullOrEmpty(bs.DataMember) &&
                                    ds.Tables.Contains(bs.DataMember))
                                {
                                    DataTable dt = ds.Tables[bs.DataMember];
                                    foreach (DataColumn col in dt.PrimaryKey)
                                    {
                                        PKFieldList.Add(col.ColumnName);
                                    }
                                }
                            }
                        }
                    }
                }



                if (lstRow.Length > 0)
                {
                    foreach (string row in lstRow)
                    {
                        if (!string.IsNullOrEmpty(row))
                        {
                            // A line is pasted as data unless it is the first non-empty line and
                            // IsIncludeTitleLine is set; that line goes to the else branch and
                            // supplies the header captions.
                            if (!(first) || first && !(param.IsIncludeTitleLine))
                            {
                                string[] lstCell = SELRIVANControlCommon.SplitForCSV(row, "\t", false, true);

                                // 新規行が必要な場合は新規行を追加
                                int focusedIndex = FocusedRowHandle;
                                // On the first data line with a negative focused handle, no row is
                                // added, so the row already focused receives the data; every later
                                // line, or a first line while a data row is focused, adds a new
                                // row.
                                if (focusedIndex >= 0 || !first)
                                {
                                    AddNewRow();
                                }

                                // If no DataRow is focused after adding, one more row is added and
                                // tried; if that also fails, the line is skipped.
                                DataRow dr = GetFocusedDataRow();

                                // 新規行追加に失敗してたら、再度新規行を追加してリトライ
                                if (dr == null)
                                {
                                    AddNewRow();
                                    dr = GetFocusedDataRow();
                                }

                                if (dr != null)
                                {
                                    if (!param.IsIncludeTitleLine)
                                    {
                                        // Positional mode pairs cells with visible columns from
                                        // the left, up to the smaller of the two counts; surplus
                                        // cells or columns are ignored.
                                        int MaxCount =
                                            lstCell.Length < VisibleColumns.Count ? lstCell.Length : VisibleColumns.Count;

                                        // Counts primary key columns skipped so far; each skip
                                        // moves this and every later cell one visible column to
                                        // the right.
                                        int FixShiftCount = 0;
                                        for (int x = 0; x < MaxCount; x++)
                                        {
                                            GridColumn column = null;
                                            if (VisibleColumns.Count > x + FixShiftCount)
                                            {
                                                column = VisibleColumns[x + FixShiftCount];
                                                if (column != null)
                                                {
                                                    string fieldName = column.FieldName;
                                                    bool Assiginable = true;
                                                    if (PKFieldList.Contains(fieldName))
                                                    {
                                                        // With SetNewNumber, a key column's cell is not
                                                        // written and no shift happens, so that cell's text
                                                        // is dropped and the next cell goes to the next
                                                        // column.
                                                        if (param.SetNewNumber)
                                                        {
                                                            Assiginable = false;
                                                        }
                                                        // With AvoidPrimaryKeyField, the key column is
                                                        // skipped and the same cell goes to the next visible
                                                        // column. For columns [ID(key), Name, Qty] and cells
                                                        // "a", "b", "c": "a" goes to Name, "b" to Qty, and
                                                        // "c" has no column left and is dropped.
                                                        if (param.AvoidPrimaryKeyField)
                                                        {
                                                            fieldName = null;
                                                            FixShiftCount += 1;

                                                            // The replacement column is taken as it is, without
                                                            // another key check, and is always assignable even
                                                            // when SetNewNumber is also set.
                                                            if (VisibleColumns.Count > x + FixShiftCount)
                                                            {
                                                                column = VisibleColumns[x + FixShiftCount];
                                                                fieldName = column.FieldName;
                                                                Assiginable = true;
                                                            }
                                                        }
                                                    }

                                                    if (!string.IsNullOrEmpty(fieldName))
                                                    {
                                                        try
                                                        {

                                                            if(Assiginable)
                                                            {
                                                                // Conversion or assignment errors are caught below,
                                                                // so one bad cell leaves that field unset while the
                                                                // rest of the line is still pasted.
                                                                AssignValue(param, dr, column, lstCell[x]);
                                                            }
                                                        }
                                                        catch
                                                        {
                                                            // 貼付け作業時にdrが存在しつつ、Columnが存在しない場合がある<--候補行選択からの行削除時に発生必定だけどとりあえず。。
                                                            // とりあえず、機能中止が最善
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // ヘッダー行以外を行を取得
                                        for (int x = 0; x < rowCaption.Length; x++)
                                        {
                                            // headerの文字列
                                            string c = rowCaption[x];

                                            string text = lstCell.Length > x ? lstCell[x] : null;

                                            foreach (object o in VisibleColumns)
                                            {
                                                GridColumn column = (GridColumn)o;

                                                // Header mode writes the cell under each header to
                                                // every visible column whose Caption or FieldName
                                                // equals that header text; headers that match no
                                                // column are ignored.
                                                if (c == column.Caption || c == column.FieldName)
                                                {
                                                    // 主キーの場合は入力しない
                                                    bool nameSetable = true;
                                                    // Here only SetNewNumber protects key columns;
                                                    // AvoidPrimaryKeyField has no effect when a header
                                                    // line is used.
                                                    if (PKFieldList.Contains(column.FieldName))
                                                    {
                                                        if (param.SetNewNumber)
                                                        {
                                                            nameSetable = false;
                                                        }
                                                    }
                                                    try
                                                    {
                                                        if (nameSetable)
                                                        {
                                                            // A line with fewer cells than headers throws on
                                                            // lstCell[x] inside this try, and the catch skips
                                                            // only that column.
                                                            AssignValue(param, dr, column, lstCell[x]);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        // 貼付け作業時にdrが存在しつつ、XColumnが存在しない場合がある<--候補行選択からの行削除時に発生必定だけどとりあえず。。
                                                        // とりあえず、機能中止が最善
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Commits the edited row to the data source before the next
                                    // line adds another row.
                                    UpdateCurrentRow();
                                }

                            }
                            else
                            {
                                // ヘッダー行取得
                                rowCaption = SELRIVANControlCommon.SplitForCSV(row, '\t');
                            }
                            // Set after any non-empty line, so leading blank lines do not take the
                            // header's place.
                            first = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// セルに値アサイン
        /// </summary>
        /// <param name="row">アサイン対象行</param>
        /// <param name="column">アサイン対象カラム</param>
        /// <param name="text">アサイン文字列</param>
        private void AssignValue(SELRIVANGridPasteParameter param, DataRow row, GridColumn column, string text)
        {
            RepositoryItem colEditor = column.ColumnEdit;
            string fieldName = column.FieldName;
            // The field's DataType decides the conversion; the column must exist in the row's
            // table, or this throws into the caller's catch.
            Type fieldType = row.Table.Columns[fieldName].DataType;

            // 貼付け値の指定（true:Displayから得た値を指定 false:テキストを指定）
            if (param.DBValueFromDisplay && colEditor != null)
            {
                // With DBValueFromDisplay on a grid lookup column, the pasted text is matched
                // against each lookup row's display text and the key value is stored. The loop
                // does not stop, so the last matching row wins; with no match, the field is left
                // unchanged.
                if (colEditor is RepositoryItemGridLookUpEdit)
                {
                    RepositoryItemGridLookUpEdit gridLookUpEdit = (RepositoryItemGridLookUpEdit)colEditor;
                    for (int j = 0; j < gridLookUpEdit.View.RowCount; j++)
                    {
                        string displayKeyValue = gridLookUpEdit.GetDisplayText(j);
                        if (displayKeyValue == text)
                        {
                            object keyValue = gridLookUpEdit.GetKeyValue(j);
                            row[fieldName] = ConvertType(fieldType, keyValue);
                        }
                    }
                }
                else
                {
                    // Any other editor, or a column with no editor, stores the pasted text
                    // converted to the field type.
                    row[fieldName] = ConvertType(fieldType, text);
                }
            }
            else
            {
                row[fieldName] = ConvertType(fieldType, text);
            }
        }

        /// <summary>
        /// Type変換
        /// </summary>
        /// <param name="fieldType">変換対象型指定</param>
        /// <param name="value">変換対象オブジェクト</param>
        /// <returns>型変換されたオブジェクト</returns>
        private object ConvertType(Type fieldType, object value)
        {
            object rtn = null;

            // Decimal text is parsed with NumberStyles.Any in the current culture, which accepts
            // group separators, currency symbols and parentheses; for example, "1,234.5" under
            // en-US gives 1234.5.
            if (value is string && fieldType == typeof(System.Decimal))
            {
                string val = value.ToString();
                decimal newVal = new decimal(0);
                NumberStyles formats = NumberStyles.Any;
                CultureInfo culture = CultureInfo.CurrentCulture;

                if (Decimal.TryParse(val, formats, culture, out newVal))
                {
                    rtn = newVal;
                }
                else
                {
                    // Reached only when the lenient parse fails; this stricter parse throws
                    // FormatException, which goes up to the catch blocks in PasteToNewRow.
                    rtn = Decimal.Parse(val);
                }
            }
            else
            {
                // Other types go through Convert.ChangeType, which throws when the value can't
                // convert, e.g. an empty string into Int32; those failures are also caught by the
                // paste loop.
                rtn = Convert.ChangeType(value, fieldType);
            }

            return rtn;
        }
    }
}
