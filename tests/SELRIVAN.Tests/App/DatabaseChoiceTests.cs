/*
 * Tests that the database settings dialog, opened through MailClientCommon.ChangeConnection,
 * either creates or adopts an .mdb file and stores its path encrypted in the current user's
 * registry, and that an unreadable file is dropped again by the launcher. Each choice runs in a
 * fresh AppDomain whose config file already carries a connection string naming the chosen file.
 * Inside that domain, ChoiceDomain answers the SettingForm through DialogAnswerer and reads the
 * stored value back. It joins the dialog result and the decrypted path into one string, which
 * crosses back to the test domain. The domain is unloaded after every choice.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Common.EvtaRen;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.App
{
    public class DatabaseChoiceTests
    {
        // The settings dialog of MailClientCommon.ChangeConnection, run in a domain whose config already names the
        // chosen file: the program then keeps its config and asks for no restart.
        public class ChoiceDomain : MarshalByRefObject
        {
            /// <summary>
            /// Returns the dialog's result and the decrypted registry value joined by "|", with
            /// "(none)" when no value is stored; the third test expects "True|(none)".
            /// </summary>
            public string Choose(bool create, string path)
            {
                bool result;
                // Any form that is not a SettingForm returns false, so the answerer keeps looking.
                // On the settings form it ticks exactly one of create or use, fills only the
                // matching file name and presses OK.
                using (new DialogAnswerer(form =>
                {
                    SettingForm setting = form as SettingForm;
                    if (setting == null) return false;
                    setting.CheckCreate = create;
                    setting.CheckUse = !create;
                    if (create) setting.NewFileName = path; else setting.ExistFileName = path;
                    DialogAnswerer.Click(setting, "buttonOK");
                    return true;
                }))
                {
                    // ChangeConnection blocks while its dialog is up; the answerer's timer fills
                    // in and confirms the form during that wait.
                    result = MailClientCommon.ChangeConnection("");
                }
                // This read comes after the using block, so the answerer's timer is already
                // disposed.
                byte[] stored = (byte[])CX.GetCurrentUserRegistry().GetValue("DBFileNameEnc");
                return result + "|" + (stored == null ? "(none)" : CX.GetAESDecryptedString(SELRIVANAppDef.ENCRYPT_KEY, stored));
            }
        }

        /// <summary>
        /// Writes app.config into the choice's directory with a Jet OLE DB string named
        /// ConnectionStringForUpdate pointing at path. The new domain gets that file as its
        /// configuration and the current base directory, so the test assembly loads there too.
        /// </summary>
        static string Choose(SavedDatabaseChoice choice, bool create, string path)
        {
            string config = Path.Combine(choice.Dir, "app.config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><connectionStrings><clear /><add name=\"ConnectionStringForUpdate\" connectionString=\"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + path + "\" providerName=\"System.Data.OleDb\" /></connectionStrings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("choice", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            // Unloading in finally also happens when Choose throws.
            try
            {
                // ChoiceDomain derives from MarshalByRefObject, so this is a proxy and Choose runs
                // inside the new domain under its config.
                ChoiceDomain runner = (ChoiceDomain)domain.CreateInstanceAndUnwrap(typeof(ChoiceDomain).Assembly.FullName, typeof(ChoiceDomain).FullName);
                return runner.Choose(create, path);
            }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void CreateWritesTheEmptyDatabaseAndStoresItsPathEncrypted()
        {
            using (SavedDatabaseChoice choice = new SavedDatabaseChoice())
            {
                string path = Path.Combine(choice.Dir, "new.mdb");
                // "True|" plus the same path: the dialog succeeded and the registry decrypts to
                // exactly the chosen file.
                Assert.Equal("True|" + path, Choose(choice, true, path));
                // The created file must match, byte for byte, an empty database produced by
                // SavedDatabaseChoice.EmptyDatabase.
                Assert.Equal(File.ReadAllBytes(choice.EmptyDatabase("expected.mdb")), File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void UseExistingKeepsTheFileAndStoresItsPath()
        {
            using (SavedDatabaseChoice choice = new SavedDatabaseChoice())
            {
                string path = choice.EmptyDatabase("existing.mdb");
                // A fixed last-write time set before choosing lets the check after it show that
                // the file was not rewritten.
                File.SetLastWriteTimeUtc(path, new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                Assert.Equal("True|" + path, Choose(choice, false, path));
                Assert.Equal(new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc), File.GetLastWriteTimeUtc(path));
            }
        }

        [Fact]
        public void UnreadableFileIsForgottenAndTheLauncherAsksAgain()
        {
            using (SavedDatabaseChoice choice = new SavedDatabaseChoice())
            {
                string path = Path.Combine(choice.Dir, "notes.mdb");
                File.WriteAllText(path, "not a database");
                // A text file named .mdb still gives True, but nothing is stored.
                Assert.Equal("True|(none)", Choose(choice, false, path));

                // The launcher finds the stored file unreadable: it drops the value and shows the settings again.
                CX.GetCurrentUserRegistry().SetValue("DBFileNameEnc", CX.GetAESEncryptedString(SELRIVANAppDef.ENCRYPT_KEY, path));
                // asked records whether the launcher showed SettingForm. Cancel closes it so
                // RunLauncher returns.
                bool asked = false;
                using (new DialogAnswerer(form =>
                {
                    if (!(form is SettingForm)) return false;
                    asked = true;
                    DialogAnswerer.Click(form, "buttonCancel");
                    return true;
                }))
                {
                    LauncherTests.RunLauncher();
                }
                Assert.True(asked);
                // The launcher must have deleted the stored value it could not open.
                Assert.Null(CX.GetCurrentUserRegistry().GetValue("DBFileNameEnc"));
            }
        }
    }
}
