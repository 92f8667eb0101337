/*
 * Builds an OLE DB connection string for SQL Server from a server name, a login type (Windows, or
 * SQL Server user and password) and either a database name or an .mdf file to attach, and loads
 * such a string back into the same fields. OpenByRegistry reads a stored string from a registry
 * key, falling back to a configuration entry, while OpenForm takes it from a hashtable. Both hand
 * it to OpenMethod, which splits it into key=value segments and fills the controls and radio
 * buttons. The radio handlers switch which inputs are enabled, and GetConnectString checks the
 * required fields and fills one of four format templates. OK and the connection test both open an
 * OleDbConnection with that string, but only OK saves it to the registry and closes with
 * DialogResult.OK. Change closes with Abort and Cancel closes with Cancel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;

using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Common.ValnoVel.Database
{
    /// <summary>
    /// SQL Serverに対しての接続設定画面クラス
    /// </summary>
    public class GenerateDatabaseConnectStringForm : ValnoVelBase
    {
        #region const

        /// <summary>
        /// WindowsAuthenticationの接続文字列
        /// </summary>
        public const string WINDOWSAUTHENTICATIONSTRING = "Provider=SQLOLEDB;Data Source={1};Initial Catalog={0};Integrated Security=True";
        /// <summary>
        /// SQLAuthenticationの接続文字列
        /// </summary>
        public const string SQLAUTHENTICATIONSTRING = "Provider=SQLOLEDB;Persist Security Info=False;Initial Catalog={0};Server={1};User ID={2};Password={3}";
        /// <summary>
        /// WindowsAuthenticationの接続文字列(ファイルアタッチ用)
        /// </summary>
        public const string WINDOWSAUTHENTICATIONATTACHSTRING = "Provider=SQLOLEDB;Data Source={1};AttachDbFilename={0};Integrated Security=True";
        /// <summary>
        /// SQLAuthenticationの接続文字列(ファイルアタッチ用)
        /// </summary>
        public const string SQLAUTHENTICATIONATTACHSTRING = "Provider=SQLOLEDB;Persist Security Info=False;AttachDbFilename={0};Server={1};User ID={2};Password={3}";

        #endregion

        #region 自動生成

        private System.Windows.Forms.Label labelServerName;
        private Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataServerName;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// SQL Server login radio. Checking it enables the user and password inputs through
        /// ChangeEnableControl.
        /// </summary>
        private System.Windows.Forms.RadioButton dataAuthentication2;
        /// <summary>
        /// Windows login radio, checked by default. GetConnectString treats anything other than
        /// this radio being checked as SQL Server login.
        /// </summary>
        private System.Windows.Forms.RadioButton dataAuthentication1;
        /// <summary>
        /// Masked with '*' and disabled until SQL Server login is chosen. Its text goes verbatim
        /// into the {3} slot of the SQL templates.
        /// </summary>
        private Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataPassword;
        private System.Windows.Forms.Label labelPassword;
        private Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataUserName;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.GroupBox groupBox2;
        private Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataDatabaseName;
        private Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        /// <summary>
        /// Attach mode radio. When checked, the file path from dataFileName replaces the database
        /// name in the built string.
        /// </summary>
        private System.Windows.Forms.RadioButton dataDBConnect2;
        /// <summary>
        /// Database name mode radio, checked by default.
        /// </summary>
        private System.Windows.Forms.RadioButton dataDBConnect1;
        private Common.BrilaNor.Windows.Input.SELRIVANButton buttonAttacheFile;
        /// <summary>
        /// Holds the .mdf path, either typed or picked through openFileDialog1.
        /// </summary>
        private Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataFileName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Label labelDatabaseName;
        /// <summary>
        /// Connection test button. It builds and opens the connection like OK but saves nothing.
        /// </summary>
        private Common.BrilaNor.Windows.Input.SELRIVANButton button1;
        private Label label1;
        /// <summary>
        /// Returns DialogResult.Abort so the caller can offer a different data source.
        /// </summary>
        private Common.BrilaNor.Windows.Input.SELRIVANButton buttonChange;
        /// <summary>
        /// Fixed caption naming the data source type; nothing in this form changes it.
        /// </summary>
        private Label label2;

        /// <summary>
        /// Container for designer components. Dispose releases it when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposal must run on both the disposing and the finalizer paths, so it
            // sits outside the null check.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. CheckedChanged handlers are attached after the
        /// radios' default Checked values are set, so the defaults raise no events. The user and
        /// password controls are disabled directly to match the Windows login default.
        /// labelDatabaseName and labelFileName are hidden but still hold text, because
        /// GetConnectString uses that text in its required-field messages. AcceptButton and
        /// CancelButton make Enter run OK and Esc run Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelServerName = new System.Windows.Forms.Label();
            this.dataServerName = new Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataPassword = new Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelPassword = new System.Windows.Forms.Label();
            this.dataUserName = new Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelUserName = new System.Windows.Forms.Label();
            this.dataAuthentication2 = new System.Windows.Forms.RadioButton();
            this.dataAuthentication1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.buttonAttacheFile = new Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.dataFileName = new Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.dataDBConnect2 = new System.Windows.Forms.RadioButton();
            this.dataDBConnect1 = new System.Windows.Forms.RadioButton();
            this.dataDatabaseName = new Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.buttonOK = new Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button1 = new Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.label1 = new Label();
            this.buttonChange = new BrilaNor.Windows.Input.SELRIVANButton();
            this.label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataServerName.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataUserName.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataDatabaseName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.Location = new System.Drawing.Point(12, 40);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(66, 14);
            this.labelServerName.TabIndex = 0;
            this.labelServerName.Text = "サーバ名(&E)";
            // 
            // dataServerName
            // 
            this.dataServerName.Location = new System.Drawing.Point(14, 55);
            this.dataServerName.Name = "dataServerName";
            this.dataServerName.Properties.MaxLength = 50;
            this.dataServerName.Size = new System.Drawing.Size(200, 21);
            this.dataServerName.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataPassword);
            this.groupBox1.Controls.Add(this.labelPassword);
            this.groupBox1.Controls.Add(this.dataUserName);
            this.groupBox1.Controls.Add(this.labelUserName);
            this.groupBox1.Controls.Add(this.dataAuthentication2);
            this.groupBox1.Controls.Add(this.dataAuthentication1);
            this.groupBox1.Location = new System.Drawing.Point(14, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(324, 116);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "サーバにログオンする";
            // 
            // dataPassword
            // 
            this.dataPassword.Enabled = false;
            this.dataPassword.Location = new System.Drawing.Point(118, 87);
            this.dataPassword.Name = "dataPassword";
            this.dataPassword.Properties.MaxLength = 50;
            this.dataPassword.Properties.PasswordChar = '*';
            this.dataPassword.Size = new System.Drawing.Size(200, 21);
            this.dataPassword.TabIndex = 5;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Enabled = false;
            this.labelPassword.Location = new System.Drawing.Point(23, 90);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(71, 14);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "パスワード(&P)";
            // 
            // dataUserName
            // 
            this.dataUserName.Enabled = false;
            this.dataUserName.Location = new System.Drawing.Point(118, 62);
            this.dataUserName.Name = "dataUserName";
            this.dataUserName.Properties.MaxLength = 50;
            this.dataUserName.Size = new System.Drawing.Size(200, 21);
            this.dataUserName.TabIndex = 3;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Enabled = false;
            this.labelUserName.Location = new System.Drawing.Point(23, 65);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(67, 14);
            this.labelUserName.TabIndex = 2;
            this.labelUserName.Text = "ユーザ名(&U)";
            // 
            // dataAuthentication2
            // 
            this.dataAuthentication2.AutoSize = true;
            this.dataAuthentication2.Location = new System.Drawing.Point(6, 40);
            this.dataAuthentication2.Name = "dataAuthentication2";
            this.dataAuthentication2.Size = new System.Drawing.Size(143, 18);
            this.dataAuthentication2.TabIndex = 1;
            this.dataAuthentication2.Text = "SQL Server認証を使用";
            this.dataAuthentication2.UseVisualStyleBackColor = true;
            this.dataAuthentication2.CheckedChanged += new System.EventHandler(this.dataAuthentication2_CheckedChanged);
            // 
            // dataAuthentication1
            // 
            this.dataAuthentication1.AutoSize = true;
            this.dataAuthentication1.Checked = true;
            this.dataAuthentication1.Location = new System.Drawing.Point(6, 18);
            this.dataAuthentication1.Name = "dataAuthentication1";
            this.dataAuthentication1.Size = new System.Drawing.Size(132, 18);
            this.dataAuthentication1.TabIndex = 0;
            this.dataAuthentication1.TabStop = true;
            this.dataAuthentication1.Text = "Windows認証を使用";
            this.dataAuthentication1.UseVisualStyleBackColor = true;
            this.dataAuthentication1.CheckedChanged += new System.EventHandler(this.dataAuthentication1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelDatabaseName);
            this.groupBox2.Controls.Add(this.labelFileName);
            this.groupBox2.Controls.Add(this.buttonAttacheFile);
            this.groupBox2.Controls.Add(this.dataFileName);
            this.groupBox2.Controls.Add(this.dataDBConnect2);
            this.groupBox2.Controls.Add(this.dataDBConnect1);
            this.groupBox2.Controls.Add(this.dataDatabaseName);
            this.groupBox2.Location = new System.Drawing.Point(14, 202);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 124);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "データベースへの接続";
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Location = new System.Drawing.Point(153, 20);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(76, 14);
            this.labelDatabaseName.TabIndex = 6;
            this.labelDatabaseName.Text = "データベース名";
            this.labelDatabaseName.Visible = false;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(153, 66);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(53, 14);
            this.labelFileName.TabIndex = 5;
            this.labelFileName.Text = "ファイル名";
            this.labelFileName.Visible = false;
            // 
            // buttonAttacheFile
            // 
            this.buttonAttacheFile.Location = new System.Drawing.Point(244, 85);
            this.buttonAttacheFile.Name = "buttonAttacheFile";
            this.buttonAttacheFile.Size = new System.Drawing.Size(74, 21);
            this.buttonAttacheFile.TabIndex = 4;
            this.buttonAttacheFile.Text = "参照(&R)";
            this.buttonAttacheFile.Click += new System.EventHandler(this.buttonAttacheFile_Click);
            // 
            // dataFileName
            // 
            this.dataFileName.Location = new System.Drawing.Point(25, 86);
            this.dataFileName.Name = "dataFileName";
            this.dataFileName.Properties.MaxLength = 50;
            this.dataFileName.Size = new System.Drawing.Size(213, 21);
            this.dataFileName.TabIndex = 3;
            // 
            // dataDBConnect2
            // 
            this.dataDBConnect2.AutoSize = true;
            this.dataDBConnect2.Location = new System.Drawing.Point(6, 64);
            this.dataDBConnect2.Name = "dataDBConnect2";
            this.dataDBConnect2.Size = new System.Drawing.Size(143, 18);
            this.dataDBConnect2.TabIndex = 2;
            this.dataDBConnect2.Text = "データベースをアタッチする";
            this.dataDBConnect2.UseVisualStyleBackColor = true;
            this.dataDBConnect2.CheckedChanged += new System.EventHandler(this.dataDBConnect2_CheckedChanged);
            // 
            // dataDBConnect1
            // 
            this.dataDBConnect1.AutoSize = true;
            this.dataDBConnect1.Checked = true;
            this.dataDBConnect1.Location = new System.Drawing.Point(6, 18);
            this.dataDBConnect1.Name = "dataDBConnect1";
            this.dataDBConnect1.Size = new System.Drawing.Size(146, 18);
            this.dataDBConnect1.TabIndex = 0;
            this.dataDBConnect1.TabStop = true;
            this.dataDBConnect1.Text = "データベース名を入力する";
            this.dataDBConnect1.UseVisualStyleBackColor = true;
            this.dataDBConnect1.CheckedChanged += new System.EventHandler(this.dataDBConnect1_CheckedChanged);
            // 
            // dataDatabaseName
            // 
            this.dataDatabaseName.Location = new System.Drawing.Point(25, 39);
            this.dataDatabaseName.Name = "dataDatabaseName";
            this.dataDatabaseName.Properties.MaxLength = 50;
            this.dataDatabaseName.Size = new System.Drawing.Size(293, 21);
            this.dataDatabaseName.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(178, 332);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(74, 21);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(258, 332);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(74, 21);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "mdf";
            this.openFileDialog1.Filter = "SQLデータベースファイル|*.mdf";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 332);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 21);
            this.button1.TabIndex = 4;
            this.button1.Text = "接続テスト(&T)";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "データソース:";
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(204, 11);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(92, 21);
            this.buttonChange.TabIndex = 9;
            this.buttonChange.Text = "変更(&C)";
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(83, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "Microsoft SQL Server";
            // 
            // GenerateDatabaseConnectStringForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(347, 360);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataServerName);
            this.Controls.Add(this.labelServerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenerateDatabaseConnectStringForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL Server 接続設定";
            ((System.ComponentModel.ISupportInitialize)(this.dataServerName.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataUserName.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataDatabaseName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GenerateDatabaseConnectStringForm()
        {
            // Controls must exist before OpenByRegistry or OpenForm writes into them, so callers
            // construct the form before opening it.
            InitializeComponent();
        }

        #endregion

        #region publicメソッド

        /// <summary>
        /// レジストリまたは設定ファイルの接続文字列でフォーム起動を行うメソッド
        /// </summary>
        public void OpenByRegistry()
        {
            // Stays empty if reading fails, so OpenMethod then clears the fields and applies the
            // default radios.
            string connectionString = string.Empty;
            try
            {
                RegistryKey curUsrReg = CalviMex.CalviMex.GetCurrentUserRegistry();
                // A missing registry value gives null and falls back to the config entry. Any
                // exception here, including a missing config entry, is swallowed, and the form
                // then opens with empty fields and the default radios.
                connectionString = (string)curUsrReg.GetValue("ConnectionString");
                if (string.IsNullOrEmpty(connectionString))
                {
                    ConnectionStringSettings connectSettings = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
                    connectionString = connectSettings.ConnectionString;
                }
            }
            catch { }

            // Only fills the controls. Showing the form is left to the caller.
            OpenMethod(connectionString);
        }

        /// <summary>
        /// フォーム起動を行うメソッド
        /// </summary>
        /// <param name="codes">起動パラメータ</param>
        /// <returns>起動できた場合true</returns>
        public bool OpenForm(Hashtable codes)
        {
            // Set to true only after OpenMethod completes. Any exception is rethrown, so a false
            // value is never returned.
            bool ret = false;
            try
            {
                string connectionString = string.Empty;
                // Without the key the string stays empty, and OpenMethod then shows the defaults.
                if (codes.Contains("ConnectionString"))
                {
                    // A value that is not a string makes this cast throw. A null value passes and
                    // is treated as empty by OpenMethod. codes itself must not be null.
                    connectionString = (string)codes["ConnectionString"];
                }

                OpenMethod(connectionString);
                ret = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// 起動メソッド
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        private void OpenMethod(string connectionString)
        {
            // A null string becomes empty so that Split still works. It yields one empty segment,
            // and every field stays blank.
            if(string.IsNullOrEmpty(connectionString)) connectionString = string.Empty;

            // Each part starts empty, so a key absent from the string clears its control rather
            // than keeping an earlier value.
            string Server = string.Empty;
            string Uid = string.Empty;
            string Pwd = string.Empty;
            string DbName = string.Empty;
            string AttachDbFilename = string.Empty;

            // Track the login type found in the string. Both start false, meaning no security key
            // has been seen yet.
            bool winAuth = false;
            bool sqlAuth = false;
            //文字列分割
            string[] commands = connectionString.Split(new char[] { ';' });
            // Example: "Provider=SQLOLEDB;Data Source=srv;Initial Catalog=db;Integrated
            // Security=True" gives four segments. Provider matches no case and is ignored, Server
            // becomes "srv", DbName becomes "db", and winAuth becomes true.
            foreach (string commandString in commands)
            {
                // The try is per segment, so one unparsable value skips only that key and the rest
                // of the string is still read.
                try
                {
                    //文字列分割
                    string[] splitString = commandString.Split(new char[] { '=' });
                    //分割した０番目が０番目にコネクション文字列のコマンド文字列があるのでそちらで判定
                    if (splitString.Length == 2)
                    {
                        // A segment is used only when it splits into exactly two parts. A value
                        // containing '=' gives three parts and is dropped, so "Password=a=b"
                        // leaves the password blank. A ';' inside a value splits the segment
                        // earlier.
                        string commnadName = splitString[0];

                        // Key names match regardless of case and surrounding spaces. Values are
                        // taken as written, spaces included.
                        switch (commnadName.ToUpper().Trim())
                        {
                            case "DATA SOURCE":
                            // Data Source and Server fill the same field, and whichever appears
                            // later in the string wins.
                            case "SERVER":
                                Server = splitString[1];
                                break;
                            case "INITIAL CATALOG":
                                DbName = splitString[1];
                                break;
                            case "INTEGRATED SECURITY":
                                // Besides "SSI", only "true" or "false" in any case are accepted.
                                // Any other value makes Convert.ToBoolean throw, and the
                                // per-segment catch skips the key, leaving both flags as they
                                // were.
                                if (splitString[1] == "SSI")
                                {
                                    winAuth = true;
                                }
                                else
                                {
                                    // Example: "Integrated Security=false" sets winAuth false and,
                                    // below, sqlAuth true.
                                    winAuth = Convert.ToBoolean(splitString[1]);
                                }
                                if (winAuth)
                                {
                                    sqlAuth = false;
                                }
                                else
                                {
                                    sqlAuth = true;
                                }
                                break;
                            case "PERSIST SECURITY INFO":
                                // Persist Security Info=True is read as Windows login and False as
                                // SQL login. The SQL templates write False, so a string built by
                                // this form reloads with SQL Server authentication selected.
                                if (Convert.ToBoolean(splitString[1]))
                                {
                                    winAuth = true;
                                    sqlAuth = false;
                                }
                                else
                                {
                                    winAuth = false;
                                    sqlAuth = true;
                                }
                                break;
                            case "USER ID":
                                Uid = splitString[1];
                                break;
                            case "PASSWORD":
                                Pwd = splitString[1];
                                break;
                            case "ATTACHDBFILENAME":
                                AttachDbFilename = splitString[1];
                                break;
                        }
                    }
                }
                catch { }
            }
            //値の移し替え
            dataDatabaseName.Text = DbName;
            // All four text fields are written even when empty, so opening the form again with a
            // shorter string clears older values.
            dataUserName.Text = Uid;
            dataPassword.Text = Pwd;
            dataServerName.Text = Server;

            // Only exactly one of the two flags being set counts as a known login type. With
            // neither set, as when the string has no security key, the radios keep the designer
            // default of Windows authentication. With both set, they are also left alone.
            if (!((winAuth || sqlAuth) && (!winAuth || !sqlAuth)))
            {
                //コネクション文字列にセキュリティーの文字列がないので
                //デフォルトのウィンドウズ認証を適応する
            }
            else
            {
                // Setting Checked raises CheckedChanged, which runs ChangeEnableControl and
                // enables or disables the user and password inputs to match.
                dataAuthentication1.Checked = winAuth;
                dataAuthentication2.Checked = sqlAuth;
            }

            // Attach mode is chosen only by the presence of AttachDbFilename. The database name
            // field is still filled from Initial Catalog if that key is present.
            if (!string.IsNullOrEmpty(AttachDbFilename))
            {
                //ファイルアタッチの場合
                dataDBConnect2.Checked = true;
                // The attach radio and the database name radio share groupBox2, so checking this
                // one unchecks the other and their handlers switch the enabled inputs.
                dataFileName.Text = AttachDbFilename;
            }
            else
            {
                //通常接続（デフォルト）
                dataDBConnect1.Checked = true;
                // In database name mode a leftover path is cleared so that it cannot show up
                // later.
                dataFileName.Text = string.Empty;
            }

        }
        #endregion

        #region イベント

        /// <summary>
        /// ＯＫボタンクリック
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            // The outer catch also receives GetConnectString's required-field exceptions, which
            // are shown before any connection is attempted.
            try {
                // 接続文字列を作成
                string constr = GetConnectString();

                //カーソルを変更
                Cursor.Current = Cursors.WaitCursor;
                try {
                    //接続報発行
                    OleDbConnection connect = new OleDbConnection(constr);
                    // Open throws when the server cannot be reached or the login fails. The inner
                    // catch turns that into the generic connection error.
                    connect.Open();
                    // The registry write and the closing of the dialog happen only after the
                    // connection has opened.
                    if (connect.State == ConnectionState.Open) {
                        string connectionString = constr;
                        RegistryKey curUsrReg = CalviMex.CalviMex.GetCurrentUserRegistry(Settings.SELRIVANRegistryPath);
   
                        // Saved under the same value name that OpenByRegistry reads, so the next
                        // OpenByRegistry reloads this exact string.
                        curUsrReg.SetValue("ConnectionString", connectionString);
                        // Setting DialogResult closes the form when it is shown modally.
                        DialogResult = DialogResult.OK;
                    }
                } catch {
                    // Any failure in opening or saving is replaced by the same connection error
                    // message, so the original exception text is not shown.
                    throw new Exception(SELRIVANMessage.ERR_CANNOTCONNECTDATABASE);
                }
                //カーソルを元に戻す
                Cursor.Current = Cursors.Default;
            } catch(Exception ex) {
                // Shows either a missing-field message or the generic connection error. The form
                // stays open for correction.
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            // Also set in the designer through buttonCancel.DialogResult. Closing returns Cancel
            // and writes nothing to the registry.
            DialogResult = DialogResult.Cancel;
        }

        #region セキュリティ選択

        /// <summary>
        /// Windows認証選択
        /// </summary>
        private void dataAuthentication1_CheckedChanged(object sender, EventArgs e)
        {
            // 変更制御呼出し
            ChangeEnableControl();
        }

        /// <summary>
        /// SQLServer認証選択
        /// </summary>
        private void dataAuthentication2_CheckedChanged(object sender, EventArgs e)
        {
            // 変更制御呼出し
            ChangeEnableControl();
        }

        /// <summary>
        /// 変更制御
        /// </summary>
        private void ChangeEnableControl()
        {
            // もし、Windows認証が指定されていれば・・・
            try
            {
                // Windows login disables the user and password fields, but their text is kept.
                // GetConnectString reads them only when SQL login is selected.
                if (dataAuthentication1.Checked)
                {
                    // 使用不可へ変更
                    SetEnable(false);
                }
                else
                {
                    // 使用可へ変更
                    SetEnable(true);
                }
            }
            catch (Exception ex)
            {
                // Errors from toggling controls are shown rather than propagated out of the event
                // handler.
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 制御関数
        /// </summary>
        /// <param name="enabled">使用可否</param>
        private void SetEnable(bool enabled)
        {
            // ユーザID,パスワードについて制御実施
            labelUserName.Enabled = enabled;
            // Labels are toggled together with their inputs so the disabled state is visible for
            // both.
            labelPassword.Enabled = enabled;
            dataUserName.Enabled = enabled;
            dataPassword.Enabled = enabled;
        }
        #endregion

        #region ファイルアタッチ

        /// <summary>
        /// ファイルアタッチ参照ボタンクリック
        /// </summary>
        private void buttonAttacheFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The previous path is preselected in the dialog. If the user cancels, the field
                // is left unchanged.
                if (!string.IsNullOrEmpty(dataFileName.Text))
                {
                    // Opens the dialog at the previous path when one exists.
                    openFileDialog1.FileName = dataFileName.Text;
                }

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The full path chosen in the dialog becomes the {0} value of the attach
                    // templates.
                    dataFileName.Text = openFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 通常接続を選択
        /// </summary>
        private void dataDBConnect1_CheckedChanged(object sender, EventArgs e)
        {
            // The file name field keeps its text while disabled. GetConnectString uses only the
            // field that matches the selected radio.
            dataDatabaseName.Enabled = true;
            // Database name mode: the name input is editable and the file path input is locked.
            dataFileName.Enabled = false;
        }

        /// <summary>
        /// データベースファイルをアタッチ選択
        /// </summary>
        private void dataDBConnect2_CheckedChanged(object sender, EventArgs e)
        {
            // Attach mode: the file path input is editable and the database name input is locked.
            dataDatabaseName.Enabled = false;
            dataFileName.Enabled = true;
        }
        #endregion

        /// <summary>
        /// 接続テストボタンクリック
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Same build, validate and open sequence as OK, so a passing test means OK would also
            // connect with the same inputs.
            try
            {
                // 接続文字列を作成
                string constr = GetConnectString();

                //カーソルを変更
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    //接続報発行
                    OleDbConnection connect = new OleDbConnection(constr);
                    connect.Open();
                    // Success is reported only when the connection reaches the Open state after
                    // Open returns.
                    if (connect.State == ConnectionState.Open)
                    {
                        // The test only opens a connection and reports success. Nothing is saved
                        // and the form stays open.
                        InfoMessageBox(SELRIVANMessage.INFO_COMPLETETESTCONNECT);
                    }
                }
                catch
                {
                    // As in the OK handler, the original exception is replaced by the generic
                    // message before it is shown.
                    throw new Exception(SELRIVANMessage.ERR_CANNOTCONNECTDATABASE);
                }
                //カーソルを元に戻す
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Shows either a missing-field message or the generic connection error, and the
                // form stays open.
                ErrorMessageBox(ex);
            }
        }
        #endregion

        #region privateメソッド

        /// <summary>
        /// 接続文字列取得
        /// </summary>
        /// <returns>接続文字列</returns>
        public string GetConnectString()
        {
            // 「DATABASEへの接続文字列」を作成する
            string constr = string.Empty;
            // Holds one of the four class templates. In each, {0} is the database name or file
            // path and {1} is the server. The SQL templates also use {2} for the user and {3} for
            // the password. The Windows templates have no {2} or {3}, so string.Format ignores the
            // user name and password arguments.
            string AuthenticationString;
            string Server = dataServerName.Text;
            string UserName = dataUserName.Text;
            string Password = dataPassword.Text;
            // Read even in attach mode, where it is later overwritten by the file path.
            string DatabaseName = dataDatabaseName.Text;
            // The checks run in this order: server, then user and password (SQL login only), then
            // file or database name. The first empty one throws, and the message is built from
            // that field's label text.
            string FileName = dataFileName.Text;

            // 必須項目をチェックする

            // サーバ名が空白の場合
            if (string.IsNullOrEmpty(Server)) throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, labelServerName.Text));

            // Windows認証であるか
            if (dataAuthentication1.Checked)
            {
                //ファイルアタッチか
                if (dataDBConnect2.Checked)
                {
                    // Windows login with a file: AttachDbFilename and Integrated Security=True.
                    AuthenticationString = WINDOWSAUTHENTICATIONATTACHSTRING;
                }
                else
                {
                    // Windows login with a database name: Initial Catalog and Integrated
                    // Security=True.
                    AuthenticationString = WINDOWSAUTHENTICATIONSTRING;
                }
            }
            else
            {
                // ユーザー名が空白の場合
                if (string.IsNullOrEmpty(UserName)) throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, labelUserName.Text));

                // パスワードが空白の場合
                if (string.IsNullOrEmpty(Password)) throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, labelPassword.Text));

                //ファイルアタッチか
                if (dataDBConnect2.Checked)
                {
                    // SQL Server login with a file: AttachDbFilename plus User ID and Password.
                    AuthenticationString = SQLAUTHENTICATIONATTACHSTRING;
                }
                else
                {
                    // SQL Server login with a database name: Initial Catalog plus User ID and
                    // Password.
                    AuthenticationString = SQLAUTHENTICATIONSTRING;
                }
            }

            // ファイルアタッチか
            if (dataDBConnect2.Checked)
            {
                // ファイル名が空白か
                if (string.IsNullOrEmpty(FileName)) throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, labelFileName.Text));
                // In attach mode the file path takes the {0} slot, so the typed database name
                // never reaches the string.
                DatabaseName = FileName;
            }
            else
            {
                // データベース名が空白か
                if (string.IsNullOrEmpty(DatabaseName)) throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, labelDatabaseName.Text));
            }

            // 接続文字列を作成する
            constr = string.Format(AuthenticationString, DatabaseName, Server,UserName,Password);

            // Example: Windows login, server "srv", database "db" gives "Provider=SQLOLEDB;Data
            // Source=srv;Initial Catalog=db;Integrated Security=True". SQL Server login with user
            // "u", password "p" and file "C:\a.mdf" gives "Provider=SQLOLEDB;Persist Security
            // Info=False;AttachDbFilename=C:\a.mdf;Server=srv;User ID=u;Password=p".
            return constr;
        }

        #endregion

        /// <summary>
        /// Nothing is validated or saved here. The caller decides what happens after Abort.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            // Abort tells the caller that the user asked to change the data source. This keeps it
            // apart from OK and Cancel.
            DialogResult = DialogResult.Abort;
        }

    }
}
