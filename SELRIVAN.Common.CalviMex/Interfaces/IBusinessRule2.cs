/*
 * Extends ICommonBusinessRule with calls that set a new number on a row, check whether a row is
 * latest, or fetch a row by code, all within a caller's transaction. It also adds reading list
 * data from two filter data sets and updating list data.
 */
using System;
using System.Data;
using System.Data.Common;

namespace SELRIVAN.Common.CalviMex.Interfaces
{
    public interface IBusinessRule2:ICommonBusinessRule
    {
        void SetNewNumber(DbConnection connection, DbTransaction transaction, DataRow row);
        Boolean IsLatest(DbConnection connection, DbTransaction transaction, DataRow row);
        DataRow GetDataByCode(DbConnection connection, DbTransaction transaction, DataRow row);
        DataSet GetListData(DataSet filterDataSet1, DataSet filterDataSet2);
        DataSet UpdateListData(DataSet dataSet);



    }
}
