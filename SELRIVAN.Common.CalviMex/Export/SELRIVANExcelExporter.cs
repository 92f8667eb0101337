/*
 * Fills a worksheet from a template block whose cells hold tokens of the form $alias.column$,
 * drawing on a base DataTable and optional related tables. AssignSheetData opens the sheet named
 * by an exporter row and hands it to AssignTableData. That method first scans the template area,
 * records each token-bearing cell in a format table and strips its tokens, then walks the base
 * table's view and calls AssignRow once per data row at a shifting vertical offset. Base-alias
 * tokens are filled from the row itself; other aliases go to OnAssign handlers, while
 * OnAssignChildData handlers may write nested output and move the cursor. SetBaseTable must run
 * before AssignSheetData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data;
using SELRIVAN.Common.ValmeRix;

namespace SELRIVAN.Common.CalviMex.Export
{
    /// <summary>
    /// 匯出 Excel 的資料處理類別
    /// </summary>
    public class SELRIVANExcelExporter
    {
        #region 宣告變數

        /// <summary>
        /// When true, AssignRow grows a sheet row's height by the number of lines in the first
        /// value it writes to that row.
        /// </summary>
        private bool _AutoAdjustRowHeight = true;
        private string _AliasName;
        private DataTable _BaseTable;
        /// <summary>
        /// Alias-to-DataTable map; only each table's column names and captions are read, to
        /// recognise tokens during the template scan, never its rows.
        /// </summary>
        private Hashtable _RelatedTables = new Hashtable();
        /// <summary>
        /// Passed to every OnAssign call as e.CacheRelatedData and replaced by whatever the handler
        /// leaves there, so handlers can keep lookups across rows and sheets.
        /// </summary>
        private Hashtable _CacheRelatedData = new Hashtable();
        /// <summary>
        /// Sheet row numbers already height-adjusted; cleared at the start of each AssignSheetData
        /// so every sheet starts with no marked rows.
        /// </summary>
        private Hashtable _AdjustedHeightRows = new Hashtable();

        /// <summary>
        /// 指定 Excel 資料事件委派
        /// </summary>
        public delegate void AssignRowEventHandler(object sender, SELRIVANExcelExporterEventArgs e);
        private AssignRowEventHandler AssignRowDelegate;
        /// <summary>
        /// 指定 Excel 資料事件
        /// </summary>
        public event AssignRowEventHandler OnAssign
        {
            // Synchronized on an instance accessor locks on this exporter object, so concurrent
            // subscribe and unsubscribe calls cannot lose a handler; the child-data event below
            // works the same way.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                AssignRowDelegate = (AssignRowEventHandler)Delegate.Combine(AssignRowDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                AssignRowDelegate = (AssignRowEventHandler)Delegate.Remove(AssignRowDelegate, value);
            }
        }

        /// <summary>
        /// 子資料事件委派
        /// </summary>
        public delegate void SELRIVANExcelExporterChildDataEventHandler(object sender, SELRIVANExcelExporterChildDataEventArgs e);
        private SELRIVANExcelExporterChildDataEventHandler ChildDataDelegate;
        /// <summary>
        /// 子資料事件
        /// </summary>
        public event SELRIVANExcelExporterChildDataEventHandler OnAssignChildData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ChildDataDelegate = (SELRIVANExcelExporterChildDataEventHandler)Delegate.Combine(ChildDataDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ChildDataDelegate = (SELRIVANExcelExporterChildDataEventHandler)Delegate.Remove(ChildDataDelegate, value);
            }
        }

        #endregion

        #region 公開屬性

        /// <summary>
        /// 自動調整 Row 高度
        /// </summary>
        public bool AutoAdjustRowHeight
        {
            get { return _AutoAdjustRowHeight; }
            set { _AutoAdjustRowHeight = value; }
        }

        /// <summary>
        /// 主資料來源的設定名稱
        /// </summary>
        public string AliasName
        {
            get { return _AliasName; }
            set { _AliasName = value; }
        }

        /// <summary>
        /// 主資料來源
        /// </summary>
        public DataTable BaseTable
        {
            get { return _BaseTable; }
            set { _BaseTable = value; }
        }

        /// <summary>
        /// 其他關聯資料來源
        /// </summary>
        public Hashtable RelatedTables
        {
            get { return _RelatedTables; }
        }

        #endregion

        /// <summary>
        /// 設定基本資料來源
        /// </summary>
        /// <param name="aliasName"></param>
        /// <param name="table"></param>
        public void SetBaseTable(string aliasName, DataTable table)
        {
            AliasName = aliasName;
            BaseTable = table;
        }

        /// <summary>
        /// 設定相關資料來源
        /// </summary>
        /// <param name="aliasName"></param>
        /// <param name="table"></param>
        public void AddRelatedTable(string aliasName, DataTable table)
        {
            // Adding an alias that already exists replaces its table rather than adding a second
            // entry.
            RelatedTables[aliasName] = table;
        }

        /// <summary>
        /// 設定快取處理資料來源
        /// </summary>
        /// <param name="aliasName"></param>
        /// <param name="table"></param>
        public void SetCacheRelatedData(string aliasName, DataTable table)
        {
            // Seeds the shared cache handed to OnAssign handlers; an alias that already exists
            // overwrites the earlier entry.
            _CacheRelatedData[aliasName] = table;
        }

        /// <summary>
        /// 指定 Excel 資料
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="exporterObject"></param>
        /// <returns></returns>
        public int AssignSheetData(object workbook, object exporterObject)
        {
            int cursorY = 0;
            SELRIVANExcelExporterDataSet.DetailTableRow detailRow = null;
            SELRIVANExcelExporterDataSet.ChildDetailTableRow childRow = null;

            // exporterObject must be either a DetailTableRow or a ChildDetailTableRow, because the
            // sheet name below is read from whichever of the two was matched.
            if (exporterObject is SELRIVANExcelExporterDataSet.DetailTableRow)
            {
                detailRow = (SELRIVANExcelExporterDataSet.DetailTableRow)exporterObject;
            }
            else if (exporterObject is SELRIVANExcelExporterDataSet.ChildDetailTableRow)
            {
                childRow = (SELRIVANExcelExporterDataSet.ChildDetailTableRow)exporterObject;
            }

            String strSheetName = string.Empty;
            if (detailRow != null)
                strSheetName = detailRow.FormatSheetName;
            else
                strSheetName = childRow.FormatSheetName;

            //因為是指定工作表, 所以做過的列清空
            _AdjustedHeightRows.Clear();

            MBCMSExcel hExcel = new MBCMSExcel();
            object objSheet = null;
            try
            {
                objSheet = hExcel.GetWorksheet(workbook, strSheetName);
                // The returned cursor is the last sheet row used by AssignTableData, which the
                // caller can use to place further output.
                cursorY = AssignTableData(hExcel, workbook, objSheet, exporterObject);
            }
            finally
            {
                if (objSheet != null)
                {
                    // The worksheet's COM reference is released here even when filling fails, so
                    // it does not outlive this call.
                    if (Marshal.IsComObject(objSheet)) Marshal.ReleaseComObject(objSheet);
                }
            }

            return cursorY;
        }

        /// <summary>
        /// 指定表格資料
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="workbook"></param>
        /// <param name="sheet"></param>
        /// <param name="exporterObject"></param>
        /// <returns></returns>
        private int AssignTableData(MBCMSExcel excel, object workbook, object sheet, object exporterObject)
        {
            int cursorY = 0;

            int copyLineCounts = 0;
            int maxX = 0;
            int maxY = 0;
            string strSheetName = string.Empty;

            SELRIVANExcelExporterDataSet.DetailTableRow detailRow = null;
            SELRIVANExcelExporterDataSet.ChildDetailTableRow childRow = null;
            if (exporterObject is SELRIVANExcelExporterDataSet.DetailTableRow)
            {
                detailRow = (SELRIVANExcelExporterDataSet.DetailTableRow)exporterObject;
                strSheetName = detailRow.FormatSheetName;
                copyLineCounts = detailRow.CopyLineCounts;
                maxX = detailRow.MaxX;
                maxY = detailRow.MaxY;
                // A null CursorY defaults to the bottom template row; an existing value is kept on
                // the row, but initCursorY below still starts from MaxY.
                if (detailRow.IsCursorYNull())
                {
                    detailRow.CursorY = maxY;
                }
            }
            else if (exporterObject is SELRIVANExcelExporterDataSet.ChildDetailTableRow)
            {
                childRow = (SELRIVANExcelExporterDataSet.ChildDetailTableRow)exporterObject;
                strSheetName = childRow.FormatSheetName;
                copyLineCounts = childRow.CopyLineCounts;
                maxX = childRow.MaxX;
                maxY = childRow.MaxY;
                if (childRow.IsCursorYNull())
                {
                    childRow.CursorY = maxY;
                }
            }

            // initCursorY tracks the last sheet row used so far; starting at the template's bottom
            // row means the first data row fills the template in place.
            int initCursorY = maxY;

            string aliasName = AliasName;
            DataTable table = BaseTable;

            SELRIVANExportTableDataSet exporterTableDataSet = new SELRIVANExportTableDataSet();
            SELRIVANExportTableDataSet.FormatTableDataDataTable formatTable = exporterTableDataSet.FormatTableData;

            #region 搜尋及建立標題格式

            object objRange = null;
            // Visits every cell of the template area, columns 1..maxX by rows 1..maxY, holding one
            // COM range at a time and releasing it in the finally block.
            for (int x = 1; x <= maxX; x++)
            {
                for (int y = 1; y <= maxY; y++)
                {
                    objRange = null;
                    try
                    {
                        objRange = excel.GetCells(sheet, y, x);
                        //取得格式化欄位
                        object objValue = excel.GetValueFromCell(objRange);
                        string strValue = Convert.ToString(objValue);
                        // Empty cells cannot hold tokens and are left alone. Base-table tokens are
                        // matched first, then those of each related alias in Hashtable order, and
                        // every match strips its token from strValue.
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            //主資料來源
                            strValue = SetFormatTableData(excel, formatTable, AliasName, BaseTable, strValue, x, y);

                            //關聯資料來源
                            foreach (DictionaryEntry entry in RelatedTables)
                            {
                                string relatedAliasName = (string)entry.Key;
                                DataTable tempTable = (DataTable)entry.Value;
                                strValue = SetFormatTableData(excel, formatTable, relatedAliasName, tempTable, strValue, x, y);
                            }

                            //避免 Formula 被 replace 掉, 如 ##=SUM(A1:A5) 會變成 5=SUM(A1:A5)
                            if (!strValue.StartsWith("="))
                            {
                                // The stripped text is written back, so the template keeps only
                                // its literal text; text that now begins with "=" is not written,
                                // leaving formulas in place.
                                excel.SetValueToCell(objRange, strValue);
                            }
                        }
                    }
                    finally
                    {
                        if (objRange != null)
                        {
                            if (Marshal.IsComObject(objRange)) Marshal.ReleaseComObject(objRange);
                        }
                    }
                }
            }

            #endregion

            #region 資料處理

            // DefaultView is used, so any sort or row filter set on BaseTable decides which rows
            // are written and in what order.
            DataView view = table.DefaultView;
            bool isFirst = true;

            // Starting one block above the cursor lets the first pass add copyLineCounts back and
            // land on maxY. Example: maxY 3, copyLineCounts 3 gives offsets 3, 6, 9, so template
            // row 2 is written to sheet rows 2, 5 and 8.
            int offsetY = (initCursorY - copyLineCounts);

            foreach (DataRowView rowView in view)
            {
                DataRow row = rowView.Row;

                offsetY = offsetY + copyLineCounts;

                //指定資料
                AssignRow(sheet, maxY, offsetY, formatTable, row);

                //判斷為第一筆則中斷後續的 cursorY 增加
                if (isFirst == false)
                {
                    // The first row reuses the template rows, so only later rows advance the
                    // cursor: in the example above CursorY ends at 9, with no data rows it stays
                    // at maxY, and with copyLineCounts 0 every row writes to the same cells.
                    initCursorY = initCursorY + copyLineCounts;
                }
                if (detailRow != null)
                {
                    detailRow.CursorY = initCursorY;
                }
                if (childRow != null)
                {
                    childRow.CursorY = initCursorY;
                }

                //遞迴指定資料
                if (ChildDataDelegate != null)
                {
                    // A child handler receives the workbook, the current data row and the exporter
                    // row, and is expected to write its own output and advance CursorY on the
                    // exporter row it leaves in the args.
                    SELRIVANExcelExporterChildDataEventArgs e = new SELRIVANExcelExporterChildDataEventArgs();
                    e.WorkbookObject = workbook;
                    e.CurrentBaseRow = row;
                    e.ExporterDetailRow = detailRow;
                    e.ExporterChildRow = childRow;

                    ChildDataDelegate(this, e);

                    // The handler's CursorY becomes the new cursor, and the next data row lands
                    // one block below it rather than after the previous block; at least one of the
                    // two exporter rows in the args must be non-null here.
                    initCursorY = e.ExporterDetailRow != null
                        ? e.ExporterDetailRow.CursorY
                        : e.ExporterChildRow.CursorY;

                    offsetY = initCursorY;
                }

                isFirst = false;
            }

            // With no rows or handlers involved this is still maxY, so the caller always gets a
            // usable row number.
            cursorY = initCursorY;

            #endregion

            return cursorY;
        }

        /// <summary>
        /// 設定格式化欄位
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="formatTable"></param>
        /// <param name="aliasName"></param>
        /// <param name="table"></param>
        /// <param name="valueText"></param>
        /// <param name="m_X"></param>
        /// <param name="m_Y"></param>
        /// <returns></returns>
        private string SetFormatTableData(MBCMSExcel excel, SELRIVANExportTableDataSet.FormatTableDataDataTable formatTable, string aliasName, DataTable table, string valueText, int m_X, int m_Y)
        {
            // Each column is tried under its name and, when the two differ, also under its
            // caption, so a template may spell a token either way.
            foreach (DataColumn col in table.Columns)
            {
                valueText = SetFormatTableData(excel, formatTable, aliasName, col.ColumnName, col.ColumnName, valueText, m_X, m_Y);
                if (col.ColumnName != col.Caption)
                {
                    valueText = SetFormatTableData(excel, formatTable, aliasName, col.ColumnName, col.Caption, valueText, m_X, m_Y);
                }
            }

            return valueText;
        }

        private string SetFormatTableData(MBCMSExcel excel, SELRIVANExportTableDataSet.FormatTableDataDataTable formatTable, string aliasName, string columnName, string columnCaption, string valueText, int m_X, int m_Y)
        {
            // Example: alias "Order" with caption "Qty" gives the token "$Order.Qty$"; the token
            // must match exactly, including case.
            string word = "$" + aliasName + "." + columnCaption + "$";
            if (valueText.IndexOf(word) != -1)
            {
                SELRIVANExportTableDataSet.FormatTableDataRow formatTableDataRow = null;
                // Linear search for a format row already recorded for this cell (row m_Y, column
                // m_X); one template cell maps to at most one format row.
                foreach (SELRIVANExportTableDataSet.FormatTableDataRow tempRow in formatTable.Rows)
                {
                    if (tempRow.StartRowNo == m_Y && tempRow.ColumnNo == m_X)
                    {
                        formatTableDataRow = tempRow;
                        break;
                    }
                }
                // When the cell is already recorded, the new field is appended to FieldNames
                // instead; AssignRow splits that list on '\n', so the appended entries must be
                // separated by that character.
                if (formatTableDataRow == null)
                {
                    //建立格式化欄位儲存處
                    formatTableDataRow = formatTable.NewFormatTableDataRow();
                    // FieldFormat keeps the cell text as it was at the cell's first match, so it
                    // still holds every token in the cell; later matches only add field names.
                    formatTableDataRow.FieldFormat = valueText;
                    // Entries are stored as alias.column.caption; AssignRow uses only entries that
                    // split into exactly three parts on '.', so an alias, column or caption
                    // containing a dot is never filled.
                    formatTableDataRow.FieldNames = aliasName + "." + columnName + "." + columnCaption;
                    formatTableDataRow.StartRowNo = m_Y;
                    formatTableDataRow.ColumnNo = m_X;
                    formatTable.Rows.Add(formatTableDataRow);
                }
                else
                {
                    //已存在
                    formatTableDataRow.FieldNames = CalviMex.SetLineBreak(formatTableDataRow.FieldNames, aliasName + "." + columnName + "." + columnCaption);
                }

                //把找到的標格式頭皆改為 Empty
                valueText = valueText.Replace(word, string.Empty);                        
            }

            // Returns the text with every matched token removed; text matching no token passes
            // through unchanged.
            return valueText;
        }

        /// <summary>
        /// 指定 Row
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="maxY"></param>
        /// <param name="cursorY"></param>
        /// <param name="formatTable"></param>
        /// <param name="row"></param>
        protected void AssignRow(object sheet, int maxY, int cursorY, SELRIVANExportTableDataSet.FormatTableDataDataTable formatTable, DataRow row)
        {
            MBCMSExcel excel = new MBCMSExcel();

            foreach (SELRIVANExportTableDataSet.FormatTableDataRow formatTableRow in formatTable.Rows)
            {
                object objRange = null;

                try
                {
                    // Maps a template row onto the sheet: cursorY minus maxY is the block's
                    // downward shift, added to the template row number.
                    int curRowNo = (cursorY - maxY) + formatTableRow.StartRowNo;
                    int curColNo = formatTableRow.ColumnNo;
                    objRange = excel.GetCells(sheet, curRowNo, curColNo);

                    //讀取格式化欄位值
                    string valueText = formatTableRow.FieldFormat;

                    //讀取需要格式化處理的欄位
                    string[] fieldNames = formatTableRow.FieldNames.Split('\n');
                    // Every entry is applied to the same valueText in turn, so a cell mixing base
                    // and related tokens is filled by both paths before it is written.
                    foreach (string fieldName in fieldNames)
                    {
                        string[] fieldArray = fieldName.Split('.');
                        if (fieldArray.Length == 3)
                        {
                            string aliasName = fieldArray[0];
                            string columnName = fieldArray[1];
                            string columnCaption = fieldArray[2];

                            // Only base-alias entries are filled from row; a column absent from
                            // row's table leaves its token in the output text.
                            if (AliasName == aliasName)
                            {
                                //主資料來源
                                if (row.Table.Columns.Contains(columnName))
                                {
                                    object val = row[columnName];
                                    if (val == null)
                                    {
                                        val = "";
                                    }
                                    // Both the column-name and the caption spelling are replaced,
                                    // matching the two forms the template scan accepted.
                                    string word = "$" + aliasName + "." + columnName + "$";
                                    valueText = CalviMex.ReplaceFormat(valueText, word, val);
                                    if (columnCaption != columnName)
                                    {
                                        word = "$" + aliasName + "." + columnCaption + "$";
                                        valueText = CalviMex.ReplaceFormat(valueText, word, val);
                                    }
                                }
                            }
                            else
                            {
                                // Other aliases are resolved only by OnAssign handlers, which
                                // receive the current text and return it through e.ValueText; with
                                // no handler attached their tokens stay in the cell.
                                if (AssignRowDelegate != null)
                                {
                                    //關聯資料來源
                                    SELRIVANExcelExporterEventArgs e = new SELRIVANExcelExporterEventArgs();
                                    e.CurrentBaseRow = row;
                                    e.AliasName = aliasName;
                                    e.FieldName = columnName;
                                    e.CaptionName = columnCaption;
                                    e.ValueText = valueText;
                                    e.CacheRelatedData = _CacheRelatedData;

                                    AssignRowDelegate(this, e);

                                    valueText = e.ValueText;
                                    // Reading the cache back lets a handler swap in a new cache
                                    // object for all later calls.
                                    _CacheRelatedData = e.CacheRelatedData;
                                }
                            }
                        }
                    }
                    // The cell is written once, after every entry has been applied to the text.
                    excel.SetValueToCell(objRange, valueText);

                    if (AutoAdjustRowHeight)
                    {
                        // Only the first cell written to a sheet row decides its height: the row
                        // is marked even for single-line text, so later cells in that row never
                        // change it.
                        if (!_AdjustedHeightRows.Contains(curRowNo))
                        {
                            //計算格式化欄位值的行數
                            int txtCount = valueText.Split('\n').Length;
                            if (txtCount > 1)
                            {
                                //調整 Row 高度
                                int height = excel.GetRowHeight(objRange);
                                // Height scales by line count, e.g. a row of height 15 holding
                                // three lines becomes 45.
                                height *= txtCount;
                                excel.SetRowHeight(objRange, height);
                            }
                            _AdjustedHeightRows.Add(curRowNo, curRowNo);
                        }
                    }
                }
                finally
                {
                    // Each cell's COM range is released whether or not writing succeeded.
                    if (objRange != null)
                    {
                        if (Marshal.IsComObject(objRange)) Marshal.ReleaseComObject(objRange);
                    }
                }
            }
        }
    }
}
