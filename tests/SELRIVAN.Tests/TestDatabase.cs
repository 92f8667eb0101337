using System;
using System.IO;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Tests
{
    /// <summary>A copy of the shipped empty database that the adapters point at while a test runs.</summary>
    public sealed class TestDatabase : IDisposable
    {
        public readonly string FileName = Path.Combine(Path.GetTempPath(), "mbcmail-" + Guid.NewGuid().ToString("N") + ".mdb");

        public TestDatabase()
        {
            using (Stream db = typeof(MBCERPCommon).Assembly.GetManifestResourceStream("mbcmaildb"))
            using (FileStream file = File.Create(FileName))
                db.CopyTo(file);
            MBCERPCommon.SetDBConnectStringSettingTemporary(ConnectionString);
        }

        public string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileName; }
        }

        public void Dispose()
        {
            foreach (string f in new[] { FileName, FileName + "-wal", FileName + "-shm", FileName + "-journal" })
                if (File.Exists(f)) File.Delete(f);
        }
    }
}
