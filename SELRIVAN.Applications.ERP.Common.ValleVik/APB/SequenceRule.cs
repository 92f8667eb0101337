/*
 * Issues running document numbers kept as one counter row per sequence code, and passes add,
 * update, delete and freshness checks for that table through the MBCDBCommon row helpers.
 * GetNewNumber reads or creates the row for a code and resets its counter when a yearly or monthly
 * rule sees a new period. It then increments the counter, writes it back and expands the row's
 * tab-separated format into the returned text. The read methods that take a connection and
 * transaction first point every command in CommandCollection at them. The add, update and delete
 * methods hand the connection and transaction to MBCDBCommon instead. Overloads without these
 * parameters use the adapter's own Connection and no transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;

using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex.Events;


namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB
{
    /// <summary>
    /// The queries called on this (GetDataByActive, GetDataByActiveCode, GetNow, GetUpdateDate,
    /// Update) and CommandCollection come from the inherited table adapter.
    /// </summary>
    public class SequenceRule : SequenceDataSetTableAdapters.SELRIVAN_APB_SequenceTableAdapter, IBusinessRule
    {
        #region *** Constants ***
        /// <summary>
        /// The rule names are matched against the upper-cased SequenceRule column; only YEARLY and
        /// MONTHLY trigger a reset, so DEFAULT and any other value let the counter run on.
        /// </summary>
        public const string DEFAULT_RULE = "DEFAULT";
        public const string YEARLY_RULE = "YEARLY";
        public const string MONTHLY_RULE = "MONTHLY";
        /// <summary>
        /// Placeholders in a format template have the shape {i:NUMBERREPLACE} or {i:DATEREPLACE},
        /// where i is the index of a tab-separated part holding the format string.
        /// </summary>
        public const string NUMBERREPLACE_FIELD = "NUMBERREPLACE";
        public const string DATEREPLACE_FIELD = "DATEREPLACE";
        public const string APPLICATION_CODE = "APB";
        public const string SEQUENCERULE_CLASS_FIELD = "SELRIVAN_APB_Sequence";
        public const string SEQUENCERULE_CLASS2_FIELD = "SequenceRule";
        public const string DATEFORMAT_CLASS_FIELD = "SELRIVAN_APB_Sequence";
        public const string DATEFORMAT_CLASS2_FIELD = "DateFormat";
        public const string MYSEQUENCE_CODE = "SELRIVAN_APB_Sequence";
        /// <summary>
        /// InitFirstData replaces this token inside stored formats.
        /// </summary>
        public const string COMPANYSHORTNAME_REPLACE = "#COMPANYSHORTNAME#";
        /// <summary>
        /// Column read from a caller's row to find the matching stored record.
        /// </summary>
        public const string CODE_FIELD = "SequenceCode";
        /// <summary>
        /// Bulk update, delete and IsLatest only touch the DataSet table with this name.
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_APB_Sequence";
        #endregion

        #region *** Methods ***
        /// <summary>
        /// Rewrites every active row whose format contains the company token, saving each changed
        /// row separately through Update. A null or empty short name turns into an empty string, so
        /// the token is simply removed. Rows with a null format or without the token are left
        /// alone.
        /// </summary>
        public void InitFirstData(string shortName)
        {
            try
            {
                if (string.IsNullOrEmpty(shortName))
                    shortName = string.Empty;

                SequenceDataSet.SELRIVAN_APB_SequenceDataTable table = (SequenceDataSet.SELRIVAN_APB_SequenceDataTable)GetActiveData();
                foreach (SequenceDataSet.SELRIVAN_APB_SequenceRow row in table.Rows)
                {
                    if (!row.IsSequenceFormatNull())
                    {
                        if (row.SequenceFormat.IndexOf(COMPANYSHORTNAME_REPLACE) != -1)
                        {
                            row.SequenceFormat = row.SequenceFormat.Replace(COMPANYSHORTNAME_REPLACE, shortName);
                            row.ItemArray = row.ItemArray;
                            this.Update(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the default sequence code on the adapter's own connection, with no format or rule
        /// for a newly created row.
        /// </summary>
        public string GetNewNumber()
        {
            return GetNewNumber(MYSEQUENCE_CODE);
        }

        /// <summary>
        /// The commands are redirected here and again inside the full overload; a newly created row
        /// gets a null format and rule, so its numbers come back as plain digits.
        /// </summary>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            foreach (DbCommand dbCommand in this.CommandCollection)
            {
                dbCommand.Connection = connection;
                if (transaction != null)
                    dbCommand.Transaction = transaction;
            }

            return GetNewNumber(connection, transaction, MYSEQUENCE_CODE, null, null);
        }

        /// <summary>
        /// Format and rule only matter when the code has no row yet; an existing row keeps its
        /// stored values.
        /// </summary>
        public string GetNewNumber(string code)
        {
            return GetNewNumber(code, null);
        }

        public string GetNewNumber(string code, string sequenceFormat)
        {
            return GetNewNumber(code, sequenceFormat, null);
        }

        public string GetNewNumber(string code, string sequenceFormat, string sequenceRule)
        {
            return GetNewNumber(this.Connection, null, code, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// Core numbering routine; all the other GetNewNumber overloads end here. The lock only
        /// serialises calls made on this same instance. The read, increment and write-back happen
        /// inside it, so two callers sharing the instance cannot get the same number.
        /// </summary>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction, string code, string sequenceFormat, string sequenceRule)
        {
            string returnValues = "";
            lock (this)
            {
                try
                {
                    // A null transaction leaves whatever transaction the commands already carried,
                    // so an earlier call's transaction stays attached.
                    foreach (DbCommand dbCommand in this.CommandCollection)
                    {
                        dbCommand.Connection = connection;
                        if (transaction != null)
                            dbCommand.Transaction = transaction;
                    }

                    long newSequence = 0;
                    // When several active rows share the code, only the first is used.
                    SequenceDataSet.SELRIVAN_APB_SequenceDataTable dataTable = this.GetDataByActiveCode(code);
                    SequenceDataSet.SELRIVAN_APB_SequenceRow dataRow = null;
                    if (dataTable.Count > 0)
                    {
                        dataRow = dataTable[0];
                    }
                    // The database clock is preferred; a DBNull result or any exception from
                    // GetNow falls back to the local clock.
                    DateTime now = DateTime.Now;
                    try
                    {
                        object obj = this.GetNow();
                        now = obj != DBNull.Value ? (DateTime)obj : DateTime.Now;
                    }
                    catch { }

                    // An unknown code gets a new row with counter 0, issue date now and the given
                    // format and rule, inserted before the increment, so its first number is 1.
                    if (dataRow == null)
                    {
                        dataRow = dataTable.NewSELRIVAN_APB_SequenceRow();
                        dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetDBValue(dataRow, dataTable.SequenceCodeColumn, code);
                        dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetDBValue(dataRow, dataTable.SequenceColumn, 0);
                        dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetDBValue(dataRow, dataTable.LastIssueDateColumn, now);
                        dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetDBValue(dataRow, dataTable.SequenceFormatColumn, sequenceFormat);
                        dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetDBValue(dataRow, dataTable.SequenceRuleColumn, sequenceRule);
                        dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForAdd(dataRow);
                        dataTable.Rows.Add(dataRow);
                        this.DataAdd(connection, transaction, dataRow);
                    }
                    // A reset needs both a rule and a previous issue date; if either is null the
                    // counter just continues.
                    if (dataRow[dataTable.SequenceRuleColumn] != DBNull.Value)
                    {
                        if (dataRow[dataTable.LastIssueDateColumn] != DBNull.Value)
                        {
                            DateTime lastIssueDate = Convert.ToDateTime(dataRow[dataTable.LastIssueDateColumn]);

                            // Upper-casing makes the rule match case-insensitive. Example: on a
                            // MONTHLY row last issued in December, a call in January of the next
                            // year sets the counter to 0, so this call returns 1. The same month
                            // one year later also resets, because the year is compared too.
                            switch (dataRow[dataTable.SequenceRuleColumn].ToString().ToUpper())
                            {
                                case YEARLY_RULE:
                                    if (lastIssueDate.Year != now.Year)
                                        dataRow[dataTable.SequenceColumn] = 0;
                                    break;
                                case MONTHLY_RULE:
                                    if (lastIssueDate.Year != now.Year || lastIssueDate.Month != now.Month)
                                        dataRow[dataTable.SequenceColumn] = 0;
                                    break;
                            }
                        }
                    }
                    // A null counter counts as 0, so the next number is 1.
                    if (dataRow[dataTable.SequenceColumn] != DBNull.Value)
                    {
                        newSequence = Convert.ToInt64(dataRow[dataTable.SequenceColumn]);
                    }
                    newSequence++;

                    // The new counter and issue date are written before formatting, so a failure
                    // while formatting still leaves the number consumed once the update above has
                    // run.
                    dataRow[dataTable.SequenceColumn] = newSequence;
                    dataRow[dataTable.LastIssueDateColumn] = now;
                    dataTable.Rows[0].ItemArray = dataRow.ItemArray;
                    dataRow = (SequenceDataSet.SELRIVAN_APB_SequenceRow)SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForUpdate(dataRow);
                    // Persists the counter through the shared update helper on the caller's
                    // connection and transaction, after stamping the common update fields.
                    this.DataUpdate(connection, transaction, dataRow);

                    // The format is split on tabs: part 0 is the template and each later part i is
                    // a .NET format string. It is applied to the number for {i:NUMBERREPLACE} and
                    // to the issue time for {i:DATEREPLACE}. Example:
                    // "DOC-{1:NUMBERREPLACE}\t00000" with counter 42 gives "DOC-00042".
                    if (dataRow[dataTable.SequenceFormatColumn] != null && dataRow[dataTable.SequenceFormatColumn] != DBNull.Value)
                    {
                        string formatString = System.Convert.ToString(dataRow[dataTable.SequenceFormatColumn]);
                        string[] tmpList = formatString.Split("\t".ToCharArray());
                        if (tmpList.Length <= 0)
                        {
                            returnValues = newSequence.ToString();
                        }
                        else
                        {
                            // A format with no tab yields just the template, returned unchanged
                            // without the number.
                            returnValues = tmpList[0];
                            // Both placeholder kinds are tried with every part; a kind absent from
                            // the template simply finds nothing to replace.
                            for (int i = 1; i <= tmpList.Length - 1; i++)
                            {
                                string replaceValue = "{" + i + ":" + NUMBERREPLACE_FIELD + "}";
                                string newValue = newSequence.ToString(tmpList[i]);
                                returnValues = returnValues.Replace(replaceValue, newValue);
                                replaceValue = "{" + i + ":" + DATEREPLACE_FIELD + "}";
                                newValue = now.ToString(tmpList[i]);
                                returnValues = returnValues.Replace(replaceValue, newValue);
                            }
                        }
                    }
                    else
                    {
                        // With no stored format the plain counter is returned, e.g. 42 gives "42".
                        returnValues = newSequence.ToString();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return returnValues;
        }
        #endregion

        #region *** BusinessRule Functions ***
        /// <summary>
        /// Runs the active-rows query on whatever connection the commands currently hold. The
        /// DataSet only matters when it is a SELRIVANQueryDataSet, whose FilterData narrows the
        /// result; any other DataSet is ignored.
        /// </summary>
        public DataTable GetActiveData(DataSet dataSet)
        {
            DataTable dataRows = GetDataByActive();
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet selrivanQueryDataSet = (SELRIVANQueryDataSet)dataSet;
                dataRows = selrivanQueryDataSet.FilterData(dataRows);
            }
            return dataRows;
        }

        /// <summary>
        /// Uses the adapter's own connection with no transaction.
        /// </summary>
        public DataTable GetActiveData()
        {
            return GetActiveData(this.Connection, null);
        }

        public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            foreach (DbCommand dbCommand in this.CommandCollection)
            {
                dbCommand.Connection = connection;
                if (transaction != null)
                    dbCommand.Transaction = transaction;
            }

            return GetDataByActive();
        }

        /// <summary>
        /// Returns a row only when exactly one remains after the optional filter; no match, or
        /// several, gives null.
        /// </summary>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow returnValues = null;
                DataRow dataRow = this.GetActiveDataByCode(row);
                if (dataRow != null)
                {
                    DataTable dataTable = dataRow.Table;
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet selrivanQueryDataSet = (SELRIVANQueryDataSet)dataSet;
                        dataTable = selrivanQueryDataSet.FilterData(dataTable);
                    }
                    if (dataTable.Rows.Count == 1)
                    {
                        returnValues = dataTable.Rows[0];
                    }
                }
                return returnValues;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataRow GetActiveDataByCode(DataRow row)
        {
            return GetActiveDataByCode(this.Connection, null, row);
        }

        /// <summary>
        /// The code is cast straight to string, so a DBNull code throws InvalidCastException. The
        /// result is null unless exactly one active row has that code.
        /// </summary>
        public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            string code = (string)row[CODE_FIELD];

            foreach (DbCommand dbCommand in this.CommandCollection)
            {
                dbCommand.Connection = connection;
                if (transaction != null)
                    dbCommand.Transaction = transaction;
            }

            DataRow returnValues = null;
            DataTable dataTable = this.GetDataByActiveCode(code);
            if (dataTable != null)
            {
                if (dataTable.Rows.Count == 1)
                {
                    returnValues = dataTable.Rows[0];
                }
            }
            return returnValues;
        }

        /// <summary>
        /// Unlike bulk update and delete, this walks every table in the DataSet, not just
        /// TABLE_NAME, and sums the counts returned for each row.
        /// </summary>
        public int DataAdd(DataSet dataSet)
        {
            int returnValues = 0;
            foreach (DataTable dataTable in dataSet.Tables)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    int rowCount = this.DataAdd(dataRow);
                    returnValues += rowCount;
                }
            }
            return returnValues;
        }

        public int DataUpdate(DataSet dataSet)
        {
            return DataUpdate(dataSet, false);
        }

        /// <summary>
        /// Returns 0 when the DataSet has no TABLE_NAME table; isOverride goes unchanged to each
        /// row update.
        /// </summary>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int returnValues = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    int rowCount = this.DataUpdate(dataRow, isOverride);
                    returnValues += rowCount;
                }
            }
            return returnValues;
        }

        public int DataDelete(DataSet dataSet)
        {
            return DataDelete(dataSet, false);
        }

        /// <summary>
        /// Returns 0 when the DataSet has no TABLE_NAME table; otherwise sums the per-row delete
        /// counts.
        /// </summary>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            int returnValues = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    int rowCount = this.DataDelete(dataRow, isOverride);
                    returnValues += rowCount;
                }
            }
            return returnValues;
        }

        public int DataAdd(DataRow row)
        {
            int returnValues = 0;
            returnValues = DataAdd(this.Connection, null, row);
            return returnValues;
        }

        /// <summary>
        /// The provider name comes from the "ConnectionStringForUpdate" entry; if that entry is
        /// missing, reading ProviderName throws NullReferenceException. The first command's text is
        /// passed to the helper along with the row.
        /// </summary>
        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int returnValues = 0;

            ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;

            returnValues = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row);
            return returnValues;
        }

        public int DataUpdate(DataRow row)
        {
            return DataUpdate(row, false);
        }

        public int DataUpdate(DataRow row, bool isOverride)
        {
            return this.DataUpdate(this.Connection, null, row, isOverride);
        }

        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// Same provider lookup as DataAdd; GetNewNumber also saves its counter through this
        /// method.
        /// </summary>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int returnValues = 0;

            ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;

            returnValues = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return returnValues;
        }

        public int DataDelete(DataRow row)
        {
            return DataDelete(row, false);
        }

        public int DataDelete(DataRow row, bool isOverride)
        {
            return this.DataDelete(this.Connection, null, row, isOverride);
        }

        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// Same provider lookup as DataAdd, passing isOverride to the shared delete helper.
        /// </summary>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int returnValues = 0;

            ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;

            returnValues = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return returnValues;
        }

        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return GetUpdateDateByCode(this.Connection, null, row);
        }

        /// <summary>
        /// Uses the row's original code when it has one, so a row whose code was edited in memory
        /// still finds its stored record.
        /// </summary>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            foreach (DbCommand dbCommand in this.CommandCollection)
            {
                dbCommand.Connection = connection;
                if (transaction != null)
                    dbCommand.Transaction = transaction;
            }

            DateTime returnValues = DateTime.MinValue;

            string code = string.Empty;
            if (row.HasVersion(DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }

            // A null stored update date gives DateTime.MinValue.
            returnValues = this.GetUpdateDate(code) ?? DateTime.MinValue;
            return returnValues;
        }

        /// <summary>
        /// Stops at the first stale row; a DataSet with no TABLE_NAME table, or an empty one,
        /// counts as current.
        /// </summary>
        public bool IsLatest(DataSet dataSet)
        {
            bool returnValues = true;

            ClassSettingDataSet dataSetTemp = new ClassSettingDataSet();

            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    returnValues = IsLatest(dataRow);
                    if (returnValues == false)
                        break;
                }
            }

            return returnValues;
        }

        public bool IsLatest(DataRow row)
        {
            return IsLatest(this.Connection, null, row);
        }

        /// <summary>
        /// Optimistic concurrency check: compares the UpdateDate the row was loaded with against
        /// the value now stored for its code. Rows without an UpdateDate column or a primary key
        /// are always treated as current. So is a row whose relevant UpdateDate is null.
        /// </summary>
        public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            foreach (DbCommand dbCommand in this.CommandCollection)
            {
                dbCommand.Connection = connection;
                if (transaction != null)
                    dbCommand.Transaction = transaction;
            }

            bool returnValues = true;
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    object colUpdateDate = GetUpdateDateByCode(connection, transaction, row);
                    // The original version is checked when the row has one; otherwise the current
                    // value is used, as in a newly added row.
                    if ((colUpdateDate != null && row.HasVersion(DataRowVersion.Original) && row["UpdateDate", DataRowVersion.Original] != DBNull.Value)
                        || (!row.HasVersion(DataRowVersion.Original) && row["UpdateDate"] != DBNull.Value))
                    {
                        returnValues = false;
                        DateTime colUpdateDateValue = (DateTime)colUpdateDate;
                        DateTime colUpdateDateTemp = row.HasVersion(DataRowVersion.Original) ? (DateTime)row["UpdateDate", DataRowVersion.Original] : (DateTime)row["UpdateDate"];
                        // Only an exact match counts as current; a null stored date arrives as
                        // DateTime.MinValue and so never matches a set row date.
                        if (DateTime.Compare(colUpdateDateValue, colUpdateDateTemp) == 0)
                        {
                            returnValues = true;
                        }
                    }
                }
            }

            return returnValues;
        }

        #region ** OnBeforeAddRow **
        /// <summary>
        /// The before and after handlers for add, update and delete all have empty bodies, so any
        /// such event raised for this table does nothing here.
        /// </summary>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }
        #endregion

        #region ** OnAfterAddRow **
        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }
        #endregion

        #region ** OnBeforeUpdateRow **
        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }
        #endregion

        #region ** OnAfterUpdateRow **
        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }
        #endregion

        #region ** OnBeforeDeleteRow **
        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }
        #endregion

        #region ** OnAfterDeleteRow **
        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }
        #endregion
        #endregion
    }
}
