/*
 * Binds a business proxy to the object the CalviMex factory creates under the name "SequenceRule",
 * with no behaviour beyond the base proxy.
 */
using SELRIVAN.Common.CalviMex;
using CalviMex = SELRIVAN.Common.CalviMex;

namespace SELRIVAN.Applications.ERP.Common.ZenleLor.APB
{
    public class SequenceProxy : SELRIVANBusinessProxyBase
    {
        public SequenceProxy()
        {
            object BusinessService = CalviMex.CalviMex.CreateInstance("SequenceRule");
            this.BusinessService = BusinessService;
        }
    }
}
