/*
 * Stores Excel export templates as binary attachments in a database table and lets a user edit one
 * in the desktop's associated application. It also provides the record operations this table's
 * business rule exposes. EditTemplateFile writes the stored bytes to a temporary .xls through
 * SaveTemplateFile and opens it. When the launched process exits, it raises OnEndEditing with the
 * code and temp path, and a caller can then send the edited file back with UploadTemplateFile,
 * which saves the bytes and marks the matching ExportExcel record usable. The remaining members
 * bind the adapter's commands to a given connection and transaction, query active rows, add,
 * update or delete rows through MBCDBCommon, and use UpdateDate to check whether a row is still
 * current.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data.Common;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportTemplateDataSetTableAdapters;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP
{
    /// <summary>
    /// Extends the typed table adapter for the template table, so GetDataByActiveCode,
    /// GetDataByActive, GetUpdateDate, Update, Connection and CommandCollection, which are used
    /// here but not declared here, come from that base.
    /// </summary>
    public class ExportTemplateRule : SELRIVAN_EXP_ExportTemplateTableAdapter, IBusinessRule
    {
        /// <summary>
        /// Default sequence code, format and rule that the shorter GetNewNumber overloads pass to
        /// SequenceRule.
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_EXP_ExportExcel";
        public const string SEQUENCE_FORMAT = "EXSTEMP_{1:NUMBERREPLACE}\t0000";
        public const string SEQUENCE_RULE = "";
        /// <summary>
        /// Column that holds a record's code; GetActiveDataByCode and GetUpdateDateByCode read the
        /// code from this column of the row they are given.
        /// </summary>
        public const string CODE_FIELD = "ExportExcelCode";
        /// <summary>
        /// Table that the DataSet overloads of DataUpdate, DataDelete and IsLatest look for; a
        /// DataSet without it gives 0 or true.
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_EXP_ExportTemplate";

        /// <summary>
        /// Signature for OnEndEditing: code is the template code that was edited and fileName is
        /// the temporary file the editor worked on.
        /// </summary>
        public delegate void TemplateEndEditingEventHandler(object sender, string code, string fileName);
        /// <summary>
        /// Raised from process_Exited when a watched editing process ends; because no
        /// SynchronizingObject is set, Process.Exited, and so every handler, runs on a thread-pool
        /// thread.
        /// </summary>
        public event TemplateEndEditingEventHandler OnEndEditing;

        /// <summary>
        /// Code and temp file of the latest edit that found a process. Only one pair is kept, so a
        /// later EditTemplateFile call replaces it, and process_Exited reports whatever pair is
        /// held when any watched process exits.
        /// </summary>
        private string _Code;
        private string _TempFileName;

        #region 编辑模板文件
        /// <summary>
        /// Returns the temporary path even when no process is found; in that case the fields keep
        /// their earlier values and no OnEndEditing is raised for this edit.
        /// </summary>
        public string EditTemplateFile(string code)
        {
            // GetRandomFileName already yields a name with an extension, e.g. abcdefgh.xyz, so the
            // temp file becomes abcdefgh.xyz.xls in the temp directory.
            try
            { 
                //构造一个临时模板文件
                string tempFileName = Path.GetTempPath() + Path.GetFileName(Path.GetRandomFileName()) + ".xls";

                //将模板保存到临时文件中
                SaveTemplateFile(code, tempFileName);

                //创建一个进程对象
                ProcessStartInfo info = new ProcessStartInfo(tempFileName);
                // Under Mono on Linux, shell execute of a document fails ("Access denied"): the desktop's xdg-open opens it.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // The Process object then belongs to xdg-open itself, so the Exited handler
                    // attached below is tied to that process.
                    info = new ProcessStartInfo("xdg-open", "\"" + tempFileName + "\"");
                }
                //使用关联的应用程序打开临时模板文件
                Process process = Process.Start(info);                               
                // Process.Start returns null when the shell passes the document to an application
                // instance that is already running, so the editor is looked up by window title
                // instead.
                if (process == null)
                {
                    //用户可能选择已打开文档的方式打开模板文件，造成process为空
                    string editFileNameWithoutExtension = Path.GetFileNameWithoutExtension(tempFileName);

                    // The title is matched against the temp name with only its final .xls removed,
                    // e.g. abcdefgh.xyz. The first process whose main window title contains it is
                    // taken, and if none matches, process stays null.
                    Process[] runningProcess = Process.GetProcesses();
                    for (int i = 0; i < runningProcess.Length; i++)
                    {
                        Process p = runningProcess[i];
                        if (p.MainWindowTitle.Contains(editFileNameWithoutExtension))
                        {
                            process = p;
                            break;
                        }
                    }
                }
                // Exited is raised only when EnableRaisingEvents is true, so that is set before
                // the handler is attached.
                if (process != null)
                {
                    //开启订阅特性
                    process.EnableRaisingEvents = true;
                    //订阅process退出事件
                    process.Exited+=new EventHandler(process_Exited);
                    // Stored for process_Exited, whose arguments don't say which template and file
                    // belong to the exit.
                    _Code = code;
                    _TempFileName = tempFileName;
                }

                return tempFileName;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        private void process_Exited(object sender, EventArgs e)
        {
            // Nothing is raised when no handler is subscribed.
            if (OnEndEditing!=null)
            {
                OnEndEditing(this, _Code, _TempFileName);
            }
        }
        #endregion

        #region 保存模板文件同文件
        /// <summary>
        /// Writes the active template stored for code to fileName. If the factory gives no
        /// ExportTemplateDataSet or no active row exists for code, no file is written and no error
        /// is raised.
        /// </summary>
        public void SaveTemplateFile(string code, string fileName)
        {
            try
            {
                ExportTemplateDataSet templateDataSet = (ExportTemplateDataSet)CalviMex.CreateInstance("ExportTemplateDataSet");
                if (templateDataSet != null)
                {
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable templateDataTable = this.GetDataByActiveCode(code);
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow templateRow = null;
                    // If several active rows share the code, the first one returned is used.
                    if (templateDataTable.Count > 0)
                    {
                        templateRow=templateDataTable[0];
                    }

                    if (templateRow != null)
                    {
                        SaveTemplateFile(templateRow, fileName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes row.Attachment byte for byte, with no length prefix, creating fileName or
        /// truncating it if it already exists; a null row writes nothing.
        /// </summary>
        public void SaveTemplateFile(ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow row, string fileName)
        {
            try
            {
                if (row != null)
                {
                    FileStream file = new FileStream(fileName, FileMode.Create);
                    BinaryWriter writer = new BinaryWriter(file);
                    writer.Write(row.Attachment);
                    // Closing the writer also closes the FileStream under it, so the bytes are
                    // flushed and the file is released before an editor opens it.
                    writer.Close();
                }
            }
            catch (System.Exception e)
            {

                throw e;
            }
        }
        #endregion

        #region 上传模板
        /// <summary>
        /// Stores the bytes of fileName as the template for code, then records the file's name on
        /// the matching ExportExcel row. That ExportExcel row must exist; without it the file is
        /// never read and nothing changes.
        /// </summary>
        public void UploadTemplateFile(string code, string fileName)
        {
            try
            {
                // Obtained from the CalviMex factory; a null instance makes the whole call do
                // nothing.
                ExportExcelRule excelRule = (ExportExcelRule)CalviMex.CreateInstance("ExportExcelRule");
                if (excelRule != null)
                {
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable excelDataTable = excelRule.GetDataByActiveCode(code);
                    ExportExcelDataSet.SELRIVAN_EXP_ExportExcelRow excelRow = null;
                    if (excelDataTable.Count > 0)
                    {
                        excelRow = excelDataTable[0];
                    }
                    // The template row may be absent, in which case one is created further down.
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable templateDataTable=this.GetDataByActiveCode(code);
                    ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow templateRow=null;
                    if (templateDataTable.Count>0)
                    {
                        templateRow=templateDataTable[0];
                    }
                    if (excelRow!=null)
                    {
                        FileStream file=new FileStream(fileName, FileMode.Open);
                        BinaryReader reader=new BinaryReader(file);
                        byte[] buffer = null;
                        // The reader and the stream are closed in finally, so the file is released
                        // even if reading fails; that exception still reaches the outer catch.
                        try
                        {
                            // The buffer is sized from the stream length and filled by one Read
                            // call, e.g. a 24576-byte file gives a 24576-byte buffer.
                            buffer = new byte[file.Length];
                            reader.Read(buffer, 0, (int)file.Length);
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                reader.Close();
                            }
                            if (file != null)
                            {
                                file.Close();
                            }
                        }
                        if (buffer != null)
                        {
                            // An existing template row gets the new bytes and the update stamp
                            // fields. Without one, a new row carrying code and the bytes gets the
                            // add stamp fields and is added to the table, so Update inserts it.
                            if (templateRow != null)
                            {
                                templateRow.Attachment=buffer;
                                templateRow = (ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow)MBCDBCommon.SetCommonFieldDataForUpdate(templateRow);
                                // Assigning ItemArray sets every column again through the row's
                                // edit path, which leaves the row Modified for Update to write.
                                templateRow.ItemArray = templateRow.ItemArray;
                            }
                            else
                            {
                                templateRow = templateDataTable.NewSELRIVAN_EXP_ExportTemplateRow();
                                templateRow.ExportExcelCode = code;
                                templateRow.Attachment = buffer;
                                templateRow=(ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateRow)MBCDBCommon.SetCommonFieldDataForAdd(templateRow);
                                templateDataTable.Rows.Add(templateRow);
                            }
                            // The template is saved first; only after that does the ExportExcel
                            // row receive the file name and the usable flag.
                            this.Update(templateRow);

                            // Only the name part is stored, e.g. /tmp/report.xls gives report.xls.
                            string fileBaseName=System.IO.Path.GetFileName(fileName);
                            excelRow.TemplateFileName=fileBaseName;
                            excelRow.IsUsable = true;
                            // Same ItemArray reassignment as for the template row, so the
                            // ExportExcel row is written as Modified.
                            excelRow.ItemArray=excelRow.ItemArray;
                            excelRule.Update(excelRow);

                        }
                    }
                }
            }
            catch (System.Exception e)
            {

                throw e;
            }
        }
        #endregion        

        #region 取得新号码

        /// <summary>
        /// 取得新号码
        /// </summary>
        public string GetNewNumber()
        {
            // The shorter overloads fall back to the adapter's own Connection, no transaction and
            // the class's sequence constants, and all of them end in the five-argument overload.
            return GetNewNumber(Connection, null);
        }
        /// <summary>
        /// 取得新号码
        /// </summary>
        public string GetNewNumber(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction)
        {
            return GetNewNumber(connection, transaction, SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);
        }
        /// <summary>
        /// 取得新号码
        /// </summary>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);
        }
        /// <summary>
        /// 取得新号码
        /// </summary>
        public string GetNewNumber(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                // A SequenceRule from the factory generates the number on the given connection and
                // transaction.
                SequenceRule sequenceRule1 = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
                return sequenceRule1.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        #endregion


        #region 用数据连接取得活动的行数据

        /// <summary>
        /// 取得活动数据
        /// </summary>
        public System.Data.DataTable GetActiveData(System.Data.DataSet dataSet)
        {
            // Active rows are loaded first and filtered only when dataSet is a
            // SELRIVANQueryDataSet, so a plain or null DataSet gets every active row.
            System.Data.DataTable table = this.GetDataByActive();

            //查询数据集
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                table = queryDataSet.FilterData(table);
            }
            return table;
        }

        /// <summary>
        /// 取得活动数据
        /// </summary>
        public System.Data.DataTable GetActiveData()
        {
            return GetActiveData(Connection, null);
        }
        /// <summary>
        /// 取得活动数据
        /// </summary>
        public System.Data.DataTable GetActiveData(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction)
        {
            // Every command in CommandCollection is pointed at connection. A transaction is
            // assigned only when one is given, so passing null leaves whatever transaction the
            // commands already hold from an earlier call.
            foreach (System.Data.Common.DbCommand command in this.CommandCollection)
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
        /// 通过行取得活动的行
        /// </summary>
        public System.Data.DataRow GetActiveDataByCode(System.Data.DataRow row, System.Data.DataSet dataSet)
        {
            try
            {
                System.Data.DataRow activeRow = null;
                System.Data.DataRow codeRow = GetActiveDataByCode(row);
                if (codeRow != null)
                {
                    System.Data.DataTable activeTable = codeRow.Table;
                    //查询数据集
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                        activeTable = queryDataSet.FilterData(activeTable);
                    }

                    // A row is returned only when exactly one remains after filtering, e.g. a
                    // filter that drops the single match, or a filter that keeps two rows, gives
                    // null.
                    if (activeTable.Rows.Count == 1)
                    {
                        activeRow = activeTable.Rows[0];
                    }
                }

                return activeRow;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 通过行取得活动的行
        /// </summary>
        public System.Data.DataRow GetActiveDataByCode(System.Data.DataRow row)
        {
            return GetActiveDataByCode(Connection, null, row);
        }
        /// <summary>
        /// 通过行取得活动的行
        /// </summary>
        public System.Data.DataRow GetActiveDataByCode(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            // The row must hold a string in the code column; DBNull there fails the cast with
            // InvalidCastException.
            string code = (string)row[CODE_FIELD];
            // Same command binding as in GetActiveData.
            foreach (System.Data.Common.DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }
            System.Data.DataRow dataRow = null;
            System.Data.DataTable dataTable = this.GetDataByActiveCode(code);
            if (dataTable != null)
            {
                // Exactly one active row for the code is required; zero rows or duplicates give
                // null.
                if (dataTable.Rows.Count == 1)
                {
                    dataRow = dataTable.Rows[0];
                }
            }
            return dataRow;
        }
        #endregion

        #region 添加行

        /// <summary>
        /// 添加行
        /// </summary>
        public int DataAdd(System.Data.DataSet dataSet)
        {
            int result = 0;

            // Every row of every table in dataSet goes to DataAdd, while the update and delete
            // overloads look only at the table named TABLE_NAME. The per-row results are summed.
            foreach (System.Data.DataTable table in dataSet.Tables)
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    int currentResult = DataAdd(row);
                    result += currentResult;
                }
            }
            return result;
        }

        /// <summary>
        /// 更新行
        /// </summary>
        public int DataUpdate(System.Data.DataSet dataSet)
        {
            return DataUpdate(dataSet, false);
        }
        /// <summary>
        /// 更新行
        /// </summary>
        public int DataUpdate(System.Data.DataSet dataSet, bool isOverride)
        {
            int result = 0;
            // A DataSet without that table gives 0; per-row results are summed, so two rows that
            // each report 1 give 2.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                System.Data.DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (System.Data.DataRow row in table.Rows)
                {
                    int currentResult = DataUpdate(row, isOverride);
                    result += currentResult;
                }
            }
            return result;
        }


        /// <summary>
        /// 删除行
        /// </summary>
        public int DataDelete(System.Data.DataSet dataSet)
        {
            return DataDelete(dataSet, false);
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public int DataDelete(System.Data.DataSet dataSet, bool isOverride)
        {
            int result = 0;
            // Same table lookup and summing as in DataUpdate, with isOverride passed to each row.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                System.Data.DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (System.Data.DataRow row in table.Rows)
                {
                    int currentResult = DataDelete(row, isOverride);
                    result += currentResult;
                }
            }
            return result;
        }

        /// <summary>
        /// 添加行
        /// </summary>
        public int DataAdd(System.Data.DataRow row)
        {
            int result = 0;
            result = DataAdd(Connection, null, row);

            return result;
        }

        /// <summary>
        /// 添加行
        /// </summary>
        public int DataAdd(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            int result = 0;
            // The provider name comes from the ConnectionStringForUpdate entry of the
            // configuration. If that entry is missing, connectionStringSettings is null and
            // reading ProviderName throws NullReferenceException.
            System.Configuration.ConnectionStringSettings connectionStringSettings = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;
            result = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row);
            return result;
        }

        /// <summary>
        /// 更新行
        /// </summary>
        public int DataUpdate(System.Data.DataRow row)
        {
            return DataUpdate(row, false);
        }

        /// <summary>
        /// 更新行
        /// </summary>
        public int DataUpdate(System.Data.DataRow row, bool isOverride)
        {
            return DataUpdate(Connection, null, row, isOverride);
        }

        /// <summary>
        /// 更新行
        /// </summary>
        public int DataUpdate(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            return DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// 更新行
        /// </summary>
        public int DataUpdate(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row, bool isOverride)
        {
            int result = 0;
            System.Configuration.ConnectionStringSettings connectionStringSettings = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;
            // isOverride is passed through unchanged; the overloads without it pass false.
            result = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);
            return result;
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public int DataDelete(System.Data.DataRow row)
        {
            return DataDelete(row, false);
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public int DataDelete(System.Data.DataRow row, bool isOverride)
        {
            return DataDelete(Connection, null, row, isOverride);
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public int DataDelete(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            return DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public int DataDelete(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row, bool isOverride)
        {
            int result = 0;
            // Same configuration entry as DataAdd and DataUpdate, with the same failure when it is
            // missing.
            System.Configuration.ConnectionStringSettings connectionStringSettings = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;
            result = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);
            return result;
        }

        #endregion

        #region 更新时间
        /// <summary>
        /// 取得更新时间
        /// </summary>
        public System.DateTime GetUpdateDateByCode(System.Data.DataRow row)
        {
            return GetUpdateDateByCode(Connection, null, row);
        }
        /// <summary>
        /// 取得更新时间
        /// </summary>
        public System.DateTime GetUpdateDateByCode(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            foreach (System.Data.Common.DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }
            DateTime updateDate = DateTime.MinValue;
            string code = string.Empty;
            // A row that has an Original version is looked up by its original code, so a row whose
            // code was edited, or a deleted row whose current values can't be read, still finds
            // its stored record. An added row uses its current code.
            if (row.HasVersion(System.Data.DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, System.Data.DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }
            // A code for which the query returns no date gives DateTime.MinValue.
            updateDate = this.GetUpdateDate(code) ?? DateTime.MinValue;

            return updateDate;
        }
        #endregion

        #region 是否最新的
        /// <summary>
        /// 是否最新的
        /// </summary>
        public bool IsLatest(System.Data.DataSet dataSet)
        {
            // Starts true, so a DataSet without the table, or with no rows, counts as latest; the
            // loop stops at the first row that is not.
            bool result = true;
            ClassSettingDataSet aPBDataSet = new ClassSettingDataSet();
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                System.Data.DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (System.Data.DataRow row in table.Rows)
                {
                    result = IsLatest(row);
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 是否最新的
        /// </summary>
        public bool IsLatest(System.Data.DataRow row)
        {
            return IsLatest(Connection, null, row);
        }
        /// <summary>
        /// 是否最新的
        /// </summary>
        public bool IsLatest(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            foreach (System.Data.Common.DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }
            bool result = true;
            // A row without an UpdateDate column, or whose table has no primary key, is treated as
            // latest.
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    // The stored date is DateTime.MinValue when the database has none. The check
                    // is skipped, leaving true, when the row has an Original version whose
                    // UpdateDate is DBNull, or when it has no Original version and its current
                    // UpdateDate is DBNull. Otherwise the stored date is compared with the row's
                    // original UpdateDate, or with its current one when there is no original.
                    object currentUpdateDate = GetUpdateDateByCode(connection, transaction, row);
                    //原值当前值都为空，则不存在冲突
                    if (!((currentUpdateDate == null || !row.HasVersion(System.Data.DataRowVersion.Original) || row["UpdateDate", System.Data.DataRowVersion.Original] == System.DBNull.Value)
                        && (row.HasVersion(System.Data.DataRowVersion.Original) || row["UpdateDate"] == System.DBNull.Value)))
                    {
                        result = false;
                        DateTime cUpdateDate = (DateTime)currentUpdateDate;
                        // The cast needs a non-null value, which the condition above ensures
                        // before this point is reached.
                        DateTime oUpdateDate = row.HasVersion(System.Data.DataRowVersion.Original) ? (DateTime)row["UpdateDate", System.Data.DataRowVersion.Original] : (DateTime)row["UpdateDate"];
                        // Example: a row loaded with UpdateDate 10:00 while the database now holds
                        // 10:05 gives false, and 10:00 on both sides gives true. An added row with
                        // a date but no stored record compares against DateTime.MinValue and gives
                        // false.
                        if (cUpdateDate == oUpdateDate)
                        {
                            result = true;
                        }
                    }

                }
            }
            return result;
        }
        #endregion

        #region 可扩展的方法
        /// <summary>
        /// 添加前发生
        /// </summary>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        /// <summary>
        /// 添加后发生
        /// </summary>
        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }


        /// <summary>
        /// 更新前发生
        /// </summary>
        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        /// <summary>
        /// 更新后发生
        /// </summary>
        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }


        /// <summary>
        /// 删除前发生
        /// </summary>
        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        /// <summary>
        /// 删除后发生
        /// </summary>
        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }
        #endregion

    }
}
