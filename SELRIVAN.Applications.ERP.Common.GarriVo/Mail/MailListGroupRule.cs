/*
 * Keeps the link rows that tie a mail list code to a group code, and implements IBusinessRule on
 * top of the typed MailListGroup table adapter. The assign methods check for an existing link by
 * mail list code and group code and insert only when none exists, giving each new row a number
 * from SequenceRule and common system fields from MBCDBCommon. ReleaseGroup deletes the matching
 * links, and AssignGroups does its inserts inside one transaction on the adapter's own connection.
 * Row writes go through MBCDBCommon with the provider name of the "ConnectionStringForUpdate"
 * setting. Overloads that take a connection and transaction bind them to every adapter command
 * before querying.
 */
using System;
using System.Data;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Common.ValleVik;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using System.Data.Common;
using System.Data.OleDb;
using System.Configuration;

namespace SELRIVAN.Applications.ERP.Common.GarriVo.Mail
{
  /// <summary>
  /// MailListGroupRule 的摘要描述。
  /// </summary>
  public class MailListGroupRule : MailListGroupDataSetTableAdapters.SELRIVAN_MAIL_MailListGroupTableAdapter, IBusinessRule
  {
    /// <summary>
    /// The sequence code, format and rule below are passed together to SequenceRule by
    /// GetNewNumber(connection, transaction) to number new link rows.
    /// </summary>
    public const string SEQUENCE_CODE = "SELRIVAN_MAIL_MailListGroup";
    public const string SEQUENCE_FORMAT = "";
    public const string SEQUENCE_RULE = "";
    public const string APPLICATION_CODE = "MAIL";
    public const string GROUPCODE_CLASS_FIELD = "SELRIVAN_MAIL_MailListGroup";
    public const string GROUPCODE_CLASS2_FIELD = "GroupCode";
    /// <summary>
    /// Column read as the row key by GetActiveDataByCode and GetUpdateDateByCode.
    /// </summary>
    public const string CODE_FIELD = "MailListGroupCode";
    /// <summary>
    /// Only this table is processed by the DataSet overloads of DataUpdate, DataDelete and
    /// IsLatest.
    /// </summary>
    public const string TABLE_NAME = "SELRIVAN_MAIL_MailListGroup";

    #region 一般自定方法
    /// <summary>
    /// dataMailList must be a MailListDataSet, or the cast throws. With initGroup set, every link
    /// for the group is removed first, so the group ends up holding just the listed mail lists.
    /// Otherwise links are only added. A mail list already linked is skipped, so repeating a call
    /// adds nothing. Each insert runs on its own, without a shared transaction, so a failure
    /// partway keeps the rows already written.
    /// </summary>
    public void AssignGroup(Object dataMailList, string groupCode, bool initGroup)
    {
      MailListDataSet mailListDataSet = (MailListDataSet)dataMailList;

      if(initGroup)
      {
        //取消全部設定
        DeleteByGroupCode(groupCode);
      }

      foreach (MailListDataSet.SELRIVAN_MAIL_MailListRow mailListRow in mailListDataSet.SELRIVAN_MAIL_MailList.Rows)
      {
        // The lookup result is empty when the pair is not yet linked. Its table also supplies the
        // schema for the new row.
        MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable mailListGroupTable = GetDataByMailListCodeGroupCode(mailListRow.MailListCode, groupCode);

        if (mailListGroupTable.Count == 0)
        {
          MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow mailListGroupRow = mailListGroupTable.NewSELRIVAN_MAIL_MailListGroupRow();
          // Numbering uses the adapter connection with no transaction.
          mailListGroupRow.MailListGroupCode = GetNewNumber();
          mailListGroupRow.MailListCode = mailListRow.MailListCode;
          mailListGroupRow.GroupCode = groupCode;
          //系統欄位
          mailListGroupRow = (MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow)MBCDBCommon.SetCommonFieldDataForAdd(mailListGroupRow);
          mailListGroupTable.Rows.Add(mailListGroupRow);
          this.DataAdd(mailListGroupRow);
        }
      }
    }
    /// <summary>
    /// Single-pair form of the check-then-insert above. An existing link leaves the call with no
    /// effect.
    /// </summary>
    public void AssignGroup(string mailListCode, string groupCode )
    {
      MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable mailListGroupTable = GetDataByMailListCodeGroupCode(mailListCode, groupCode);

      if (mailListGroupTable.Count == 0)
      {
        MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow mailListGroupRow = mailListGroupTable.NewSELRIVAN_MAIL_MailListGroupRow();
        mailListGroupRow.MailListGroupCode = GetNewNumber();
        mailListGroupRow.MailListCode = mailListCode;
        mailListGroupRow.GroupCode = groupCode;
        //系統欄位
        mailListGroupRow = (MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow)MBCDBCommon.SetCommonFieldDataForAdd(mailListGroupRow);
        mailListGroupTable.Rows.Add(mailListGroupRow);
        this.DataAdd(mailListGroupRow);
      }

    }

