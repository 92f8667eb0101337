/*
 * A small dialog that turns a chosen Microsoft Access (.mdb) file path into an OLE DB connection
 * string for the Jet 4.0 provider. The file name box drives the flow: typing in it, or picking a
 * file with the Reference button, fires its change handler, which enables OK only while the text
 * is non-empty. OK runs IsValid, which throws on an empty name; the error is shown and the dialog
 * stays open, otherwise DialogResult becomes OK and the dialog closes. After ShowDialog returns
 * OK, the caller reads the result through GetConnectString.
 */
using System;
using SELRIVAN.Common.EvtaRen;
namespace SELRIVAN.Common.ValnoVel.Database
{
    public class GenerateAccessConnectString : ValnoVelBase
    {
        /// <summary>
        /// {0} receives the file name exactly as typed, with no quoting or escaping added.
        /// </summary>
        public const string CONNECTIONSTRING_FORMAT = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}";

        /// <summary>
        /// ディスポーザ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFileName = new System.Windows.Forms.Label();
            this.dataFileName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.buttonReference = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(14, 17);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(69, 14);
            this.labelFileName.TabIndex = 0;
            this.labelFileName.Text = "ファイル名(&F)";
            // 
            // dataFileName
            // 
            this.dataFileName.Location = new System.Drawing.Point(98, 14);
            this.dataFileName.Name = "dataFileName";
            this.dataFileName.Size = new System.Drawing.Size(233, 21);
            this.dataFileName.TabIndex = 1;
            this.dataFileName.EditValueChanged += new System.EventHandler(this.dataFileName_EditValueChanged);
            // 
            // buttonReference
            // 
            this.buttonReference.Location = new System.Drawing.Point(338, 12);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Size = new System.Drawing.Size(87, 27);
            this.buttonReference.TabIndex = 2;
            this.buttonReference.Text = "参照(&R)";
            this.buttonReference.Click += new System.EventHandler(this.buttonReference_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(245, 43);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 24);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(152, 43);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 24);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "mdb";
            this.openFileDialog1.Filter = "Microsoft Access ファイル | *.mdb";
            // 
            // GenerateAccessConnectString
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(433, 79);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.dataFileName);
            this.Controls.Add(this.labelFileName);
            this.Name = "GenerateAccessConnectString";
            this.Text = "Microsoft Access 接続設定";
            ((System.ComponentModel.ISupportInitialize)(this.dataFileName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.Label labelFileName;
        /// <summary>
        /// Holds the path; its text both gates the OK button and becomes the Data Source value.
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataFileName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonReference;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.IContainer components = null;

        public GenerateAccessConnectString()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 接続文字列取得
        /// </summary>
        /// <returns></returns>
        public string GetConnectString()
        {
            string retVal = string.Empty;
            // ファイル名
            string fileName = this.dataFileName.Text;
            // e.g. "C:\data\a.mdb" gives "Provider=Microsoft.Jet.OLEDB.4.0;Data
            // Source=C:\data\a.mdb"; an empty box gives a string ending in "Data Source=".
            retVal = string.Format(CONNECTIONSTRING_FORMAT, fileName);
            return retVal;
        }

        /// <summary>
        /// 参照ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReference_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Cancelling the file dialog leaves the current text untouched.
                if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // ReadOnly is cleared before writing, so the box accepts the chosen path and
                    // stays editable afterwards.
                    this.dataFileName.Properties.ReadOnly = false;
                    this.dataFileName.Text = this.openFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user instead of leaving the click handler.
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// ファイル名変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataFileName_EditValueChanged(object sender, EventArgs e)
        {
            bool isEnabled = false;
            // Whitespace-only text counts as non-empty and still enables OK.
            if (!string.IsNullOrEmpty(this.dataFileName.Text))
            {
                isEnabled = true;
            }
            else
            {
                isEnabled = false;
            }
            this.buttonOK.Enabled = isEnabled;
        }

        /// <summary>
        /// 入力値が妥当か
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            bool retVal = false;
            // 入力チェック　まだ入力していないか
            if (string.IsNullOrEmpty(this.dataFileName.Text))
            {
                // The message names the field through the label text, so "ファイル名(&F)" appears in it
                // as written.
                throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, this.labelFileName.Text));
            }
            retVal = true;
            return retVal;
        }


        /// <summary>
        /// [OK]ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // 入力チェック　
                if (this.IsValid())
                {
                    // Setting DialogResult ends the modal loop; when IsValid throws, this line is
                    // skipped and the dialog stays open.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// [キャンセル]ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
