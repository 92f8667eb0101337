using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;
using SELRIVAN.Common.ValnoVel.Database;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Library
{
    [Collection("Database")]
    public class HiddenMenuJobTests
    {
        internal static Control Find(Form form, string name) { return form.Controls.Find(name, true)[0]; }

        // A File menu item of the program's main form that the designer hides (Visibility = Never), clicked.
        static Action ClickHidden(Form main, string item)
        {
            return ((DevExpress.XtraBars.BarItem)typeof(MainFormBase).GetField(item, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main)).PerformClick;
        }

        // Runs action while a timer answers each dialog that opens (message boxes with OK, the others in turn by answers,
        // outside the tick so that a message box they raise is answered too); returns the dialogs' type names.
        internal static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            int next = 0;
            using (new DialogAnswerer(f =>
            {
                if (!f.Modal || !done.Add(f)) return false;
                seen.Add(f.GetType().Name);
                if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.OK;
                else if (next < answers.Length) { Action<Form> answer = answers[next++]; f.BeginInvoke((Action)(() => answer(f))); }
                return true;
            }))
                action();
            return seen;
        }

        // 接続設定 with provider Access, 接続文字列セット opens the dialog named "GenerateAccessConnectStringForm", the
        // chosen file becomes the Jet string that the OK hands back (the string the tests' adapters open).
        [Fact]
        public void AccessChoiceGivesTheJetStringOfTheChosenFile()
        {
            using (TestDatabase db = new TestDatabase())
            using (SelectDatasourceForm form = (SelectDatasourceForm)CX.CreateInstance("SelectDatasourceForm"))
            {
                form.OpenForm(new Hashtable { { "DBProviderName", SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_MSACCESS } });
                form.Show();
                List<string> seen = Answering(() => ((Button)Find(form, "buttonSetConnectString")).PerformClick(),
                    f => { Find(f, "dataFileName").Text = db.FileName; ((Button)f.AcceptButton).PerformClick(); });
                ((Button)Find(form, "buttonOK")).PerformClick();

                Assert.Equal(new[] { "GenerateAccessConnectString" }, seen);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(db.ConnectionString, form.DBConnectString);
            }
        }

        // The program's hidden パスワード変更 changes the login user's password; a wrong current password changes nothing.
        [Fact]
        public void ChangePasswordChangesTheLoginUsersPassword()
        {
            using (new TestDatabase())
            using (Form main = (Form)CX.CreateInstance("MainForm"))
            {
                UserRule rule = new UserRule();
                string code = rule.RegistData(Environment.UserName, "old-pass", "", false).UserCode;
                main.Show();
                Func<string, Action<Form>> enter = old => f =>
                {
                    Find(f, "dataOldPassword").Text = old;
                    Find(f, "dataNewPassword").Text = Find(f, "dataNewPassword2").Text = "new-pass";
                    ((Button)f.AcceptButton).PerformClick();
                    if (f.DialogResult != DialogResult.OK) f.Close();
                };

                Assert.Equal(new[] { "ChangePasswordForm", "MessageBoxForm" }, Answering(ClickHidden(main, "barButtonChangePassword"), enter("wrong")));
                Assert.Equal(rule.GetPasswordString(Environment.UserName, "old-pass"), rule.GetDataByActiveCode(code)[0].Password);

                Assert.Equal(new[] { "ChangePasswordForm" }, Answering(ClickHidden(main, "barButtonChangePassword"), enter("old-pass")));
                Assert.Equal(rule.GetPasswordString(Environment.UserName, "new-pass"), rule.GetDataByActiveCode(code)[0].Password);
            }
        }
    }
}