    /// <summary>
    /// Each mail list's links to the group are deleted one by one. Mail lists with no link are
    /// passed over. dataMailList must be a MailListDataSet.
    /// </summary>
    public void ReleaseGroup(Object dataMailList, string groupCode)
    {
      MailListDataSet mailListDataSet = (MailListDataSet)dataMailList;
      foreach (MailListDataSet.SELRIVAN_MAIL_MailListRow mailListRow in mailListDataSet.SELRIVAN_MAIL_MailList.Rows)
      {
        MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable mailListGroupTable = GetDataByMailListCodeGroupCode(mailListRow.MailListCode, groupCode);

        if (mailListGroupTable.Count > 0)
        {
          foreach (MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow mailListRow2 in mailListGroupTable.Rows)
          {
            // The link is read again by its MailListGroupCode, so the row that is deleted belongs
            // to a separate table. The loop's own Rows collection is not changed while it is being
            // walked.
            MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow activeRow = (MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow)GetActiveDataByCode(mailListRow2);
            
            // Delete() marks the row Deleted before it is handed to DataDelete. From then on only
            // its Original values can be read.
            activeRow.Delete();
            this.DataDelete(activeRow);
          }
        }
      }
    }

    /// <summary>
    /// Links one mail list to every class in a ClassDataSet, using each ClassName as the group
    /// code, all in one transaction. With initMailListCode set, the mail list's existing links are
    /// cleared first inside the same transaction. Any exception rolls everything back, closes the
    /// connection and is rethrown.
    /// </summary>
    public void AssignGroups(string mailListCode, Object dataSetObject,bool initMailListCode)
    {
      ClassDataSet ds = (ClassDataSet)dataSetObject;
      // Open() throws if the adapter connection is already open, so the caller must not open it
      // beforehand.
      Connection.Open();
      DbConnection conn = Connection;
      DbTransaction trans = conn.BeginTransaction();
      //設定交易物件給相關的 Command
      try
      {
        // OleDb refuses to run a command on a connection with a pending local transaction unless
        // the command's Transaction is set. Every adapter command is therefore bound before the
        // delete and lookup queries below.
        foreach (OleDbCommand command in CommandCollection)
				{
					command.Transaction	= (OleDbTransaction)trans;
				}

        if (initMailListCode)
        {
          //取消全部設定
          DeleteByMailListCode(mailListCode);
        }

        // The dataset comes from the CalviMex factory by name and only holds the new rows before
        // they are written.
        MailListGroupDataSet dataSet = (MailListGroupDataSet)CalviMex.CreateInstance("MailListGroupDataSet");
        MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable mailListGroupTable = dataSet.SELRIVAN_MAIL_MailListGroup;
        foreach (ClassDataSet.SELRIVAN_APB_ClassRow classRow in ds.SELRIVAN_APB_Class.Rows)
        {
          MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable mailListGroupTable2 = GetDataByMailListCodeGroupCode(mailListCode, classRow.ClassName);

          if (mailListGroupTable2.Count == 0)
          {
            MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow mailListGroupRow = mailListGroupTable.NewSELRIVAN_MAIL_MailListGroupRow();
            // The number is taken on the same connection and transaction as the inserts.
            mailListGroupRow.MailListGroupCode = GetNewNumber(conn, trans);
            mailListGroupRow.MailListCode = mailListCode;
            mailListGroupRow.GroupCode = classRow.ClassName;
            //系統欄位
            mailListGroupRow = (MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow)MBCDBCommon.SetCommonFieldDataForAdd(mailListGroupRow);
            mailListGroupTable.Rows.Add(mailListGroupRow);
            this.DataAdd(conn, trans, mailListGroupRow);
          }
        }

        // Commit happens only after every class row is processed. The connection is closed on both
        // the success and failure paths.
        trans.Commit();
        conn.Close();

      }
      catch (Exception e)
      {
        trans.Rollback();
          conn.Close();
          throw e;
      }
      

      

    }
    #endregion

