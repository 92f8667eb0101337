/*
 * PressOK opens GenerateDatabaseConnectStringForm with a given connection string, closes any other
 * form that appears, clicks its accept button and returns the form's DialogResult. The test then
 * passes the stored string to the mail list proxy: it numbers a new row, adds it and queries it
 * back by address. The registry's previous ConnectionString is restored, or removed, in finally.
 */
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Applications.ERP.Common.MelriTro.Mail;
using SELRIVAN.Applications.ERP.Common.ValleVik;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.ValnoVel.Database;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Database
{
    // 接続設定, SQL Server branch: the connection form's OK opens its SQLOLEDB string (here on the MariaDB database that .ci/run
    // makes from the schema) and keeps it as the registry's ConnectionString; the mail list proxies add and find an entry there.
    [Collection("WinForms")]
    public class SqlServerConnectionTests
    {
        static DialogResult PressOK(string connectionString)
        {
            using (var form = new GenerateDatabaseConnectStringForm())
            using (new DialogAnswerer(f => { if (f == form) return false; f.Close(); return true; }))
            {
                form.OpenForm(new Hashtable { { "ConnectionString", connectionString } });
                form.Show();
                // PerformClick on AcceptButton runs the OK handler directly, without needing a
                // message loop.
                form.AcceptButton.PerformClick();
                return form.DialogResult;
            }
        }

        [Fact]
        public void OkKeepsTheServerDatabaseWhereTheProxiesFindAnEntry()
        {
            var key = CX.GetCurrentUserRegistry();
            // saved is null when no value existed, and finally relies on that to delete rather
            // than write back.
            object saved = key.GetValue("ConnectionString");
            try
            {
                Assert.Equal(DialogResult.OK, PressOK("Provider=SQLOLEDB;Persist Security Info=False;Initial Catalog=selrivan_test;Server=127.0.0.1;User ID=selrivan;Password=selrivan"));
                Assert.Equal("Provider=SQLOLEDB;Persist Security Info=False;Initial Catalog=selrivan_test;Server=127.0.0.1;User ID=selrivan;Password=selrivan", key.GetValue("ConnectionString"));
                // The proxies below take their connection from this temporary setting.
                MBCERPCommon.SetDBConnectStringSettingTemporary((string)key.GetValue("ConnectionString"));
                MailListProxy proxy = new MailListProxy();
                MailListDataSet.SELRIVAN_MAIL_MailListRow row = new MailListDataSet().SELRIVAN_MAIL_MailList.NewSELRIVAN_MAIL_MailListRow();
                // SetNewNumber fills MailListCode, and the address is built from it so the lookup
                // below finds this row.
                proxy.Exec(new Hashtable(), "SetNewNumber", new object[] { row });
                row.MailAddress = "sql" + row.MailListCode + "@example.com";
                // SetCommonFieldDataForAdd fills the shared fields before the row is added to its
                // table.
                row.Table.Rows.Add(MBCDBCommon.SetCommonFieldDataForAdd(row));
                // Add must report exactly one row written.
                Assert.Equal(1, proxy.Exec(new Hashtable(), "Add", new object[] { row }));
                SELRIVANQueryDataSet query = new SELRIVANQueryDataSet();
                query.AddFilter("MailAddress", CX.FilterMethodEnum.EQUALS, row.MailAddress);
                // The EQUALS filter on the address must return exactly one row, carrying the new
                // code.
                Assert.Equal(row.MailListCode, ((DataTable)proxy.Exec(new Hashtable(), "GetActive", new object[] { query })).Rows.Cast<DataRow>().Single()["MailListCode"]);
            }
            finally
            {
                if (saved == null) key.DeleteValue("ConnectionString", false); else key.SetValue("ConnectionString", saved);
            }
        }
    }
}
