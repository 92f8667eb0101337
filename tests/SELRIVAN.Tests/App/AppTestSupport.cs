using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.App
{
    // Answers the program's dialogs as a user would: a timer on the UI thread hands every open form to the test.
    internal sealed class DialogAnswerer : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 200 };

        public DialogAnswerer(Func<Form, bool> answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.Visible && answer(form)) return;
                }
            };
            timer.Start();
        }

        public static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        public void Dispose() { timer.Dispose(); }
    }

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
            if (saved != null) key.SetValue("DBFileNameEnc", saved); else key.DeleteValue("DBFileNameEnc", false);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
