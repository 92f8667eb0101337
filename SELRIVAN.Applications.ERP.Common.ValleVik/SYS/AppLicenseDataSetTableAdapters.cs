/*
 * Reads SELRIVAN_SYS_AppLicense rows through MBCDBTableAdapter by query position. Besides lookups
 * by license code and application code, one query selects the active licenses of an application
 * whose start and end dates enclose a given time span.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS.AppLicenseDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_SYS_AppLicense. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_SYS_AppLicenseTableAdapter : MBCDBTableAdapter<AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable>
    {
        private const string SELECT_ALL = "SELECT AppLicenseCode, ApplicationCode, EditionCode, InstallCode, InstallDate, InstallDateCode, StartDate, StartDateCode, EndDate, EndDateCode, AvailableUserCount, AvailableUserCountCode, IsTrial, IsTrialCode, ActivationCode, " + COMMON_COLUMNS + " FROM SELRIVAN_SYS_AppLicense";

        /// <summary>
        /// Positions: 1 active, 2 one license, 3 one application, 4 application within a period, 5
        /// UpdateDate.
        /// </summary>
        public SELRIVAN_SYS_AppLicenseTableAdapter()
            : base(() => new AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (AppLicenseCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (ApplicationCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (ApplicationCode = ?) AND (StartDate <= ?) AND (EndDate >= ?)",
                "SELECT UpdateDate FROM SELRIVAN_SYS_AppLicense WHERE (AppLicenseCode = ?)")
        {
        }

        public virtual AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable GetDataByActiveCode(string AppLicenseCode)
        {
            return GetDataBy(2, AppLicenseCode);
        }

        public virtual AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable GetDataByActiveApplicationCode(string ApplicationCode)
        {
            return GetDataBy(3, ApplicationCode);
        }

        public virtual AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable GetDataByActiveApplicationCodeTime(string ApplicationCode, DateTime? StartDate, DateTime? EndDate)
        {
            // The values bind in order to ApplicationCode, StartDate <= ? and EndDate >= ?.
            // Passing the same instant T twice returns the licenses whose period contains T. A
            // null date becomes DBNull, and under SQL comparison rules that matches no row.
            return GetDataBy(4, ApplicationCode, StartDate, EndDate);
        }

        public virtual DateTime? GetUpdateDate(string AppLicenseCode)
        {
            // Index 5, not 4, because this table has the extra period query; an unknown code gives
            // null.
            return DateScalarBy(5, AppLicenseCode);
        }
    }
}
