/*
 * Binds a business proxy to the service the CalviMex factory creates under the name
 * "ClassService", and dispatches four operations to it by name. OtherMethod_DoWork matches
 * methodName to a ClassRule method and passes it the positional parameters, each cast to string.
 */
using System.Collections;
using SELRIVAN.Common.CalviMex;
using CalviMex = SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;

namespace SELRIVAN.Applications.ERP.Common.ZenleLor.APB
{
    public class ClassProxy : SELRIVANBusinessProxyBase
    {
        public ClassProxy()
        {
            // The service is created once per proxy and kept in the base class BusinessService
            // property.
            object BusinessService = CalviMex.CalviMex.CreateInstance("ClassService");
            this.BusinessService = BusinessService;
        }

        public override object OtherMethod_DoWork(Hashtable codes, object businessService, string methodName, object[] parameters)
        {
            object returnValue = null;

            // A service that is not an IBusinessRule skips dispatch, so the call returns null.
            if (businessService is IBusinessRule)
            {
                // The cast throws InvalidCastException when the service implements IBusinessRule
                // but is not a ClassRule.
                ClassRule rule = ((ClassRule)businessService);

                switch (methodName)
                {
                    case "AddClassNameDisplayValue":
                        // Parameters are read by position, so an array shorter than the case reads
                        // throws IndexOutOfRangeException.
                        returnValue = rule.Add((string)parameters[0], (string)parameters[1], (string)parameters[2], (string)parameters[3]);
                        break;
                    case "GetDataByActiveClassClassCodeClassClassCode2":
                        returnValue = rule.GetDataByActiveClassClassCodeClassClassCode2((string)parameters[0], (string)parameters[1]);
                        break;
                    case "ChangeDisplayValue":
                        returnValue = rule.ChangeDisplayValue((string)parameters[0],(string)parameters[1], (string)parameters[2], (string)parameters[3]);
                        break;
                    case "DeleteByClassClassCodeClassClassCode2ClassName":
                        returnValue = rule.DeleteByClassClassCodeClassClassCode2ClassName((string)parameters[0], (string)parameters[1], (string)parameters[2]);
                        break;                   
                    // An unrecognised methodName leaves returnValue null.
                    default:
                        break;
                }
            }          

            return returnValue;
        }        
    }
}
