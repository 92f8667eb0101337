/*
 * Replaces the ConnectionString value in the application's Settings.Default at run time. Save is
 * never called, so the change lasts only for the current process.
 */
using System;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Common.ValleVik.Properties;
namespace SELRIVAN.Applications.ERP.Common.ValleVik
{
    public class MBCERPCommon
    {
        public static void SetDBConnectStringSettingTemporary(string connectString)
        {
            try
            {
                Settings.Default["ConnectionString"] = (string)connectString;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
