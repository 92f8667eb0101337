/*
 * Gives each test its own temporary database file and drives proxy calls against it. The
 * constructor copies an embedded database resource to a uniquely named temp file and points the
 * common connection setting at it. Dispose deletes that file and any side files. Run waits on a
 * proxy's asynchronous call and turns its callbacks into a return value or a thrown exception.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using SELRIVAN.Common.CalviMex;
using Xunit;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Tests
{
    /// <summary>A copy of the shipped empty database that the adapters point at while a test runs.</summary>
    public sealed class TestDatabase : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps tests from sharing one file.
        /// </summary>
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

        /// <summary>Runs a proxy method as the forms do (ExecAsync) and waits for its result.</summary>
        public static object Run(SELRIVANBusinessProxyBase proxy, string method, params object[] parameters)
        {
            object result = null;
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Both callbacks set the same event, so whichever fires first ends the wait.
            SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler onError = (s, ex) => { error = ex; done.Set(); };
            proxy.OnError += onError;
            proxy.ExecAsync(new Hashtable(), new SELRIVANBusinessProxyBase.OnWorkCompleted((s, r) => { result = r["Result"]; done.Set(); }), method, parameters);
            // Waits at most 30000 ms; a timeout fails the test instead of hanging it.
            Assert.True(done.WaitOne(30000), method + " did not complete");
            // Detached so a reused proxy stops writing into this call's locals.
            proxy.OnError -= onError;
            if (error != null) throw error;
            return result;
        }

        public void Dispose()
        {
            // Missing files are skipped, so only those that exist are deleted.
            foreach (string f in new[] { FileName, FileName + "-wal", FileName + "-shm", FileName + "-journal" })
                if (File.Exists(f)) File.Delete(f);
        }
    }
}
