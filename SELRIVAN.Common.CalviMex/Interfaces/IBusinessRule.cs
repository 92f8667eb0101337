/*
 * Defines the data operations of a business rule object over ADO.NET rows and data sets. These
 * operations read active rows or one row by code, produce a new number, add, update and delete,
 * check whether data is latest, and read an update date. Each operation that takes a DataRow also
 * has an overload that takes a DbConnection and DbTransaction first. That lets a row-level call
 * share a connection and transaction the caller already holds.
 */
using System;
using System.Data;
using System.Data.Common;

using SELRIVAN.Common.CalviMex.Events;

namespace  SELRIVAN.Common.CalviMex.Interfaces
{
    public interface IBusinessRule
    {
        DataRow GetActiveDataByCode(DataRow row);
        DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row);
        DataRow GetActiveDataByCode(DataRow code, DataSet dataSet);
        DataTable GetActiveData();
        DataTable GetActiveData(DataSet dataSet);

        DataTable GetActiveData(DbConnection connection, DbTransaction transaction);

        /// <summary>
        /// Returns the number as a String. The overload below takes a connection and transaction,
        /// so the number can be obtained inside the caller's transaction.
        /// </summary>
        String GetNewNumber();

        String GetNewNumber(DbConnection connection, DbTransaction transaction);

        int DataAdd(DataSet dataSet);

        int DataUpdate(DataSet dataSet);
        int DataUpdate(DataSet dataSet, Boolean isOverride);

        int DataDelete(DataSet dataSet);
        int DataDelete(DataSet dataSet, Boolean isOverride);

        Int32 DataAdd(DataRow row);

        Int32 DataAdd(DbConnection connection, DbTransaction transaction, DataRow row);

        Int32 DataUpdate(DataRow row);

        Int32 DataUpdate(DataRow row, Boolean isOverride);

        Int32 DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row);

        Int32 DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, Boolean isOverride);

        Int32 DataDelete(DataRow row);
        Int32 DataDelete(DataRow row, Boolean isOverride);

        Int32 DataDelete(DbConnection connection, DbTransaction transaction, DataRow row);
        Int32 DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, Boolean isOverride);

        Boolean IsLatest(DataSet dataSet);
        Boolean IsLatest(DataRow row);
        Boolean IsLatest(DbConnection connection, DbTransaction transaction, DataRow row);
        DateTime GetUpdateDateByCode(DataRow row);
        DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row);

        /// <summary>
        /// A before and an after handler exist for each of add, update and delete. The after
        /// handlers receive MBCDBAfterActionEventArgs, which carries the adapter, connection,
        /// transaction and row.
        /// </summary>
        void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e);
        void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e);
        void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e);
        void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e);
        void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e);
        void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e);



    }
}
