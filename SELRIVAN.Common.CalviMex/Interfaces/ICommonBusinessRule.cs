/*
 * Declares the shared data contract for business rule objects. It reads a table from a DataSet,
 * and adds, updates and deletes either a whole DataSet or a single DataRow. The read and each
 * single-row operation also have an overload taking a DbConnection and DbTransaction, so several
 * calls can run in one transaction owned by the caller. Update and delete additionally accept an
 * isOverride flag.
 */
using System;
using System.Data;
using System.Data.Common;

using SELRIVAN.Common.CalviMex.Events;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    public interface ICommonBusinessRule
    {
        DataTable GetData(DataSet dataSet);
        DataTable GetData(DbConnection connection, DbTransaction transaction, DataSet dataSet);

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

        /// <summary>
        /// These handler signatures match those in IBusinessRule, so one implementing class can
        /// satisfy both interfaces with the same six methods.
        /// </summary>
        void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e);
        void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e);
        void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e);
        void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e);
        void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e);
        void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e);
    }
}
