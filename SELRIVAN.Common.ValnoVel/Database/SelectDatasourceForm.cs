/*
 * A dialog where the user picks a database provider, either the SQL Server or the Access item from
 * SELRIVANMessage, and builds a connection string for it. A caller may prefill it through OpenForm
 * with a Hashtable keyed "DBProviderName" and "ConnectionString". Changing the provider clears the
 * connection string and enables the set button only for a recognised provider. The set button
 * opens a provider-specific dialog, created by name through CalviMex.CreateInstance, and copies
 * back its string. The read-only connection box enables OK when it is non-empty, and OK publishes
 * both values through DBProviderName and DBConnectString.
 */
using System;
using System.Collections;
using SELRIVAN.Common.ValmeRix;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.CalviMex;
namespace SELRIVAN.Common.ValnoVel.Database
{
    public class SelectDatasourceForm : ValnoVelBase
    {
        /// <summary>
        /// ディスポーザ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dataDataSource = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANComboBox();
            this.dataConnectString = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonSetConnectString = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataConnectString.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "データソース";
            // 
            // dataDataSource
            // 
            this.dataDataSource.FormattingEnabled = true;
            this.dataDataSource.Location = new System.Drawing.Point(92, 14);
            this.dataDataSource.Name = "dataDataSource";
            this.dataDataSource.Size = new System.Drawing.Size(160, 22);
            this.dataDataSource.TabIndex = 1;
            this.dataDataSource.TextChanged += new System.EventHandler(this.dataDataSource_TextChanged);
            // 
            // dataConnectString
            // 
            this.dataConnectString.Location = new System.Drawing.Point(92, 44);
            this.dataConnectString.Name = "dataConnectString";
            this.dataConnectString.Properties.ReadOnly = true;
            this.dataConnectString.Size = new System.Drawing.Size(300, 21);
            this.dataConnectString.TabIndex = 4;
            this.dataConnectString.EditValueChanged += new System.EventHandler(this.dataConnectString_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "接続文字列";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(306, 71);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 24);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(213, 71);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 24);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonSetConnectString
            // 
            this.buttonSetConnectString.Location = new System.Drawing.Point(258, 14);
            this.buttonSetConnectString.Name = "buttonSetConnectString";
            this.buttonSetConnectString.Size = new System.Drawing.Size(134, 24);
            this.buttonSetConnectString.TabIndex = 2;
            this.buttonSetConnectString.Text = "接続文字列セット(&S)";
            this.buttonSetConnectString.Click += new System.EventHandler(this.buttonSetConnectString_Click);
            // 
            // SelectDatasourceForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(404, 107);
            this.Controls.Add(this.buttonSetConnectString);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataConnectString);
            this.Controls.Add(this.dataDataSource);
            this.Controls.Add(this.label1);
            this.Name = "SelectDatasourceForm";
            this.Text = "データソースの選択";
            ((System.ComponentModel.ISupportInitialize)(this.dataConnectString.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANComboBox dataDataSource;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataConnectString;
        private System.Windows.Forms.Label label2;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonSetConnectString;
        /// <summary>
        /// Filled only by buttonOK_Click; OpenForm does not change it, so read it after the dialog
        /// returns OK.
        /// </summary>
        public string DBProviderName
        {
            get { return this._DBProviderName; }
            set { this._DBProviderName = value; }
        }
        private string _DBProviderName;
        /// <summary>
        /// Filled together with DBProviderName on a valid OK.
        /// </summary>
        public string DBConnectString
        {
            get { return this._DBConnectString; }
            set { this._DBConnectString = value; }
        }
        private string _DBConnectString;
        private System.ComponentModel.IContainer components = null;

        public SelectDatasourceForm()
        {
            InitializeComponent();
            try
            {
                // 初期値設定
                this.dataDataSource.Items.Add(SELRIVANMessage.ITEM_MSSQL);
                this.dataDataSource.Items.Add(SELRIVANMessage.ITEM_MSACCESS);
                // Setting Text fires dataDataSource_TextChanged, which enables the set button
                // because the SQL Server item passes IsValid.
                this.dataDataSource.Text = SELRIVANMessage.ITEM_MSSQL;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// フォームオープン
        /// </summary>
        /// <param name="codes"></param>
        /// <returns></returns>
        public bool OpenForm(Hashtable codes)
        {
            // Returns true once both values are placed, and false if anything throws, such as a
            // null table or a non-string value that fails the cast.
            bool retVal = false;
            try
            {
                // データベースプロバイダ名
                string providerName = string.Empty;
                // コネクション文字列
                string connectString = string.Empty;
                // Missing keys leave the value empty; an empty provider then fails IsValid in the
                // text-changed handler, so the set button is disabled.
                if (codes.Contains("DBProviderName"))
                {
                    providerName = (string)codes["DBProviderName"];
                }
                // The provider must be placed before the connection string, because setting the
                // provider text clears the connection box; in the other order the prefilled string
                // would be wiped.
                if (codes.Contains("ConnectionString"))
                {
                    connectString = (string)codes["ConnectionString"];
                }
                // プロバイダ名セット
                this.dataDataSource.Text = providerName;
                // 接続文字列セット
                this.dataConnectString.Text = connectString;
                retVal = true;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
            return retVal;
        }

        /// <summary>
        /// プロバイダ名変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataDataSource_TextChanged(object sender, EventArgs e)
        {
            // Any failure, including IsValid throwing for an unknown provider, leaves the set
            // button disabled with no message shown.
            bool isEnabled = false;
            try
            {
                if (this.IsValid())
                {
                    // 接続文字列初期化
                    this.dataConnectString.Text = string.Empty;
                    isEnabled = true;
                }
            }
            catch
            { }
            this.buttonSetConnectString.Enabled = isEnabled;
        }

        /// <summary>
        /// 接続文字列セットボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetConnectString_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsValid())
                {
                    // データベースプロバイダ名
                    string providerName = this.dataDataSource.Text;
                    // コネクション文字列
                    string connectString = this.dataConnectString.Text;
                    // Only the SQL Server branch fills this table; the Access dialog is opened
                    // without the current string.
                    Hashtable codes = new Hashtable();
                    if (providerName == SELRIVANMessage.ITEM_MSSQL)
                    {
                        // SQLサーバのコネクション文字列設定フォーム
                        GenerateDatabaseConnectStringForm generateFrm = (GenerateDatabaseConnectStringForm)CalviMex.CalviMex.CreateInstance("GenerateDatabaseConnectStringForm");
                        // If CreateInstance returns null, or the user cancels, connectString keeps
                        // the box's value and is written back unchanged.
                        if (generateFrm != null)
                        {
                            codes.Add("ConnectionString", connectString);
                            // Prefills the SQL Server dialog with the current string before it is
                            // shown.
                            generateFrm.OpenForm(codes);
                            // フォーム開始
                            if (generateFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // 接続文字列取得
                                connectString = generateFrm.GetConnectString();
                            }
                        }
                    }
                    else if (providerName == SELRIVANMessage.ITEM_MSACCESS)
                    {
                        // Accessのコネクション文字列設定フォーム
                        GenerateAccessConnectString generateFrm = (GenerateAccessConnectString)CalviMex.CalviMex.CreateInstance("GenerateAccessConnectStringForm");
                        if (generateFrm != null)
                        {
                            // フォーム開始
                            if (generateFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // 接続文字列取得
                                connectString = generateFrm.GetConnectString();
                            }
                        }
                    }
                    // 接続文字列セット
                    this.dataConnectString.Text = connectString;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a failed cast of the created form are shown to the user.
                this.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 入力値が妥当か
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            bool retVal = false;
            // データベースプロバイダー名
            string DBProviderName = this.dataDataSource.Text;
            // Exact, case-sensitive match: text typed into the combo must equal one of the two
            // items to pass.
            if ((DBProviderName == SELRIVANMessage.ITEM_MSSQL)
                || (DBProviderName == SELRIVANMessage.ITEM_MSACCESS))
            {
                // 正常
            }
            else
            {
                // IsValid never returns false; an invalid provider is reported only by this
                // exception.
                throw new Exception(string.Format(SELRIVANMessage.ERR_INVALIDVALUE, SELRIVANMessage.ITEM_PROVIDER));
            }
            retVal = true;
            return retVal;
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
                    // The properties are copied only here, so a cancelled dialog leaves them at
                    // their previous values.
                    this.DBProviderName = this.dataDataSource.Text;
                    this.DBConnectString = this.dataConnectString.Text;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        ///  接続文字列変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataConnectString_EditValueChanged(object sender, EventArgs e)
        {
            bool isEnabled = false;
            // Because the box is read-only, its text changes only through OpenForm, the provider
            // change handler or the set button.
            if (!string.IsNullOrEmpty(this.dataConnectString.Text))
            {
                isEnabled = true;
            }
            else
            {
                isEnabled = false;
            }
            this.buttonOK.Enabled = isEnabled;
        }
    }
}
