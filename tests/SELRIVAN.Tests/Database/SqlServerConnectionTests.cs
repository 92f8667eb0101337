using System.Collections;
using System.Windows.Forms;
using SELRIVAN.Common.ValnoVel.Database;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Database
{
    // Job 8, SQL Server branch: the connection form's OK opens its SQLOLEDB string (here on the MariaDB that .ci/run starts)
    // and keeps it as the registry's ConnectionString.
    [Collection("WinForms")]
    public class SqlServerConnectionTests
    {
        static DialogResult PressOK(string connectionString)
        {
            using (var form = new GenerateDatabaseConnectStringForm())
            using (var closer = new Timer { Interval = 200 })
            {
                form.OpenForm(new Hashtable { { "ConnectionString", connectionString } });
                closer.Tick += (s, e) => { foreach (Form f in new ArrayList(Application.OpenForms)) if (f != form) f.Close(); };
                closer.Start();
                form.Show();
                form.AcceptButton.PerformClick();
                return form.DialogResult;
            }
        }

        [Fact]
        public void OkOpensTheServerDatabaseButNotAnAttachedFile()
        {
            var key = CX.GetCurrentUserRegistry();
            object saved = key.GetValue("ConnectionString");
            try
            {
                Assert.Equal(DialogResult.OK, PressOK("Provider=SQLOLEDB;Persist Security Info=False;Initial Catalog=selrivan_test;Server=127.0.0.1;User ID=selrivan;Password=selrivan"));
                Assert.Equal("Provider=SQLOLEDB;Persist Security Info=False;Initial Catalog=selrivan_test;Server=127.0.0.1;User ID=selrivan;Password=selrivan", key.GetValue("ConnectionString"));
                Assert.NotEqual(DialogResult.OK, PressOK("Provider=SQLOLEDB;Persist Security Info=False;AttachDbFilename=/tmp/selrivan_test.mdf;Server=127.0.0.1;User ID=selrivan;Password=selrivan"));
            }
            finally
            {
                if (saved == null) key.DeleteValue("ConnectionString", false); else key.SetValue("ConnectionString", saved);
            }
        }
    }
}
