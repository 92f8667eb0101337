/*
 * Reads SELRIVAN_EXP_ExportTemplate rows through MBCDBTableAdapter. This table is keyed by
 * ExportExcelCode, the same code the ExportExcel adapter queries, and each method runs the SQL
 * text at its position in the constructor's list.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportTemplateDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_EXP_ExportTemplate. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_EXP_ExportTemplateTableAdapter : MBCDBTableAdapter<ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable>
    {
        private const string SELECT_ALL = "SELECT ExportExcelCode, Attachment, " + COMMON_COLUMNS + " FROM SELRIVAN_EXP_ExportTemplate";

        /// <summary>
        /// Positions: 1 active rows, 2 one ExportExcelCode, 3 UpdateDate.
        /// </summary>
        public SELRIVAN_EXP_ExportTemplateTableAdapter()
            : base(() => new ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (ExportExcelCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_EXP_ExportTemplate WHERE (ExportExcelCode = ?)")
        {
        }

        public virtual ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual ExportTemplateDataSet.SELRIVAN_EXP_ExportTemplateDataTable GetDataByActiveCode(string ExportExcelCode)
        {
            return GetDataBy(2, ExportExcelCode);
        }

        public virtual DateTime? GetUpdateDate(string ExportExcelCode)
        {
            // Query 3 has no Active filter, and a missing code gives null.
            return DateScalarBy(3, ExportExcelCode);
        }
    }
}
