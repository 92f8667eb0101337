/*
 * Dialog that checks the old password and two matching new entries, finds the acting user record,
 * and asks UserRule to replace the old hashed password with the new one. On success it closes with
 * DialogResult.OK. Any exception from the checks, the lookup or the change is shown by
 * ErrorMessageBox, and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;

namespace SELRIVAN.Applications.Base.LandaRel
{
    /// <summary>
    /// パスワード変更フォーム (MainFormBase opens it by the name "ChangePasswordForm"). The password is changed through
    /// UserRule.ChangePassword for the main form's UserCode; with no login that is empty, and the user is then the SYS
    /// user named as the login name, the name MBCDBCommon stamps on every row.
    /// </summary>
    public class ChangePasswordForm : ChangePasswordFormBase
    {
        private Label labelOldPassword;
        private Label labelNewPassword;
        private Label labelNewPassword2;
        private SELRIVANTextEdit dataOldPassword;
        private SELRIVANTextEdit dataNewPassword;
        private SELRIVANTextEdit dataNewPassword2;
        /// <summary>
        /// The OK button sets no DialogResult of its own, so Enter or a click closes the dialog
        /// only when buttonOK_Click reaches its end.
        /// </summary>
        private SELRIVANButton buttonOK;
        private SELRIVANButton buttonCancel;

        public ChangePasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOldPassword = new Label();
            this.labelNewPassword = new Label();
            this.labelNewPassword2 = new Label();
            this.dataOldPassword = new SELRIVANTextEdit();
            this.dataNewPassword = new SELRIVANTextEdit();
            this.dataNewPassword2 = new SELRIVANTextEdit();
            this.buttonOK = new SELRIVANButton();
            this.buttonCancel = new SELRIVANButton();
            this.SuspendLayout();
            Label[] labels = { labelOldPassword, labelNewPassword, labelNewPassword2 };
            SELRIVANTextEdit[] edits = { dataOldPassword, dataNewPassword, dataNewPassword2 };
            string[] texts = { SELRIVANMessage.ITEM_OLDPASSWORD, SELRIVANMessage.ITEM_NEWPASSWORD, SELRIVANMessage.ITEM_NEWPASSWORD2 };
            for (int i = 0; i < 3; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(12, 17 + i * 30);
                labels[i].Text = texts[i];
                edits[i].Location = new System.Drawing.Point(150, 14 + i * 30);
                edits[i].Size = new System.Drawing.Size(180, 21);
                edits[i].Properties.PasswordChar = '*';
                edits[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(edits[i]);
            }
            this.dataOldPassword.Name = "dataOldPassword";
            this.dataNewPassword.Name = "dataNewPassword";
            this.dataNewPassword2.Name = "dataNewPassword2";
            this.buttonOK.Location = new System.Drawing.Point(152, 108);
            this.buttonOK.Size = new System.Drawing.Size(86, 24);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(244, 108);
            this.buttonCancel.Size = new System.Drawing.Size(86, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 144);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "パスワード変更";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// [OK]ボタン押下時処理
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 入力チェック
                if (string.IsNullOrEmpty(dataOldPassword.Text)) ThrowException(dataOldPassword, true, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_OLDPASSWORD)));
                if (string.IsNullOrEmpty(dataNewPassword.Text)) ThrowException(dataNewPassword, true, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_NEWPASSWORD)));
                if (string.IsNullOrEmpty(dataNewPassword2.Text)) ThrowException(dataNewPassword2, true, new Exception(SELRIVANMessage.ERR_REQUIREDTOREINPUTPASSWORD));
                // Strings are compared ordinally, so a difference in case or a trailing space
                // makes the two new entries unequal.
                if (dataNewPassword.Text != dataNewPassword2.Text) ThrowException(dataNewPassword2, true, new Exception(string.Format(SELRIVANMessage.ERR_NOTEQUAL, SELRIVANMessage.ITEM_NEWPASSWORD, SELRIVANMessage.ITEM_NEWPASSWORD2)));

                // 利用者: the main form's session user, else the login name
                MainFormBase mainForm = null;
                // Every open form is scanned, so when several MainFormBase windows are open the
                // last one in Application.OpenForms supplies the user.
                foreach (Form form in Application.OpenForms)
                {
                    if (form is MainFormBase) mainForm = (MainFormBase)form;
                }
                UserRule rule = (UserRule)CalviMex.CreateInstance("UserRule", true);
                // With no main form or an empty UserCode, the operating-system user name is
                // lowercased before the lookup, e.g. Taro becomes taro.
                UserDataSet.SELRIVAN_SYS_UserDataTable table = (mainForm != null && !string.IsNullOrEmpty(mainForm.UserCode))
                    ? rule.GetDataByActiveCode(mainForm.UserCode)
                    : rule.GetDataByActiveUserName(Environment.UserName.ToLower());
                // An unmatched user ends here with ERR_NOTFOUNDDATA; when several rows match, only
                // the first is used.
                if (table.Count == 0) throw new Exception(SELRIVANMessage.ERR_NOTFOUNDDATA);

                // UserRule keeps the hashed password (RegistData), so both are hashed the same way before the change
                string userName = table[0].UserName;
                rule.ChangePassword(table[0].UserCode, rule.GetPasswordString(userName, dataOldPassword.Text), rule.GetPasswordString(userName, dataNewPassword.Text));
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Validation and service errors both end here as one message box, and the fields
                // keep their contents for another try.
                ErrorMessageBox(ex);
            }
        }
    }
}
