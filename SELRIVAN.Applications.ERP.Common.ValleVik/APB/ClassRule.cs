/*
 * Extends a typed table adapter for SELRIVAN_APB_Class rows, which are grouped by the pair
 * ClassClassCode and ClassClassCode2. On top of the adapter it adds transactional row creation
 * with a generated ClassCode and the next class number, display-value edits and deletes by three
 * keys, active-row lookups, row writes through MBCDBCommon, and an UpdateDate check for optimistic
 * concurrency. Most members are overload chains. The short forms pass the adapter's own Connection
 * and a null transaction down to the fullest form, which binds every command in CommandCollection
 * to that connection and transaction before querying. Those bindings stay on the commands after
 * the call returns, so they are state shared by every later query on the same instance.
 */
using System;
using System.Collections.Generic;
using SELRIVAN.Common.CalviMex;
using System.Data.OleDb;
using SELRIVAN.Common.CalviMex.Common;
using System.Data.Common;
using System.Data;
using System.Configuration;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex.Events;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB
{
    /// <summary>
    /// Business rule over SELRIVAN_APB_Class rows grouped by ClassClassCode and ClassClassCode2. It
    /// adds numbering, code generation, display renames and a concurrency check on top of the typed
    /// table adapter.
    /// </summary>
    public class ClassRule : ClassDataSetTableAdapters.SELRIVAN_APB_ClassTableAdapter, IBusinessRule
    {
        #region Constant

        /// <summary>
        /// Used as the sequence code by the parameterless and two-argument GetNewNumber overloads.
        /// Add does not use it and passes a per-pair prefix instead.
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_APB_Class";
        public const string SEQUENCE_FORMAT = "";
        public const string SEQUENCE_RULE = "";
        public const string APPLICATION_CODE = "APB";

        public const string GETCLASSLIST_METHOD = "GetClassList";
        /// <summary>
        /// 1 = project prefix
        /// 0 = class com1 value
        /// </summary>
        public const string PROJECTPREFIX_FORMAT = "{1}${0}";
        /// <summary>
        /// Column read from a caller's row to find the stored row, in GetActiveDataByCode and
        /// GetUpdateDateByCode.
        /// </summary>
        public const string CODE_FIELD = "ClassCode";
        /// <summary>
        /// The data-set-level update, delete and IsLatest methods act only on a table with this
        /// name and do nothing for data sets that lack it.
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_APB_Class";
        #endregion

        #region Constructor

        public ClassRule()
        {
        }
        #endregion

        #region Business

        #region ChangeDisplayValue

        /// <summary>
        /// Updates the row matched by the three keys only when exactly one row matches. With zero
        /// or several matches nothing is written and 0 is returned. The write goes through
        /// DataUpdate(row), so it uses the adapter's default connection, no transaction and
        /// isOverride false.
        /// </summary>
        public int ChangeDisplayValue(string classClassCode, string classClassCode2, string className, string classDisplayValue)
        {
            int result = 0;
            try
            {
                // The lookup runs on whatever connection and transaction the commands were last
                // bound to by another overload.
                ClassDataSet.SELRIVAN_APB_ClassDataTable dataTable = GetDataByClassClassCodeClassClassCode2ClassName(classClassCode, classClassCode2, className);
                if (dataTable.Count == 1)
                {
                    ClassDataSet.SELRIVAN_APB_ClassRow dataRow = null;
                    //Set value
                    dataRow = dataTable[0];
                    dataRow.ClassDisplayValue = classDisplayValue;

                    //Update
                    result = DataUpdate(dataRow);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;


        }
        #endregion

        #region DeleteByClassClassCodeClassClassCode2ClassName

        /// <summary>
        /// Deletes only when exactly one row matches the three keys, and returns 0 otherwise. The
        /// row is first marked Deleted in its in-memory table and then handed to DataDelete on the
        /// default connection without a transaction.
        /// </summary>
        public int DeleteByClassClassCodeClassClassCode2ClassName(string classClassCode, string classClassCode2, string className)
        {
            int result = 0;
            try
            {
                ClassDataSet.SELRIVAN_APB_ClassDataTable dataTable = GetDataByClassClassCodeClassClassCode2ClassName(classClassCode, classClassCode2, className);
                if (dataTable.Count == 1)
                {
                    ClassDataSet.SELRIVAN_APB_ClassRow dataRow = null;
                    dataRow = dataTable[0];
                    // Marks the row's state as Deleted before it is passed to DataDelete.
                    dataRow.Delete();
                    result = DataDelete(dataRow);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }
        #endregion

        #region GetClassList
        /// <summary>
        /// Get Class List By Class Class Code
        /// </summary>
        /// <param name="classClassCode">Class Class Code</param>
        /// <param name="classClassCode2">Class Class Code 2</param>
        /// <returns>Class DataTable</returns>
        public ClassDataSet.SELRIVAN_APB_ClassDataTable GetClassList(string classClassCode, string classClassCode2)
        {
            ClassDataSet.SELRIVAN_APB_ClassDataTable result = null;
            // The created data set is checked only for null and is not used further. The method
            // returns null when the instance is null.
            ClassDataSet classSettingDataSet = (ClassDataSet)CalviMex.CreateInstance("ClassDataSet");
            if (classSettingDataSet != null)
            {
                // A fresh stand-alone table is filled and returned, not the table inside the
                // created data set.
                result = new ClassDataSet.SELRIVAN_APB_ClassDataTable();
                FillByActiveClassClassCodeClassClassCode2(result, classClassCode, classClassCode2);
            }
            return result;
        }

        #endregion

        #region Add

        #region Add(string classClassCode, string classClassCode2, string classDisplayValue)


        public ClassDataSet.SELRIVAN_APB_ClassRow Add(string classClassCode, string classClassCode2, string classDisplayValue)
        {
            // Passes an empty name, so the deepest Add falls back to the generated ClassCode as
            // ClassName.
            return Add(classClassCode, classClassCode2, string.Empty, classDisplayValue);
        }

        #endregion

        #region Add(string classClassCode, string classClassCode2, string className, string classDisplayValue)


        /// <summary>
        /// Picks the next class number from the active rows of the pair and then delegates. For
        /// example, active numbers 1, 2 and 5 give MAX 5, so the new number is 6. With no active
        /// rows the number is 1. If active rows exist but all hold DBNull in that column, MAX is
        /// DBNull, the value stays 1 and is raised to 2. Inactive rows are not counted.
        /// </summary>
        public ClassDataSet.SELRIVAN_APB_ClassRow Add(string classClassCode, string classClassCode2, string className, string classDisplayValue)
        {
            ClassDataSet.SELRIVAN_APB_ClassRow result = null;
            try
            {

                ClassDataSet.SELRIVAN_APB_ClassDataTable classTable = GetDataByActiveClassClassCodeClassClassCode2(classClassCode, classClassCode2);

                //Initial
                decimal newClassNumber = 1;

                if (classTable.Count > 0)
                {
                    //Get max
                    object classNumber = classTable.Compute("MAX(" + classTable.ClassClassNumberColumn.ColumnName + ")", string.Empty);
                    if (classNumber != System.DBNull.Value)
                    {
                        newClassNumber = Convert.ToDecimal(classNumber);
                    }
                    newClassNumber++;
                }

                // The computed number goes in the viewOrder position, so the next overload stores
                // it as both ClassClassNumber and ViewOrder.
                result = Add(classClassCode, classClassCode2, className, classDisplayValue, newClassNumber);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        #endregion

        #region Add(string classClassCode, string classClassCode2, string className, string classDisplayValue, decimal viewOrder)


        public ClassDataSet.SELRIVAN_APB_ClassRow Add(string classClassCode, string classClassCode2, string className, string classDisplayValue, decimal viewOrder)
        {
            // Duplicates viewOrder into the class number argument, so both columns get the same
            // value.
            return Add(classClassCode, classClassCode2, viewOrder, className, classDisplayValue, viewOrder);
        }

        #endregion

        #region Add(string classClassCode,string classClassCode2,decimal classClassNumber,string className,string classDisplayValue,decimal viewOrder)

        /// <summary>
        /// Owns the transaction for a single add. It opens the adapter's Connection, so that
        /// connection must be closed on entry, because OleDbConnection.Open fails on an open
        /// connection. On success it commits and closes. On any exception it rolls back, closes and
        /// rethrows, so neither the row write nor any other step done inside the transaction is
        /// committed.
        /// </summary>
        public ClassDataSet.SELRIVAN_APB_ClassRow Add(string classClassCode, string classClassCode2, decimal classClassNumber, string className, string classDisplayValue, decimal viewOrder)
        {
            ClassDataSet.SELRIVAN_APB_ClassRow result = null;
            Connection.Open();
            DbConnection connection = Connection;
            DbTransaction transaction = connection.BeginTransaction();
            try
            {
                // Everything below, including the sequence lookup and the write, runs on this one
                // connection and transaction.
                result = Add(connection, transaction, classClassCode, classClassCode2, classClassNumber, className, classDisplayValue, viewOrder);
                transaction.Commit();
                connection.Close();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                connection.Close();
                throw ex;
            }
            return result;
        }
        #endregion

        #region Add(DbConnection connection, DbTransaction transaction, string classClassCode, string classClassCode2, decimal classClassNumber, string className, string classDisplayValue, decimal viewOrder)


        /// <summary>
        /// Does the work inside a caller's transaction and neither commits nor closes. The casts
        /// require an OleDbConnection and an OleDbTransaction. When the ClassDataSet instance is
        /// null, nothing is written and null is returned.
        /// </summary>
        public ClassDataSet.SELRIVAN_APB_ClassRow Add(DbConnection connection, DbTransaction transaction, string classClassCode, string classClassCode2, decimal classClassNumber, string className, string classDisplayValue, decimal viewOrder)
        {
            ClassDataSet.SELRIVAN_APB_ClassRow result = null;
            try
            {
                // Binds every command to the caller's transaction so that the setting lookup and
                // the write run inside it. The bindings remain after return.
                foreach (OleDbCommand command in CommandCollection)
                {
                    command.Connection = (OleDbConnection)connection;
                    command.Transaction = (OleDbTransaction)transaction;
                }

                ClassDataSet classDataSet = (ClassDataSet)CalviMex.CreateInstance("ClassDataSet");

                if (classDataSet != null)
                {
                    ClassDataSet.SELRIVAN_APB_ClassDataTable classTable = classDataSet.SELRIVAN_APB_Class;
                    ClassDataSet.SELRIVAN_APB_ClassRow classRow = classTable.NewSELRIVAN_APB_ClassRow();

                    // Joins the two class codes with an underscore, for example "A" and "B" give
                    // "A_B". The result is passed to GetNewNumber as the sequence code.
                    string projectPrefix = classClassCode + "_" + classClassCode2;
                    string sequenceFormat = string.Empty;
                    string sequenceRule = string.Empty;

                    ClassSettingRule classSettingRule = (ClassSettingRule)CalviMex.CreateInstance("ClassSettingRule", false);

                    //Get Sequence
                    if (classSettingRule != null)
                    {
                        // A sequence format is taken only when exactly one active setting row
                        // exists for the pair. Otherwise sequenceFormat stays empty, and
                        // sequenceRule is always left empty.
                        ClassSettingDataSet.SELRIVAN_APB_ClassSettingDataTable classSettingDataTable = classSettingRule.GetDataByActiveClassClassCodeClassClassCode2(classClassCode, classClassCode2);

                        ClassSettingDataSet.SELRIVAN_APB_ClassSettingRow classSettingRow = null;
                        if (classSettingDataTable.Count == 1)
                        {
                            classSettingRow = (ClassSettingDataSet.SELRIVAN_APB_ClassSettingRow)classSettingDataTable.Rows[0];
                        }

                        if (classSettingRow != null)
                        {
                            sequenceFormat = classSettingRow.SequenceFormat;
                        }
                    }

                    //Add new row
                    classRow.ClassCode = GetNewNumber(connection, transaction, projectPrefix, sequenceFormat, sequenceRule);
                    classRow.ClassClassCode = classClassCode;
                    classRow.ClassClassCode2 = classClassCode2;
                    if (string.IsNullOrEmpty(className))
                    {
                        classRow.ClassName = classRow.ClassCode;
                    }
                    else
                    {
                        classRow.ClassName = className;
                    }
                    classRow.ClassDisplayValue = classDisplayValue;
                    classRow.ClassClassNumber = classClassNumber;
                    classRow.ViewOrder = viewOrder;
                    // The cast back to the typed row requires the helper to return a
                    // SELRIVAN_APB_ClassRow.
                    classRow = (ClassDataSet.SELRIVAN_APB_ClassRow)MBCDBCommon.SetCommonFieldDataForAdd(classRow);

                    // NewSELRIVAN_APB_ClassRow gives a detached row. Adding it to the table gives
                    // it the Added state before it is written.
                    classTable.AddSELRIVAN_APB_ClassRow(classRow);

                    // Written on the caller's connection and transaction. The returned row is the
                    // in-memory row, which belongs to the new data set's table.
                    DataAdd(connection, transaction, classRow);
                    result = classRow;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        #endregion

        #endregion

        #region GetNewNumber

        #region GetNewNumber()


        public string GetNewNumber()
        {
            // Uses the class constants, the adapter's Connection and no transaction.
            return GetNewNumber(Connection, null);
        }
        #endregion

        #region GetNewNumber(DbConnection connection, DbTransaction transaction)


        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            return GetNewNumber(connection, transaction
                , SEQUENCE_CODE
                , SEQUENCE_FORMAT
                , SEQUENCE_RULE);

        }
        #endregion

        #region GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)


        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            // Lets a caller choose the sequence code, format and rule while keeping the default
            // connection and no transaction.
            return GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);

        }
        #endregion

        #region GetNewNumber(DbConnection connection, DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)


        /// <summary>
        /// Delegates number generation to a SequenceRule created through CalviMex and passes all
        /// five arguments through unchanged.
        /// </summary>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                SequenceRule sequenceRule2 = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
                return sequenceRule2.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion

        #region GetActiveData

        #region GetActiveData(DataSet dataSet)


        /// <summary>
        /// Calls GetDataByActive without rebinding the commands, so the query uses whatever
        /// connection and transaction were set last. When the data set is a SELRIVANQueryDataSet,
        /// its FilterData result replaces the table.
        /// </summary>
        public DataTable GetActiveData(DataSet dataSet)
        {
            DataTable result = GetDataByActive();

            // Filtering applies only to an SELRIVANQueryDataSet; any other data set is ignored and
            // all active rows are returned.
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                result = queryDataSet.FilterData(result);

            }
            return result;
        }
        #endregion

        #region GetActiveData()
        /// <summary>
        /// Get Active Data
        /// </summary>
        /// <returns>DataTable</returns>	
        public DataTable GetActiveData()
        {
            // A null transaction is skipped when binding below, so a transaction set on the
            // commands by an earlier call stays attached.
            return GetActiveData(Connection, null);
        }
        #endregion

        #region GetActiveData(DbConnection connection, DbTransaction transaction)
        /// <summary>
        /// Get Active Data
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            //Set Connection
            foreach (OleDbCommand command in CommandCollection)
            {
                command.Connection = (OleDbConnection)connection;
                if (transaction != null)
                {
                    command.Transaction = (OleDbTransaction)transaction;
                }
            }
            return GetDataByActive();
        }
        #endregion

        #endregion

        #region GetActiveDataByCode

        #region GetActiveDataByCode(DataRow row, DataSet dataSet)


        /// <summary>
        /// Looks the row up by its code and then applies the query data set's filter to the found
        /// row's table when one is given. It returns a row only when exactly one row remains, and
        /// null otherwise.
        /// </summary>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow result = null;
                DataTable dataTable;
                DataRow dataRow = GetActiveDataByCode(row);

                if (dataRow != null)
                {
                    dataTable = dataRow.Table;

                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                        dataTable = queryDataSet.FilterData(dataTable);
                    }
                    if (dataTable.Rows.Count == 1)
                    {
                        result = dataTable.Rows[0];
                    }
                }
                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region GetActiveDataByCode(DataRow row)
        /// <summary>
        /// Get Active Data By Code
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>DataRow</returns>
        public DataRow GetActiveDataByCode(DataRow row)
        {
            return GetActiveDataByCode(Connection, null, row);
        }
        #endregion

        #region GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        /// <summary>
        /// Get Active Data By Code
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>DataRow</returns>
        public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // Reads the current version of the code, so a row whose code was edited is looked up
            // by its new value.
            string code = (string)row[CODE_FIELD];
            //Set Connection
            foreach (OleDbCommand command in CommandCollection)
            {
                command.Connection = (OleDbConnection)connection;
                if (transaction != null)
                {
                    command.Transaction = (OleDbTransaction)transaction;
                }
            }

            DataRow result = null;

            // Returns null unless exactly one active row carries the code.
            DataTable dataTable = GetDataByActiveCode(code);
            if (dataTable != null)
            {
                if (dataTable.Rows.Count == 1)
                {
                    result = dataTable.Rows[0];
                }
            }
            return result;
        }
        #endregion

        #endregion

        #region Data(Add/Update/Delete)

        #region DataAdd(DataSet dataSet)
        /// <summary>
        /// Add to database
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns></returns>	
        public int DataAdd(DataSet dataSet)
        {
            // Unlike the update and delete overloads, this walks every table in the data set, not
            // just TABLE_NAME. Each row is written separately on the default connection with no
            // shared transaction, and the per-row counts are summed.
            int result = 0;
            //Check Master
            foreach (DataTable dataTable in dataSet.Tables)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    int resultAdd = DataAdd(dataRow);

                    result += resultAdd;
                }
            }
            return result;
        }
        #endregion

        #region DataUpdate(DataSet dataSet)
        /// <summary>
        /// Update to database
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns></returns>
        public int DataUpdate(DataSet dataSet)
        {
            return DataUpdate(dataSet, false);
        }
        #endregion

        #region DataUpdate(DataSet dataSet, bool isOverride)
        /// <summary>
        /// Update to database
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns></returns>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            // Sums per-row results from the TABLE_NAME table only. Rows are written one by one
            // with no common transaction, so a failure midway leaves the earlier rows written. A
            // missing or empty table returns 0.
            int result = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataset = dataSet.Tables[TABLE_NAME];
                //Check Master
                foreach (DataRow dataRow in dataset.Rows)
                {
                    int resultUpdate = DataUpdate(dataRow, isOverride);

                    result += resultUpdate;
                }
            }
            return result;
        }
        #endregion

        #region DataDelete(DataSet dataSet)
        /// <summary>
        /// DataDelete to database
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns></returns>
        public int DataDelete(DataSet dataSet)
        {
            return DataDelete(dataSet, false);
        }
        #endregion

        #region DataDelete(DataSet dataSet, bool isOverride)
        /// <summary>
        /// DataDelete to database
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns></returns>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            // Same pattern as DataUpdate: only the TABLE_NAME table, per-row writes without a
            // shared transaction, summed counts, and 0 when the table is missing or empty.
            int result = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataset = dataSet.Tables[TABLE_NAME];
                //Check Master
                foreach (DataRow dataRow in dataset.Rows)
                {
                    int resultDelete = DataDelete(dataRow, isOverride);

                    result += resultDelete;
                }
            }
            return result;
        }
        #endregion

        #region DataAdd(DataRow row)
        /// <summary>
        /// DataAdd to database
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataAdd(DataRow row)
        {
            int result = 0;
            result = DataAdd(Connection, null, row);

            return result;
        }
        #endregion

        #region DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        /// <summary>
        /// DataAdd to database
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="transaction">DbTransaction</param>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int result = 0;


            // Requires a "ConnectionStringForUpdate" entry in the configuration, whose provider
            // name is passed to the helper together with the first command's text.
            ConnectionStringSettings dnp = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = dnp.ProviderName;



            result = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row);

            return result;
        }
        #endregion

        #region DataUpdate(DataRow row)
        /// <summary>
        /// DataUpdate to database
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataUpdate(DataRow row)
        {
            return DataUpdate(row, false);
        }
        #endregion

        #region DataUpdate(DataRow row, bool isOverride)
        /// <summary>
        /// Update to database
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataUpdate(DataRow row, bool isOverride)
        {
            return DataUpdate(Connection, null, row, isOverride);
        }
        #endregion

        #region DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        /// <summary>
        /// Update to database
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="transaction">DbTransaction</param>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return DataUpdate(connection, transaction, row, false);
        }
        #endregion

        #region DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        /// <summary>
        /// DataUpdate to database
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="transaction">DbTransaction</param>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;

            ConnectionStringSettings dnp = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = dnp.ProviderName;

            // isOverride is passed through unchanged. Only the single-row and data-set overloads
            // that accept it can set it to true.
            result = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);

            return result;
        }
        #endregion

        #region DataDelete(DataRow row)
        /// <summary>
        /// DataDelete to database
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataDelete(DataRow row)
        {
            return DataDelete(row, false);
        }
        #endregion

        #region DataDelete(DataRow row, bool isOverride)
        /// <summary>
        /// DataDelete to database
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataDelete(DataRow row, bool isOverride)
        {
            return DataDelete(Connection, null, row, isOverride);
        }
        #endregion

        #region DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        /// <summary>
        /// DataDelete to database
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="transaction">DbTransaction</param>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return DataDelete(connection, transaction, row, false);
        }
        #endregion

        #region DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        /// <summary>
        /// DataDelete to database
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="transaction">DbTransaction</param>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;

            ConnectionStringSettings dnp = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = dnp.ProviderName;

            // Same provider lookup and argument pattern as DataAdd and DataUpdate, with the
            // deletion and isOverride handled inside MBCDBCommon.
            result = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);

            return result;
        }
        #endregion

        #endregion

        #region GetUpdateDate

        #region GetUpdateDateByCode(DataRow row)


        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return GetUpdateDateByCode(Connection, null, row);

        }
        #endregion

        #region GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)


        /// <summary>
        /// Binds the commands and then fetches the stored UpdateDate of the row's code. A null
        /// result, for example when no stored row matches, becomes DateTime.MinValue.
        /// </summary>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {

            //Set Connection
            foreach (OleDbCommand command in CommandCollection)
            {
                command.Connection = (OleDbConnection)connection;
                if (transaction != null)
                {
                    command.Transaction = (OleDbTransaction)transaction;
                }
            }

            DateTime result = DateTime.MinValue;
            string code;
            // Prefers the Original version so that an edited row is matched by the code it was
            // loaded with. A row loaded as "X" and changed to "Y" is looked up by "X". A newly
            // added row has no Original version and uses its current code.
            if (row.HasVersion(DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }

            result = GetUpdateDate(code) ?? DateTime.MinValue;

            return result;
        }
        #endregion

        #endregion

        #region IsLatest

        #region IsLatest(DataSet dataSet)
        /// <summary>
        /// Check Latest Date
        /// </summary>
        /// <param name="dataSet">DataSet</param>
        /// <returns></returns>
        public bool IsLatest(DataSet dataSet)
        {
            // Returns true when the table is missing or empty. Otherwise it stops at the first row
            // that fails the check and returns false.
            bool result = true;

            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                //Initial
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    result = IsLatest(dataRow);
                    if (result == false)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        #region IsLatest(DataRow row)
        /// <summary>
        /// Check Latest Date
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public bool IsLatest(DataRow row)
        {
            return IsLatest(Connection, null, row);
        }
        #endregion

        #region IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
        /// <summary>
        /// Check Latest Date
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="transaction">DbTransaction</param>
        /// <param name="row">DataRow</param>
        /// <returns></returns>
        public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            //Set Connection
            foreach (OleDbCommand command in CommandCollection)
            {
                command.Connection = (OleDbConnection)connection;
                if (transaction != null)
                {
                    command.Transaction = (OleDbTransaction)transaction;
                }
            }

            bool result = true;

            // A table without an UpdateDate column or without a primary key is treated as latest,
            // and true is returned.
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    object curUpdateDate = GetUpdateDateByCode(connection, transaction, row);

                    // && binds tighter than ||. A comparison runs when the row has an Original
                    // version with a non-null UpdateDate, or when it has no Original version and
                    // its current UpdateDate is non-null. curUpdateDate is a boxed DateTime and is
                    // never null. A row whose own UpdateDate is DBNull keeps the result true.
                    if (curUpdateDate != null
                        && row.HasVersion(DataRowVersion.Original) && row["UpdateDate", DataRowVersion.Original] != System.DBNull.Value
                        || !row.HasVersion(DataRowVersion.Original) && row["UpdateDate"] != System.DBNull.Value)
                    {
                        result = false;
                        DateTime dateValue1 = (DateTime)curUpdateDate;
                        DateTime dateValue2 = (row.HasVersion(DataRowVersion.Original)) ? (DateTime)row["UpdateDate", DataRowVersion.Original] : (DateTime)row["UpdateDate"];

                        // True only when the stored value equals the one the row carries. A later
                        // stored value, or MinValue for a missing stored row, gives false.
                        if (dateValue1 == dateValue2)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #endregion

        #region On_...


        /// <summary>
        /// All six row event handlers have empty bodies, so these events add no behavior in this
        /// class.
        /// </summary>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {

        }


        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {

        }


        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {

        }


        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {

        }


        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {

        }


        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {

        }
        #endregion
        #endregion
    }
}