    #region IBusinessRule Members

    #region 一般自定方法

    public string GetNewNumber()
    {
      return GetNewNumber(Connection, null);
    }
    
    /// <summary>
    /// Fills in this table's sequence constants for the general overload.
    /// </summary>
    public string GetNewNumber(DbConnection connection, DbTransaction transaction)
    {
      return this.GetNewNumber(connection,
                               transaction,
                               MailListGroupRule.SEQUENCE_CODE,
                               MailListGroupRule.SEQUENCE_FORMAT,
                               MailListGroupRule.SEQUENCE_RULE);
    }

    /// <summary>
    /// Uses the adapter connection without a transaction.
    /// </summary>
    public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
    {
      return GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);
    }

    /// <summary>
    /// A new SequenceRule instance is made by the CalviMex factory on each call, and the number it
    /// returns is passed back unchanged.
    /// </summary>
    public string GetNewNumber(DbConnection connection, DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
    {
      try
      {
        SequenceRule sequenceRule2 = (SequenceRule)CalviMex.CreateInstance("SequenceRule");

        return sequenceRule2.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// All active rows are read, and a SELRIVANQueryDataSet argument then narrows them with its own
    /// FilterData. Any other dataset, including null, leaves the result unfiltered. Commands are
    /// not rebound here.
    /// </summary>
    public DataTable GetActiveData(DataSet dataSet)
    {
      
      DataTable pdt = GetDataByActive();
      if (dataSet is SELRIVANQueryDataSet)
      {
        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
        pdt = queryDataSet.FilterData(pdt);
      }
      return pdt;
    }

    public DataTable GetActiveData()
    {
      return GetActiveData(Connection, null);
    }

    /// <summary>
    /// Every command gets the given connection. A null transaction leaves whatever Transaction each
    /// command already had.
    /// </summary>
    public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
    {
      foreach (OleDbCommand command in CommandCollection)
			{
				command.Connection	= (OleDbConnection)connection;

				if (transaction != null)
				{
					command.Transaction	= (OleDbTransaction)transaction;
				}
			}

      return GetDataByActive();
    }

    /// <summary>
    /// A row is returned only when the lookup finds one and, after optional filtering by a
    /// SELRIVANQueryDataSet, exactly one row remains. For example, if the filter removes the found
    /// row, the count is 0 and the result is null.
    /// </summary>
    public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
    {
      try
      {
        // Code
        DataRow resultDataRow = null;
        DataRow dataRow = GetActiveDataByCode(row);
        if (dataRow != null)
        {
          DataTable dataTable = dataRow.Table;
          if (dataSet is SELRIVANQueryDataSet)
          {
            SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
            dataTable = queryDataSet.FilterData(dataTable);
          }
          if (dataTable.Rows.Count == 1)
          {
            resultDataRow = dataTable.Rows[0];
          }
        }
        return resultDataRow;
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    public DataRow GetActiveDataByCode(DataRow row)
    {
      return GetActiveDataByCode(Connection, null, row);
    }

    /// <summary>
    /// The key is read from the current version of CODE_FIELD as a string. A lookup giving zero or
    /// several rows yields null, not an exception.
    /// </summary>
    public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
    {
      string _code = (string)row[CODE_FIELD];
      foreach (OleDbCommand command in CommandCollection)
			{
				command.Connection	= (OleDbConnection)connection;

				if (transaction != null)
				{
					command.Transaction	= (OleDbTransaction)transaction;
				}
			}
      // Code
      DataRow resultDataRow = null;
      DataTable dataTable = GetDataByActiveCode(_code);
      if (dataTable != null)
      {
        if (dataTable.Rows.Count == 1)
        {
          resultDataRow = dataTable.Rows[0];
        }
      }

      return resultDataRow;
    }
    #endregion


    #region IBusinessRule 成員

    #region DataAdd
    /// <summary>
    /// Unlike the update and delete overloads, this one walks every table in the dataset, not only
    /// TABLE_NAME. It sums the per-row results; for example, tables of 3 and 1 rows each returning
    /// 1 give 4.
    /// </summary>
    public int DataAdd(DataSet dataSet)
    {
      int intResult = 0;
      foreach (DataTable tableResult in dataSet.Tables)
      {
        foreach (DataRow rowResult in tableResult.Rows)
        {
          int i = DataAdd(rowResult);
          intResult = intResult + i;
        }

      }
      return intResult;
    }
    #endregion

    #region DataUpdate
    public int DataUpdate(DataSet dataSet)
    {
      return DataUpdate(dataSet, false);
    }

    public int DataUpdate(DataSet dataSet, bool isOverride)
    {
      int intResult = 0;
      // Only the MailListGroup table is saved; a dataset without it returns 0. The isOverride flag
      // is passed on to the per-row update.
      if (dataSet.Tables.Contains(TABLE_NAME))
      {
        DataTable tableResult = dataSet.Tables[TABLE_NAME];

        foreach (DataRow rowResult in tableResult.Rows)
        {
          int i = DataUpdate(rowResult, isOverride);
          intResult = intResult + i;
        }
      }
      return intResult;
    }
    #endregion

    #region DataDelete
    public int DataDelete(DataSet dataSet)
    {
      return DataDelete(dataSet, false);
    }

    /// <summary>
    /// Only rows of TABLE_NAME are deleted, and the per-row results are summed. A dataset without
    /// that table returns 0.
    /// </summary>
    public int DataDelete(DataSet dataSet, bool isOverride)
    {
      int intResult = 0;
      if (dataSet.Tables.Contains(TABLE_NAME))
      {
        DataTable tableResult = dataSet.Tables[TABLE_NAME];

        foreach (DataRow rowResult in tableResult.Rows)
        {
          int i = DataDelete(rowResult, isOverride);
          intResult = intResult + i;
        }
      }
      return intResult;
    }
    #endregion

    // Add Row
    public int DataAdd(DataRow row)
    {
      int intResult = 0;
      intResult = DataAdd(Connection,
                          null,
                          row);
      return intResult; 
    }

    /// <summary>
    /// The provider name comes from the "ConnectionStringForUpdate" entry. If that entry is absent,
    /// settings is null and reading ProviderName throws. The text of the adapter's first command is
    /// passed to MBCDBCommon with the row.
    /// </summary>
    public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
    {
      int intResult = 0;
      
      ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
      string providerName = settings.ProviderName;
      
      intResult = MBCDBCommon.DataAddRow(this,
                                         connection,
                                         transaction,
                                         providerName,
                                         CommandCollection[0].CommandText,
                                         row);
      return intResult;
    }

    // Update Row
    public int DataUpdate(DataRow row)
    {
      return DataUpdate(row, false);
    }

    public int DataUpdate(DataRow row, bool isOverride)
    {
      return DataUpdate(Connection,
                        null,
                        row,
                        isOverride);
    }

    public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
    {
      return DataUpdate(connection,
                        transaction,
                        row,
                        false);
    }

    /// <summary>
    /// Same configuration lookup as DataAdd. isOverride is passed on unchanged to
    /// MBCDBCommon.DataUpdateRow.
    /// </summary>
    public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
    {
      int intResult = 0;


      ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
      string providerName = settings.ProviderName;


      intResult = MBCDBCommon.DataUpdateRow(this,
                                            connection,
                                            transaction,
                                            providerName,
                                            CommandCollection[0].CommandText,
                                            row,
                                            isOverride);


      return intResult;
    }

    // Delete Row
    public int DataDelete(DataRow row)
    {
      return DataDelete(row, false);
    }

    public int DataDelete(DataRow row, bool isOverride)
    {
      return DataDelete(Connection,
                        null,
                        row,
                        isOverride);
    }
    
    public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
    {
      return DataDelete(connection,
                        transaction,
                        row,
                        false);
    }

    /// <summary>
    /// Same configuration lookup as DataAdd. isOverride is passed on unchanged to
    /// MBCDBCommon.DataDeleteRow.
    /// </summary>
    public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
    {
      int intResult = 0;

      ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
      string providerName = settings.ProviderName;

      intResult = MBCDBCommon.DataDeleteRow(this,
                                            connection,
                                            transaction,
                                            providerName,
                                            CommandCollection[0].CommandText,
                                            row,
                                            isOverride);


      return intResult;
    }

    #endregion

    #region GetUpdateDateByCode
    public DateTime GetUpdateDateByCode(DataRow row)
    {
      return GetUpdateDateByCode(Connection, null, row);
    }

    /// <summary>
    /// Binds the commands the same way as GetActiveData before reading the stored update date for
    /// the row's key.
    /// </summary>
    public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
    {
      foreach (OleDbCommand command in CommandCollection)
      {
        command.Connection = (OleDbConnection)connection;

        if (transaction != null)
        {
          command.Transaction = (OleDbTransaction)transaction;
        }
      }


      DateTime resultDateTime = DateTime.MinValue;
      string code = String.Empty;
      // The Original key is preferred, so a row whose code was edited is still found under its
      // stored value. It is also the only readable version of a row marked Deleted.
      if (row.HasVersion(DataRowVersion.Original))
      {
        code = (string)row[CODE_FIELD, DataRowVersion.Original];
      }
      else
      {
        code = (string)row[CODE_FIELD];
      }
      // A code with no stored date gives DateTime.MinValue.
      resultDateTime = GetUpdateDate(code) ?? DateTime.MinValue;


      return resultDateTime;
    }
    #endregion

    #region IsLatest
    /// <summary>
    /// Rows are checked in order and the check stops at the first stale one. An empty table, or a
    /// dataset without TABLE_NAME, gives true.
    /// </summary>
    public bool IsLatest(DataSet dataSet)
    {
      bool blnResult = true;
      SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassSettingDataSet
        setDataSet = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassSettingDataSet();
      if (dataSet.Tables.Contains(TABLE_NAME))
      {
        DataTable tableResult = dataSet.Tables[TABLE_NAME];

        foreach (DataRow rowResult in tableResult.Rows)
        {
          blnResult = IsLatest(rowResult);
          if (!blnResult) break;
        }
      }
      return blnResult;
    }

    public bool IsLatest(DataRow row)
    {
      return IsLatest(Connection, null, row);
    }

    /// <summary>
    /// Checks that the row was not saved by someone else since it was read, by comparing its
    /// UpdateDate with the stored one. The check applies only when the table has an UpdateDate
    /// column and a primary key; otherwise the result is true.
    /// </summary>
    public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
    {
      foreach (OleDbCommand command in CommandCollection)
      {
        command.Connection = (OleDbConnection)connection;

        if (transaction != null)
        {
          command.Transaction = (OleDbTransaction)transaction;
        }
      }

      bool resultBoolean = true;

      if (row.Table.Columns.Contains("UpdateDate") &&
          row.Table.PrimaryKey.Length > 0)
      {
        object objUpdateDate = GetUpdateDateByCode(connection, transaction, row);
        // The stored date is a boxed DateTime and never null. This test reduces to: compare when
        // the row's UpdateDate (Original if present, else current) is not DBNull. For example, a
        // row read with date T whose stored date has since moved to T2 gives false. A key with no
        // stored date reads as MinValue and also gives false, unless the row's own date is
        // MinValue.
        if (!((objUpdateDate == null || !row.HasVersion(DataRowVersion.Original) || row["UpdateDate", DataRowVersion.Original] == System.DBNull.Value) &&
              (row.HasVersion(DataRowVersion.Original) || row["UpdateDate"] == System.DBNull.Value)))
        {
          resultBoolean = false;
          DateTime updateDate = (DateTime)objUpdateDate;
          DateTime rowUpdateDate = row.HasVersion(DataRowVersion.Original) ? (DateTime)row["UpdateDate", DataRowVersion.Original] : (DateTime)row["UpdateDate"];
          if (updateDate == rowUpdateDate)
          {
            resultBoolean = true;
          }
        }
      }
      return resultBoolean;
    }
    #endregion

    #region Events
    /// <summary>
    /// Row event handlers: none of them does anything before or after an add, update or delete.
    /// </summary>
    public void OnBeforeAddRow(Object sender, MBCDBBeforeActionEventArgs e)
    {

    }
    public void OnAfterAddRow(Object sender, MBCDBAfterActionEventArgs e)
    {
    }

    public void OnBeforeUpdateRow(Object sender, MBCDBBeforeActionEventArgs e)
    {

    }
    public void OnAfterUpdateRow(Object sender, MBCDBAfterActionEventArgs e)
    {
    }
    

    public void OnBeforeDeleteRow(Object sender, MBCDBBeforeActionEventArgs e)
    {
    }
    public void OnAfterDeleteRow(Object sender, MBCDBAfterActionEventArgs e)
    {
    }
    #endregion

    #endregion



  }
}
