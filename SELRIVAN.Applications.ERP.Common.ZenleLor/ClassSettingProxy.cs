/*
 * Binds a proxy to the service created under the name "ClassService", as ClassProxy does, but
 * without ClassProxy's named dispatch override.
 */
using SELRIVAN.Common.CalviMex;
using CalviMex = SELRIVAN.Common.CalviMex;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;

namespace SELRIVAN.Applications.ERP.Common.ZenleLor.APB
{
    public class ClassSettingProxy : SELRIVANBusinessProxyBase
    {
        public ClassSettingProxy()
        {
            object BusinessService = CalviMex.CalviMex.CreateInstance("ClassService");
            this.BusinessService = BusinessService;
        }
    }
}
