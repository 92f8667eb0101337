/*
 * Reads SELRIVAN_SYS_UserLicense rows through MBCDBTableAdapter by query position. Apart from the
 * row queries, it counts the active, available licenses of an application as a scalar, which
 * callers can compare with a limit held elsewhere, such as AvailableUserCount on the AppLicense
 * table.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS.UserLicenseDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_SYS_UserLicense. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_SYS_UserLicenseTableAdapter : MBCDBTableAdapter<UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable>
    {
        private const string SELECT_ALL = "SELECT UserLicenseCode, UserCode, ApplicationCode, GrantDate, IsAvailable, " + COMMON_COLUMNS + " FROM SELRIVAN_SYS_UserLicense";

        /// <summary>
        /// Positions: 1 active, 2 one license, 3 one user, 4 user plus application, 5 count per
        /// application, 6 UpdateDate.
        /// </summary>
        public SELRIVAN_SYS_UserLicenseTableAdapter()
            : base(() => new UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (UserLicenseCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (UserCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (UserCode = ?) AND (ApplicationCode = ?)",
                "SELECT COUNT(*) FROM SELRIVAN_SYS_UserLicense WHERE (Active = True) AND (IsAvailable = True) AND (ApplicationCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_SYS_UserLicense WHERE (UserLicenseCode = ?)")
        {
        }

        public virtual UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable GetDataByActiveCode(string UserLicenseCode)
        {
            return GetDataBy(2, UserLicenseCode);
        }

        public virtual UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable GetDataByActiveUserCode(string UserCode)
        {
            return GetDataBy(3, UserCode);
        }

        public virtual UserLicenseDataSet.SELRIVAN_SYS_UserLicenseDataTable GetDataByActiveUserCodeApplicationCode(string UserCode, string ApplicationCode)
        {
            // UserCode binds to the first "?" and ApplicationCode to the second, so the argument
            // order must match.
            return GetDataBy(4, UserCode, ApplicationCode);
        }

        public virtual object GetApplicationUserCount(string ApplicationCode)
        {
            // Returns the provider's raw count object. COUNT(*) always yields a row, so an
            // application with no matching licenses gives 0 rather than DBNull.
            return ScalarBy(5, ApplicationCode);
        }

        public virtual DateTime? GetUpdateDate(string UserLicenseCode)
        {
            // Index 6; an unknown code gives null.
            return DateScalarBy(6, UserLicenseCode);
        }
    }
}
