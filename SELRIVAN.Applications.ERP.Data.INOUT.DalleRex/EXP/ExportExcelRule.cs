using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Printing;
using System.Collections;
using System.Xml;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.ValmeRix;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Common.CalviMex.Export;
using SELRIVAN.Common.SELRIVANSetting;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP
{
    /// <summary>
    /// Contains business rule functions to interact with the SELRIVAN_EXP_ExportExcel table
    /// </summary>
    public class ExportExcelRule : SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSetTableAdapters.SELRIVAN_EXP_ExportExcelTableAdapter, IBusinessRule
    {
        #region Members

        /// <summary>
        /// WAITFORBASEDATA_VALUE
        /// </summary>
        private const int WAITFORBASEDATA_VALUE = 100;

        /// <summary>
        /// SEQUENCE_CODE
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_EXP_ExportExcel";

        /// <summary>
        /// SEQUENCE_FORMAT
        /// </summary>
        public const string SEQUENCE_FORMAT = "EXSTEMP_{1:NUMBERREPLACE}\t0000";

        /// <summary>
        /// SEQUENCE_RULE
        /// </summary>
        public const string SEQUENCE_RULE = "";

        /// <summary>
        /// FORMATTYPE_CLASS_FIELD
        /// </summary>
        public const string FORMATTYPE_CLASS_FIELD = "SELRIVAN_EXP_ExportExcel";

        /// <summary>
        /// FORMATTYPE_CLASS2_FIELD
        /// </summary>
        public const string FORMATTYPE_CLASS2_FIELD = "FormatTypeCode";

        /// <summary>
        /// FLATLINEFORMAT_DEFUALT
        /// </summary>
        public const string FLATLINEFORMAT_DEFUALT = "  ";

        /// <summary>
        /// FLATLINEFIRSTFORMAT_DEFAULT
        /// </summary>
        public const string FLATLINEFIRSTFORMAT_DEFAULT = "-";

        /// <summary>
        /// APPLICATION_CODE
        /// </summary>
        public const string APPLICATION_CODE = "EXP";

        /// <summary>
        /// CODE_FIELD
        /// </summary>
        public const string CODE_FIELD = "ExportExcelCode";

        /// <summary>
        /// TABLE_NAME
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_EXP_ExportExcel";

        /// <summary>
        /// FILEDELETETIMEOUT_SPAN
        /// </summary>
        public TimeSpan FILEDELETETIMEOUT_SPAN = new TimeSpan(0, 10, 0);

        /// <summary>
        /// ExportModeEnum
        /// </summary>
        public enum ExportModeEnum
        {
            /// <summary>
            /// TableData
            /// </summary>
            TableData,
            /// <summary>
            /// SimpleData
            /// </summary>
            SimpleData
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExportExcelRule()
            : base()
        {
        }
        #endregion

        #region Excel Export Function

        /// <summary>
        /// ExportTableData
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="table">table</param>
        /// <param name="excelDataSet">excelDataSet</param>
        /// <param name="closeFile">closeFile</param>
        public void ExportTableData(string fileName, DataTable table, ExportExcelDataSet excelDataSet, bool closeFile)
        {
            DataSet dataSet = new DataSet();

            // The table is copied before it is wrapped because a DataTable can belong to only one
            // DataSet, and adding the caller's table directly would fail if it already sits in
            // one. The copy also leaves the caller's table and its DataSet unchanged by the fill.
            dataSet.Tables.Add(table.Copy());
            this.ExportTableData(fileName, dataSet, excelDataSet, closeFile);
        }

        /// <summary>
        /// ExportTableData
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="dataSet">dataSet</param>
        /// <param name="excelDataSet">excelDataSet</param>
        /// <param name="closeFile">closeFile</param>
        public void ExportTableData(string fileName, DataSet dataSet, ExportExcelDataSet excelDataSet, bool closeFile)
        {
            // A null password sends the full overload down its plain SaveWorkbookAs branch, since
            // string.IsNullOrEmpty(null) is true.
            this.ExportTableData(fileName, null, dataSet, excelDataSet, closeFile);
        }

        /// <summary>
        /// ExportTableData
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="password">password</param>
        /// <param name="table">table</param>
        /// <param name="excelDataSet">excelDataSet</param>
        /// <param name="closeFile">closeFile</param>
        public void ExportTableData(string fileName, string password, DataTable table, ExportExcelDataSet excelDataSet, bool closeFile)
        {
            DataSet dataSet = new DataSet();

            // This is the same copy-and-wrap as the overload without a password, for the same
            // reason: the caller's table may already belong to a DataSet.
            dataSet.Tables.Add(table.Copy());
            this.ExportTableData(fileName, password, dataSet, excelDataSet, closeFile);
        }

        /// <summary>
        /// ExportTableData
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="password">password</param>
        /// <param name="dataSet">dataSet</param>
        /// <param name="excelDataSet">excelDataSet</param>
        /// <param name="closeFile">closeFile</param>
        public void ExportTableData(string fileName, string password, DataSet dataSet, ExportExcelDataSet excelDataSet, bool closeFile)
        {
            // One MBCMSExcel helper serves the whole export. Each COM object it hands back is
            // released in the nested finally blocks below, innermost first: the workbook, then the
            // application object.
            MBCMSExcel excel = new MBCMSExcel();

            try
            {
                // Exactly one export-setting row is required, and both zero rows and several rows
                // end in ERR_NOTEMPLATEFILEDATA at the else branch. That row supplies the sheet
                // name and the scan bounds that AssignTableData uses.
                if (excelDataSet.SELRIVAN_EXP_ExportExcel.Count == 1)
                {
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow excelRow = (ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow)excelDataSet.SELRIVAN_EXP_ExportExcel.Rows[0];
                    // Both objects are created by name through CalviMex.CreateInstance. If either
                    // comes back null, the method returns without writing any file and without
                    // raising an error.
                    ExportTemplateDataSet templateDataSet = (ExportTemplateDataSet)CalviMex.CreateInstance("ExportTemplateDataSet");
                    ExportTemplateRule templateRule = (ExportTemplateRule)CalviMex.CreateInstance("ExportTemplateRule");

                    if (templateDataSet != null && templateRule != null)
                    {
                        #region Get Template Data

                        ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable templateData =
                            templateDataSet.SELRIVAN_EXP_ExportTemplate;

                        // A template table carried inside excelDataSet under the same name takes
                        // precedence. Otherwise the freshly created template data set's table is
                        // used, which holds no rows, so the count check below throws.
                        if (excelDataSet.Tables.Contains(templateData.TableName))
                        {
                            templateData = (ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable)excelDataSet.Tables[templateData.TableName];
                        }

                        // Only the first template row is used. An empty template table is reported
                        // with the same message as a missing export-setting row.
                        if (templateData.Count == 0)
                        {
                            throw new Exception(SELRIVANMessage.ERR_NOTEMPLATEFILEDATA);
                        }

                        ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow templateRow = templateData[0];
                        #endregion Get Template Data

                        #region Create Excel Object

                        // workbookObj is the object that SetDisplayAlerts, OpenWorkbook and
                        // SetVisible act on. It is released in the outer finally block after the
                        // workbook reference.
                        object workbookObj = excel.CreateExcelObject();
                        string tempFileFullPath = string.Empty;

                        try
                        {
                            #region Create Template File In Temp Folder

                            // Alerts are switched off before any workbook is opened, so the
                            // setting is already in force for the open and save calls that follow.
                            excel.SetDisplayAlerts(workbookObj, false);

                            // The working path is the system temp folder plus a random name with
                            // ".xlt" appended; for example, "k3m2q8xa.tz1" becomes
                            // "k3m2q8xa.tz1.xlt". GetFileName returns the random name unchanged,
                            // since it holds no folder part.
                            tempFileFullPath = Path.GetTempPath() +
                                Path.GetFileName(Path.GetRandomFileName()) + ".xlt";

                            // ExportTemplateRule writes the stored template to disk, because
                            // OpenWorkbook works from a file path.
                            templateRule.SaveTemplateFile(templateRow, tempFileFullPath);
                            #endregion Create Template File In Temp Folder

                            #region Open Encrypted Temp File

                            object workbook = null;

                            try
                            {
                                // The filled result is never saved back to the working file; it
                                // goes only to fileName through the save calls below.
                                workbook = excel.OpenWorkbook(workbookObj, tempFileFullPath, false);

                                #region Set data

                                // Every table of the DataSet is filled into the same sheet named
                                // by excelRow.SheetName. Markers carry the table name, so each
                                // pass only touches cells whose markers name that table, and
                                // several tables can share one sheet.
                                foreach (DataTable table in dataSet.Tables)
                                {
                                    this.AssignTableData(workbook, excelRow, table);
                                }
                                #endregion Set data

                                #region Save file

                                // A null or empty password selects the plain save; any other value
                                // is handed to SaveWorkbookAsWithPassword.
                                if (!string.IsNullOrEmpty(password))
                                {
                                    excel.SaveWorkbookAsWithPassword(workbook, fileName, password);
                                }
                                else
                                {
                                    excel.SaveWorkbookAs(workbook, fileName);
                                }

                                // When closeFile is false, the workbook stays open and the
                                // application is made visible so the user can see the result. The
                                // finally blocks below still release this method's own COM
                                // references in both cases.
                                if (closeFile)
                                {
                                    excel.CloseWorkbook(workbook);
                                }
                                else
                                {
                                    excel.SetVisible(workbookObj, true);
                                }
                                #endregion Save file
                            }
                            finally
                            {
                                // workbook stays null if OpenWorkbook threw, and in that case
                                // there is nothing to release.
                                if (workbook != null)
                                {
                                    if (Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
                                }
                            }
                            #endregion Open Encrypted Temp File
                        }
                        finally
                        {
                            // The application object is released last, after the workbook
                            // reference in the inner finally block.
                            if (Marshal.IsComObject(workbookObj)) Marshal.ReleaseComObject(workbookObj);
                        }
                        #region Erase Temp File

                        // The delete runs only after both COM references have been released. It is
                        // a single attempt, whereas the printing method below retries until a
                        // timeout.
                        if (File.Exists(tempFileFullPath))
                        {
                            File.Delete(tempFileFullPath);
                        }
                        #endregion Erase Temp File
                        #endregion Create Excel Object
                    }
                }
                else
                {
                    // This branch is reached when excelDataSet holds no export-setting row or more
                    // than one.
                    throw new Exception(SELRIVANMessage.ERR_NOTEMPLATEFILEDATA);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// PrintOutTableData
        /// </summary>
        /// <param name="mode">mode</param>
        /// <param name="settings">settings</param>
        /// <param name="table">table</param>
        /// <param name="excelDataSet">excelDataSet</param>
        public void PrintOutTableData(ExportModeEnum mode, PrinterSettings settings, DataTable table, ExportExcelDataSet excelDataSet)
        {
            // A null fileName makes the full overload write the template to a random temp path.
            this.PrintOutTableData(mode, settings, null, table, excelDataSet);
        }

        /// <summary>
        /// PrintOutTableData
        /// </summary>
        /// <param name="mode">mode</param>
        /// <param name="settings">settings</param>
        /// <param name="fileName">fileName</param>
        /// <param name="table">table</param>
        /// <param name="excelDataSet">excelDataSet</param>
        public void PrintOutTableData(ExportModeEnum mode, PrinterSettings settings, string fileName, DataTable table, ExportExcelDataSet excelDataSet)
        {
            MBCMSExcel excel = new MBCMSExcel();

            try
            {
                // The print path keeps the same single-row rule and the same template lookup as
                // the export method above.
                if (excelDataSet.SELRIVAN_EXP_ExportExcel.Count == 1)
                {
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow excelRow = (ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow)excelDataSet.SELRIVAN_EXP_ExportExcel.Rows[0];
                    ExportTemplateDataSet templateDataSet = (ExportTemplateDataSet)CalviMex.CreateInstance("ExportTemplateDataSet");
                    ExportTemplateRule templateRule = (ExportTemplateRule)CalviMex.CreateInstance("ExportTemplateRule");

                    if (templateDataSet != null && templateRule != null)
                    {
                        #region Get Template Data

                        ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable templateData =
                            templateDataSet.SELRIVAN_EXP_ExportTemplate;

                        if (excelDataSet.Tables.Contains(templateData.TableName))
                        {
                            templateData = (ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable)excelDataSet.Tables[templateData.TableName];
                        }

                        if (templateData.Count == 0)
                        {
                            throw new Exception(SELRIVANMessage.ERR_NOTEMPLATEFILEDATA);
                        }

                        ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow templateRow = templateData[0];
                        #endregion Get Template Data

                        #region Create Excel Object

                        object workbookObj = excel.CreateExcelObject();
                        string tempFileFullPath = string.Empty;

                        try
                        {
                            #region Create Template File In Temp Folder

                            excel.SetDisplayAlerts(workbookObj, false);

                            // A caller-supplied fileName is used as the working path instead of a
                            // temp name. The template is written there and the delete loop below
                            // removes that file afterwards, so fileName must not name a file the
                            // caller wants to keep.
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                tempFileFullPath = fileName;
                            }
                            else
                            {
                                tempFileFullPath = Path.GetTempPath() +
                                    Path.GetFileName(Path.GetRandomFileName()) + ".xlt";
                            }

                            templateRule.SaveTemplateFile(templateRow, tempFileFullPath);
                            #endregion Create Template File In Temp Folder

                            #region Open Encrypted Temp File

                            object workbook = null;

                            try
                            {
                                workbook = excel.OpenWorkbook(workbookObj, tempFileFullPath, false);

                                #region Set data

                                // TableData fills repeating rows from table through
                                // AssignTableData. SimpleData passes table.DataSet to AssignData,
                                // which reads only Tables[0] of that set and writes only when that
                                // table has exactly one row. A table with no DataSet gives
                                // AssignData null, and nothing is filled.
                                if (mode == ExportModeEnum.TableData)
                                {
                                    AssignTableData(workbook, excelRow, table);
                                }
                                else
                                {
                                    AssignData(workbook, excelRow, table.DataSet);
                                }
                                #endregion Set data

                                #region Print out

                                // Only the sheet named by SheetName is printed, with the caller's
                                // PrinterSettings. That sheet's reference is released even if
                                // printing throws.
                                object format = null;

                                try
                                {
                                    format = excel.GetWorksheet(workbook, excelRow.SheetName);

                                    excel.PrintOut(format, settings);
                                }
                                finally
                                {
                                    if (format != null)
                                    {
                                        if (Marshal.IsComObject(format)) Marshal.ReleaseComObject(format);
                                    }
                                }
                                #endregion Print out

                                // No save happens on this path; the workbook is closed through
                                // CloseWorkbookForce right after printing.
                                excel.CloseWorkbookForce(workbook);
                            }
                            finally
                            {
                                if (workbook != null)
                                {
                                    if (Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
                                }
                            }
                            #endregion Open Encrypted Temp File
                        }
                        finally
                        {
                            if (Marshal.IsComObject(workbookObj)) Marshal.ReleaseComObject(workbookObj);
                        }
                        #region Erase Temp File
                        // This is the start time of the delete retry loop, compared against
                        // FILEDELETETIMEOUT_SPAN, which is ten minutes unless changed on this
                        // instance.
                        DateTime dt = DateTime.Now;

                        // The loop keeps trying to delete the working file until it is gone or the
                        // timeout has passed. Any exception from File.Delete is swallowed so that
                        // the next pass can try again, and the loop ends as soon as File.Exists is
                        // false.
                        while (true)
                        {
                            if (File.Exists(tempFileFullPath))
                            {
                                try
                                {
                                    File.Delete(tempFileFullPath);
                                }
                                catch
                                {
                                    // pass
                                }
                            }
                            else
                            {
                                break;
                            }

                            // After the timeout the loop gives up, even if the file still exists,
                            // and the method returns normally with the file left on disk.
                            if (DateTime.Now - dt > FILEDELETETIMEOUT_SPAN)
                            {
                                break;
                            }

                            // Application.DoEvents keeps the Windows Forms message queue moving
                            // between attempts, because this loop runs on the calling thread.
                            Application.DoEvents();

                            // WAITFORBASEDATA_VALUE is an iteration count for SpinWait, not a time
                            // in milliseconds, so each pause is a short busy-wait rather than a
                            // sleep.
                            Thread.SpinWait(WAITFORBASEDATA_VALUE);
                        }
                        #endregion Erase Temp File
                        #endregion Create Excel Object
                    }
                }
                else
                {
                    throw new Exception(SELRIVANMessage.ERR_NOTEMPLATEFILEDATA);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ImportTemplateFile
        /// </summary>
        /// <param name="fileName">fileName</param>
        public void ImportTemplateFile(string fileName)
        {
            try
            {
                #region Read File

                // The FileStream(path, FileMode) constructor asks for read and write access, so a
                // missing file throws FileNotFoundException and a read-only file fails to open.
                FileStream fs = new FileStream(fileName, FileMode.Open);
                BinaryReader bin = new BinaryReader(fs);

                // The whole file is read at once. Convert.ToInt32 of the length throws
                // OverflowException for a file longer than int.MaxValue bytes.
                byte[] bytes = bin.ReadBytes(Convert.ToInt32(fs.Length));

                bin.Close();
                fs.Close();
                #endregion Read File

                #region Descrypt String

                string xmlString = string.Empty;

                try
                {
                    // Any decryption failure, such as a file not written by GenerateTemplateFile
                    // with the same key string, is reported as ERR_INVALIDFILE, and the original
                    // exception is dropped.
                    xmlString = CalviMex.GetAESDecryptedString("TEMPLATE_FILE_KEY_PLACEHOLDER", bytes);
                }
                catch
                {
                    throw new Exception(SELRIVANMessage.ERR_INVALIDFILE);
                }
                #endregion Descrypt String

                // If either data set cannot be created, the method ends without importing anything
                // and without an error.
                ExportExcelDataSet dataSet = (ExportExcelDataSet)CalviMex.CreateInstance("ExportExcelDataSet");
                ExportTemplateDataSet templateDataSet = (ExportTemplateDataSet)CalviMex.CreateInstance("ExportTemplateDataSet");

                if (dataSet != null && templateDataSet != null)
                {
                    #region Process
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable excelData =
                        dataSet.SELRIVAN_EXP_ExportExcel;
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable templateData =
                        templateDataSet.SELRIVAN_EXP_ExportTemplate;

                    // The template table is moved into the export data set so that one ReadXml
                    // call can load both tables, matching GenerateTemplateFile, which writes both
                    // from one data set. A DataTable can belong to only one DataSet, so it has to
                    // be removed from its own set before it is added.
                    templateDataSet.Tables.Remove(templateData);
                    dataSet.Tables.Add(templateData);
                    templateData = (ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable)dataSet.Tables[templateData.TableName];

                    StringReader reader = new StringReader(xmlString);
                    // DTD processing is prohibited and no resolver is set, so parsing the
                    // decrypted text does not load DTDs or any external documents.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    XmlReader xmlReader = XmlReader.Create(reader, readerSettings);
                    dataSet.ReadXml(xmlReader);

                    // Import happens only when the file holds exactly one export-setting row and
                    // one template row. Any other count leaves the database unchanged and raises
                    // no error.
                    if (excelData.Count == 1 && templateData.Count == 1)
                    {
                        #region Import
                        // A fresh code replaces the one stored in the file, so importing the same
                        // file twice creates two separate settings rather than reusing the
                        // original code.
                        string newCode = this.GetNewNumber();

                        ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow excelRow = excelData[0];

                        excelRow.ExportExcelCode = newCode;
                        excelRow = (ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow)excelRow.SetCommonFieldDataForAdd();

                        // The row is copied by ItemArray into an empty clone of the table, so
                        // DataAdd receives a new row in a table of its own rather than the row
                        // that ReadXml loaded.
                        ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable addExcelTable =
                            (ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable)excelData.Clone();
                        ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow addExcelRow = addExcelTable.NewSELRIVAN_EXP_ExportExcelRow();

                        addExcelRow.ItemArray = excelRow.ItemArray;

                        addExcelTable.Rows.Add(addExcelRow);

                        // The insert goes through this adapter's DataAdd, which uses the adapter's
                        // Connection with no transaction.
                        DataAdd(addExcelRow);

                        ExportTemplateRule templateRule = (ExportTemplateRule)CalviMex.CreateInstance("ExportTemplateRule");

                        if (templateRule != null)
                        {
                            ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow templateRow = templateData[0];

                            // The template row is tied to the new setting by giving it the same
                            // newCode before its own copy is inserted through ExportTemplateRule.
                            templateRow.ExportExcelCode = newCode;
                            templateRow = (ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow)templateRow.SetCommonFieldDataForAdd();

                            ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable addTemplateTable =
                                (ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable)templateData.Clone();
                            ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow addTemplateRow = addTemplateTable.NewSELRIVAN_EXP_ExportTemplateRow();

                            addTemplateRow.ItemArray = templateRow.ItemArray;

                            addTemplateTable.Rows.Add(addTemplateRow);

                            templateRule.DataAdd(addTemplateRow);
                        }
                        #endregion Import
                    }
                    #endregion Process
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GenerateTemplateFile
        /// </summary>
        /// <param name="code">code</param>
        /// <param name="fileName">fileName</param>
        public void GenerateTemplateFile(string code, string fileName)
        {
            try
            {
                #region Create Generate File

                // The setting and its template are looked up by the same code. Nothing is written,
                // and no error is raised, when either row is missing or when ExportTemplateRule or
                // the data set cannot be created.
                ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable excelData = this.GetDataByActiveCode(code);
                ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow excelRow = null;

                if (excelData.Count > 0)
                {
                    excelRow = excelData[0];
                }

                ExportTemplateRule templateRule = (ExportTemplateRule)CalviMex.CreateInstance("ExportTemplateRule");

                if (templateRule != null)
                {
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable templateData = templateRule.GetDataByActiveCode(code);
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow templateRow = null;

                    if (templateData.Count > 0)
                    {
                        templateRow = templateData[0];
                    }

                    if (excelRow != null && templateRow != null)
                    {
                        ExportExcelDataSet dataSet = (ExportExcelDataSet)CalviMex.CreateInstance("ExportExcelDataSet");

                        if (dataSet != null)
                        {
                            ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable expExcelData =
                                dataSet.SELRIVAN_EXP_ExportExcel;

                            // ImportRow copies the setting row into the new data set's table,
                            // leaving the source table untouched.
                            expExcelData.ImportRow(excelRow);
                            // The template row's whole table is added, not just the row, so every
                            // row returned by GetDataByActiveCode ends up in the file.
                            // ImportTemplateFile accepts a file only when that table holds exactly
                            // one row.
                            dataSet.Tables.Add(templateRow.Table);

                            MemoryStream ms = new MemoryStream();
                            // WriteXml with only a stream writes the data of both tables without a
                            // schema. The UTF-8 text is then encrypted with the same key string
                            // that ImportTemplateFile decrypts with.
                            dataSet.WriteXml(ms);

                            byte[] bytes = ms.ToArray();
                            string xmlString = System.Text.Encoding.UTF8.GetString(bytes);

                            bytes = CalviMex.GetAESEncryptedString("TEMPLATE_FILE_KEY_PLACEHOLDER", xmlString);

                            // FileMode.Create replaces an existing file at fileName or creates a
                            // new one.
                            FileStream fs = new FileStream(fileName, FileMode.Create);
                            fs.Write(bytes, 0, bytes.Length);

                            fs.Close();
                            fs.Dispose();
                        }
                    }
                }
                #endregion Create Generate File
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// AssignTableData
        /// </summary>
        /// <param name="workbook">workbook</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="table">table</param>
        protected void AssignTableData(object workbook, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataTable table)
        {
            // The fill works in two passes. The first scans the SheetMaxX by SheetMaxY area of the
            // sheet and records each cell whose text holds a "$Table.Column$" marker for this
            // table. The second writes one filled copy of each recorded cell per data row, moving
            // one row down each time: a marker in row 5 with three data rows fills rows 5, 6 and
            // 7.
            object sheet = null;
            int maxX, maxY;
            MBCMSExcel excel = new MBCMSExcel();

            try
            {
                // SheetMaxX bounds the columns scanned and SheetMaxY the rows, both counted from
                // 1. A bound of 0 means no cell is scanned, and nothing is written.
                sheet = excel.GetWorksheet(workbook, formatRow.SheetName);
                maxX = Convert.ToInt32(formatRow.SheetMaxX);
                maxY = Convert.ToInt32(formatRow.SheetMaxY);

                if (sheet != null)
                {
                    // A null table leaves the sheet as it is; the sheet is still released in the
                    // finally block.
                    if (table != null)
                    {
                        // barcodeXYTable is a scratch table with one row per marked cell. It holds
                        // the original cell text in FieldFormat, the sheet row in StartRowNo, the
                        // column in ColumnNo, and the names of the marked fields in FieldNames.
                        SELRIVANExportTableDataSet.FormatTableDataDataTable barcodeXYTable =
                            new SELRIVANExportTableDataSet.FormatTableDataDataTable();

                        for (int i = 1; i <= maxX; i++)
                        {
                            for (int j = 1; j <= maxY; j++)
                            {
                                #region Set Cell Value

                                object cell = null;

                                try
                                {
                                    // GetCells takes the row (j) first and the column (i) second,
                                    // which matches StartRowNo = j and ColumnNo = i below.
                                    cell = excel.GetCells(sheet, j, i);

                                    // Get Cell Text
                                    object text = excel.GetValueFromCell(cell);
                                    string strText = Convert.ToString(text);

                                    if (!string.IsNullOrEmpty(strText))
                                    {
                                        foreach (DataColumn column in table.Columns)
                                        {
                                            // Check Have Data Field Flag In Text
                                            string columnFullName = "$" + table.TableName + "." +
                                                column.ColumnName + "$";

                                            // A cell holding several markers gets one entry. For
                                            // example, "$T.A$-$T.B$" is recorded once with column
                                            // A, and B is then appended to FieldNames through
                                            // SetLineBreak. The second pass splits FieldNames on
                                            // '\n'.
                                            if (strText.IndexOf(columnFullName) != -1)
                                            {
                                                // This Cell Have Barcode Flag
                                                SELRIVANExportTableDataSet.FormatTableDataRow barcodeRow = null;

                                                // This linear search finds an existing entry only
                                                // for the second and later marked columns of the
                                                // same cell, because the scan visits each cell once.
                                                foreach (SELRIVANExportTableDataSet.FormatTableDataRow newRow in barcodeXYTable.Rows)
                                                {
                                                    if (newRow.StartRowNo == j && newRow.ColumnNo == i)
                                                    {
                                                        barcodeRow = newRow;
                                                        break;
                                                    }
                                                }

                                                // Set Barcode Type, Data Field
                                                string fieldName = column.ColumnName;

                                                if (barcodeRow == null)
                                                {
                                                    barcodeRow = barcodeXYTable.NewFormatTableDataRow();

                                                    barcodeRow.FieldFormat = strText;
                                                    barcodeRow.FieldNames = fieldName;
                                                    barcodeRow.StartRowNo = j;
                                                    barcodeRow.ColumnNo = i;

                                                    barcodeXYTable.Rows.Add(barcodeRow);
                                                }
                                                else
                                                {
                                                    barcodeRow.FieldNames = barcodeRow.FieldNames.SetLineBreak(fieldName);
                                                }

                                                // Change Text To Data In Cell
                                                excel.SetValueToCell(cell, strText);
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    // Each cell reference is released as soon as its step ends, so
                                    // no reference is held across the whole scan.
                                    if (cell != null)
                                    {
                                        if (Marshal.IsComObject(cell)) Marshal.ReleaseComObject(cell);
                                    }
                                }
                                #endregion Set Cell Value
                            }
                        }

                        // barcodeRowNo is the offset below each marked cell: 0 for the first data
                        // row, 1 for the second, and so on.
                        int barcodeRowNo = 0;

                        // Rows are written in the table's own row order. A table with no rows
                        // leaves the marker text in the template cells unchanged, since the first
                        // pass writes the same text back.
                        foreach (DataRow row in table.Rows)
                        {
                            // Cell Find
                            foreach (SELRIVANExportTableDataSet.FormatTableDataRow barcodeRow in barcodeXYTable.Rows)
                            {
                                #region Set Cell Value

                                object cell = null;

                                try
                                {
                                    // For data row n, counting from 0, the cell n rows below the
                                    // marked cell in the same column gets the filled text, which
                                    // overwrites whatever the template had there.
                                    cell = excel.GetCells(sheet, barcodeRow.StartRowNo + barcodeRowNo, barcodeRow.ColumnNo);
                                    string fieldFormat = barcodeRow.FieldFormat;

                                    string[] fields = barcodeRow.FieldNames.Split('\n');

                                    foreach (string rowName in fields)
                                    {
                                        // Have Barcode Data Set To Cell
                                        string columnFullName = "$" + table.TableName + "." +
                                            rowName + "$";
                                        // row[rowName] gives DBNull.Value for a database null, and
                                        // Convert.ToString turns that into an empty string, so the
                                        // marker is replaced by empty text.
                                        object column = row[rowName];

                                        if (column == null)
                                        {
                                            column = "";
                                        }

                                        column = Convert.ToString(column);

                                        // Replace swaps every occurrence, so a marker that appears
                                        // twice in one cell is filled both times.
                                        fieldFormat = fieldFormat.Replace(columnFullName, (string)column);
                                    }

                                    excel.SetValueToCell(cell, fieldFormat);
                                }
                                finally
                                {
                                    if (cell != null)
                                    {
                                        if (Marshal.IsComObject(cell)) Marshal.ReleaseComObject(cell);
                                    }
                                }
                                #endregion Set Cell Value
                            }

                            barcodeRowNo++;
                        }
                    }
                }
            }
            finally
            {
                if (sheet != null)
                {
                    if (Marshal.IsComObject(sheet)) Marshal.ReleaseComObject(sheet);
                }
            }
        }

        /// <summary>
        /// AssignData
        /// </summary>
        /// <param name="workbook">workbook</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="data">data</param>
        protected void AssignData(object workbook, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataSet data)
        {
            // The sheet named SheetName is filled once from a single record. Only Tables[0] of
            // data is used, and only when it holds exactly one row; otherwise the sheet is left as
            // it is.
            object sheet;
            int maxX, maxY;
            MBCMSExcel excel = new MBCMSExcel();
            sheet = excel.GetWorksheet(workbook, formatRow.SheetName);
            maxX = Convert.ToInt32(formatRow.SheetMaxX);
            maxY = Convert.ToInt32(formatRow.SheetMaxY);

            if (sheet != null)
            {
                if (data != null)
                {
                    // Tables[0] is read after the null check, so a data set with no tables throws
                    // IndexOutOfRangeException here.
                    if (data.Tables[0].Rows.Count == 1)
                    {
                        DataRow row = data.Tables[0].Rows[0];
                        this.AssignLineData(sheet, maxX, maxY, row);
                    }
                }
            }
        }

        /// <summary>
        /// AssignHeaderData
        /// </summary>
        /// <param name="workbook">workbook</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="data">data</param>
        protected void AssignHeaderData(object workbook, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataSet data)
        {
            // This is the same single-row fill as AssignData, but against HeaderSheetName with the
            // HeaderSheetMaxX and HeaderSheetMaxY bounds.
            object sheet;
            int maxX, maxY;
            MBCMSExcel excel = new MBCMSExcel();
            sheet = excel.GetWorksheet(workbook, formatRow.HeaderSheetName);
            maxX = Convert.ToInt32(formatRow.HeaderSheetMaxX);
            maxY = Convert.ToInt32(formatRow.HeaderSheetMaxY);

            if (sheet != null)
            {
                if (data != null)
                {
                    if (data.Tables[0].Rows.Count == 1)
                    {
                        DataRow row = data.Tables[0].Rows[0];
                        this.AssignLineData(sheet, maxX, maxY, row);
                    }
                }
            }
        }

        /// <summary>
        /// GetReplaceListData
        /// </summary>
        /// <param name="replaceList">replaceList</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="data">data</param>
        /// <returns>Hashtable</returns>
        protected Hashtable GetReplaceListData(Hashtable replaceList, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataSet data)
        {
            // Builds marker-to-value entries for the single row of data.Tables[0] without touching
            // any sheet. The bounds read here are passed on to GetReplaceDataRow.
            int maxX, maxY;

            MBCMSExcel excel = new MBCMSExcel();
            maxX = Convert.ToInt32(formatRow.SheetMaxX);
            maxY = Convert.ToInt32(formatRow.SheetMaxY);

            // A null data set, or a first table without exactly one row, returns replaceList
            // exactly as it was passed in.
            if (data != null)
            {
                if (data.Tables[0].Rows.Count == 1)
                {
                    DataRow row = data.Tables[0].Rows[0];
                    // GetReplaceDataRow adds to the same Hashtable, so a marker already present,
                    // for example from an earlier call with the same table, makes Hashtable.Add
                    // throw ArgumentException.
                    replaceList = this.GetReplaceDataRow(replaceList, maxX, maxY, row);
                }
            }

            return replaceList;
        }

        /// <summary>
        /// GetReplaceListHeaderData
        /// </summary>
        /// <param name="replaceList">replaceList</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="data">data</param>
        /// <returns>Hashtable</returns>
        protected Hashtable GetReplaceListHeaderData(Hashtable replaceList, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataSet data)
        {
            // This is the header counterpart of GetReplaceListData, using the header bounds. Its
            // entries go into the same list and follow the same duplicate-key rule.
            int maxX, maxY;

            maxX = Convert.ToInt32(formatRow.HeaderSheetMaxX);
            maxY = Convert.ToInt32(formatRow.HeaderSheetMaxY);

            if (data != null)
            {
                if (data.Tables[0].Rows.Count == 1)
                {
                    DataRow row = data.Tables[0].Rows[0];
                    replaceList = this.GetReplaceDataRow(replaceList, maxX, maxY, row);
                }
            }

            return replaceList;
        }
        #endregion Excel Export Function

        /// <summary>
        /// GetFlatData
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="parentCode">parentCode</param>
        /// <param name="putSpace">putSpace</param>
        /// <param name="spaceCount">spaceCount</param>
        /// <returns>DataTable</returns>
        private DataTable GetFlatData(DataSet data, string parentCode, bool putSpace, int spaceCount)
        {
            // Recursively flattens the subtree under parentCode into display order, with each
            // child followed at once by its own descendants. Each line gets an indent of
            // spaceCount units plus a first-line mark; with the default settings and spaceCount 1,
            // "Bolt" becomes "  -Bolt" and its child "Nut" becomes "    -Nut".
            string tempString = "###TEMP###";
            int No = 1;

            // Clone copies the columns and constraints but no rows, so the result starts empty
            // with the source schema.
            DataTable table = data.Tables[0].Clone();
            string currLineStr = string.Empty;

            DataTable ChildData = data.Tables[0];

            // The view selects the direct children of parentCode, sorted ascending by
            // DetailSortColumn, with parentCode placed between single quotes exactly as given.
            DataView dv1 = new DataView(ChildData, "[" + this.DetailParentCodeColumn + "] = '" + parentCode +
            "'", this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);

            // The indent is spaceCount copies of Settings.FlatLineFormat, or two spaces per level
            // when that setting is null or empty.
            for (int i = 0; i < spaceCount; i++)
            {
                if (string.IsNullOrEmpty(SELRIVAN.Common.SELRIVANSetting.Settings.FlatLineFormat))
                {
                    currLineStr += FLATLINEFORMAT_DEFUALT;
                }
                else
                {
                    currLineStr += SELRIVAN.Common.SELRIVANSetting.Settings.FlatLineFormat;
                }
            }

            if (string.IsNullOrEmpty(SELRIVAN.Common.SELRIVANSetting.Settings.FlatLineFirstFormat))
            {
                currLineStr += FLATLINEFIRSTFORMAT_DEFAULT;
            }
            else
            {
                currLineStr += SELRIVAN.Common.SELRIVANSetting.Settings.FlatLineFirstFormat;
            }

            foreach (DataRowView row in dv1)
            {
                #region Check This Node Have Child Node
                // Descendants are collected one level deeper before this row's text is changed.
                // The recursion ends at rows without children, whose views are empty.
                DataTable childData = this.GetFlatData(data, (string)row[this.DetailCodeColumn], putSpace, spaceCount + 1);
                #endregion Check This Node Have Child Node

                #region Change Diplay Text
                // The prefix is written into the source row in data.Tables[0] itself, not into a
                // copy, and the row is imported with it below.
                if (!string.IsNullOrEmpty(this.DetailLineColumn))
                {
                    row.Row[this.DetailLineColumn] = currLineStr + row.Row[this.DetailLineColumn];
                }
                #endregion Change Diplay Text

                #region Copy Parent Node
                // For a child that has children of its own, a spacer row is inserted before it
                // from the second sibling on. Its code is the child's code plus "###TEMP###" plus
                // the sibling number, so child "A1" at position 2 gives "A1###TEMP###2".
                if (childData.Rows.Count > 0)
                {
                    if (No > 1)
                    {
                        DataRow tempRow = table.NewRow();

                        tempRow[this.DetailCodeColumn] = row[this.DetailCodeColumn] + tempString + No.ToString();
                        tempRow = tempRow.SetCommonFieldDataForAdd();

                        table.Rows.Add(tempRow);
                    }

                    if (!string.IsNullOrEmpty(this.DetailLineFormatTypeColumn))
                    {
                        // The format-type column is set to 2 here, whereas AssignDetailDataForFlat
                        // sets 1 on top-level rows that have children.
                        row.Row[this.DetailLineFormatTypeColumn] = 2;
                    }
                }

                // ImportRow copies the row, values and state, into the result table; the row also
                // stays in data.
                table.ImportRow(row.Row);
                #endregion Copy Parent Node

                #region Copy Child Node
                foreach (DataRow childRow in childData.Rows)
                {
                    table.ImportRow(childRow);
                }
                #endregion Copy Child Node

                No++;
            }

            return table;
        }

        /// <summary>
        /// GetParentList
        /// </summary>
        /// <param name="list">list</param>
        /// <param name="data">data</param>
        /// <param name="parentCode">parentCode</param>
        /// <returns>ArrayList</returns>
        private ArrayList GetParentList(ArrayList list, DataSet data, string parentCode)
        {
            // A depth-first walk appends the code of each row whose DetailHasChildColumn is true,
            // with each parent placed directly before its own descendant parents. Rows flagged
            // false are not searched further. A null or empty parentCode starts from the rows
            // whose parent column is null.
            if (data != null)
            {
                DataView dv1;

                if (string.IsNullOrEmpty(parentCode))
                {
                    dv1 = new DataView(data.Tables[0], "[" + this.DetailParentCodeColumn + "] is null",
                    this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);
                }
                else
                {
                    dv1 = new DataView(data.Tables[0], "[" + this.DetailParentCodeColumn + "] = '" + parentCode +
                    "'", this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);
                }

                foreach (DataRowView row in dv1)
                {
                    DataRow hRow = row.Row;

                    if (hRow[this.DetailHasChildColumn] != null)
                    {
                        if (Convert.ToBoolean(hRow[this.DetailHasChildColumn]))
                        {
                            // The cast requires DetailCodeColumn to hold strings. The same list
                            // instance is passed down and returned, so all levels append to it.
                            list.Add((string)hRow[this.DetailCodeColumn]);
                            list = this.GetParentList(list, data, (string)hRow[this.DetailCodeColumn]);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// AssignDetailDataForFlat
        /// </summary>
        /// <param name="baseReplaceList">baseReplaceList</param>
        /// <param name="workbook">workbook</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="data">data</param>
        protected void AssignDetailDataForFlat(Hashtable baseReplaceList, object workbook, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataSet data)
        {
            // Turns the tree in data.Tables[0] into one flat list sorted in display order and
            // hands it to AssignDetailData, so that all lines form a single group that pages
            // together. Top-level rows are taken in DetailSortColumn order, and each is followed
            // by its descendants from GetFlatData with one indent unit at the first level.
            string tempString = "###TEMP###";
            int No = 1;
            bool putSpace = true;
            int spaceCount = 1;

            // Clone copies the schema only, so FlatData starts with empty tables.
            DataSet FlatData = data.Clone();
            DataView dv1 = new DataView(data.Tables[0], "[" + this.DetailParentCodeColumn + "] is null",
            this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);

            foreach (DataRowView row in dv1)
            {
                // From the second top-level row on, a spacer row is added before each row, whether
                // or not it has children. For example, the third root "C" gets a spacer with code
                // "C###TEMP###3".
                if (No > 1)
                {
                    DataRow tempRow = FlatData.Tables[0].NewRow();

                    tempRow[this.DetailCodeColumn] = row[this.DetailCodeColumn] + tempString + No.ToString();
                    tempRow = tempRow.SetCommonFieldDataForAdd();

                    FlatData.Tables[0].Rows.Add(tempRow);
                }

                // spaceCount 1 gives first-level children one indent unit and each deeper level
                // one more.
                DataTable childData = this.GetFlatData(data, (string)row[this.DetailCodeColumn], putSpace, spaceCount);

                if (childData.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(this.DetailLineFormatTypeColumn))
                    {
                        row.Row[this.DetailLineFormatTypeColumn] = 1;
                    }
                }

                FlatData.Tables[0].ImportRow(row.Row);

                #region Copy Child Node
                foreach (DataRow childRow in childData.Rows)
                {
                    FlatData.Tables[0].ImportRow(childRow);
                }
                #endregion Copy Child Node

                No++;
            }

            #region Reset Code, Parent Code, Sort Code
            // Every flat row, spacers included, gets no parent, a false children flag and a sort
            // number counting up from 1 in list order. AssignDetailData therefore sees one level
            // whose order is the one built above.
            int sortNo = 1;

            foreach (DataRow row in FlatData.Tables[0].Rows)
            {
                row[this.DetailHasChildColumn] = false;
                row[this.DetailParentCodeColumn] = null;
                row[this.DetailSortColumn] = sortNo;

                sortNo++;
            }
            #endregion Reset Code, Parent Code, Sort Code

            this.AssignDetailData(baseReplaceList, workbook, formatRow, FlatData);
        }

        /// <summary>
        /// AssignDetailData
        /// </summary>
        /// <param name="baseReplaceList">baseReplaceList</param>
        /// <param name="workbook">workbook</param>
        /// <param name="formatRow">formatRow</param>
        /// <param name="data">data</param>
        protected void AssignDetailData(Hashtable baseReplaceList, object workbook, ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow formatRow, DataSet data)
        {
            // Fills the detail sheet in pages. For the root group and for each parent from
            // GetParentList, the children are split into pages of MaxItems (on the first page) or
            // MaxItems2 (on later pages), and each page is written to a sheet whose item markers
            // carry a slot suffix counted from 1, such as "$T.Name_3$" for the third item.
            object sheet;
            object newSheet;
            int maxX, maxY, maxItems;
            // pageNo counts pages across all parents and is never reset, so only the very first
            // page uses the first detail sheet's settings.
            int pageNo = 1;
            int startIndex = 0;
            ArrayList parentList = new ArrayList();
            Hashtable replaceList;

            MBCMSExcel excel = new MBCMSExcel();

            if (data != null)
            {
                // The empty string stands for the root group, whose parent column is null.
                // GetParentList then appends every parent code in depth-first order.
                parentList.Add(string.Empty);

                parentList = this.GetParentList(parentList, data, null);

                foreach (object parent in parentList)
                {
                    string stringParent = Convert.ToString(parent);

                    DataView dv1;
                    DataView dv2;

                    // The root has no parent row, so dv2 is null and the plain "$T.Column$"
                    // markers are filled with empty text. For a parent, dv2 selects that parent's
                    // own row by code.
                    if (stringParent == string.Empty)
                    {
                        dv1 = new DataView(data.Tables[0], "[" + this.DetailParentCodeColumn + "] is null",
                        this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);
                        dv2 = null;
                    }
                    else
                    {
                        dv1 = new DataView(data.Tables[0], "[" + this.DetailParentCodeColumn + "] = '" + stringParent +
                        "'", this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);
                        dv2 = new DataView(data.Tables[0], "[" + this.DetailCodeColumn + "] = '" + stringParent +
                        "'", this.DetailSortColumn + " ASC", DataViewRowState.CurrentRows);
                    }

                    while (true)
                    {
                        #region Copy Sheet Set Sheet Value
                        // Page 1 uses DetailSheetName with its bounds and MaxItems; every later
                        // page uses DetailSheetName2 with DetailSheet2MaxX, DetailSheet2MaxY and
                        // MaxItems2.
                        if (pageNo == 1)
                        {
                            sheet = excel.GetWorksheet(workbook, formatRow.DetailSheetName);
                            maxX = Convert.ToInt32(formatRow.DetailSheetMaxX);
                            maxY = Convert.ToInt32(formatRow.DetailSheetMaxY);
                            maxItems = Convert.ToInt32(formatRow.MaxItems);
                        }
                        else
                        {
                            sheet = excel.GetWorksheet(workbook, formatRow.DetailSheetName2);
                            maxX = Convert.ToInt32(formatRow.DetailSheet2MaxX);
                            maxY = Convert.ToInt32(formatRow.DetailSheet2MaxY);
                            maxItems = Convert.ToInt32(formatRow.MaxItems2);
                        }

                        // When the two detail sheet names differ, page 1 is filled on the first
                        // detail sheet itself and later pages are copies. When the names match,
                        // page 1 is also a copy, so the template sheet stays unfilled.
                        if ((formatRow.DetailSheetName == formatRow.DetailSheetName2 && pageNo == 1) || pageNo != 1)
                        {
                            #region Copy And Set Name
                            // The third argument is the last worksheet, found through
                            // GetWorksheetCount, and the copy is then taken from GetActiveSheet.
                            // It is renamed to the source name plus "_" and the page number, so
                            // "Detail" becomes "Detail_2".
                            excel.CopyWorksheet(sheet, null, excel.GetWorksheet(workbook, excel.GetWorksheetCount(workbook)));
                            newSheet = excel.GetActiveSheet(workbook);

                            string sheetName = excel.GetWorksheetName(sheet);

                            excel.SetWorksheetName(newSheet, sheetName + "_" + pageNo.ToString());
                            #endregion Copy And Set Name
                        }
                        else
                        {
                            newSheet = sheet;
                        }
                        #endregion Copy Sheet Set Sheet Value

                        // Each page gets a fresh list seeded from baseReplaceList, so header
                        // entries repeat on every page while column entries from earlier pages do
                        // not carry over. A base key equal to a column marker makes Add throw
                        // ArgumentException.
                        replaceList = new Hashtable();

                        #region Copy List
                        foreach (DictionaryEntry item in baseReplaceList)
                        {
                            replaceList.Add(item.Key, item.Value);
                        }
                        #endregion Copy List

                        #region Column
                        foreach (DataColumn column in data.Tables[0].Columns)
                        {
                            string columnFullName = "$" + column.Table.TableName + "." +
                                column.ColumnName + "$";
                            object columnValue = string.Empty;

                            if (dv2 != null)
                            {
                                // dv2[0] is the parent row, and its values fill the unsuffixed
                                // markers on every page of its children.
                                columnValue = dv2[0].Row[column.ColumnName];
                            }

                            replaceList.Add(columnFullName, columnValue);
                        }
                        #endregion Column

                        #region Item
                        // Slot i on a page shows row startIndex + i - 1 of dv1, and slots past the
                        // end get empty text. For example, with 13 children, MaxItems 10 and
                        // MaxItems2 10, page 1 shows rows 0 to 9, and the next page shows rows 10
                        // to 12 in slots 1 to 3 with slots 4 to 10 blank.
                        for (int i = 1; i <= maxItems; i++)
                        {
                            foreach (DataColumn column in data.Tables[0].Columns)
                            {
                                string columnFullName = "$" + column.Table.TableName + "." +
                                    column.ColumnName + "_" + i.ToString() + "$";
                                object columnValue = string.Empty;

                                if (dv1.Count >= i + startIndex)
                                {
                                    columnValue = dv1[i - 1 + startIndex].Row[column.ColumnName];
                                }
                                else
                                {
                                    columnValue = string.Empty;
                                }

                                replaceList.Add(columnFullName, columnValue);
                            }
                        }
                        #endregion Item

                        // All replacements for the page are applied to its sheet in one pass.
                        this.AssignLineDetailData(newSheet, maxX, maxY, replaceList);

                        pageNo++;
                        // startIndex moves on by the item count of the page just written. Once it
                        // reaches or passes the number of children, the next parent starts again
                        // at 0. A group with no children still gets one page, with every slot
                        // blank.
                        startIndex += maxItems;

                        if (dv1.Count <= startIndex)
                        {
                            startIndex = 0;
                            break;
                        }
                    }
                }
            }

            // With data present at least one page is made, so pageNo ends above 1 and
            // DetailSheetName2 is deleted, even when it is the same sheet as DetailSheetName. With
            // null data, it is deleted only when the names differ.
            if (formatRow.DetailSheetName != formatRow.DetailSheetName2 || pageNo > 1)
            {
                sheet = excel.GetWorksheet(workbook, formatRow.DetailSheetName2);
                excel.DeleteWorksheet(sheet);
            }
        }

        /// <summary>
        /// GetReplaceDataRow
        /// </summary>
        /// <param name="replaceList">replaceList</param>
        /// <param name="maxX">maxX</param>
        /// <param name="maxY">maxY</param>
        /// <param name="row">row</param>
        /// <returns>Hashtable</returns>
        protected Hashtable GetReplaceDataRow(Hashtable replaceList, int maxX, int maxY, DataRow row)
        {
            // Adds one entry per column of the row's table, keyed "$Table.Column$", with the value
            // converted to a string. DBNull becomes an empty string through Convert.ToString.
            DataTable table = row.Table;

            foreach (DataColumn column in table.Columns)
            {
                string columnFullName = "$" + table.TableName + "." +
                    column.ColumnName + "$";
                object columnValue = row[column];

                if (columnValue == null)
                {
                    columnValue = "";
                }

                columnValue = Convert.ToString(columnValue);

                // Replace Text
                replaceList.Add(columnFullName, columnValue);
            }

            return replaceList;
        }

        /// <summary>
        /// AssignLineData
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <param name="maxX">maxX</param>
        /// <param name="maxY">maxY</param>
        /// <param name="row">row</param>
        protected void AssignLineData(object sheet, int maxX, int maxY, DataRow row)
        {
            // Scans the maxX by maxY area and, in each cell, replaces every "$Table.Column$"
            // marker of the row's table with that column's value. Unlike AssignTableData, it fills
            // only the marked cells themselves, once each, and adds no rows.
            MBCMSExcel excel = new MBCMSExcel();
            DataTable table = row.Table;

            for (int i = 1; i <= maxX; i++)
            {
                for (int j = 1; j <= maxY; j++)
                {
                    object cell = excel.GetCells(sheet, j, i);

                    // Get Cell Text
                    object text = excel.GetValueFromCell(cell);
                    string strText = Convert.ToString(text);

                    foreach (DataColumn column in table.Columns)
                    {
                        // Check Have Data Field Flag In Text
                        string columnFullName = "$" + table.TableName + "." +
                            column.ColumnName + "$";

                        // The text is updated cumulatively and written back after each match, so a
                        // cell with two markers is written twice and ends up with both filled.
                        // Cells without markers are never written.
                        if (strText.IndexOf(columnFullName) != -1)
                        {
                            // This Cell Have Data Field Flag
                            object columnValue = row[column];

                            if (columnValue == null)
                            {
                                columnValue = "";
                            }

                            columnValue = Convert.ToString(columnValue);

                            // Replace Text
                            strText = strText.Replace(columnFullName, (string)columnValue);

                            // Change Text To Data In Cell
                            excel.SetValueToCell(cell, strText);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// AssignLineDetailData
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <param name="maxX">maxX</param>
        /// <param name="maxY">maxY</param>
        /// <param name="replaceList">replaceList</param>
        protected void AssignLineDetailData(object sheet, int maxX, int maxY, Hashtable replaceList)
        {
            // Works in three steps so that each cell is read once and written at most once. It
            // copies the cell texts into a DataTable with one row per sheet row (KEY holds the row
            // number, columns "1" to maxX hold the texts), applies every replaceList entry to that
            // text, and then writes back only the cells in which a key was found.
            MBCMSExcel excel = new MBCMSExcel();
            DataTable data = new DataTable();
            Hashtable cellMemberList = new Hashtable();
            Hashtable memberFieldList = new Hashtable();

            string keyField = "KEY";

            data.Columns.Add(keyField);

            for (int i = 1; i <= maxX; i++)
            {
                // Columns are named by column number counted from 1, so column "3" of the row with
                // KEY 5 holds the text of sheet row 5, column 3.
                data.Columns.Add(i.ToString());
            }

            #region Deep Copy Cell To Datatable
            for (int j = 1; j <= maxY; j++)
            {
                DataRow newRow = data.NewRow();

                newRow[keyField] = j;

                for (int i = 1; i <= maxX; i++)
                {
                    object cell = excel.GetCells(sheet, j, i);

                    // Get Cell Text
                    object text = excel.GetValueFromCell(cell);
                    string strText = Convert.ToString(text);

                    newRow[i.ToString()] = strText;

                    // Cell references are cached under their "row\tcolumn" key, so the write step
                    // can reuse them instead of asking the sheet again.
                    if (!cellMemberList.Contains(this.GetCellHash(j, i)))
                    {
                        cellMemberList.Add(this.GetCellHash(j, i), cell);
                    }
                }

                data.Rows.Add(newRow);
            }
            #endregion Deep Copy Cell To Datatable

            #region Replace Data In DataTable
            foreach (DataRow row in data.Rows)
            {
                int y = Convert.ToInt32(row[keyField]);

                for (int i = 1; i <= maxX; i++)
                {
                    string strText = (string)row[i.ToString()];

                    // Every entry is tried against the text in Hashtable enumeration order, which
                    // is unspecified; each replacement works on the text left by the previous one.
                    if (!string.IsNullOrEmpty(strText))
                    {
                        foreach (DictionaryEntry item in replaceList)
                        {
                            string strKey = Convert.ToString(item.Key);

                            if (strText.IndexOf(strKey) != -1)
                            {
                                object columnValue = Convert.ToString(item.Value);

                                // Replace Text
                                strText = strText.Replace(strKey, (string)columnValue);
                                row[i.ToString()] = strText;

                                // memberFieldList serves as a set of changed cells, and the null
                                // values stored in it are never read.
                                if (!memberFieldList.Contains(this.GetCellHash(y, i)))
                                {
                                    memberFieldList.Add(this.GetCellHash(y, i), null);
                                }
                            }
                        }
                    }
                }
            }
            #endregion Replace Data In DataTable

            #region Copy DataTable Data To Cell
            foreach (DataRow row in data.Rows)
            {
                int y = Convert.ToInt32(row[keyField]);

                for (int i = 1; i <= maxX; i++)
                {
                    // Only cells in which at least one key was found are written, so text without
                    // markers is left untouched on the sheet.
                    if (memberFieldList.Contains(this.GetCellHash(y, i)))
                    {
                        string strText = (string)row[i.ToString()];

                        object cell;

                        if (cellMemberList.Contains(this.GetCellHash(y, i)))
                        {
                            cell = cellMemberList[this.GetCellHash(y, i)];
                        }
                        else
                        {
                            // This branch fetches the cell again if it is missing from the cache,
                            // although every cell in range is cached during the copy step.
                            cell = excel.GetCells(sheet, y, i);
                        }

                        excel.SetValueToCell(cell, strText);
                    }
                }
            }
            #endregion Copy DataTable Data To Cell
        }

        /// <summary>
        /// GetCellHash
        /// </summary>
        /// <param name="m_Y">m_Y</param>
        /// <param name="m_X">m_X</param>
        /// <returns>string</returns>
        private string GetCellHash(int m_Y, int m_X)
        {
            // The key is "row\tcolumn", so row 12, column 3 gives "12\t3". The tab keeps pairs
            // such as (1, 23) and (12, 3) apart.
            return m_Y.ToString() + "\t" + m_X.ToString();
        }

        #region Custom Column Name
        /// <summary>
        /// DetailLineFormatTypeColumn
        /// </summary>
        /// <value>DetailLineFormatTypeColumn</value>
        protected virtual string DetailLineFormatTypeColumn
        {
            get
            {
                // Empty by default, which makes GetFlatData and AssignDetailDataForFlat skip the
                // format-type assignment. A subclass names the column that receives those values.
                return string.Empty;
            }
        }

        /// <summary>
        /// DetailLineColumn
        /// </summary>
        /// <value>DetailLineColumn</value>
        protected virtual string DetailLineColumn
        {
            get
            {
                // Empty by default, so GetFlatData leaves the line text without an indent prefix.
                // A subclass names the text column that receives it.
                return string.Empty;
            }
        }

        /// <summary>
        /// DetailCodeColumn
        /// </summary>
        /// <value>DetailCodeColumn</value>
        protected virtual string DetailCodeColumn
        {
            get
            {
                // This column holds each detail row's code, which is used for child filters,
                // parent lookups, spacer codes and GetParentList. The base value names no column,
                // so the tree-based methods depend on an override.
                return string.Empty;
            }
        }

        /// <summary>
        /// DetailParentCodeColumn
        /// </summary>
        /// <value>DetailParentCodeColumn</value>
        protected virtual string DetailParentCodeColumn
        {
            get
            {
                // This column holds the parent code. Rows with a null value form the root group,
                // and AssignDetailDataForFlat sets it to null on every flat row.
                return string.Empty;
            }
        }

        /// <summary>
        /// DetailHasChildColumn
        /// </summary>
        /// <value>DetailHasChildColumn</value>
        protected virtual string DetailHasChildColumn
        {
            get
            {
                // GetParentList reads this boolean column to decide which rows are parents, and
                // AssignDetailDataForFlat sets it to false on every flat row.
                return string.Empty;
            }
        }

        /// <summary>
        /// DetailSortColumn
        /// </summary>
        /// <value>DetailSortColumn</value>
        protected virtual string DetailSortColumn
        {
            get
            {
                // Every DataView sorts ascending by this column, and AssignDetailDataForFlat
                // renumbers it 1, 2, 3 and onward in flat order.
                return string.Empty;
            }
        }
        #endregion Custom Column Name

        #region SequenceCode

        /// <summary>
        /// GetNewNumber
        /// </summary>
        /// <returns>string</returns>
        public string GetNewNumber()
        {
            // Uses the adapter's own connection, no transaction, and the class's default sequence
            // code, format and rule.
            return this.GetNewNumber(this.Connection, null);
        }

        /// <summary>
        /// GetNewNumber
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <returns>string</returns>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            // Supplies SEQUENCE_CODE, SEQUENCE_FORMAT and SEQUENCE_RULE for callers that already
            // hold a connection and a transaction, such as OnBeforeAddRow.
            return this.GetNewNumber(connection, transaction,
                  SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);

        }

        /// <summary>
        /// GetNewNumber
        /// </summary>
        /// <param name="sequenceCode">sequenceCode</param>
        /// <param name="sequenceFormat">sequenceFormat</param>
        /// <param name="sequenceRule">sequenceRule</param>
        /// <returns>string</returns>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return this.GetNewNumber(this.Connection, null,
                sequenceCode, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// GetNewNumber
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="sequenceCode">sequenceCode</param>
        /// <param name="sequenceFormat">sequenceFormat</param>
        /// <param name="sequenceRule">sequenceRule</param>
        /// <returns>string</returns>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction,
            string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                // A SequenceRule is created by name on each call, and the new number comes
                // entirely from its GetNewNumber, run on the given connection and transaction.
                SequenceRule sequenceRuleAgent = (SequenceRule)CalviMex.CreateInstance("SequenceRule");

                return sequenceRuleAgent.GetNewNumber(connection, transaction, sequenceCode,
                    sequenceFormat, sequenceRule);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion SequenceCode

        #region GetData

        /// <summary>
        /// GetActiveData
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <returns>DataTable</returns>
        public DataTable GetActiveData(DataSet dataSet)
        {
            // Runs on whatever connection the adapter's commands currently hold; the overload
            // below sets the connection first.
            DataTable table = this.GetDataByActive();

            // The filter is applied only when the caller passes an SELRIVANQueryDataSet. Otherwise
            // all active rows are returned.
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;

                table = queryDataSet.FilterData(table);
            }

            return table;
        }

        /// <summary>
        /// GetActiveData
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetActiveData()
        {
            return this.GetActiveData(this.Connection, null);
        }

        /// <summary>
        /// GetActiveData
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <returns>DataTable</returns>
        public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            // Every command is pointed at the given connection before the query. A null
            // transaction leaves each command's earlier Transaction untouched, so a transaction
            // assigned by an earlier call stays attached.
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            return this.GetDataByActive();
        }

        /// <summary>
        /// GetActiveDataByCode
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="dataSet">dataSet</param>
        /// <returns>DataRow</returns>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow newRow = null;
                // The single matching row is looked up first. A SELRIVANQueryDataSet's filter is
                // then applied to that row's table, and a row is returned only if exactly one
                // remains; otherwise the result is null.
                DataRow tempRow = this.GetActiveDataByCode(row);

                if (tempRow != null)
                {
                    DataTable newTable = tempRow.Table;

                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;

                        newTable = queryDataSet.FilterData(newTable);
                    }

                    if (newTable.Rows.Count == 1)
                    {
                        newRow = newTable.Rows[0];
                    }
                }

                return newRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetActiveDataByCode
        /// </summary>
        /// <param name="row">row</param>
        /// <returns>DataRow</returns>
        public DataRow GetActiveDataByCode(DataRow row)
        {
            return this.GetActiveDataByCode(this.Connection, null, row);
        }

        /// <summary>
        /// GetActiveDataByCode
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <returns>DataRow</returns>
        public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // The cast requires CODE_FIELD to hold a string, so a DBNull code throws
            // InvalidCastException.
            string code = (string)row[CODE_FIELD];

            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            DataRow newRow = null;
            DataTable newTable = this.GetDataByActiveCode(code);

            if (newTable != null)
            {
                // Zero matches and several matches both give null.
                if (newTable.Rows.Count == 1)
                {
                    newRow = newTable.Rows[0];
                }
            }

            return newRow;
        }
        #endregion GetData

        #region Transaction Execute

        /// <summary>
        /// DataAdd
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <returns>int</returns>
        public int DataAdd(DataSet dataSet)
        {
            int result = 0;

            // Every row of every table is sent to DataAdd, whatever the table's name, and the
            // result is the sum of the counts it reports. The update and delete overloads, by
            // contrast, read only the SELRIVAN_EXP_ExportExcel table.
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    int count = this.DataAdd(row);

                    result += count;
                }
            }

            return result;
        }

        /// <summary>
        /// DataUpdate
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <returns>int</returns>
        public int DataUpdate(DataSet dataSet)
        {
            return this.DataUpdate(dataSet, false);
        }

        /// <summary>
        /// DataUpdate
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <param name="isOverride">isOverride</param>
        /// <returns>int</returns>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int result = 0;

            // Only rows of the SELRIVAN_EXP_ExportExcel table are updated. The isOverride argument
            // is passed on to each row.
            if (dataSet.Tables.Contains("SELRIVAN_EXP_ExportExcel"))
            {
                DataTable table = dataSet.Tables["SELRIVAN_EXP_ExportExcel"];

                foreach (DataRow row in table.Rows)
                {
                    int count = this.DataUpdate(row, isOverride);

                    result += count;
                }
            }

            return result;
        }

        /// <summary>
        /// DataDelete
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <returns>int</returns>
        public int DataDelete(DataSet dataSet)
        {
            return this.DataDelete(dataSet, false);
        }

        /// <summary>
        /// DataDelete
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <param name="isOverride">isOverride</param>
        /// <returns>int</returns>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            int result = 0;

            // As in DataUpdate, only the SELRIVAN_EXP_ExportExcel table is read. Other tables are
            // ignored, and an absent table gives 0.
            if (dataSet.Tables.Contains("SELRIVAN_EXP_ExportExcel"))
            {
                DataTable table = dataSet.Tables["SELRIVAN_EXP_ExportExcel"];

                foreach (DataRow row in table.Rows)
                {
                    int count = this.DataDelete(row, isOverride);

                    result += count;
                }
            }

            return result;
        }

        /// <summary>
        /// DataAdd
        /// </summary>
        /// <param name="row">row</param>
        /// <returns>int</returns>
        public int DataAdd(DataRow row)
        {
            int result = 0;

            result = DataAdd(this.Connection, null, row);

            return result;
        }

        /// <summary>
        /// DataAdd
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <returns>int</returns>
        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int result = 0;

            // The provider name is read from the ConnectionStringForUpdate configuration entry,
            // which must exist, while the command itself runs on the passed connection.
            ConnectionStringSettings settings =
                ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = settings.ProviderName;

            // MBCDBCommon receives this adapter, the provider name and the text of the adapter's
            // first command together with the row, and the count it returns is passed straight
            // back.
            result = MBCDBCommon.DataAddRow(this, connection, transaction, providerName,
                this.CommandCollection[0].CommandText, row);

            return result;
        }

        /// <summary>
        /// DataUpdate
        /// </summary>
        /// <param name="row">row</param>
        /// <returns>int</returns>
        public int DataUpdate(DataRow row)
        {
            // Every overload that omits isOverride passes false.
            return this.DataUpdate(row, false);
        }

        /// <summary>
        /// DataUpdate
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="isOverride">isOverride</param>
        /// <returns>int</returns>
        public int DataUpdate(DataRow row, bool isOverride)
        {
            return DataUpdate(this.Connection, null, row, isOverride);
        }

        /// <summary>
        /// DataUpdate
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <returns>int</returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// DataUpdate
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <param name="isOverride">isOverride</param>
        /// <returns>int</returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;

            ConnectionStringSettings settings =
                ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = settings.ProviderName;

            // Uses the same provider lookup and first-command text as DataAdd, with isOverride
            // passed to MBCDBCommon unchanged.
            result = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName,
                this.CommandCollection[0].CommandText, row, isOverride);

            return result;
        }

        /// <summary>
        /// DataDelete
        /// </summary>
        /// <param name="row">row</param>
        /// <returns>int</returns>
        public int DataDelete(DataRow row)
        {
            return this.DataDelete(row, false);
        }

        /// <summary>
        /// DataDelete
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="isOverride">isOverride</param>
        /// <returns>int</returns>
        public int DataDelete(DataRow row, bool isOverride)
        {
            return DataDelete(this.Connection, null, row, isOverride);
        }

        /// <summary>
        /// DataDelete
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <returns>int</returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// DataDelete
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <param name="isOverride">isOverride</param>
        /// <returns>int</returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;

            ConnectionStringSettings settings =
                ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = settings.ProviderName;

            // This is the delete counterpart of the update call, with the same arguments and the
            // same provider lookup.
            result = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName,
                this.CommandCollection[0].CommandText, row, isOverride);

            return result;
        }
        #endregion Transaction Execute

        #region UpdateDate Utility

        /// <summary>
        /// GetUpdateDateByCode
        /// </summary>
        /// <param name="row">row</param>
        /// <returns>DateTime</returns>
        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return this.GetUpdateDateByCode(this.Connection, null, row);
        }

        /// <summary>
        /// GetUpdateDateByCode
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <returns>DateTime</returns>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // Commands are pointed at the connection, and at the transaction when it is not null,
            // before GetUpdateDate runs.
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            DateTime updateDate = DateTime.MinValue;
            string code = string.Empty;

            // For a row with an Original version, that version's code is used, so a code edited in
            // memory still finds the stored record. A newly added row has no Original version and
            // uses its current code.
            if (row.HasVersion(DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }

            // A code for which GetUpdateDate returns no value gives DateTime.MinValue.
            updateDate = this.GetUpdateDate(code) ?? DateTime.MinValue;

            return updateDate;
        }

        /// <summary>
        /// IsLatest
        /// </summary>
        /// <param name="dataSet">dataSet</param>
        /// <returns>bool</returns>
        public bool IsLatest(DataSet dataSet)
        {
            bool result = true;
            ClassSettingDataSet dsClassSetting = new ClassSettingDataSet();

            if (dataSet.Tables.Contains("SELRIVAN_EXP_ExportExcel"))
            {
                DataTable table = dataSet.Tables["SELRIVAN_EXP_ExportExcel"];

                // Stops at the first row that is out of date. The result reflects only the
                // SELRIVAN_EXP_ExportExcel table, and true is returned when that table is absent or
                // empty.
                foreach (DataRow row in table.Rows)
                {
                    result = this.IsLatest(row);

                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// IsLatest
        /// </summary>
        /// <param name="row">row</param>
        /// <returns>bool</returns>
        public bool IsLatest(DataRow row)
        {
            return this.IsLatest(this.Connection, null, row);
        }

        /// <summary>
        /// IsLatest
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="transaction">transaction</param>
        /// <param name="row">row</param>
        /// <returns>bool</returns>
        public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            bool result = true;

            #region This Table Have UpdateDate Column
            // The check applies only when the row's table has an UpdateDate column and a primary
            // key; otherwise the row counts as current.
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    object col = GetUpdateDateByCode(connection, transaction, row);

                    // The row counts as current only when the stored update date equals the row's
                    // own value: the Original UpdateDate for a loaded row, or the current one for
                    // a new row. A stored value one second later gives false, and a record no
                    // longer found gives DateTime.MinValue and so false. A DBNull UpdateDate skips
                    // the check and returns true.
                    if (((col != null && row.HasVersion(DataRowVersion.Original) &&
                        row["UpdateDate", DataRowVersion.Original] != DBNull.Value) ||
                        (!row.HasVersion(DataRowVersion.Original) && row["UpdateDate"] != DBNull.Value)))
                    {
                        result = false;

                        DateTime oDate = (DateTime)col;
                        DateTime nDate = (row.HasVersion(DataRowVersion.Original)) ?
                            (DateTime)row["UpdateDate", DataRowVersion.Original] :
                            (DateTime)row["UpdateDate"];

                        if (oDate == nDate)
                        {
                            result = true;
                        }
                    }
                }
            }
            #endregion This Table Have UpdateDate Column

            return result;
        }
        #endregion UpdateDate Utility

        #region BusinessRule Event

        /// <summary>
        /// OnBeforeAddRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            // Only a DBNull code is replaced, so a code already set by the caller, such as newCode
            // from ImportTemplateFile, is kept. The number is drawn on the event's connection and
            // transaction.
            if (e.Row[CODE_FIELD] == DBNull.Value) e.Row[CODE_FIELD] = this.GetNewNumber(e.Connection, e.Transaction);
        }

        /// <summary>
        /// OnAfterAddRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        /// <summary>
        /// OnBeforeUpdateRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        /// <summary>
        /// OnAfterUpdateRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        /// <summary>
        /// OnBeforeDeleteRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        /// <summary>
        /// OnAfterDeleteRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }
        #endregion BusinessRule Event
    }
}
