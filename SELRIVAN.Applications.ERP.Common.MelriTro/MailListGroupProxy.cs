/*
 * Connects the mail-list-group business rule to the generic proxy base. The constructor gets a
 * rule object by its registered name and stores it as the proxy's BusinessService.
 * OtherMethod_DoWork then turns a method-name string and a positional object array into a typed
 * call on a MailListGroupRule. Each array element is cast to the type its target method expects.
 */
using System;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using System.Collections;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using MailListGroupDataSetTableAdapters = SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListGroupDataSetTableAdapters;

namespace SELRIVAN.Applications.ERP.Common.MelriTro.Mail
{
    public class MailListGroupProxy : SELRIVANBusinessProxyBase
    {
        #region --Constructor--
        public MailListGroupProxy()
            : base()
        {
            try
            {
                // The string key picks what the factory builds. The resulting object is kept in
                // BusinessService for later dispatch.
                object businessService = CalviMex.CreateInstance("MailListGroupRule");
                this.BusinessService = businessService;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        public override object OtherMethod_DoWork(Hashtable codes, object businessService, string methodName, object[] parameters)
        {
            object returnObj = null;

            // An object that is not an IBusinessRule skips the switch and yields null. An
            // IBusinessRule that is not a MailListGroupRule throws InvalidCastException on the
            // next line.
            if (businessService is IBusinessRule)
            {
                MailListGroupRule methodInstance = ((MailListGroupRule)businessService);

                switch (methodName)
                {
                    case "DeleteByGroupCode":
                        // Both query cases read a single string from parameters[0]. The case label
                        // GetDataByActiveMailListCode is routed to the adapter's
                        // GetDataByActiveMailCode.
                        returnObj = ((MailListGroupDataSetTableAdapters.SELRIVAN_MAIL_MailListGroupTableAdapter)methodInstance).DeleteByGroupCode((string)parameters[0]);
                        break;
                    case "GetDataByActiveMailListCode":
                        returnObj = ((MailListGroupDataSetTableAdapters.SELRIVAN_MAIL_MailListGroupTableAdapter)methodInstance).GetDataByActiveMailCode((string)parameters[0]);
                        break;

                    case "AssignGroup":
                        {
                            // The assign and release cases store no result, so the caller always
                            // gets null for them. AssignGroup passes parameters[0] uncast, with a
                            // string second and a bool third. AssignGroups instead casts its first
                            // element to string.
                            methodInstance.AssignGroup(parameters[0], (string)parameters[1], (bool)parameters[2]);
                        }
                        break;

                    case "ReleaseGroup":
                        {
                            methodInstance.ReleaseGroup(parameters[0], (string)parameters[1]);
                        }
                        break;

                    case "AssignGroups":
                        {
                            methodInstance.AssignGroups((string)parameters[0], (object)parameters[1], (bool)parameters[2]);
                        }
                        break;

                    // An unknown method name is ignored and returns null rather than raising an
                    // error.
                    default:
                        break;
                }
            }

            return returnObj;
        }
    }
}
