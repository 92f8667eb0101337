/*
 * Reads SELRIVAN_IMP_ImportData rows through the shared MBCDBTableAdapter base. The constructor
 * supplies SQL texts in index order, and each method runs the text at its position to fill a new
 * typed table or return UpdateDate.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP.ImportDataDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_IMP_ImportData. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_IMP_ImportDataTableAdapter : MBCDBTableAdapter<ImportDataDataSet.SELRIVAN_IMP_ImportDataDataTable>
    {
        private const string SELECT_ALL = "SELECT ImportDataCode, FormatName, FieldNameList, PrimaryKeyList, StartRow, DataIDField, DataFileNameField, DataSheetNameField, DataRowNoField, DataRowDataField, DataKeyField, " + COMMON_COLUMNS + " FROM SELRIVAN_IMP_ImportData";

        /// <summary>
        /// Positions: 1 active rows, 2 one ImportDataCode, 3 UpdateDate; reordering them breaks the
        /// indexes below.
        /// </summary>
        public SELRIVAN_IMP_ImportDataTableAdapter()
            : base(() => new ImportDataDataSet.SELRIVAN_IMP_ImportDataDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (ImportDataCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_IMP_ImportData WHERE (ImportDataCode = ?)")
        {
        }

        public virtual ImportDataDataSet.SELRIVAN_IMP_ImportDataDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual ImportDataDataSet.SELRIVAN_IMP_ImportDataDataTable GetDataByActiveCode(string ImportDataCode)
        {
            return GetDataBy(2, ImportDataCode);
        }

        public virtual DateTime? GetUpdateDate(string ImportDataCode)
        {
            // Query 3 ignores Active; an unknown code gives null.
            return DateScalarBy(3, ImportDataCode);
        }
    }
}
