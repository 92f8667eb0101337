/*
 * Reads SELRIVAN_EXP_ExportExcel rows through the MBCDBTableAdapter base in another assembly. The
 * constructor lists the SQL texts in index order, and each method runs one by position, filling a
 * new typed table or reading UpdateDate.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.EXP.ExportExcelDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_EXP_ExportExcel. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_EXP_ExportExcelTableAdapter : MBCDBTableAdapter<ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable>
    {
        private const string SELECT_ALL = "SELECT ExportExcelCode, FormatName, FormatTypeCode, Remark, IsUsable, TemplateFileName, SheetName, SheetMaxX, SheetMaxY, HeaderSheetName, HeaderSheetMaxX, HeaderSheetMaxY, DetailSheetName, DetailSheetMaxX, DetailSheetMaxY, MaxItems, DetailSheetName2, DetailSheet2MaxX, DetailSheet2MaxY, MaxItems2, " + COMMON_COLUMNS + " FROM SELRIVAN_EXP_ExportExcel";

        /// <summary>
        /// Positions: 1 active rows, 2 one ExportExcelCode, 3 UpdateDate. With no extra lookups,
        /// UpdateDate sits at 3 here.
        /// </summary>
        public SELRIVAN_EXP_ExportExcelTableAdapter()
            : base(() => new ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (ExportExcelCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_EXP_ExportExcel WHERE (ExportExcelCode = ?)")
        {
        }

        public virtual ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual ExportExcelDataSet.SELRIVAN_EXP_ExportExcelDataTable GetDataByActiveCode(string ExportExcelCode)
        {
            // Returns zero or one row if ExportExcelCode is unique, but the query itself does not
            // limit the count.
            return GetDataBy(2, ExportExcelCode);
        }

        public virtual DateTime? GetUpdateDate(string ExportExcelCode)
        {
            // Query 3 ignores Active, and an unknown code gives null.
            return DateScalarBy(3, ExportExcelCode);
        }
    }
}
