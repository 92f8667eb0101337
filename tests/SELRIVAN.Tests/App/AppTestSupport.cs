/*
 * Gives tests a temp directory named with a fresh GUID and copies the embedded mbcmaildb resource
 * into it as a database file under any name asked for; Dispose writes the saved DBFileNameEnc
 * value back and tries to delete the directory with its files.
 */
using System;
using System.IO;
using Microsoft.Win32;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.App
{
    // Keeps the user's DBFileNameEnc value and puts it back afterwards.
    internal sealed class SavedDatabaseChoice : IDisposable
    {
        readonly object saved = CX.GetCurrentUserRegistry().GetValue("DBFileNameEnc");
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "apptest" + Guid.NewGuid().ToString("N"));

        public SavedDatabaseChoice() { Directory.CreateDirectory(Dir); }

        public string EmptyDatabase(string name)
        {
            string path = Path.Combine(Dir, name);
            using (Stream db = typeof(CX).Assembly.GetManifestResourceStream("mbcmaildb"))
            using (FileStream file = File.Create(path)) db.CopyTo(file);
            return path;
        }

        public void Dispose()
        {
            RegistryKey key = CX.GetCurrentUserRegistry();
            // With no saved value, the key's value is deleted instead; false keeps DeleteValue
            // from throwing if the value is already absent.
            if (saved != null) key.SetValue("DBFileNameEnc", saved); else key.DeleteValue("DBFileNameEnc", false);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
