/*
 * Shows and edits the mail-sending settings. The constructor fills the labels from shared message
 * texts and the fields from a MailClientCommon instance created by name. The settings button
 * checks the required fields, then writes every value back through a fresh instance and reports
 * completion. Errors on either path are shown in an error box and are not passed on to the caller.
 * The designer limits the port spinner to 1–65535.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    public partial class MailSettingForm : SELRIVAN.Common.ValnoVel.ValnoVelBase
    {
        /// <summary>コンストラクタ</summary>
        public MailSettingForm()
        {
            InitializeComponent();
            try
            {
                // If this creation, its cast or any getter throws, the fields not yet reached keep
                // the placeholder text the designer gave them.
                MailClientCommon rule = (MailClientCommon)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailClientCommon");

                labelFromName.Text = SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_MAILFROMNAME;
                labelFromAddress.Text = SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_MAILFROMADDRESS;
                labelReplyTo.Text = SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_MAILREPLYTO;
                labelSMTP.Text = SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_SMTPSERVER;
                labelEncoding.Text = SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_MAILENCODING;
                labelSMTPPort.Text = SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_SMTPPORT;

                dataFromName.Text = rule.GetMailFromName();
                dataFromAddress.Text = rule.GetMailFrom();
                dataReplyTo.Text = rule.GetMailReplyTo();
                dataSMTP.Text = rule.GetSMTPServer();
                dataEncoding.Text = rule.GetMailEncoding();
                dataSMTPPort.Value = rule.GetSMTPPort();
            }
            catch (Exception e)
            {
                this.ErrorMessageBox(e);
            }
        }
        #region イベント

        #region 設定
        private void barUpdateSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // IsValid returns true or throws, so a missing field ends up in the catch below
                // and is shown there.
                if (IsValid())
                {
                    MailClientCommon rule = (MailClientCommon)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailClientCommon");

                    rule.SetMailFromName(dataFromName.Text);
                    rule.SetMailFrom(dataFromAddress.Text);
                    rule.SetMailReplyTo(dataReplyTo.Text);
                    rule.SetSMTPServer(dataSMTP.Text);
                    rule.SetMailEncoding(dataEncoding.Text);
                    // The spinner's decimal value is kept within 1–65535 by the designer, so it
                    // always fits in an int.
                    rule.SetSMTPPort(System.Convert.ToInt32(dataSMTPPort.Value));

                    // INFO_COMPLETED is formatted with the settings item name as its only
                    // argument.
                    this.InfoMessageBox(string.Format(SELRIVAN.Common.EvtaRen.SELRIVANMessage.INFO_COMPLETED, SELRIVAN.Common.EvtaRen.SELRIVANMessage.ITEM_SETTINGS));
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }
        #endregion 設定
        /// <summary>
        /// Checks sender address, sender name and SMTP server in that order, and throws on the
        /// first empty one. Reply-to, encoding and port are not checked here.
        /// </summary>
        protected virtual bool IsValid()
        {
            bool isValid = false;

            // The label text set in the constructor is used, so the message names the field as it
            // is shown.
            if (string.IsNullOrEmpty(dataFromAddress.Text)) throw new Exception(string.Format(SELRIVAN.Common.EvtaRen.SELRIVANMessage.ERR_REQUIREDTOINPUT, labelFromAddress.Text));
            if (string.IsNullOrEmpty(dataFromName.Text)) throw new Exception(string.Format(SELRIVAN.Common.EvtaRen.SELRIVANMessage.ERR_REQUIREDTOINPUT, labelFromName.Text));
            if (string.IsNullOrEmpty(dataSMTP.Text)) throw new Exception(string.Format(SELRIVAN.Common.EvtaRen.SELRIVANMessage.ERR_REQUIREDTOINPUT, labelSMTP.Text));
            isValid = true;

            return isValid;
        }

        private void barClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Close runs inside the try, so an exception raised while closing is shown in the
                // error box.
                this.Close();
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }

        #endregion イベント
    }
}
