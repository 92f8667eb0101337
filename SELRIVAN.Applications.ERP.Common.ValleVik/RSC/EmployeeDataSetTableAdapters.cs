/*
 * Reads SELRIVAN_RSC_Employee rows through MBCDBTableAdapter. Each public method names a position
 * in the constructor's SQL list, and the base fills a new typed table or returns UpdateDate for
 * that query.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.RSC.EmployeeDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_RSC_Employee. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_RSC_EmployeeTableAdapter : MBCDBTableAdapter<EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable>
    {
        private const string SELECT_ALL = "SELECT EmployeeCode, AssignedDepartmentCode, " + COMMON_COLUMNS + " FROM SELRIVAN_RSC_Employee";

        /// <summary>
        /// The positions are 1 for active rows, 2 for one employee, 3 for one department and 4 for
        /// UpdateDate; reordering the arguments breaks the indexes below.
        /// </summary>
        public SELRIVAN_RSC_EmployeeTableAdapter()
            : base(() => new EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (EmployeeCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (AssignedDepartmentCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_RSC_Employee WHERE (EmployeeCode = ?)")
        {
        }

        public virtual EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable GetDataByActiveCode(string EmployeeCode)
        {
            return GetDataBy(2, EmployeeCode);
        }

        public virtual EmployeeDataSet.SELRIVAN_RSC_EmployeeDataTable GetDataByActiveAssignedDepartmentCode(string AssignedDepartmentCode)
        {
            // Returns every active employee whose AssignedDepartmentCode equals the value, or an
            // empty table if none match.
            return GetDataBy(3, AssignedDepartmentCode);
        }

        public virtual DateTime? GetUpdateDate(string EmployeeCode)
        {
            // Query 4 ignores Active, and an unknown code gives null.
            return DateScalarBy(4, EmployeeCode);
        }
    }
}
