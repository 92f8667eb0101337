using System;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Configuration;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP
{
    public class ImportDataRule : SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP.ImportDataDataSetTableAdapters.SELRIVAN_IMP_ImportDataTableAdapter, IBusinessRule
    {
        #region 필드
        /// <summary>
        /// ImportData 시퀀스 코드
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_IMP_ImportData";
        /// <summary>
        /// ImportData 시퀀스 포맷
        /// </summary>
        public const string SEQUENCE_FORMAT = "IMPData_{1:NUMBERREPLACE}\t0000";
        /// <summary>
        /// ImportData 시퀀스 규칙
        /// </summary>
        public const string SEQUENCE_RULE = "";
        /// <summary>
        /// Field 이름 Prefix
        /// </summary>
        public const string IMPORTFIELD_PREFIX = "Field_";
        /// <summary>
        /// 필드 구분자
        /// </summary>
        public const Char FIELD_DELIMITER = ',';
        /// <summary>
        /// 키 구분자
        /// </summary>
        public const string KEY_DELIMITER = "\t";
        /// <summary>
        /// 코드 필드이름
        /// </summary>
        public const string CODE_FIELD = "ImportDataCode";
        /// <summary>
        /// 테이블 이름
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_IMP_ImportData";
        #endregion

        #region ImportClass 가져오기

        /// <summary>
        /// Import Cache 데이터에 Import 데이터 정보를 셋팅한다.
        /// </summary>
        /// <param name="importRow">ImportData 데이터 ROW</param>
        /// <param name="cacheRow">Import Cache 데이터 ROW</param>
        /// <param name="target">세팅할 타겟 데이터 ROW</param>
        /// <returns>세팅된 ROW</returns>
        public DataRow SetImportCacheRow(ImportDataDataSet.SELRIVAN_IMP_ImportDataRow importRow, ImportDataCacheDataSet.ImportDataCacheRow cacheRow, DataRow target)
        {
            // Errors are not ignored here: the first failing field group throws.
            return this.SetImportCacheRow(importRow, cacheRow, target, false);
        }

        /// <summary>
        /// Import Cache 데이터에 Import 데이터 정보를 셋팅한다.
        /// </summary>
        /// <param name="importRow">ImportData 데이터 ROW</param>
        /// <param name="cacheRow">Import Cache 데이터 ROW</param>
        /// <param name="target">세팅할 타겟 데이터 ROW</param>
        /// <param name="errorForce">오류시 오류무시 설정</param>
        /// <returns>세팅된 ROW</returns>
        public DataRow SetImportCacheRow(ImportDataDataSet.SELRIVAN_IMP_ImportDataRow importRow, ImportDataCacheDataSet.ImportDataCacheRow cacheRow, DataRow target, bool errorForce)
        {
            // Each target field group sits in its own try, so with errorForce set, a failure in
            // one group (for example an unknown column name) skips only the rest of that group,
            // and the following groups are still applied.
            try
            {
                // 데이터 반입 ID 컬럼 셋팅
                try
                {
                    // Each Data*Field value may list several target columns separated by commas,
                    // and each listed column receives the same cache value.
                    if (!importRow.IsDataIDFieldNull())
                    {
                        // Unlike the groups below, ID is written without checking the cache row
                        // for null.
                        foreach (string fieldName in importRow.DataIDField.SplitConma())
                            target[fieldName] = cacheRow.ID;
                    }
                }
                catch (Exception exp)
                {
                    if (!errorForce)
                        throw exp;
                }

                // 데이터 반입 파일이름 컬럼 셋팅
                try
                {
                    if (!importRow.IsDataFileNameFieldNull())
                    {
                        // If the cache value is null, the target columns are left as they were
                        // rather than being set to DBNull.
                        foreach (string fieldName in importRow.DataFileNameField.SplitConma())
                            if (!cacheRow.IsFileNameNull())
                                target[fieldName] = cacheRow.FileName;
                    }
                }
                catch (Exception exp)
                {
                    if (!errorForce)
                        throw exp;
                }

                // 데이터 반입 Sheet명 컬럼 셋팅
                try
                {
                    if (!importRow.IsDataSheetNameFieldNull())
                    {
                        foreach (string fieldName in importRow.DataSheetNameField.SplitConma())
                            if (!cacheRow.IsSheetNameNull())
                                target[fieldName] = cacheRow.SheetName;
                    }
                }
                catch (Exception exp)
                {
                    if (!errorForce)
                        throw exp;
                }

                // 데이터 반입 행번호 컬럼 셋팅
                try
                {
                    if (!importRow.IsDataRowNoFieldNull())
                    {
                        foreach (string fieldName in importRow.DataRowNoField.SplitConma())
                            if (!cacheRow.IsRowNoNull())
                                target[fieldName] = cacheRow.RowNo;
                    }
                }
                catch (Exception exp)
                {
                    if (!errorForce)
                        throw exp;
                }

                // 데이터 반입 행데이터 컬럼 셋팅
                try
                {
                    if (!importRow.IsDataRowDataFieldNull())
                    {
                        foreach (string fieldName in importRow.DataRowDataField.SplitConma())
                            if (!cacheRow.IsRowDataNull())
                                target[fieldName] = cacheRow.RowData;
                    }
                }
                catch (Exception exp)
                {
                    if (!errorForce)
                        throw exp;
                }

                // 데이터 반입 행키 컬럼 셋팅
                try
                {
                    if (!importRow.IsDataKeyFieldNull())
                    {
                        foreach (string fieldName in importRow.DataKeyField.SplitConma())
                            if (!cacheRow.IsKeyNull())
                                target[fieldName] = cacheRow.Key;
                    }
                }
                catch (Exception exp)
                {
                    if (!errorForce)
                        throw exp;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }

            // The same target row is returned after being modified in place, which lets callers
            // chain calls.
            return target;
        }

        /// <summary>
        /// Import Cache 데이터 테이블을 ImportClass의 컬럼과 키를 적용한 ImportDataCacheDataTable를 가져온다.
        /// </summary>
        /// <param name="table">Import Cache 데이터 테이블</param>
        /// <param name="row">ImportClass 데이터</param>
        /// <returns>
        /// ImportClass 필드리스트에 적용된 필드명으로 변경된 컬럼이 존재하는
        /// ImportDataCacheDataTable
        /// </returns>
        public ImportDataCacheDataSet.ImportDataCacheDataTable
            ConvertImportCacheDataSet(ImportDataCacheDataSet.ImportDataCacheDataTable table, ImportDataDataSet.SELRIVAN_IMP_ImportDataRow row)
        {
            // The method renames columns in place and returns the same table instance it was
            // given. A null FieldNameList leaves the table, including its key expression,
            // unchanged.
            try
            {
                // 필드리스트에 적용되어 있는 필드명사용
                if (!row.IsFieldNameListNull())
                {
                    int i = 1;
                    string[] columnList = row.FieldNameList.Split(',');
                    // Only columns whose names start with the prefix consume list entries. Other
                    // columns are skipped, so they do not shift the mapping.
                    foreach (DataColumn column in table.Columns)
                    {
                        // 필드이름 변경 : Field_{0} --> 필드리스트[{0}]
                        if (column.ColumnName.StartsWith(ImportDataRule.IMPORTFIELD_PREFIX))
                        {
                            // Field_ columns take names from the list starting at index 1, so the
                            // first list entry never names a column. With the list "A,B,C", the
                            // first Field_ column becomes B, the second becomes C, and any further
                            // Field_ columns keep their generic names.
                            if (columnList.Length > i) // 배열보다 큰 인덱스에 의한 에러방지
                            {
                                string columnName = columnList[i];
                                // A column is renamed only if no other column already has that
                                // name, because DataColumnCollection rejects duplicate names. If
                                // the name is taken, the Field_ column keeps its name, but the
                                // counter still advances, so the following columns stay aligned
                                // with their list positions.
                                if (!table.Columns.Contains(columnName))
                                    column.ColumnName = columnName;
                            }
                            i++;
                        }
                    }

                    // 키필드(은)는 "," 으로 구분/배열으로 되어 있는 데 이를 "\t"으로 합처서 사용
                    string[] keys = row.PrimaryKeyList.Split(',');
                    string key = string.Empty;
                    foreach (string k in keys)
                    {// 키필드가 컬럼필드에 존재하는지 확인
                        // Key names that match no column are dropped without error. The expression
                        // then covers only the keys that exist, so "A,X,B" with no X column
                        // becomes "A\tB".
                        if (!table.Columns.Contains(k)) 
                            continue;

                        if (!string.IsNullOrEmpty(key))
                            key += KEY_DELIMITER;
                        key += k;
                    }
                    
                    // If no key name matched, the existing KeyColumn expression is left unchanged
                    // rather than cleared.
                    if (!string.IsNullOrEmpty(key))
                        table.KeyColumn.Expression = key;
                }
            }
            catch(Exception exp) 
            {
                throw exp;
            }

            return table;
        }
 
        #endregion

        #region MBCSEQRule에서 자료 인덱스 가져오기

        /// <summary>
        /// DB로부터 새로운 시퀀스를 가져온다.
        /// </summary>
        /// <returns>새로운 시퀀스</returns>
        public string GetNewNumber()
        {
            // This uses the adapter's own connection with no transaction.
            return this.GetNewNumber(this.Connection, null);
        }

        /// <summary>
        /// DB로부터 새로운 시퀀스를 가져온다.
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <returns>새로운 시퀀스</returns>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction)
        {
            // The number uses this class's fixed sequence code, format and rule.
            return this.GetNewNumber(connection, transaction, ImportDataRule.SEQUENCE_CODE, ImportDataRule.SEQUENCE_FORMAT, ImportDataRule.SEQUENCE_RULE);
        }

        /// <summary>
        /// DB로부터 새로운 시퀀스를 가져온다.
        /// </summary>
        /// <param name="sequenceCode">시퀀스 코드</param>
        /// <param name="sequenceFormat">시퀀스 포맷</param>
        /// <param name="sequenceRule">시퀀스 규칙</param>
        /// <returns>새로운 시퀀스</returns>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return this.GetNewNumber(this.Connection, null, sequenceCode, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// DB로부터 새로운 시퀀스를 가져온다.
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="sequenceCode">시퀀스 코드</param>
        /// <param name="sequenceFormat">시퀀스 포맷</param>
        /// <param name="sequenceRule">시퀀스 규칙</param>
        /// <returns>새로운 시퀀스</returns>
        public string GetNewNumber(DbConnection connection, DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                // A SequenceRule instance is created by name through the common factory for each
                // request. The number is taken on the given connection and transaction, so it can
                // take part in the caller's transaction.
                SequenceRule rule = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
                return rule.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region 활성화된 자료 가져오기

        /// <summary>
        /// DB로부터 활성화된 자료를 검색하여 데이터 테이블에 추가한다
        /// </summary>
        /// <param name="dataSet">자료를 추가할 데이터 셋</param>
        /// <returns>쿼리된 데이타</returns>
        public DataTable GetActiveData(DataSet dataSet)
        {
            // 1.DB에서 자료를 가져온다
            DataTable dataTable = this.GetDataByActive();
            // 2.필요없는 컬럼을 제거
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet cachedDataSet = (SELRIVANQueryDataSet)dataSet;
                // When the set is a query data set, its FilterData result replaces the fetched
                // table. Otherwise the table is returned as it came from the database.
                dataTable = cachedDataSet.FilterData(dataTable);
            }
            return dataTable;
        }

        /// <summary>
        /// DB로부터 활성화된 자료를 검색하여 데이터 테이블를 반환한다
        /// </summary>
        /// <returns>쿼리된 데이타 테이블</returns>
        public DataTable GetActiveData()
        {
            return this.GetActiveData(this.Connection, null);
        }

        /// <summary>
        /// DB로부터 활성화된 자료를 검색하여 데이터 테이블를 반환한다
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <returns>쿼리된 데이타 테이블</returns>
        public DataTable GetActiveData(DbConnection connection, System.Data.Common.DbTransaction transaction)
        {
            // DB 접속과 트랜젝션 설정
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null) command.Transaction = transaction;
            }
            // 데이타 가져오기
            return this.GetDataByActive();
        }

        /// <summary>
        /// DB로부터 코드를 이용해 활성화 상태에 있는 자료를 가져온다.
        /// </summary>
        /// <param name="row">코드가 설정되어 있는 행</param>
        /// <param name="dataSet">DataSet</param>
        /// <returns>가져온 자료</returns>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            DataRow row2 = null;
            try
            {
                DataRow row1 = GetActiveDataByCode(row);
                if (row1 != null)
                {
                    DataTable table = row1.Table;
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet cachedDataSet = (SELRIVANQueryDataSet)dataSet;
                        table = cachedDataSet.FilterData(table);
                    }
                    // Filtering is applied to the whole table that holds the fetched row. A row is
                    // returned only if exactly one row remains after filtering.
                    if (table.Rows.Count == 1)
                    {
                        row2 = table.Rows[0];
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return row2;
        }

        /// <summary>
        /// DB로부터 코드를 이용해 활성화 상태에 있는 자료를 가져온다.
        /// </summary>
        /// <param name="row">코드가 설정되어 있는 행</param>
        /// <returns>가져온 자료</returns>
        public DataRow GetActiveDataByCode(DataRow row)
        {
            return this.GetActiveDataByCode(this.Connection, null, row);
        }

        /// <summary>
        /// DB로부터 코드를 이용해 활성화 상태에 있는 자료를 가져온다.
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">코드가 설정되어 있는 행</param>
        /// <returns>가져온 자료</returns>
        public DataRow GetActiveDataByCode(DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            // This throws if the row's code is DBNull, since the value is cast straight to string.
            string code = (string)row[ImportDataRule.CODE_FIELD];
            // DB 접속과 트랜젝션 설정
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null) command.Transaction = transaction;
            }
            // 데이터 가져오기
            DataRow row2 = null;
            DataTable table = GetDataByActiveCode(code);
            if (table != null)
            {
                // A result is returned only when exactly one active row matches. Zero matches, or
                // more than one, both give null.
                if (table.Rows.Count == 1)
                {
                    row2 = table.Rows[0];
                }
            }
            return row2;
        }

        #endregion

        #region DAO

        #region IDataSetDao 멤버

        /// <summary>
        /// 데이터 셋의 자료를 DB에 추가한다
        /// </summary>
        /// <param name="dataSet">자료를 추가할 데이터 셋</param>
        /// <returns>추가된 행 수</returns>
        public int DataAdd(DataSet dataSet)
        {
            int result = 0;
            // Unlike update and delete, this adds every row of every table in the set, whatever
            // the table is named.
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    int count = this.DataAdd(row);
                    result += count;
                }
            }
            return result;
        }

        /// <summary>
        /// DB에 수정된 자료를 반영한다
        /// </summary>
        /// <param name="dataSet">자료를 추가할 데이터 셋</param>
        /// <returns>반영된 행 수</returns>
        public int DataUpdate(DataSet dataSet)
        {
            return this.DataUpdate(dataSet, false);
        }

        /// <summary>
        /// DB에 수정된 자료를 반영한다
        /// </summary>
        /// <param name="dataSet">자료를 추가할 데이터 셋</param>
        /// <param name="isOverride">다른 프로그램으로 업데이트여부</param>
        /// <returns>반영된 행 수</returns>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int result = 0;
            // Only the table named TABLE_NAME is processed. Other tables in the set are ignored,
            // and the isOverride argument is passed on to the per-row update.
            if (dataSet.Tables.Contains(ImportDataRule.TABLE_NAME))
            {
                DataTable table = dataSet.Tables[ImportDataRule.TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    int count = this.DataUpdate(row, isOverride);
                    result += count;
                }
            }
            return result;
        }

        /// <summary>
        /// DB로부터 자료를 삭제한다
        /// </summary>
        /// <param name="dataSet">자료를 추가할 데이터 셋</param>
        /// <returns>삭제된 행 수</returns>
        public int DataDelete(DataSet dataSet)
        {
            return this.DataDelete(dataSet, false);
        }

        /// <summary>
        /// DB로부터 자료를 삭제한다
        /// </summary>
        /// <param name="dataSet">자료를 추가할 데이터 셋</param>
        /// <param name="isOverride">다른 프로그램으로 업데이트여부</param>
        /// <returns>삭제된 행 수</returns>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            int result = 0;
            // Only the table named TABLE_NAME is processed, and isOverride is passed on to the
            // per-row delete.
            if (dataSet.Tables.Contains(ImportDataRule.TABLE_NAME))
            {
                DataTable table = dataSet.Tables[ImportDataRule.TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    int count = this.DataDelete(row, isOverride);
                    result += count;
                }
            }
            return result;
        }

        #endregion

        #region ModelUI용
        /// <summary>
        /// 데이터 셋에 데이터 추가
        /// </summary>
        /// <param name="row">추가할 ROW 데이터</param>
        /// <returns>추가된 자료수</returns>
        public int DataAdd(DataRow row)
        {
            int result = 0;
            result = this.DataAdd(this.Connection, null, row);
            return result;
        }

        /// <summary>
        /// 데이터 셋에 데이터 추가
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">추가할 ROW 데이터</param>
        /// <returns>추가된 자료수</returns>
        public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            int result = 0;
            // The provider name is read from the "ConnectionStringForUpdate" connection string
            // entry. If that entry is missing from the configuration, this line throws a
            // NullReferenceException.
            ConnectionStringSettings connectionSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionSettings.ProviderName;
            // The text of the first adapter command is passed to the shared helper, which builds
            // the insert from it.
            result = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row);
            return result;
        }

        /// <summary>
        /// 수정된 자료를 데이터 셋에 반영
        /// </summary>
        /// <param name="row">추가할 ROW 데이터</param>
        /// <returns>추가된 자료수</returns>
        public int DataUpdate(DataRow row)
        {
            return this.DataUpdate(row, false);
        }

        /// <summary>
        /// 수정된 자료를 데이터 셋에 반영
        /// </summary>
        /// <param name="row">추가할 ROW 데이터</param>
        /// <param name="isOverride">다른 프로그램으로 업데이트여부</param>
        /// <returns>수정된 자료수</returns>
        public int DataUpdate(DataRow row, bool isOverride)
        {
            return this.DataUpdate(this.Connection, null, row, isOverride);
        }

        /// <summary>
        /// 수정된 자료를 데이터 셋에 반영
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">추가할 ROW 데이터</param>
        /// <returns>수정된 자료수</returns>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// 수정된 자료를 데이터 셋에 반영
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">추가할 ROW 데이터</param>
        /// <param name="isOverride">다른 프로그램으로 업데이트여부</param>
        public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;
            ConnectionStringSettings connectionSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionSettings.ProviderName;
            // The isOverride flag is handed to the shared helper together with the row.
            result = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return result;
        }

        /// <summary>
        /// DB로부터 자료를 삭제한다
        /// </summary>
        /// <param name="row">삭제할 ROW 데이터</param>
        /// <returns>삭제된 자료수</returns>
        public int DataDelete(DataRow row)
        {
            return this.DataDelete(row, false);
        }

        /// <summary>
        /// DB로부터 자료를 삭제한다
        /// </summary>
        /// <param name="row">삭제할 ROW 데이터</param>
        /// <param name="isOverride">다른 프로그램으로 업데이트여부</param>
        /// <returns>삭제된 자료수</returns>
        public int DataDelete(DataRow row, bool isOverride)
        {
            return this.DataDelete(this.Connection, null, row, isOverride);
        }

        /// <summary>
        /// DB로부터 자료를 삭제한다
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">삭제할 ROW 데이터</param>
        /// <returns>삭제된 자료수</returns>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            return this.DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// DB로부터 자료를 삭제한다
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">삭제할 ROW 데이터</param>
        /// <param name="isOverride">다른 프로그램으로 업데이트여부</param>
        public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
        {
            int result = 0;
            ConnectionStringSettings connectionSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = connectionSettings.ProviderName;
            // The isOverride flag is handed to the shared helper together with the row.
            result = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, this.CommandCollection[0].CommandText, row, isOverride);
            return result;
        }
        #endregion

        #endregion

        #region 자료 UpdateDate 가져오기

        /// <summary>
        /// DB로부터 코드를 이용해 수정일을 가져온다.
        /// </summary>
        /// <param name="row">코드가 설정되어 있는 행</param>
        /// <returns>가져온 수정일</returns>
        public DateTime GetUpdateDateByCode(DataRow row)
        {
            return this.GetUpdateDateByCode(this.Connection, null, row);
        }

        /// <summary>
        /// DB로부터 코드를 이용해 수정일을 가져온다.
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">코드가 설정되어 있는 행</param>
        /// <returns>가져온 수정일</returns>
        public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
        {
            // DB 접속과 트랜젝션 설정
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null) command.Transaction = transaction;
            }
            // 데이터 가져오기
            DateTime result = DateTime.MinValue;
            string code = string.Empty;
            // The original version is used when it exists because the code itself may have been
            // edited. Looking up by the current code would then find a different record or no
            // record at all.
            if (row.HasVersion(DataRowVersion.Original))
            { // 변경 전 코드가 존재하는 경우에는 기존 코드로 수정일을 가져옴 (코드가 변경될 수 있기 때문)
                code = (string)row[ImportDataRule.CODE_FIELD, DataRowVersion.Original];
            }
            else // 그렇지 않으면 현재 코드로 수정일을 가져옴
                code = (string)row[ImportDataRule.CODE_FIELD];
            result = this.GetUpdateDate(code) ?? DateTime.MinValue;
            return result;
        }

        #endregion

        #region 최신버전 체크
        
        /// <summary>
        /// 수정된 ROW 데이타가 DB가 상의 버전보다 최신버전인지 확인
        /// </summary>
        /// <param name="dataSet">수정할 데이터 셋</param>
        /// <returns>최신버전 여부. 단 하나라도 최신버전이 아니면 false를 반환</returns>
        public bool IsLatest(DataSet dataSet)
        {
            // This stops at the first stale row. An absent table, or a table with no rows, counts
            // as current.
            bool result = true;

            if (dataSet.Tables.Contains(ImportDataRule.TABLE_NAME))
            { // 최신버전 체크
                DataTable table = dataSet.Tables[ImportDataRule.TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    result = this.IsLatest(row);
                    if (!result) break;
                }
            }
            return result;
        }

        /// <summary>
        /// 수정된 ROW 데이타가 DB가 상의 버전보다 최신버전인지 확인
        /// </summary>
        /// <param name="row">수정할 ROW 데이터</param>
        /// <returns>최신버전 여부. 단 하나라도 최신버전이 아니면 false를 반환</returns>
        public bool IsLatest(DataRow row)
        {
            return this.IsLatest(this.Connection, null, row);
        }

        /// <summary>
        /// 수정된 ROW 데이타가 DB가 상의 버전보다 최신버전인지 확인
        /// </summary>
        /// <param name="connection">DB 접속</param>
        /// <param name="transaction">트랜젝션</param>
        /// <param name="row">수정할 ROW 데이터</param>
        /// <returns>최신버전 여부</returns>
        public bool IsLatest(DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            // DB 접속과 트랜젝션 설정
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null) command.Transaction = transaction;
            }

            // Rows without an UpdateDate column, or in tables without a primary key, are treated
            // as current.
            bool result = true;

            // The check compares the UpdateDate the row was loaded with against the date now
            // stored in the database, in order to detect edits made by someone else in the
            // meantime.
            if (row.Table.Columns.Contains("UpdateDate"))
            { // 자료에 수정일이 있을 때만
                if (row.Table.PrimaryKey.Length > 0)
                {
                    object obj = GetUpdateDateByCode(connection, transaction, row);
                    if (obj !=  null && 
                        (row.HasVersion(DataRowVersion.Original) && row["UpdateDate", DataRowVersion.Original] != DBNull.Value) ||
                        (!row.HasVersion(DataRowVersion.Original) && row["UpdateDate"] != DBNull.Value))
                    {
                        // The row is stale unless its UpdateDate matches the database date
                        // exactly. The original version of the row is compared when it exists, so
                        // local edits to UpdateDate do not affect the check.
                        result = false;
                        DateTime datetime = (DateTime)obj;
                        if (row.HasVersion(DataRowVersion.Original) && ((DateTime)row["UpdateDate", DataRowVersion.Original] == datetime))
                        {
                            result = true;
                        }
                        else if (!row.HasVersion(DataRowVersion.Original) && ((DateTime)row["UpdateDate"] == datetime))
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }
        #endregion

        #region IBusinessRule 멤버

        /// <summary>
        /// These event handlers are intentionally empty: this rule adds no behavior before or after
        /// add, update or delete.
        /// </summary>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e) { }
        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e) { }
        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e) { }
        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e) { }
        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e) { }
        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e) { }

        #endregion
    }
}
