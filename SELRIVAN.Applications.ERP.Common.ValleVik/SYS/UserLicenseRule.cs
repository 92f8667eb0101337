/*
 * Extends the typed table adapter for SELRIVAN_SYS_UserLicense rows with licensing rules, code
 * generation and row-level data access. SyncUserLicense compares the application codes obtained
 * from a license string with the user's current rows. It disables codes that were dropped through
 * NoAssignUser, then checks seats and grants codes that were added through AssignUser. Every write
 * goes through DataAdd, DataUpdate or DataDelete, which hand MBCDBCommon the adapter, a provider
 * name read from the "ConnectionStringForUpdate" configuration entry and the text of the first
 * command. Reads first rebind every command in CommandCollection to the supplied connection and,
 * when one is given, the supplied transaction, so those commands are state shared by all later
 * calls.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.Common;
using System.Data.OleDb;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS
{
    public class UserLicenseRule : UserLicenseDataSetTableAdapters.SELRIVAN_SYS_UserLicenseTableAdapter, IBusinessRule
    {
        #region Business Rule Fields

        /// <summary>
        /// The sequence code that the shorter GetNewNumber overloads pass to SequenceRule when they
        /// draw a UserLicenseCode.
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_SYS_UserLicense";
        public const string SEQUENCE_FORMAT = "";
        public const string SEQUENCE_RULE = "";

        /// <summary>
        /// Column read from a row to obtain the code for GetActiveDataByCode and
        /// GetUpdateDateByCode.
        /// </summary>
        public const string CODE_FIELD = "UserLicenseCode";
        /// <summary>
        /// The only table that the DataSet overloads of DataUpdate, DataDelete and IsLatest look
        /// at; other tables in the set are ignored.
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_SYS_UserLicense";

        #endregion

        #region Setting ค่าลิขสิทธิ์ของผู้ใช้
        //ผูกสิทธิ์การใช้งาน
        public bool SyncUserLicense(string userCode, string licenseString)
        {
            bool result = false;
            try
            {
                // The rule is created by name through CalviMex. If the call returns null, both
                // loops are skipped and the method still returns true.
                AppLicenseBaseRule appLicenseRule = (AppLicenseBaseRule)CalviMex.CreateInstance("AppLicenseRule");

                if (appLicenseRule != null)
                {
                    // Null is turned into an empty string so that CalviMex.SplitConma always gets
                    // a string.
                    if (string.IsNullOrEmpty(licenseString))
                    {
                        licenseString = string.Empty;
                    }
                    string[] appCodes = CalviMex.SplitConma(licenseString);

                    // The user's rows are loaded once, before any change, so both loops compare
                    // against the state at entry.
                    UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable userLicenseTable = GetDataByActiveUserCode(userCode);
                    #region ไล่ลิขสิทธิ์ที่ถูกยกเลิก
                    // Removal pass: each row whose ApplicationCode matches none of the requested
                    // codes is disabled. NoAssignUser queries that user and code again and writes
                    // each row it finds.
                    foreach (UserLicenseDataSet.SELRIVAN_SYS_UserLicenseRow userLicenseRow in userLicenseTable.Rows)
                    {
                        bool exist = false;
                        foreach (string appCode in appCodes)
                        {
                            if (userLicenseRow.ApplicationCode == appCode)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            NoAssignUser(userCode, userLicenseRow.ApplicationCode);
                        }
                    }
                    #endregion

                    #region ไล่ลิขสิทธิ์ที่ถูกเพิ่มใหม่
                    // Grant pass: empty codes are skipped, and codes the user already has are left
                    // alone. For a new code, the seat check must pass before AssignUser runs.
                    foreach (string appCode in appCodes)
                    {
                        bool exist = false;
                        
                        foreach (UserLicenseDataSet.SELRIVAN_SYS_UserLicenseRow userLicenseRow in userLicenseTable.Rows)
                        {
                            if (userLicenseRow.ApplicationCode == appCode)
                            {
                                exist = true;
                                break;
                            }
                        }

                        if (!string.IsNullOrEmpty(appCode))
                        {
                            if (!exist)
                            {
                                // Example: GetLicenseCount 5 and GetApplicationUserCount 5 gives 5
                                // <= 5, so the method throws ERR_MAXUSERLICENSE. With 6 licenses
                                // the user is assigned.
                                object licenseCount = appLicenseRule.GetLicenseCount(appCode);
                                object user = GetApplicationUserCount(appCode);
                                // A null license count counts as 0, so that application rejects
                                // every new user because 0 <= usr.
                                decimal lic = licenseCount == null ? 0 : Convert.ToDecimal(licenseCount);
                                decimal usr = user == null ? 0 : Convert.ToDecimal(user);
                                if (lic <= usr)
                                {
                                    // Rows already disabled or granted earlier in this call stay
                                    // written, because each write passes a null transaction. Codes
                                    // after this one are not processed.
                                    throw new Exception(SELRIVANMessage.ERR_MAXUSERLICENSE);
                                }
                                else
                                {
                                    AssignUser(userCode, appCode);
                                }
                            }
                        }
                    }
                    #endregion
                }
                // True only means that no exception occurred, not that any row changed.
                result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        #endregion

        #region ปิดใช้งาน การใช้งาน
        /// <summary>
        /// Disables every row returned for this user and application. If nothing matches, the
        /// method writes nothing and does not throw.
        /// </summary>
        public void NoAssignUser(string userCode, string applicationCode)
        {
            try
            {
                UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable dataTable = GetDataByActiveUserCodeApplicationCode(userCode, applicationCode);
                if (dataTable.Count > 0)
                {
                    foreach (UserLicenseDataSet.SELRIVAN_SYS_UserLicenseRow row in dataTable.Rows)
                    {
                        row.IsAvailable = false;
                        row.ItemArray = row.ItemArray; //hack data ให้มีค่าที่แตกต่างจากเดิม
                        DataRow dataRow = row;
                        // The row that SetCommonFieldDataForUpdate returns is the one written.
                        // Each row is sent by its own DataUpdate call on the adapter's Connection
                        // with no transaction.
                        dataRow = MBCDBCommon.SetCommonFieldDataForUpdate(dataRow);
                        this.DataUpdate(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region เพิ่ม/ยกเลิก การใช้งาน
        /// <summary>
        /// If rows exist for this user and application, each one is set available again. Otherwise
        /// one new row is created, so an application is never inserted twice while a match exists.
        /// </summary>
        public void AssignUser(string userCode, string applicationCode)
        {
            try
            {
                UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable dataTable = GetDataByActiveUserCodeApplicationCode(userCode, applicationCode);
                if (dataTable.Count > 0)
                {
                    foreach (UserLicenseDataSet.SELRIVAN_SYS_UserLicenseRow row in dataTable.Rows)
                    {
                        row.IsAvailable = true;
                        row.ItemArray = row.ItemArray; //hack data ให้มีค่าที่แตกต่างจากเดิม
                        DataRow dataRow = row;
                        dataRow = MBCDBCommon.SetCommonFieldDataForUpdate(dataRow);
                        this.DataUpdate(dataRow);
                    }
                }
                else
                {
                    // New row path: the code comes from the sequence, GrantDate is the local time
                    // of the machine running this code, and SetCommonFieldDataForAdd fills the
                    // common fields.
                    UserLicenseDataSet.SELRIVAN_SYS_UserLicenseRow userLicenseRow = dataTable.NewSELRIVAN_SYS_UserLicenseRow();
                    // Draws a fresh code from the SELRIVAN_SYS_UserLicense sequence each time a row
                    // is created.
                    userLicenseRow.UserLicenseCode = GetNewNumber();
                    userLicenseRow.UserCode = userCode;
                    userLicenseRow.ApplicationCode = applicationCode;
                    userLicenseRow.GrantDate = DateTime.Now;
                    userLicenseRow.IsAvailable = true;

                    DataRow dataRow = userLicenseRow;
                    dataRow = MBCDBCommon.SetCommonFieldDataForAdd(dataRow);

                    this.DataUpdate(dataRow);
                    // The row is attached to dataTable before DataAdd so that it belongs to a
                    // table when it is written.
                    dataTable.Rows.Add(dataRow);
                    this.DataAdd(userLicenseRow);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Business Rule Methods

        #region Number
        /// <summary>
        /// All four overloads end in SequenceRule, which is created by name through CalviMex on
        /// every call. The short forms use the adapter's Connection with no transaction.
        /// </summary>
        public string GetNewNumber()
        {
            return GetNewNumber(Connection, null);
        }

        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            return this.GetNewNumber(connection, transaction, UserLicenseRule.SEQUENCE_CODE, UserLicenseRule.SEQUENCE_FORMAT, UserLicenseRule.SEQUENCE_RULE);
        }

        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);
        }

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

        #region Get Active Data
        /// <summary>
        /// Filters only when dataSet is an SELRIVANQueryDataSet; any other set, or null, returns
        /// every active row. This overload does not rebind the commands, so it runs on whatever
        /// connection and transaction they already hold.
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

        /// <summary>
        /// Uses the adapter's own Connection with no transaction.
        /// </summary>
        public DataTable GetActiveData()
        {
            return GetActiveData(Connection, null);
        }

        public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            // A null transaction leaves each command's existing Transaction untouched, so a
            // transaction bound by an earlier call stays attached. The same applies to every
            // rebinding loop in this class.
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
        #endregion

        #region Get Active Data By Code
        /// <summary>
        /// Returns a row only when exactly one row remains after the optional SELRIVANQueryDataSet
        /// filter. Zero rows, several rows or no match all give null.
        /// </summary>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow activeRow = null;
                DataRow temp = GetActiveDataByCode(row);
                if (temp != null)
                {
                    DataTable dataTable = temp.Table;
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                        dataTable = queryDataSet.FilterData(dataTable);
                    }
                    if (dataTable.Rows.Count == 1)
                    {
                        activeRow = dataTable.Rows[0];
                    }
                }
                return activeRow;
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

        public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // The code is cast directly, so a DBNull in UserLicenseCode throws
            // InvalidCastException before any query runs.
            string code = (string)row[CODE_FIELD];
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }
            DataRow activeRow = null;
            DataTable dataTable = GetDataByActiveCode(code);
            if (dataTable != null)
            {
                // A code that matches two or more rows is treated the same as no match, and null
                // is returned.
                if (dataTable.Rows.Count == 1)
                {
                    activeRow = dataTable.Rows[0];
                }
            }
            return activeRow;
        }
        #endregion

        #region Data Add/Update
        /// <summary>
        /// Adds every row of every table in the set, whereas update and delete touch only the
        /// SELRIVAN_SYS_UserLicense table.
        /// </summary>
        public int DataAdd(DataSet dataSet)
        {
            // Every table in the set is added, not only TABLE_NAME. The result is the sum of the
            // per-row counts that MBCDBCommon reports.
            int rowsAffected = 0;
            foreach (DataTable dataTable in dataSet.Tables)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    int affected = this.DataAdd(row);
                    rowsAffected += affected;
                }
            }
            return rowsAffected;
        }

        public int DataUpdate(DataSet dataSet)
        {
            return this.DataUpdate(dataSet, false);
        }

        /// <summary>
        /// isOverride is passed through unchanged to each row's DataUpdate. A set without
        /// TABLE_NAME returns 0.
        /// </summary>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int rowsAffected = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in dataTable.Rows)
                {
                    int affected = this.DataUpdate(row, isOverride);
                    rowsAffected += affected;
                }
            }
            return rowsAffected;
        }

        public int DataDelete(DataSet dataSet)
        {
            return this.DataDelete(dataSet, false);
        }


        /// <summary>
        /// Mirrors DataUpdate. Only rows of TABLE_NAME are deleted, one call per row, and their
        /// counts are summed.
        /// </summary>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            int rowsAffected = 0;
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in dataTable.Rows)
                {
                    int affected = this.DataDelete(row, isOverride);
                    rowsAffected += affected;
                }
            }
            return rowsAffected;
        }

        public int DataAdd(DataRow row)
        {
            int rowsAffected = 0;
            rowsAffected = this.DataAdd(Connection, null, row);
            return rowsAffected;
        }

        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int rowsAffected = 0;
            // The configuration entry is read on every call. If it is missing,
            // connectionStringSettings is null and the next line throws NullReferenceException.
            ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;
            // CommandCollection[0] is the adapter's first generated command, and its text is what
            // MBCDBCommon receives together with the row.
            rowsAffected = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row);
            return rowsAffected;
        }

        public int DataUpdate(DataRow row)
        {
            return this.DataUpdate(row, false);
        }

        public int DataUpdate(DataRow row, bool isOverride)
        {
            return DataUpdate(this.Connection, null, row, isOverride);
        }

        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataUpdate(connection, transaction, row, false);
        }

        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int rowsAffected = 0;
            // Same provider lookup as DataAdd. The configured provider, not the type of the
            // connection passed in, is what MBCDBCommon is told.
            ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;
            rowsAffected = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return rowsAffected;
        }

        public int DataDelete(DataRow row)
        {
            return this.DataDelete(row, false);
        }

        public int DataDelete(DataRow row, bool isOverride)
        {
            return DataDelete(this.Connection, null, row, isOverride);
        }

        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataDelete(connection, transaction, row, false);
        }

        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int rowsAffected = 0;
            // Same provider lookup as DataAdd and DataUpdate. Deletion is delegated entirely to
            // MBCDBCommon.DataDeleteRow.
            ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionStringSettings.ProviderName;
            rowsAffected = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return rowsAffected;
        }
        #endregion

        #region Data Synchronization - IsLastest
        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return GetUpdateDateByCode(this.Connection, null, row);
        }

        /// <summary>
        /// Used by IsLatest to fetch the stored UpdateDate for the row's code.
        /// </summary>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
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
            // The Original code is preferred, so a row whose code was edited is still looked up
            // under the code that is stored. An added row has no Original version and uses its
            // current code.
            if (row.HasVersion(DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }
            // If GetUpdateDate returns no value for the code, .Value throws
            // InvalidOperationException instead of returning DateTime.MinValue.
            updateDate = this.GetUpdateDate(code).Value;
            return updateDate;
        }

        /// <summary>
        /// Stops at the first row that is not latest. A set without TABLE_NAME, or with no rows in
        /// it, gives true.
        /// </summary>
        public bool IsLatest(DataSet dataSet)
        {
            bool result = true;
            ClassSettingDataSet classSettingDataSet = new ClassSettingDataSet();
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in dataTable.Rows)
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

        public bool IsLatest(DataRow row)
        {
            // Runs on the adapter's Connection with no transaction.
            return this.IsLatest(Connection, null, row);
        }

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
            // Rows whose table lacks an UpdateDate column or a primary key are always reported as
            // latest.
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    object updateDateValue = GetUpdateDateByCode(connection, transaction, row);
                    // The stored date is boxed from a DateTime, so it is never null here. The
                    // check is skipped, leaving true, when the date chosen from the row is DBNull.
                    // That date is the Original value if the row has one and the Current value
                    // otherwise.
                    if (!((updateDateValue == null || !row.HasVersion(DataRowVersion.Original) ||
                    row["UpdateDate", DataRowVersion.Original] == DBNull.Value) && (
                    row.HasVersion(DataRowVersion.Original) || row["UpdateDate"] == DBNull.Value)))
                    {
                        result = false;
                        DateTime updateDateInDSPersist = (DateTime)updateDateValue;
                        DateTime updateDateInDSInput = row.HasVersion(DataRowVersion.Original) ?
                        (DateTime)row["UpdateDate", DataRowVersion.Original] : (DateTime)row["UpdateDate"];
                        // The dates must match exactly. Example: if the stored value is one second
                        // later than the row's original UpdateDate, the result stays false.
                        if (updateDateInDSPersist == updateDateInDSInput)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region Business Rule Events
        /// <summary>
        /// The six handlers below have no body, so invoking them changes nothing.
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
