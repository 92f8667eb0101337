/*
 * Reads SELRIVAN_APB_ClassSetting rows through the shared MBCDBTableAdapter base. The constructor
 * hands the base an ordered list of SQL texts, and each public method runs one of them by its
 * position, either filling a new typed table or reading one scalar.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassSettingDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_APB_ClassSetting. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_APB_ClassSettingTableAdapter : MBCDBTableAdapter<ClassSettingDataSet.SELRIVAN_APB_ClassSettingDataTable>
    {
        private const string SELECT_ALL = "SELECT ClassSettingCode, ClassClassCode, ClassClassCode2, SequenceFormat, " + COMMON_COLUMNS + " FROM SELRIVAN_APB_ClassSetting";

        /// <summary>
        /// The argument order is the index contract: 1 is active rows, 2 is one code, 3 is a
        /// ClassClassCode pair and 4 is UpdateDate. Inserting a query here shifts every index
        /// passed below.
        /// </summary>
        public SELRIVAN_APB_ClassSettingTableAdapter()
            : base(() => new ClassSettingDataSet.SELRIVAN_APB_ClassSettingDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (ClassSettingCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (ClassClassCode = ?) AND (ClassClassCode2 = ?)",
                "SELECT UpdateDate FROM SELRIVAN_APB_ClassSetting WHERE (ClassSettingCode = ?)")
        {
        }

        public virtual ClassSettingDataSet.SELRIVAN_APB_ClassSettingDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual ClassSettingDataSet.SELRIVAN_APB_ClassSettingDataTable GetDataByActiveCode(string ClassSettingCode)
        {
            return GetDataBy(2, ClassSettingCode);
        }

        public virtual ClassSettingDataSet.SELRIVAN_APB_ClassSettingDataTable GetDataByActiveClassClassCodeClassClassCode2(string ClassClassCode, string ClassClassCode2)
        {
            // Both values bind by position to the two "?" marks in query 3, so their order must
            // match ClassClassCode and then ClassClassCode2.
            return GetDataBy(3, ClassClassCode, ClassClassCode2);
        }

        public virtual DateTime? GetUpdateDate(string ClassSettingCode)
        {
            // Query 4 has no Active filter, so an inactive row still reports its date. An unknown
            // code gives null because the base maps an empty result to null.
            return DateScalarBy(4, ClassSettingCode);
        }
    }
}
