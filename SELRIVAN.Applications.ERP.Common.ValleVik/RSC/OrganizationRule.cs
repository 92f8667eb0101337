/*
 * Reads, numbers, writes and guards records of the organization table, with this class layered on
 * a generated table adapter. Most operations are overload chains whose short forms fall through to
 * a form taking a DbConnection and DbTransaction, filling in the adapter's own Connection and no
 * transaction. The connection-taking forms repoint every command in CommandCollection before
 * querying, so that connection and transaction state stays on the shared commands between calls.
 * Writes take the provider name from the ConnectionStringForUpdate setting and hand the first
 * command's text to MBCDBCommon. Concurrency is judged by comparing a row's UpdateDate with the
 * stored one, and the before-action handlers throw to stop an add, update or delete.
 */
namespace SELRIVAN.Applications.ERP.Common.ValleVik.RSC
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Configuration;
    using SELRIVAN.Common.CalviMex;
    using SELRIVAN.Common.CalviMex.Interfaces;
    using SELRIVAN.Common.CalviMex.Events;
    using SELRIVAN.Common.CalviMex.Common;
    using SELRIVAN.Common.EvtaRen;
    using SELRIVAN.Applications.ERP.Common.ValleVik.RSC.OrganizationDataSetTableAdapters;

    // Custom Usage
    using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
    using System.Data.SqlClient;

    /// <summary>
    /// Builds the business rule on the inherited adapter queries (GetDataByActive,
    /// GetDataByActiveCode, GetUpdateDate, GetDataByActiveParentOrganizationCode) and exposes them
    /// through IBusinessRule; an instance is stateful because several methods reassign its
    /// commands' connection and transaction.
    /// </summary>
    public class OrganizationRule : SELRIVAN_RSC_OrganizationTableAdapter, IBusinessRule
    {
        /// <summary>
        /// SEQUENCE_CODE and TABLE_NAME hold the same text; CODE_FIELD names the key column read by
        /// GetActiveDataByCode and GetUpdateDateByCode.
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_RSC_Organization";
        public const string SEQUENCE_FORMAT = "SELRIVAN{1:NUMBERREPLACE}\t0000";
        public const string SEQUENCE_RULE = "";

        public const string APPLICATION_CODE = "RSC";
        public const string CODE_FIELD = "OrganizationCode";
        public const string TABLE_NAME = "SELRIVAN_RSC_Organization";

        /// <summary>
        /// Name 중복여부 체크
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool HasSameName(string parentCode, string name)
        {
            return this.HasSameName(parentCode, name, null);
        }

        /// <summary>
        /// Name 중복여부 체크
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool HasSameName(string parentCode, string name, string exceptCode)
        {
            bool isReturn = false;
            return isReturn;
        }

        /// <summary>
        /// Fills the caller's table with the organization for code followed by its ancestors,
        /// recursing on ParentOrganizationCode; for a chain C under B under A, starting at C the
        /// table ends up holding C, B, A in that order.
        /// </summary>
        public OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable GetDataWithParent(OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable table, string code) {
            try {
                OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable tempTable = GetDataByActiveCode(code);
                OrganizationDataSet.SELRIVAN_RSC_OrganizationRow row = null;
                // A code with no active match leaves row null, so nothing is imported and the
                // table comes back as passed in.
                if (tempTable.Count > 0) {
                    row = tempTable[0];
                }

                if (row != null) {
                    table.ImportRow(row);
                    if (!row.IsParentOrganizationCodeNull())
                    {
                        OrganizationDataSet.SELRIVAN_RSC_OrganizationRow parentRow = (OrganizationDataSet.SELRIVAN_RSC_OrganizationRow)this.GetActiveDataByCode(row);
                        if (parentRow != null)
                        {
                            // Recursion ends when a row has a null parent code or its lookup
                            // returns no row; the table returned by the deepest call is the one
                            // handed back.
                            table = this.GetDataWithParent(table, row.ParentOrganizationCode);
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return table;
        }


        /// <summary>
        /// 코드 시퀀스를 가져온다.
        /// </summary>
        /// <returns></returns>
        public string GetNewNumber()
        {
            // Uses the adapter's own connection with no transaction, so the number is drawn
            // outside any caller transaction.
            return this.GetNewNumber(this.Connection, null);
        }

        /// <summary>
        /// 코드 시퀀스를 가져온다.
        /// </summary>
        /// <returns></returns>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            // Organization codes come from the SELRIVAN_RSC_Organization sequence, with
            // SEQUENCE_FORMAT and an empty rule.
            return this.GetNewNumber(connection, transaction, SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);
        }

        /// <summary>
        /// 특정 Sequence Code로 새 Sequence를 가져온다.
        /// </summary>
        /// <param name="sequenceCode"></param>
        /// <param name="sequenceFormat"></param>
        /// <param name="sequenceRule"></param>
        /// <returns></returns>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return this.GetNewNumber(this.Connection, null, sequenceCode, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// 특정 Sequence Code로 새 Sequence를 가져온다.
        /// </summary>
        /// <param name="sequenceCode"></param>
        /// <param name="sequenceFormat"></param>
        /// <param name="sequenceRule"></param>
        /// <returns></returns>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                // The sequence generator is created by name through CalviMex and cast; an instance
                // of another type raises InvalidCastException, and a null instance fails on the
                // next line.
                SequenceRule rule = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
                return rule.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region IBusinessRule 멤버

        /// <summary>
        /// 활성 데이터를 가져온다.
        /// </summary>
        /// <returns></returns>
        public DataTable GetActiveData(DataSet dataSet)
        {
            // This overload does not rebind the commands, so the query runs on whatever connection
            // and transaction they currently hold.
            DataTable table = this.GetDataByActive();
            // Extra filtering is applied only when the caller passes an SELRIVANQueryDataSet. Any
            // other DataSet gets the full active table.
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet querySet = (SELRIVANQueryDataSet)dataSet;
                table = querySet.FilterData(table);
            }
            return table;
        }

        /// <summary>
        /// 활성 데이터를 가져온다.
        /// </summary>
        /// <returns></returns>
        public DataTable GetActiveData()
        {
            return this.GetActiveData(this.Connection, null);
        }

        /// <summary>
        /// 활성 데이터를 가져온다.
        /// </summary>
        /// <returns></returns>
        public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            // Each command is pointed at the given connection before the query; a null transaction
            // leaves each command's existing Transaction unchanged rather than clearing it.
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if( transaction != null )
                    command.Transaction = transaction;
            }
            return this.GetDataByActive();
        }

        /// <summary>
        /// 특정 Code에 대해서 DataRow를 가져온다.
        /// </summary>
        /// <returns></returns>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow retRow = null;
                // The lookup key comes from the passed row's OrganizationCode, read through the
                // overload that uses the adapter's own connection.
                DataRow getRow = this.GetActiveDataByCode(row);

                if (getRow != null)
                {
                    DataTable table = getRow.Table;
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet querySet = (SELRIVANQueryDataSet)dataSet;
                        table = querySet.FilterData(table);
                    }

                    // A row is returned only when exactly one survives the optional filter; zero
                    // rows, or more than one, yields null.
                    if (table.Rows.Count == 1)
                    {
                        retRow = table.Rows[0];
                    }
                }

                return retRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 특정 Code에 대해서 DataRow를 가져온다.
        /// </summary>
        /// <returns></returns>
        public DataRow GetActiveDataByCode(DataRow row)
        {
            return this.GetActiveDataByCode(this.Connection, null, row);
        }

        /// <summary>
        /// 특정 Code에 대해서 DataRow를 가져온다.
        /// </summary>
        /// <returns></returns>
        public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // The key is read from the row's current version, so a deleted row, whose current
            // version is inaccessible, throws here, and a DBNull code fails the string cast.
            string code = (string)row[CODE_FIELD];

            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                    command.Transaction = transaction;
            }
            DataRow retRow = null;
            DataTable table = this.GetDataByActiveCode(code);
            if (table != null)
            {
                // Only a single match counts as found; an empty result gives null.
                if (table.Rows.Count == 1)
                {
                    retRow = table.Rows[0];
                }
            }

            return retRow;
        }

        /// <summary>
        /// 데이터집합을 추가한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataAdd(DataSet dataSet)
        {
            int retValue = 0;
            // Unlike DataUpdate and DataDelete, every table in the set is walked, not just
            // TABLE_NAME, and the per-row counts are summed; an empty set returns 0.
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    int returnRow = this.DataAdd(row);
                    retValue += returnRow;
                }
            }
            return retValue;
        }

        /// <summary>
        /// 데이터집합을 수정한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataUpdate(DataSet dataSet)
        {
            return this.DataUpdate(dataSet, false);
        }

        /// <summary>
        /// 데이터집합을 수정한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int retValue = 0;

            //Custom Usage
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                // Only the organization table is processed; a set without it returns 0 and other
                // tables are ignored, and isOverride is passed to every row.
                DataTable table = dataSet.Tables[TABLE_NAME];

                foreach (DataRow row in table.Rows)
                {
                    int returnRow = this.DataUpdate(row, isOverride);
                    retValue += returnRow;
                }
            }
            return retValue;
        }

        /// <summary>
        /// 데이터집합을 삭제한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataDelete(DataSet dataSet)
        {
            return this.DataDelete(dataSet, false);
        }

        /// <summary>
        /// 데이터집합을 삭제한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            int retValue = 0;

            //Custom Usage
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                // Mirrors DataUpdate: only TABLE_NAME rows are deleted and their per-row counts
                // summed, with 0 when the table is absent.
                DataTable table = dataSet.Tables[TABLE_NAME];

                foreach (DataRow row in table.Rows)
                {
                    int returnRow = this.DataDelete(row, isOverride);
                    retValue += returnRow;
                }
            }
            return retValue;

        }

        /// <summary>
        /// Row를 추가한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataAdd(DataRow row)
        {
            int retValue = 0;
            retValue = this.DataAdd(this.Connection, null, row);
            return retValue;
        }

        /// <summary>
        /// Row를 추가한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int retValue = 0;
            // The provider name comes from configuration on every call; a missing
            // ConnectionStringForUpdate entry leaves setting null and the next line throws
            // NullReferenceException.
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = setting.ProviderName;
            // The row insert is delegated to MBCDBCommon along with this adapter, the caller's
            // connection and transaction, and the text of the first command, and its count is
            // returned unchanged.
            retValue = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row);
            return retValue;
        }

        /// <summary>
        /// Row를 수정한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataUpdate(DataRow row)
        {
            return this.DataUpdate(row, false);
        }

        /// <summary>
        /// Row를 수정한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataUpdate(DataRow row, bool isOverride)
        {
            return this.DataUpdate(this.Connection, null, row, isOverride);
        }

        /// <summary>
        /// Row를 수정한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// Row를 수정한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int retValue = 0;
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = setting.ProviderName;
            // Same pattern as DataAdd, with isOverride handed through; its effect is decided
            // inside MBCDBCommon.DataUpdateRow.
            retValue = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return retValue;
        }

        /// <summary>
        /// Row를 삭제한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataDelete(DataRow row)
        {
            return this.DataDelete(row, false);
        }

        /// <summary>
        /// Row를 삭제한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataDelete(DataRow row, bool isOverride)
        {
            return this.DataDelete(this.Connection, null, row, isOverride);
        }

        /// <summary>
        /// Row를 삭제한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// Row를 삭제한다.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int retValue = 0;
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = setting.ProviderName;
            // Same pattern as DataAdd, delegating to MBCDBCommon.DataDeleteRow with isOverride
            // handed through.
            retValue = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return retValue;
        }

        /// <summary>
        /// 최종 수정 시간을 가져온다.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return this.GetUpdateDateByCode(this.Connection, null, row);
        }

        /// <summary>
        /// 최종 수정 시간을 가져온다.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                    command.Transaction = transaction;
            }

            DateTime retDate = DateTime.MinValue;

            string code = string.Empty;
            // The original key is preferred, so a row loaded with code A and edited to B still
            // looks up the stored record under A; an added row has no original version and uses
            // its current code.
            if (row.HasVersion(DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }

            // A record with no stored update date, or a code that is not found, gives
            // DateTime.MinValue.
            retDate = GetUpdateDate(code) ?? DateTime.MinValue;

            return retDate;
        }

        /// <summary>
        /// 최근 수정 데이터인지를 알려준다.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool IsLatest(DataSet dataSet)
        {
            // Starts as true, so a set without the organization table, or with no rows in it,
            // counts as latest.
            bool returnValue = true;
            ClassSettingDataSet set = new ClassSettingDataSet();
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    // Stops at the first stale row, so one out-of-date row makes the whole set
                    // false.
                    returnValue = this.IsLatest(row);
                    if (!returnValue)
                    {
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 최근 수정 데이터인지를 알려준다.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool IsLatest(DataRow row)
        {
            return this.IsLatest(this.Connection, null, row);
        }

        /// <summary>
        /// 최근 수정 데이터인지를 알려준다.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                    command.Transaction = transaction;
            }

            bool returnValue = true;
            // Tables lacking an UpdateDate column or a primary key skip the check and are reported
            // as latest.
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                if (row.Table.PrimaryKey.Length > 0)
                {
                    object rowUpdateDate = this.GetUpdateDateByCode(connection, transaction, row);
                    // The comparison runs only when the row carries a non-null UpdateDate: the
                    // original version if one exists, otherwise the current one; a null date
                    // counts as latest.
                    if ((rowUpdateDate != null && row.HasVersion(DataRowVersion.Original) && row["UpdateDate", DataRowVersion.Original] != DBNull.Value) ||
                        (!row.HasVersion(DataRowVersion.Original) && row["UpdateDate"] != DBNull.Value))
                    {
                        returnValue = false;
                        // GetUpdateDateByCode returns a DateTime, so the boxed value is never null
                        // and the cast always succeeds.
                        DateTime oldData = (DateTime)rowUpdateDate;
                        DateTime newData = row.HasVersion(DataRowVersion.Original) ? (DateTime)row["UpdateDate", DataRowVersion.Original] : (DateTime)row["UpdateDate"];
                        // Exact equality is needed: if the row was read at time T1 and the stored
                        // date is now T2, the result is false; a missing stored date becomes
                        // DateTime.MinValue and so also compares unequal.
                        if (oldData == newData)
                        {
                            returnValue = true;
                        }
                    }
                }
            }
            return returnValue;
        }

        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            string parentCode = null;
            OrganizationDataSet.SELRIVAN_RSC_OrganizationRow row = (OrganizationDataSet.SELRIVAN_RSC_OrganizationRow)e.Row;
            // A null parent code is passed on as null so the name check runs against the top
            // level.
            if (!row.IsParentOrganizationCodeNull())
            {
                parentCode = row.ParentOrganizationCode;
            }
            string name = row.Name;

            // Throwing here stops the add, with the same-level duplicate-name message.
            if (this.HasSameName(parentCode, name))
            {
                throw new Exception(SELRIVANMessage.ERR_SAMEORGANIZATIONNAMEONSAMELEVEL);
            }
        }

        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            string parentCode = null;
            OrganizationDataSet.SELRIVAN_RSC_OrganizationRow row = (OrganizationDataSet.SELRIVAN_RSC_OrganizationRow)e.Row;
            if (!row.IsParentOrganizationCodeNull())
            {
                parentCode = row.ParentOrganizationCode;
            }
            string name = row.Name;
            // Unlike the add check, the row's own code is passed as exceptCode along with its
            // parent and name.
            string exceptCode = row.OrganizationCode;

            if (this.HasSameName(parentCode, name, exceptCode))
            {
                throw new Exception(SELRIVANMessage.ERR_SAMEORGANIZATIONNAMEONSAMELEVEL);
            }
        }

        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable table = (OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable)e.Row.Table;
            // The code is read from the original version because a row marked for deletion has no
            // accessible current version.
            string code = (string)e.Row[table.OrganizationCodeColumn, DataRowVersion.Original];

            // 하위 조직이 존재하는지 확인
            table = this.GetDataByActiveParentOrganizationCode(code);
            // Any active organization whose parent is this one blocks the delete, and the message
            // is formatted with the organization label.
            if (table.Count > 0)
            {
                throw new Exception(string.Format(SELRIVANMessage.ERR_EXISTCHILDDATA, SELRIVANMessage.INFO_ORGANIZATION));
            }

            // 하위 사원이 존재하는지 확인
            EmployeeRule rule = (EmployeeRule)CalviMex.CreateInstance("EmployeeRule");
            // The employee check runs only when CalviMex returns an EmployeeRule; a null instance
            // lets the delete proceed without it.
            if (rule != null)
            {
                // Employees whose assigned department code equals this organization's code block
                // the delete, and the message is formatted with the employee label.
                EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable empTable = rule.GetDataByActiveAssignedDepartmentCode(code);
                if (empTable.Count > 0)
                {
                    throw new Exception(string.Format(SELRIVANMessage.ERR_EXISTCHILDDATA, SELRIVANMessage.INFO_EMPLOYEE));
                }
            }
        }

        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        #endregion
    }
}
