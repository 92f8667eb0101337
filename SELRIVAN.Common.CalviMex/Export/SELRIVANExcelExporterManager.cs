/*
 * Builds Excel report files from an exporter data set by running registered exporters against a
 * temporary copy of a template workbook. For each header row, GenerateFile opens the copied
 * template and lets AssignSheetData fill one sheet per detail row. When a row names a merge
 * target, the filled rows are copied into that target sheet below its CursorY, and the filled
 * sheet is then deleted. AssignChildData repeats this for child rows: it first copies the child's
 * format sheet, then merges the result into the parent's sheet. CursorY on data rows is the shared
 * state that decides where each merge lands, and CommonOnAssign fills common-data placeholders
 * with today's date and time.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;
using SELRIVAN.Common.ValmeRix;
using SELRIVAN.Common.MELVOVIK.File;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Common.CalviMex.Export
{
    /// <summary>
    /// Excel帳票出力をコントロールするクラス
    /// </summary>
    public class SELRIVANExcelExporterManager
    {
        /// <summary>
        /// 出力設定クラスの管理を行うハッシュテーブル
        /// </summary>
        private Hashtable _Exporters = new Hashtable();

        /// <summary>
        /// EventHandlerデリゲート
        /// </summary>
        public delegate void AssignRowEventHandler(object sender, SELRIVANExcelExporterChildDataEventArgs e);

        /// <summary>
        /// Backing delegate for OnGettingChildData. It is invoked only from
        /// exporter_OnAssignChildData, always with this manager as sender.
        /// </summary>
        private AssignRowEventHandler gettingChildDataHandler;
        /// <summary>
        /// 子データ取得時に発生するイベント
        /// </summary>
        public event AssignRowEventHandler OnGettingChildData
        {
            // Synchronized accessors lock on this instance, so concurrent add and remove calls
            // cannot lose each other's changes to the backing delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                gettingChildDataHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                gettingChildDataHandler -= value;
            }
        }

        /// <summary>
        /// 出力設定クラスの追加を行う
        /// </summary>
        /// <param name="exporter">出力設定クラス</param>
        /// <param name="dataTypeCode">データタイプコード</param>
        public void AddExporters(SELRIVANExcelExporter exporter, string dataTypeCode)
        {
            // Indexer assignment replaces an exporter already registered under the same code
            // instead of throwing, so the last registration for a code wins.
            this._Exporters[dataTypeCode] = exporter;
        }

        /// <summary>
        /// Excel帳票出力（複数枚のデータに対応）を行う
        /// </summary>
        /// <param name="exporterDataSet">出力するデータセット</param>
        /// <param name="args">Excel帳票出力機能に必要な引数クラス</param>
        public virtual void GenerateFile(SELRIVANExcelExporterDataSet exporterDataSet, SELRIVANExcelExporterArgs args)
        {
            // 出力設定クラス取得で、共通データを取得するイベントを追加
            foreach (DictionaryEntry entry in this._Exporters)
            {
                // Every registered exporter forwards its child-data requests through this manager,
                // so subscribers to OnGettingChildData see them with the manager as sender. The
                // subscription is removed and added again on every GenerateFile call, so it stays attached once.
                SELRIVANExcelExporter exporter = (SELRIVANExcelExporter)entry.Value;
                exporter.OnAssignChildData -= new SELRIVANExcelExporter.SELRIVANExcelExporterChildDataEventHandler(this.exporter_OnAssignChildData);
                exporter.OnAssignChildData += new SELRIVANExcelExporter.SELRIVANExcelExporterChildDataEventHandler(this.exporter_OnAssignChildData);
            }

            // Each header row produces its own workbook from its own template file name, while the
            // output folder and file name come from args alone.
            foreach (SELRIVANExcelExporterDataSet.HeaderTableRow headerRow in exporterDataSet.HeaderTable)
            {
                // テンプレート
                string newTemplatePath = args.TemplatePath;
                // The workbook is opened from a temporary .xlt copy, never from the template
                // itself. The copy is deleted after the row finishes, and also in the error path
                // once the workbook has been opened.
                newTemplatePath = this.CopyTemplateFile(newTemplatePath, headerRow.TemplateFileName);
                // Existence is checked on the copy returned by CopyTemplateFile. A missing copy is
                // reported with the standard not-found message for the template file.
                if (!SELRIVANFileCommon.ExistFile(newTemplatePath))
                {
                    // ファイルがありません
                    throw new Exception(string.Format(SELRIVANMessage.ERR_NOFOUNDFILE, SELRIVANMessage.ITEM_TEMPLATEFILE));
                }

                // 出力先のパス
                string fileName = args.FileName;
                string filePath = args.FilePath;
                // A separator is appended only when missing, so a folder given with or without a
                // trailing separator yields the same joined path.
                if (!filePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    filePath += System.IO.Path.DirectorySeparatorChar.ToString();
                }
                filePath += fileName;

                // excel and book are declared outside their try blocks so the finally blocks can
                // release the COM objects even after a failure. Release runs in reverse order of
                // creation: book first, then excel.
                object excel = null;
                MBCMSExcel selrivanExcel = new MBCMSExcel();
                try
                {
                    excel = selrivanExcel.CreateExcelObject();

                    object book = null;

                    try
                    {
                        // アラートは表示しない
                        selrivanExcel.SetDisplayAlerts(excel, false);

                        book = selrivanExcel.OpenWorkbook(excel, newTemplatePath, false);

                        // 明細
                        foreach (SELRIVANExcelExporterDataSet.DetailTableRow detailRow in exporterDataSet.DetailTable.Rows)
                        {
                            // sheetCount is the number of rows written, or MaxY when no exporter
                            // matches the row's data type. A merge below copies exactly that many
                            // rows.
                            int sheetCount = this.AssignSheetData(book, detailRow);

                            // 結合後、繰返しを行った指定シートにまとめる
                            if (!detailRow.IsMergeFormatSheetNameNull())
                            {
                                int destNo = 0;

                                // 指定シート名称
                                string destSheetName = detailRow.MergeFormatSheetName;

                                // The target row is found by filtering on FormatSheetName equal to
                                // the merge target. Single quotes are doubled so a sheet name
                                // containing one stays a valid filter literal. The filter remains
                                // set on the table's shared DefaultView afterwards, but
                                // DeleteAllTemplate walks DetailTable.Rows rather than the view,
                                // so it is not limited by it.
                                DataView dv = exporterDataSet.DetailTable.DefaultView;
                                dv.RowFilter = exporterDataSet.DetailTable.FormatSheetNameColumn.ColumnName + "='" + destSheetName.Replace("'", "''") + "'";
                                // When a detail row owns the target sheet, rows are appended after
                                // its CursorY: CursorY 9 gives destNo 10, and a null CursorY gives
                                // 1. Its TempFormatSheetName, when set, replaces the target name.
                                // With no such row, the target name is used as given and merging
                                // starts at row 1.
                                if (dv.Count > 0)
                                {
                                    SELRIVANExcelExporterDataSet.DetailTableRow row = (SELRIVANExcelExporterDataSet.DetailTableRow)dv[0].Row;
                                    // 明細Noから、カーソル位置を求める
                                    destNo = !row.IsCursorYNull() ? row.CursorY + 1 : 1;
                                    // 一時テンプレートの処理用のキー
                                    destSheetName = !row.IsTempFormatSheetNameNull() ? row.TempFormatSheetName : destSheetName;
                                }
                                else
                                {
                                    destNo = 1;
                                }
                                // AssignSheetData set TempFormatSheetName to the row's
                                // FormatSheetName when an exporter matched, so the source is the
                                // sheet the exporter has just filled.
                                string sourceSheetName = detailRow.TempFormatSheetName;
                                // MergeSheetData deletes the source sheet itself after copying, so
                                // the source sheet is gone in both branches. With zero rows it is
                                // simply dropped, and the target's CursorY stays unchanged.
                                if (sheetCount > 0)
                                {
                                    this.MergeSheetData(book, destSheetName, sourceSheetName, destNo, sheetCount);
                                    if (dv.Count > 0)
                                    {
                                        SELRIVANExcelExporterDataSet.DetailTableRow row = (SELRIVANExcelExporterDataSet.DetailTableRow)dv[0].Row;
                                        // The target's cursor moves to the last merged row. For
                                        // example, destNo 10 and sheetCount 3 fill rows 10–12 and
                                        // set CursorY to 12.
                                        row.CursorY = destNo + sheetCount - 1;

                                    }
                                }
                                else
                                {
                                    this.DeleteSheet(book, sourceSheetName);
                                }
                            }

                        }

                        // 一時テンプレートを削除
                        this.DeleteAllTemplate(book, exporterDataSet);

                        // エクセルファイルを保存
                        selrivanExcel.SaveWorkbookAs(book, filePath);

                        // When the file is to be shown, the workbook stays open in a visible Excel
                        // instance instead of being closed. The COM references are still released
                        // by the finally blocks below.
                        if (args.ShowExportedFile)
                        {
                            // エクセルを起動
                            selrivanExcel.SetVisible(excel, true);
                        }
                        else
                        {
                            // エクセルを閉じる
                            selrivanExcel.CloseWorkbookForce(book);
                        }
                    }
                    catch (Exception)
                    {
                        // On failure, the workbook is force-closed and the temporary template
                        // removed. Errors during this cleanup are swallowed, so the exception
                        // rethrown is always the original one.
                        if (book != null)
                        {
                            // エクセルを閉じる
                            try
                            {
                                selrivanExcel.CloseWorkbookForce(book);
                                if (SELRIVANFileCommon.ExistFile(newTemplatePath))
                                {
                                    SELRIVANFileCommon.DeleteFile(newTemplatePath);
                                }
                            }
                            catch { }
                        }
                        throw;
                    }
                    finally
                    {
                        if (book != null)
                        {
                            // ReleaseComObject is called only for real COM objects, so a non-COM
                            // value from the wrapper is skipped instead of raising
                            // ArgumentException.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(book)) System.Runtime.InteropServices.Marshal.ReleaseComObject(book);
                        }
                    }
                }
                finally
                {
                    if (excel != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(excel)) System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
                    }
                }
                // 作成したテンプレートの削除
                if (SELRIVANFileCommon.ExistFile(newTemplatePath))
                {
                    // Reached only when the row finished without an exception. By then the
                    // workbook has been saved under filePath and Excel released, so the temporary
                    // template is no longer needed.
                    File.Delete(newTemplatePath);
                }
            }
        }

        /// <summary>
        /// Excel帳票出力（複数枚のデータに対応）を行う
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="exporterDetailRow">出力する明細行</param>
        /// <returns>データ出力件数</returns>
        protected virtual int AssignSheetData(object workbook, SELRIVANExcelExporterDataSet.DetailTableRow exporterDetailRow)
        {
            int line = 0;

            // 「_Exporters」に登録されているデータタイプ、書式設定名の出力設定によって
            // データ出力を行う。
            Hashtable exporters = this._Exporters;
            string dataTypeCode = exporterDetailRow.DataTypeCode;
            string formatSheetName = exporterDetailRow.FormatSheetName;
            // Hashtable returns null for a missing key, so an unregistered DataTypeCode goes to
            // the else branch instead of throwing.
            SELRIVANExcelExporter exporter = (SELRIVANExcelExporter)exporters[dataTypeCode];

            if (exporter != null)
            {
                // 引数のデータタイプコードが一致したら、その出力設定クラスでデータを出力する。
                // データ取得時に発生するイベントは再登録
                this.AssignCommonDataRow(exporter);
                // Removing before adding stops repeated calls for many detail rows from stacking
                // extra CommonOnAssign subscriptions on the same exporter.
                exporter.OnAssign -= new SELRIVANExcelExporter.AssignRowEventHandler(this.CommonOnAssign);
                exporter.OnAssign += new SELRIVANExcelExporter.AssignRowEventHandler(this.CommonOnAssign);
                line = exporter.AssignSheetData(workbook, exporterDetailRow);

                // 一時書式設定名を取得して、繰返し時に使用するキーに使う
                exporterDetailRow.TempFormatSheetName = formatSheetName;
            }
            else
            {
                // Without an exporter nothing is written: the row's cursor advances by MaxY, and
                // MaxY is returned as the row count. For example, CursorY null with MaxY 5 gives
                // CursorY 5 and returns 5, while CursorY 3 gives 8. TempFormatSheetName is not set
                // in this branch.
                int cursor = exporterDetailRow.IsCursorYNull() ? 0 : exporterDetailRow.CursorY;
                cursor += exporterDetailRow.MaxY;
                exporterDetailRow.CursorY = cursor;
                line = exporterDetailRow.MaxY;
            }

            return line;
        }

        /// <summary>
        /// Excel帳票出力（複数枚のデータに対応）を行う
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="parentRowObject">親の行</param>
        /// <param name="exporter">出力を行うExcel出力クラス</param>
        /// <param name="childRow">出力する明細行</param>
        /// <returns>データ出力件数</returns>
        public virtual int AssignChildData(object workbook, object parentRowObject, SELRIVANExcelExporter exporter, SELRIVANExcelExporterDataSet.ChildDetailTableRow childRow)
        {
            int line = 0;

            SELRIVANExcelExporterDataSet.DetailTableRow parentDetailrow = null;
            string destSheetName = string.Empty;
            int destNo = 0;

            // 出力設定クラス取得時で、共通データを取得するイベントを追加
            this.AssignCommonDataRow(exporter);
            // Both handlers are removed and re-added so repeated child calls on the same exporter
            // do not stack subscriptions. The child-data handler also forwards this exporter's own
            // child requests through the manager.
            exporter.OnAssign -= new SELRIVANExcelExporter.AssignRowEventHandler(this.CommonOnAssign);
            exporter.OnAssign += new SELRIVANExcelExporter.AssignRowEventHandler(this.CommonOnAssign);
            exporter.OnAssignChildData -= new SELRIVANExcelExporter.SELRIVANExcelExporterChildDataEventHandler(exporter_OnAssignChildData);
            exporter.OnAssignChildData += new SELRIVANExcelExporter.SELRIVANExcelExporterChildDataEventHandler(exporter_OnAssignChildData);

            // The parent may be a detail row or a child detail row, and its FormatSheetName names
            // the sheet the child's rows are merged into. Any other parent leaves destSheetName
            // empty and destNo at 0.
            if (parentRowObject is SELRIVANExcelExporterDataSet.DetailTableRow)
            {
                parentDetailrow = (SELRIVANExcelExporterDataSet.DetailTableRow)parentRowObject;
                destSheetName = parentDetailrow.FormatSheetName;
            }

            SELRIVANExcelExporterDataSet.ChildDetailTableRow parentChilddetailrow = null;
            if (parentRowObject is SELRIVANExcelExporterDataSet.ChildDetailTableRow)
            {
                parentChilddetailrow = (SELRIVANExcelExporterDataSet.ChildDetailTableRow)parentRowObject;
                destSheetName = parentChilddetailrow.FormatSheetName;
            }

            // childRow.FormatSheetName is switched to the copy's name for the exporter call and
            // restored afterwards. While it is switched, a nested AssignChildData that takes this
            // row as parent merges into the copy.
            string formatSheetName = childRow.FormatSheetName;
            // The child writes into a fresh copy of its format sheet, so the template sheet stays
            // untouched and can be copied again for the next child.
            string sourceSheetName = this.CopyTempSheet(workbook, formatSheetName);

            // 一時テンプレートの処理用のキー
            childRow.FormatSheetName = sourceSheetName;

            // 子データ出力
            line = exporter.AssignSheetData(workbook, childRow);

            if (line > 0)
            {
                if (parentDetailrow != null)
                {
                    destNo = parentDetailrow.CursorY + 1;
                }
                if (parentChilddetailrow != null)
                {
                    destNo = parentChilddetailrow.CursorY + 1;
                }
                this.MergeSheetData(workbook, destSheetName, sourceSheetName, destNo, line);

                if (parentRowObject is SELRIVANExcelExporterDataSet.DetailTableRow)
                {
                    parentDetailrow = (SELRIVANExcelExporterDataSet.DetailTableRow)parentRowObject;
                    parentDetailrow.CursorY = destNo + line - 1;
                }
                if (parentRowObject is SELRIVANExcelExporterDataSet.ChildDetailTableRow)
                {
                    parentChilddetailrow = (SELRIVANExcelExporterDataSet.ChildDetailTableRow)parentRowObject;
                    parentChilddetailrow.CursorY = destNo + line - 1;
                }
            }
            else
            {
                // With no rows written, the parent's cursor is left alone and only the unused copy
                // is removed.
                this.DeleteSheet(workbook, sourceSheetName);
            }

            // Restoring the template name lets later calls and DeleteAllChildTemplate find the
            // template sheet under its own name.
            childRow.FormatSheetName = formatSheetName;

            return line;
        }

        /// <summary>
        /// 出力設定クラス取得時に、共通データをセットする
        /// </summary>
        /// <param name="exporter">出力設定クラス</param>
        protected virtual void AssignCommonDataRow(SELRIVANExcelExporter exporter)
        {
            // A new, empty CommonTable is handed to the exporter under the common-data alias on
            // every call. This is the same alias CommonOnAssign checks for.
            SELRIVANExportCommonDataSet ds = new SELRIVANExportCommonDataSet();
            SELRIVANExportCommonDataSet.CommonTableDataTable table = ds.CommonTable;
            exporter.AddRelatedTable(SELRIVANMessage.ALIAS_COMMONDATA, table);
        }

        /// <summary>
        /// 子データ取得時のイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">値を変換したイベントデータを格納しているクラス</param>
        protected virtual void exporter_OnAssignChildData(object sender, SELRIVANExcelExporterChildDataEventArgs e)
        {
            // The delegate is null when nobody has subscribed, and the request is then dropped
            // without error. The manager, not the exporter, is passed on as sender.
            if (this.gettingChildDataHandler != null)
            {
                this.gettingChildDataHandler(this, e);
            }
        }

        /// <summary>
        /// 指定のテンプレートを複写する
        /// </summary>
        /// <param name="templatePath">テンプレートを置いている場所</param>
        /// <param name="templateFileName">テンプレートファイル名</param>
        /// <returns>新しいテンプレートのパス</returns>
        protected virtual string CopyTemplateFile(string templatePath, string templateFileName)
        {
            if (!templatePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                templatePath += System.IO.Path.DirectorySeparatorChar.ToString();
            }
            templatePath += templateFileName;

            string newPath;
            // Path.GetTempFileName creates an empty file with a unique name. That name plus ".xlt"
            // is used in the temp folder, and the created file is deleted at once. The loop
            // repeats until no file with the .xlt name exists, so a leftover copy is never reused.
            do
            {
                // 一時ファイル作成
                string tempFile = Path.GetTempFileName();
                newPath = Path.GetTempPath() + Path.GetFileName(tempFile) + ".xlt";
                File.Delete(tempFile);
            } while (SELRIVANFileCommon.ExistFile(newPath));

            // Overwrite is true. The loop has already found a free name, so it only matters if a
            // file with that name appears in between.
            SELRIVANFileCommon.CopyFile(templatePath, newPath, true);
            templatePath = newPath;
            return templatePath;
        }

        /// <summary>
        /// シートを複写する
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="sheetName">複写元のシート名</param>
        /// <returns>複写後のシート名</returns>
        public string CopyTempSheet(object workbook, string sheetName)
        {
            string newSheetName = string.Empty;
            MBCMSExcel selrivanExcel = new MBCMSExcel();
            ArrayList alSheets = selrivanExcel.GetWorksheetNames(workbook);
            // The copy gets the first unused name made of the sheet name plus a counter starting
            // at 1. With Detail and Detail1 present, the copy is named Detail2.
            int count = 1;
            while (true)
            {
                newSheetName = sheetName + count.ToString();
                if (!alSheets.Contains(newSheetName))
                {
                    break;
                }
                count++;
            }
            object formatSheet = null;
            try
            {
                formatSheet = selrivanExcel.GetWorksheet(workbook, sheetName);
                // The sheet is copied with itself as the position argument, and the copy is then
                // taken as the active sheet. Renaming therefore depends on the copy being active
                // after CopyWorksheet.
                selrivanExcel.CopyWorksheet(formatSheet, formatSheet, null);

                object nextSheet = null;
                try
                {
                    nextSheet = selrivanExcel.GetActiveSheet(workbook);
                    selrivanExcel.SetWorksheetName(nextSheet, newSheetName);
                }
                finally
                {
                    if (nextSheet != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(nextSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(nextSheet);
                    }
                }
            }
            finally
            {
                if (formatSheet != null)
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(formatSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(formatSheet);
                }
            }
            return newSheetName;
        }

        /// <summary>
        /// シートをマージする
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="destSheetName">マージ先のシート名</param>
        /// <param name="sourceSheetName">マージ元のシート名</param>
        /// <param name="destNo">マージ先のＸＹ座標のＹ座標値</param>
        /// <param name="lines">マージ対象の行数</param>
        private void MergeSheetData(object workbook, string destSheetName, string sourceSheetName, int destNo, int lines)
        {
            MBCMSExcel selrivanExcel = new MBCMSExcel();
            object destWorkSheet = null;
            try
            {
                destWorkSheet = selrivanExcel.GetWorksheet(workbook, destSheetName);

                object destCells = null;
                try
                {
                    // The destination is the cell at row destNo, column 1. Pasting whole rows
                    // there puts source row 1 at row destNo.
                    destCells = selrivanExcel.GetCells(destWorkSheet, destNo, 1);

                    object sourceWorkSheet = null;
                    try
                    {
                        sourceWorkSheet = selrivanExcel.GetWorksheet(workbook, sourceSheetName);

                        string sourceAddress = "1:" + lines.ToString();

                        object sourceRange = null;
                        try
                        {
                            sourceRange = selrivanExcel.GetRange(sourceWorkSheet, sourceAddress);
                            selrivanExcel.CopyRange(sourceRange, destCells);
                        }
                        finally
                        {
                            if (sourceRange != null)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(sourceRange)) System.Runtime.InteropServices.Marshal.ReleaseComObject(sourceRange);
                            }
                        }
                        // The source sheet is deleted right after the copy while its reference is
                        // still held. That reference is released in the finally below.
                        this.DeleteSheet(workbook, sourceSheetName);
                    }
                    finally
                    {
                        if (sourceWorkSheet != null)
                        {
                            if (System.Runtime.InteropServices.Marshal.IsComObject(sourceWorkSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(sourceWorkSheet);
                        }
                    }
                }
                finally
                {
                    if (destCells != null)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(destCells)) System.Runtime.InteropServices.Marshal.ReleaseComObject(destCells);
                    }
                }
            }
            finally
            {
                // Each COM object is released in its own finally, innermost first, so a failure at
                // any step still releases everything obtained so far.
                if (destWorkSheet != null)
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(destWorkSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(destWorkSheet);
                }
            }
        }

        /// <summary>
        /// シートを削除する
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="sheetName">対象のシート名</param>
        public void DeleteSheet(object workbook, string sheetName)
        {
            MBCMSExcel selrivanExcel = new MBCMSExcel();
            selrivanExcel.DeleteWorksheetByName(workbook, sheetName);
        }

        /// <summary>
        /// 指定した出力設定クラスに紐づくテンプレートを削除する
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="exporterDataSet">出力する出力データ設定クラス</param>
        private void DeleteAllTemplate(object workbook, SELRIVANExcelExporterDataSet exporterDataSet)
        {
            MBCMSExcel selrivanExcel = new MBCMSExcel();
            // The sheet names are read once, before the loop, and each deletion is checked against
            // that list.
            ArrayList alSheets = selrivanExcel.GetWorksheetNames(workbook);

            // 明細
            foreach (SELRIVANExcelExporterDataSet.DetailTableRow detailRow in exporterDataSet.DetailTable.Rows)
            {
                // Only format sheets of rows that merge into another sheet are removed. Rows
                // without a merge target keep their sheets in the saved file.
                if (!detailRow.IsMergeFormatSheetNameNull())
                {
                    if (alSheets.Contains(detailRow.FormatSheetName))
                    {
                        this.DeleteSheet(workbook, detailRow.FormatSheetName);
                    }
                }

                // Child rows are visited whether or not their detail row merges, because child
                // format sheets are the copy sources for AssignChildData.
                SELRIVANExcelExporterDataSet.ChildDetailTableRow[] childRows = detailRow.GetChildDetailTableRows();
                foreach (SELRIVANExcelExporterDataSet.ChildDetailTableRow childRow in childRows)
                {
                    this.DeleteAllChildTemplate(workbook, childRow);
                }
            }
        }

        /// <summary>
        /// 子行に紐づくテンプレートを削除する
        /// </summary>
        /// <param name="workbook">Excel Workbookオブジェクト</param>
        /// <param name="row">出力する出力データ設定列</param>
        private void DeleteAllChildTemplate(object workbook, SELRIVANExcelExporterDataSet.ChildDetailTableRow row)
        {
            MBCMSExcel selrivanExcel = new MBCMSExcel();
            // The names are read again at each level, so a template already deleted by an earlier
            // row sharing its name is not found and not deleted twice.
            ArrayList alSheets = selrivanExcel.GetWorksheetNames(workbook);

            if (alSheets.Contains(row.FormatSheetName))
            {
                this.DeleteSheet(workbook, row.FormatSheetName);
            }

            // Recursion goes through every level of nested child rows and stops at rows without
            // children.
            SELRIVANExcelExporterDataSet.ChildDetailTableRow[] childRows = row.GetChildDetailTableRows();
            foreach (SELRIVANExcelExporterDataSet.ChildDetailTableRow childRow in childRows)
            {
                this.DeleteAllChildTemplate(workbook, childRow);
            }
        }

        /// <summary>
        /// 共通データ取得時のイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">値を変換したイベントデータを格納しているクラス</param>
        protected virtual void CommonOnAssign(object sender, SELRIVANExcelExporterEventArgs e)
        {
            // Only requests for the common-data alias are handled; requests for any other alias
            // leave e unchanged.
            if (e.AliasName == SELRIVANMessage.ALIAS_COMMONDATA)
            {
                // 共通データ取得
                Hashtable tables = e.CacheRelatedData;
                string name = e.AliasName;
                string field = e.FieldName;
                string text = e.ValueText;

                // Three placeholder forms are replaced with the same value: alias plus field name,
                // the field name alone, and alias plus the column caption. For field Now these are
                // $alias.Now$, $Now$ and the caption form.
                string sName = "$" + name + "." + field + "$";
                string sField = "$" + field + "$";

                SELRIVANExportCommonDataSet.CommonTableDataTable table = null;
                SELRIVANExportCommonDataSet.CommonTableRow commonRow = null;
                // The table is cached in e.CacheRelatedData under the alias, so later fields read
                // the same row. Today and Now are therefore fixed by the first request that builds
                // the row, not read again for each cell.
                table = (tables.Contains(name)) ? (SELRIVANExportCommonDataSet.CommonTableDataTable)tables[name] : null;
                if (table != null)
                {
                    commonRow = table[0];
                }

                if (commonRow == null)
                {
                    SELRIVANExportCommonDataSet ds = new SELRIVANExportCommonDataSet();
                    table = ds.CommonTable;
                    commonRow = table.NewCommonTableRow();

                    DateTime today = DateTime.Today;
                    DateTime now = DateTime.Now;
                    commonRow.Today = today;
                    commonRow.Now = now;

                    table.Rows.Add(commonRow);
                }

                // Writing the table back stores a newly built table in the cache for the requests
                // that follow.
                tables[name] = table;
                e.CacheRelatedData = tables;

                // field must name a column of CommonTable, because the value is read by column
                // name and the column is looked up to get its Caption.
                object setValue = commonRow[field];

                DataColumn column = commonRow.Table.Columns[field];
                string sColName = "$" + name + "." + column.Caption + "$";

                // Each replacement runs on the result of the previous one, in the order
                // alias.field, field, then alias.caption.
                text = CalviMex.ReplaceFormat(text, sName, setValue);
                text = CalviMex.ReplaceFormat(text, sField, setValue);
                text = CalviMex.ReplaceFormat(text, sColName, setValue);

                e.ValueText = text;
            }

        }
    }
}
