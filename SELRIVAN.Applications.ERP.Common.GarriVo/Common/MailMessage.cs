/*
 * Exposes two static string properties, each passing through the same-named entry of the project's
 * Resources class on every read; nothing is cached or changed here, so callers always get the
 * resource's current text.
 */
using System.Security.Cryptography;


namespace SELRIVAN.Applications.ERP.Common.GarriVo.Common
{
    public class MailMessage
    {
        public static string ITEM_MAILADDRESS
        {
            get
            {
                return SELRIVAN.Applications.ERP.Common.GarriVo.Properties.Resources.ITEM_MAILADDRESS;
            }
        }
        public static string ERR_DUPLICATEMAILADDRESS
        {
            get
            {
                return SELRIVAN.Applications.ERP.Common.GarriVo.Properties.Resources.ERR_DUPLICATEMAILADDRESS;
            }
        }
    }
}
