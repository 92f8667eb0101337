/*
 * Connects the mail-list business rule to the generic proxy base. The constructor gets a
 * MailListRule object by its registered name. The DoWork overrides turn a method-name string and a
 * positional object array into typed calls on it. UpdateListData can be reached both through
 * OtherMethod_DoWork and through its own override, and both paths forward parameters[0] as a
 * DataSet.
 */
using System;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using System.Collections;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;

namespace SELRIVAN.Applications.ERP.Common.MelriTro.Mail
{
    public class MailListProxy : SELRIVANBusinessProxyBase
    {
        #region --Constructor--
        public MailListProxy()
            : base()
        {
            try
            {
                object businessService = CalviMex.CreateInstance("MailListRule");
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

            // An object that is not a rule bypasses the switch and produces null. An IBusinessRule
            // that is not a MailListRule throws InvalidCastException at the cast.
            if (businessService is IBusinessRule)
            {
                MailListRule methodInstance = ((MailListRule)businessService);

                switch (methodName)
                {
                    case "GetActiveDataByGroupCode":
                        returnObj = methodInstance.GetActiveDataByGroupCode((string)parameters[0], (System.Data.DataSet)parameters[1]);
                        break;
                    case "GetActiveDataByGroupCodeForSending":
                        // Unlike the case above, the first element is passed without a string
                        // cast, so any object reaches the rule unchanged. The second element must
                        // be a DataSet or null.
                        returnObj = methodInstance.GetActiveDataByGroupCodeForSending(parameters[0], (System.Data.DataSet)parameters[1]);
                        break;
                    case "GetActiveDataForSending":
                        // This is the only case that reads no parameters, so here the array may be
                        // empty or even null.
                        returnObj = methodInstance.GetActiveDataForSending();
                        break;
                    case "ImportFromCacheData":
                        // The third element must be a boxed bool; a null or any other type there
                        // throws when it is unboxed.
                        returnObj = methodInstance.ImportFromCacheData(parameters[0], parameters[1], (bool)parameters[2]);
                        break;
                    case "SetNewNumber":
                        returnObj = methodInstance.SetNewNumber((System.Data.DataRow)parameters[0]);
                        break;

                    case "UpdateListData":
                        returnObj = methodInstance.UpdateListData((System.Data.DataSet)parameters[0]);
                        break;
                        
                    // An unrecognised name falls through and returns null, which the caller cannot
                    // tell apart from a rule method that itself returned null.
                    default:
                        break;
                }
            }

            return returnObj;
        }

        /// <summary>
        /// Performs the same call as the UpdateListData case without the name lookup. When the
        /// service is a rule, an empty array throws IndexOutOfRangeException before the rule is
        /// reached.
        /// </summary>
        public override object UpdateListDataMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
        {
            object returnObj = null;

            if (businessService is IBusinessRule)
            {
                MailListRule methodInstance = ((MailListRule)businessService);
                returnObj = methodInstance.UpdateListData((System.Data.DataSet)parameters[0]);
            }

            return returnObj;
        }
    }
}
