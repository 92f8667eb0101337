/*
 * Holds cache fields for a session: the user's name, user code and employee code, each starting as
 * an empty string, plus hashtables for licenses, application licenses, profiles and role data. The
 * license, application-license and role-data tables each have a DateTime field that starts at
 * DateTime.MinValue; profiles have none. The constructor does no work.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Common.ValleVik.Properties;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using System.Collections;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS
{
    public class SessionManager
    {
        #region Member Variable

        private string _CacheUserName = string.Empty;
        private string _CacheUserCode = string.Empty;
        private string _CacheEmployeeCode = string.Empty;

        private DateTime _LicenseCacheStartTime = DateTime.MinValue;
        private Hashtable _LicenseList = new Hashtable();

        private DateTime _ApplicationLicenseCacheTime = DateTime.MinValue;
        private Hashtable _ApplicationLicenseList = new Hashtable();

        private Hashtable _CurrentProfiles = new Hashtable();
        private Hashtable _CurrentMyRoleData = new Hashtable();
        private DateTime _MyRoleDataCacheTime = DateTime.MinValue;
        #endregion

        #region Constructor
        public SessionManager()
        {
        }
        #endregion
    }
}
