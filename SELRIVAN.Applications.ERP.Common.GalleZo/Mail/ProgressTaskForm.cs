/*
 * Progress dialog for a mail send. The sender calls InitForm before starting, then calls
 * ReportProgress for each recipient, and listens to the three events to pause, resume or stop. The
 * form itself only tracks the pause state and the success and error counts; it does no sending.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.BrilaNor.Windows.Input;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    /// <summary>
    /// メール送信の進捗状況: progress of the send, with pause (OnStartWait), resume (OnEndWait) and cancel (OnCancel).
    /// </summary>
    public class ProgressTaskForm : DevExpress.XtraEditors.XtraForm
    {
        private SELRIVANLabelControl labelStatus;
        private SELRIVANLabelControl labelCount;
        private SELRIVANProgressBar progressBar1;
        private SELRIVANButton buttonWait;
        private SELRIVANButton buttonCancel;
        /// <summary>
        /// True while paused. Only buttonWait_Click toggles it, and it decides which event each
        /// press raises.
        /// </summary>
        private bool isWaiting;
        private int sentCount;
        private int errorCount;

        /// <summary>保留が押された</summary>
        public event EventHandler OnStartWait;
        /// <summary>再開が押された</summary>
        public event EventHandler OnEndWait;
        /// <summary>キャンセルが押された</summary>
        public event EventHandler OnCancel;

        public ProgressTaskForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelStatus = new SELRIVANLabelControl();
            this.labelCount = new SELRIVANLabelControl();
            this.progressBar1 = new SELRIVANProgressBar();
            this.buttonWait = new SELRIVANButton();
            this.buttonCancel = new SELRIVANButton();
            this.SuspendLayout();
            this.labelStatus.Location = new System.Drawing.Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.progressBar1.Location = new System.Drawing.Point(12, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 20);
            this.labelCount.Location = new System.Drawing.Point(12, 64);
            this.labelCount.Name = "labelCount";
            this.buttonWait.Location = new System.Drawing.Point(216, 90);
            this.buttonWait.Name = "buttonWait";
            this.buttonWait.Size = new System.Drawing.Size(75, 23);
            this.buttonWait.Click += new EventHandler(this.buttonWait_Click);
            this.buttonCancel.Location = new System.Drawing.Point(297, 90);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.ClientSize = new System.Drawing.Size(384, 124);
            this.Controls.AddRange(new Control[] { this.labelStatus, this.progressBar1, this.labelCount, this.buttonWait, this.buttonCancel });
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressTaskForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SELRIVANMessage.ITEM_SENDMAIL;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 送信開始前の状態に戻す
        /// </summary>
        public void InitForm()
        {
            isWaiting = false;
            sentCount = 0;
            errorCount = 0;
            progressBar1.Position = 0;
            labelStatus.Text = SELRIVANMessage.INFO_SENDINGMAIL;
            labelCount.Text = string.Empty;
            // The pause button's caption is set only here and in buttonWait_Click, so the button
            // is blank until InitForm runs.
            buttonWait.Text = "保留";
            buttonWait.Enabled = true;
            buttonCancel.Enabled = true;
        }

        /// <summary>
        /// 進捗を表示する: userState is the recipient row, reported before its send and again with IsSucceeded set.
        /// </summary>
        public void ReportProgress(int percent, object userState)
        {
            progressBar1.Position = percent;
            DataRow row = userState as DataRow;
            if (row == null)
            {
                return;
            }
            // When the row's table has no IsSucceeded column, or the value is still DBNull, the
            // row is treated as the before-send report and only updates the status line.
            object succeeded = row.Table.Columns.Contains("IsSucceeded") ? row["IsSucceeded"] : DBNull.Value;
            if (succeeded is bool)
            {
                // Example: results true, true, false give 2 sent and 1 error in the count label.
                if ((bool)succeeded) sentCount++; else errorCount++;
                labelCount.Text = string.Format(SELRIVANMessage.INFO_AVAILABLEDATACOUNT, sentCount) + "  " + string.Format(SELRIVANMessage.INFO_ERRORCOUNT, errorCount);
            }
            else
            {
                labelStatus.Text = SELRIVANMessage.INFO_SENDINGMAIL + " " + row["MailAddress"];
            }
        }

        private void buttonWait_Click(object sender, EventArgs e)
        {
            isWaiting = !isWaiting;
            buttonWait.Text = isWaiting ? "再開" : "保留";
            // Entering the pause raises OnStartWait and leaving it raises OnEndWait. The delegate
            // is read once into a local before the null check.
            EventHandler handler = isWaiting ? OnStartWait : OnEndWait;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled first so that neither a second cancel nor a resume can
            // follow. When the send is paused, OnEndWait is raised before OnCancel.
            buttonWait.Enabled = false;
            buttonCancel.Enabled = false;
            // a paused sender must run on to see the cancellation
            if (isWaiting)
            {
                buttonWait_Click(sender, e);
            }
            if (OnCancel != null) OnCancel(this, EventArgs.Empty);
        }
    }
}
