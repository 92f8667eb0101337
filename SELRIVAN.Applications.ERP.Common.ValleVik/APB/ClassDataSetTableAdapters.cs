/*
 * Table adapter for SELRIVAN_APB_Class rows, which are keyed by ClassCode and selected in sets by
 * the two ClassClassCode columns. Each method passes its query's position in the constructor list,
 * and the ? values in order, to the base helpers.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_APB_Class. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_APB_ClassTableAdapter : MBCDBTableAdapter<ClassDataSet.SELRIVAN_APB_ClassDataTable>
    {
        /// <summary>
        /// Every row query shares this select list, with the base adapter's COMMON_COLUMNS
        /// appended.
        /// </summary>
        private const string SELECT_ALL = "SELECT ClassCode, ClassClassCode, ClassClassCode2, ClassClassNumber, ClassName, ClassDisplayValue, ViewOrder, " + COMMON_COLUMNS + " FROM SELRIVAN_APB_Class";

        public SELRIVAN_APB_ClassTableAdapter()
            : base(() => new ClassDataSet.SELRIVAN_APB_ClassDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (ClassCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (ClassClassCode = ?) AND (ClassClassCode2 = ?) ORDER BY ViewOrder, ClassClassNumber",
                SELECT_ALL + " WHERE (ClassClassCode = ?) AND (ClassClassCode2 = ?) AND (ClassName = ?)",
                "SELECT UpdateDate FROM SELRIVAN_APB_Class WHERE (ClassCode = ?)")
        {
        }

        public virtual ClassDataSet.SELRIVAN_APB_ClassDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual ClassDataSet.SELRIVAN_APB_ClassDataTable GetDataByActiveCode(string ClassCode)
        {
            return GetDataBy(2, ClassCode);
        }

        /// <summary>
        /// Fills a caller's table using the same query as the GetData variant below, sorted by
        /// ViewOrder and then ClassClassNumber, so rows with equal ViewOrder come out in number
        /// order.
        /// </summary>
        public virtual int FillByActiveClassClassCodeClassClassCode2(ClassDataSet.SELRIVAN_APB_ClassDataTable dataTable, string ClassClassCode, string ClassClassCode2)
        {
            return FillBy(3, dataTable, ClassClassCode, ClassClassCode2);
        }

        public virtual ClassDataSet.SELRIVAN_APB_ClassDataTable GetDataByActiveClassClassCodeClassClassCode2(string ClassClassCode, string ClassClassCode2)
        {
            return GetDataBy(3, ClassClassCode, ClassClassCode2);
        }

        /// <summary>
        /// This query has no Active filter, so it also finds a name that is used only by an
        /// inactive row of the same set.
        /// </summary>
        public virtual ClassDataSet.SELRIVAN_APB_ClassDataTable GetDataByClassClassCodeClassClassCode2ClassName(string ClassClassCode, string ClassClassCode2, string ClassName)
        {
            return GetDataBy(4, ClassClassCode, ClassClassCode2, ClassName);
        }

        /// <summary>
        /// Reads the UpdateDate of one class without the Active filter.
        /// </summary>
        public virtual DateTime? GetUpdateDate(string ClassCode)
        {
            return DateScalarBy(5, ClassCode);
        }
    }
}
