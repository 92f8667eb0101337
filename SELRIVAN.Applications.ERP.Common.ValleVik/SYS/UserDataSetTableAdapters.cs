/*
 * Reads SELRIVAN_SYS_User rows through MBCDBTableAdapter. Each method passes a position in the
 * constructor's SQL list, so users can be found by UserCode, by UserName or by EmployeeCD, always
 * restricted to active rows, while UpdateDate is read regardless of Active.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS.UserDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_SYS_User. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_SYS_UserTableAdapter : MBCDBTableAdapter<UserDataSet.SELRIVAN_SYS_UserDataTable>
    {
        private const string SELECT_ALL = "SELECT UserCode, UserName, Password, UserRoles, EmployeeCD, PasswordHistory, LastPasswordChangeDate, " + COMMON_COLUMNS + " FROM SELRIVAN_SYS_User";

        /// <summary>
        /// Positions: 1 active, 2 UserCode, 3 UserName, 4 EmployeeCD, 5 UpdateDate; adding a query
        /// shifts the indexes the methods pass.
        /// </summary>
        public SELRIVAN_SYS_UserTableAdapter()
            : base(() => new UserDataSet.SELRIVAN_SYS_UserDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (UserCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (UserName = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (EmployeeCD = ?)",
                "SELECT UpdateDate FROM SELRIVAN_SYS_User WHERE (UserCode = ?)")
        {
        }

        public virtual UserDataSet.SELRIVAN_SYS_UserDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual UserDataSet.SELRIVAN_SYS_UserDataTable GetDataByActiveCode(string UserCode)
        {
            return GetDataBy(2, UserCode);
        }

        public virtual UserDataSet.SELRIVAN_SYS_UserDataTable GetDataByActiveUserName(string UserName)
        {
            // If several active rows share a UserName, all of them are returned; no uniqueness is
            // enforced here.
            return GetDataBy(3, UserName);
        }

        public virtual UserDataSet.SELRIVAN_SYS_UserDataTable GetDataByActiveEmployeeCD(string EmployeeCD)
        {
            return GetDataBy(4, EmployeeCD);
        }

        public virtual DateTime? GetUpdateDate(string UserCode)
        {
            // Index 5; an unknown code gives null.
            return DateScalarBy(5, UserCode);
        }
    }
}
