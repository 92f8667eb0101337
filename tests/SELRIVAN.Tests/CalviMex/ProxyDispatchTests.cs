/*
 * Checks that the ClassProxy created by name carries a ClassRule as its business service, distinct
 * from a freshly created ClassService. Exec must dispatch the standard active-data method to that
 * service, but return null for an unknown method name. Both checks run against a TestDatabase.
 */
using System.Collections;
using System.Data;
using System.Linq;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Common.CalviMex;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.CalviMex
{
    [Collection("Database")]
    public class ProxyDispatchTests
    {
        [Fact]
        public void ClassProxyRunsItsAliasedServiceForAStandardNameAndNothingForAnUnknownOne()
        {
            using (new TestDatabase())
            {
                SELRIVANBusinessProxyBase proxy = (SELRIVANBusinessProxyBase)CX.CreateInstance("ClassProxy");
                Assert.IsType<ClassRule>(proxy.BusinessService);
                Assert.NotSame(proxy.BusinessService, CX.CreateInstance("ClassService"));

                DataTable classes = (DataTable)proxy.Exec(new Hashtable(), SELRIVANBusinessProxyBase.GETACTIVE_METHOD, new object[0]);
                // The active rows must include one whose ClassClassCode2 is "Replace", which the
                // test database has to contain.
                Assert.Contains(classes.Rows.Cast<DataRow>(), row => (string)row["ClassClassCode2"] == "Replace");
                Assert.Null(proxy.Exec(new Hashtable(), "NoSuchMethod", new object[0]));
            }
        }
    }
}
