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
    // The main form of the program, with its hidden File menu items' methods called as their handlers call them.
    public class HiddenMenuMainForm : MainFormBase
    {
        public void ChangePassword() { ChangePasswordMethod(); }
    }

    [Collection("Database")]
    public class HiddenMenuJobTests
    {
        internal static Control Find(Form form, string name) { return form.Controls.Find(name, true)[0]; }

        // Runs action while a timer answers each dialog that opens (message boxes with OK, the others in turn by answers,
        // outside the tick so that a message box they raise is answered too); returns the dialogs' type names.
        internal static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            int next = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                    if (f.Modal && f.Visible && done.Add(f))
                    {
                        seen.Add(f.GetType().Name);
                        if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.OK;
                        else if (next < answers.Length) { Action<Form> answer = answers[next++]; f.BeginInvoke((Action)(() => answer(f))); }
                        return;
                    }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return seen;
        }

        // Job 8, Access: provider Access, 接続文字列セット opens the dialog named "GenerateAccessConnectStringForm", the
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

        // Job 9: パスワード変更 changes the login user's password; a wrong current password changes nothing.
        [Fact]
        public void ChangePasswordChangesTheLoginUsersPassword()
        {
            using (new TestDatabase())
            using (HiddenMenuMainForm main = new HiddenMenuMainForm())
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

                Assert.Equal(new[] { "ChangePasswordForm", "MessageBoxForm" }, Answering(main.ChangePassword, enter("wrong")));
                Assert.Equal(rule.GetPasswordString(Environment.UserName, "old-pass"), rule.GetDataByActiveCode(code)[0].Password);

                Assert.Equal(new[] { "ChangePasswordForm" }, Answering(main.ChangePassword, enter("old-pass")));
                Assert.Equal(rule.GetPasswordString(Environment.UserName, "new-pass"), rule.GetDataByActiveCode(code)[0].Password);
            }
        }
    }
}
