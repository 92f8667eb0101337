/*
 * Reads and writes employee records through a typed table adapter that also serves as the employee
 * business rule. Query overloads that take no connection forward to overloads that take a
 * DbConnection and DbTransaction; those rebind every command in CommandCollection and then run the
 * generated query. Add, update and delete instead pass MBCDBCommon the connection, this adapter,
 * the first command's text and a provider name taken from configuration. IsLatest compares a row's
 * loaded UpdateDate with the stored one to detect a changed record. The before-add and
 * before-update handlers call AssignDepartment, and the before-delete handler passes the row's
 * original employee code to UserRule.
 */
using System;
using System.Data;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using System.Data.OleDb;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Common.ValleVik.RSC.EmployeeDataSetTableAdapters;
using System.Data.Common;
using System.Configuration;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.RSC
{
    /// <summary>
    /// Table adapter for SELRIVAN_RSC_Employee that also acts as its business rule; overloads
    /// without a connection use the adapter's own Connection and no transaction.
    /// </summary>
    public class EmployeeRule : SELRIVAN_RSC_EmployeeTableAdapter,IBusinessRule
    {
        #region Constant
        /// <summary>
        /// The GetNewNumber overloads that take no sequence arguments pass these three values to
        /// SequenceRule. The sequence code is the same text as the table name.
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_RSC_Employee";
        public const string SEQUENCE_FORMAT = "SELRIVAN{1:NUMBERREPLACE}\t00000";
        public const string SEQUENCE_RULE = "";
        public const string APPLICATION_CODE = "RSC";
        /// <summary>
        /// GetActiveDataByCode and GetUpdateDateByCode read this column as the record key and cast
        /// it to string, so a DBNull value in it throws InvalidCastException.
        /// </summary>
        public const string CODE_FIELD = "EmployeeCode";
        /// <summary>
        /// The dataset-level update, delete and IsLatest methods look up a table by this exact
        /// name; a dataset without such a table is left alone and gives 0 or true.
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_RSC_Employee";
        #endregion

        #region Constructor
        public EmployeeRule()
        {
           
        }
        #endregion

        #region ミックセス
        /// <summary>
        /// Gets an organization rule and dataset from the CalviMex factory by name; the casts throw
        /// InvalidCastException if the factory returns other types. When AssignedDepartmentCode is
        /// null, the new, empty organization table is passed on without any query.
        /// </summary>
        public void AssignDepartment(EmployeeDataSet.SELRIVAN_RSC_EmployeeRow row)
        {
            OrganizationRule organizationRule = (OrganizationRule)CalviMex.CreateInstance("OrganizationRule");
            OrganizationDataSet organizationDataSet = (OrganizationDataSet)CalviMex.CreateInstance("OrganizationDataSet");
            OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable srcTable = organizationDataSet.SELRIVAN_RSC_Organization;
            if (!row.IsAssignedDepartmentCodeNull())
            {
                srcTable = organizationRule.GetDataWithParent(srcTable, row.AssignedDepartmentCode);
            }
            AssignDepartment(srcTable,row);
        }

        public void AssignDepartment(OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable baseTable , EmployeeDataSet.SELRIVAN_RSC_EmployeeRow row)
        {
        }

        public string GetNewNumber()
        {
            return GetNewNumber(Connection,null);
        }

        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            return GetNewNumber(connection, transaction, SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);
        }

        /// <summary>
        /// Runs on the adapter's Connection with no transaction, but the caller supplies the
        /// sequence code, format and rule instead of the class constants.
        /// </summary>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return GetNewNumber(Connection,null,  sequenceCode, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// Every GetNewNumber overload ends here. A new SequenceRule is obtained from the factory
        /// on each call and given the connection and transaction as passed, and any exception from
        /// it reaches the caller.
        /// </summary>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                SequenceRule sequenceRule1 = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
                return sequenceRule1.GetNewNumber(connection,  transaction, sequenceCode, sequenceFormat, sequenceRule);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the connection overload, this does not rebind the commands, so it runs on
        /// whatever connection they last held. Only an SELRIVANQueryDataSet filters the result; any
        /// other dataset gets every active row.
        /// </summary>
        public DataTable GetActiveData(DataSet dataSet)
        {
            DataTable dataTable = GetDataByActive();
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                dataTable = queryDataSet.FilterData(dataTable);
            }
            return dataTable;
        }

        public DataTable GetActiveData()
        {
            return GetActiveData(Connection,null);
        }
        
        /// <summary>
        /// Sets Connection on every command. A null transaction does not clear one left on the
        /// commands by an earlier call, so that transaction stays attached.
        /// </summary>
        public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            foreach (DbCommand objCommandAdapter in CommandCollection)
            {
                objCommandAdapter.Connection = connection;
                if (transaction != null)
                {
                    objCommandAdapter.Transaction = transaction;
                }
            }
            return GetDataByActive();
        }

        /// <summary>
        /// Returns null when no active row has the code or when the filter does not leave exactly
        /// one row. For example, if the filter removes the single matching row, the table has 0
        /// rows and the result is null.
        /// </summary>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow dRow = null;
                // This lookup always uses the adapter's own Connection with no transaction,
                // whatever the caller's context.
                DataRow activeRow = GetActiveDataByCode(row);
                if (activeRow != null)
                {
                    DataTable table = activeRow.Table;
                    // Here the table holding the active row has exactly that one row, because the
                    // inner lookup returns a row only in that case; the filter can keep it or drop
                    // it.
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                        table = queryDataSet.FilterData(table);
                    }
                    if (table.Rows.Count == 1)
                    {
                        dRow = table.Rows[0];
                    } 
                }
                return dRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataRow GetActiveDataByCode(DataRow row)
        {
            return GetActiveDataByCode(Connection, null, row);
        }

        /// <summary>
        /// The code comes from the row's current version, unlike GetUpdateDateByCode, so a row
        /// whose code was edited is looked up by its new code. Zero matching rows and two or more
        /// both give null.
        /// </summary>
        public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            string code = (string)row[CODE_FIELD];
            // Same rebinding as GetActiveData: a null transaction leaves any earlier transaction
            // on the commands.
            foreach (DbCommand objCommandAdapter in CommandCollection)
            {
                objCommandAdapter.Connection = connection;
                if (transaction != null)
                {
                    objCommandAdapter.Transaction = transaction;
                }
            }
            DataRow dRow = null;
            DataTable table = GetDataByActiveCode(code);
            if (table != null)
            {
                if (table.Rows.Count == 1)
                {
                    dRow = table.Rows[0];
                }
            }
            return dRow;
        }

        /// <summary>
        /// Unlike update and delete, this walks every table in the dataset, not just
        /// SELRIVAN_RSC_Employee. The result is the sum of the per-row counts.
        /// </summary>
        public int DataAdd(DataSet dataSet)
        {
            int result = 0;
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    int resultItem = DataAdd(row);
                    result += resultItem;
                }
            }
            return result;
        }

        public int DataUpdate(DataSet dataSet)
        {
            return DataUpdate(dataSet,false);
        }
        
        /// <summary>
        /// Only rows of SELRIVAN_RSC_Employee are sent; when that table is absent, the result is 0.
        /// </summary>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int result = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    int resultItem = DataUpdate(row, isOverride);
                    result += resultItem;
                }
            }
            return result;
        }
        
        public int DataDelete(DataSet dataSet)
        {
            return DataDelete(dataSet,false);
        }

        /// <summary>
        /// Only rows of SELRIVAN_RSC_Employee are sent; when that table is absent, the result is 0.
        /// </summary>
        public int DataDelete(DataSet dataSet,bool isOverride)
        {
            int result = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    int resultItem = DataDelete(row, isOverride);
                    result += resultItem;
                }
            }
            return result;
        }

        public int DataAdd(DataRow row)
        {
            int result = 0;
            result = DataAdd(Connection, null, row);
            return result;
        }

        /// <summary>
        /// The provider name comes from the ConnectionStringForUpdate entry in the application
        /// configuration, not from the connection passed in. If that entry is missing, reading
        /// ProviderName throws NullReferenceException. The count returned is the value DataAddRow
        /// reports.
        /// </summary>
        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int result = 0;
            ConnectionStringSettings objConSetting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string strProviderName = objConSetting.ProviderName;
            result = MBCDBCommon.DataAddRow(this, connection,  transaction, strProviderName, CommandCollection[0].CommandText, row);
            return result;
        }

        public int DataUpdate(DataRow row)
        {
            return DataUpdate(row,false);
        }

        public int DataUpdate(DataRow row, bool isOverride)
        {
            return DataUpdate(Connection, null, row, isOverride);
        }

        public int DataUpdate(DbConnection connection,  DbTransaction transaction, DataRow row)
        {
            return DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// Uses the same configuration lookup as DataAdd. isOverride goes to DataUpdateRow
        /// unchanged, and every overload without the flag passes false.
        /// </summary>
        public int DataUpdate(DbConnection connection,  DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;
            ConnectionStringSettings objConSetting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string strProviderName = objConSetting.ProviderName;
            result = MBCDBCommon.DataUpdateRow(this, connection,  transaction, strProviderName, CommandCollection[0].CommandText, row, isOverride);
            return result;
        }

        public int DataDelete(DataRow row)
        {
            return DataDelete(row,false);
        }

        public int DataDelete(DataRow row,bool isOverride)
        {
            return DataDelete(Connection, null, row, isOverride);
        }

        public int DataDelete(DbConnection connection,  DbTransaction transaction, DataRow row)
        {
            return DataDelete(connection, transaction, row,false);
        }

        /// <summary>
        /// Uses the same configuration lookup and isOverride pass-through as DataUpdate; the
        /// overloads without the flag pass false.
        /// </summary>
        public int DataDelete(DbConnection connection,  DbTransaction transaction, DataRow row,bool isOverride)
        {
            int result = 0;
            ConnectionStringSettings objConSetting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string strProviderName = objConSetting.ProviderName;
            result = MBCDBCommon.DataDeleteRow(this, connection,  transaction, strProviderName, CommandCollection[0].CommandText, row, isOverride);
            return result;
        }

        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return GetUpdateDateByCode(Connection,null,row);
        }

        /// <summary>
        /// Uses the original code when the row has one, so a row whose code was edited still finds
        /// its stored record. A code with no stored date gives DateTime.MinValue.
        /// </summary>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            foreach (DbCommand objCommandAdapter in CommandCollection)
            {
                objCommandAdapter.Connection = connection;
                if (transaction != null)
                {
                    objCommandAdapter.Transaction = transaction;
                }
            }
            // DateTime.MinValue is the result when no date is stored; IsLatest relies on this
            // value never equalling a real loaded date.
            DateTime dtmResult = DateTime.MinValue;
            string strCode = string.Empty;
            if (row.HasVersion(DataRowVersion.Original))
            {
                strCode = (string)row[CODE_FIELD,DataRowVersion.Original];
            }
            else
            {
                strCode = (string)row[CODE_FIELD];
            }
            dtmResult = GetUpdateDate(strCode) ?? DateTime.MinValue;
            return dtmResult;
        }

        /// <summary>
        /// Stops at the first stale row, so the result is false if any employee row fails. It is
        /// true when every row passes or when the table is absent or empty.
        /// </summary>
        public bool IsLatest(DataSet dataSet)
        {
            bool blnResult = true;
            ClassSettingDataSet classSetting = new ClassSettingDataSet();
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {

                    blnResult = IsLatest(row);
                    if (!blnResult)
                    {
                        break;
                    }
                }
            }
            return blnResult;
        }

        public bool IsLatest(DataRow row)
        {
            return IsLatest(Connection,null, row);
        }

        /// <summary>
        /// Returns true without a lookup when the table has no UpdateDate column or no primary key.
        /// Otherwise it is true only when the stored date exactly equals the row's date, or when
        /// the row's date is DBNull.
        /// </summary>
        public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // Same rebinding as GetActiveData, so the stored date below is read on the given
            // connection.
            foreach (DbCommand objCommandAdapter in CommandCollection)
            {
                objCommandAdapter.Connection = connection;
                if (transaction != null)
                {
                    objCommandAdapter.Transaction = transaction;
                }
            }
            bool blnUpdateResult = true;
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    // A code with no stored record gives DateTime.MinValue, which fails the
                    // comparison below against any real loaded date, so such a row counts as not
                    // latest.
                    object objCurrentUpdateDate = GetUpdateDateByCode(connection, transaction, row);
                    // The original version is preferred because it holds the date read from the
                    // store before any edits. An added row has no original version, so its current
                    // date is used instead. A DBNull date skips the check.
                    if (((objCurrentUpdateDate != null) && row.HasVersion(DataRowVersion.Original) && (row["UpdateDate", DataRowVersion.Original] != System.DBNull.Value)) || (!row.HasVersion(DataRowVersion.Original) && (row["UpdateDate"] != System.DBNull.Value)))
                    {
                        blnUpdateResult = false;
                        DateTime dtmCurrentUpdateDate = (DateTime)objCurrentUpdateDate;
                        DateTime dtmSelectdUpdateDate;
                        if (row.HasVersion(DataRowVersion.Original))
                        {
                            dtmSelectdUpdateDate = (DateTime)row["UpdateDate", DataRowVersion.Original];
                        }
                        else
                        {
                            dtmSelectdUpdateDate = (DateTime)row["UpdateDate"];
                        }
                        // Example: the row was loaded with 10:00:00 and another save moved the
                        // stored date to 10:00:05, so the result is false. If both are 10:00:00,
                        // the result is true. DateTime equality compares ticks, so any sub-second
                        // difference also gives false.
                        if (dtmCurrentUpdateDate == dtmSelectdUpdateDate)
                        {
                            blnUpdateResult = true;
                        }
                    }
                }
            }
            return blnUpdateResult;
        }
        #endregion

        #region Event
        /// <summary>
        /// The cast requires an employee row; a row from any other table throws
        /// InvalidCastException here.
        /// </summary>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            AssignDepartment((EmployeeDataSet.SELRIVAN_RSC_EmployeeRow)e.Row);
        }

        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {

        }

        /// <summary>
        /// Repeats the department step that runs before an add, so an edited AssignedDepartmentCode
        /// is handled again before the update.
        /// </summary>
        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            AssignDepartment((EmployeeDataSet.SELRIVAN_RSC_EmployeeRow)e.Row);
        }

        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {

        }

        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            // A deleted row exposes only its Original version, and reading the current version
            // would throw, so the employee code is taken from the original. The user step is
            // skipped when the factory yields null.
            EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable table = (EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable)e.Row.Table;
            string originalCode = (string)e.Row[table.EmployeeCodeColumn, DataRowVersion.Original];
            UserRule userRule = (UserRule)CalviMex.CreateInstance("UserRule");
            if (userRule != null)
            {
                userRule.UnAssigenEmployee(originalCode);
            }

        }

        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {
          
        }
        #endregion
    }
}
