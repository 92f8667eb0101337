/*
 * Shows a settings dialog in which the user either creates a new database file or picks an
 * existing one, and gives its path. Two check edits in one radio group decide which path field and
 * browse button are enabled. ChangeCheckState sets this when the form is built and again on every
 * CheckedChanged. The caller can preset or read the choice and both paths through four public
 * properties. OK runs IsValid first and closes the dialog only if no exception is thrown. Cancel
 * closes it without checking anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;


namespace SELRIVAN.Applications.ERP.Common.GalleZo.Common
{
    /// <summary>
    /// 設定画面
    /// </summary>
	public class SettingForm : ValnoVelBase
	{
		#region [private 変数]
		/// <summary>
		/// Holds both option boxes, both path fields and their browse buttons. OK and Cancel sit
		/// outside it, directly on the form.
		/// </summary>
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANGroupControl selrivanGroupControl1;
        /// <summary>
        /// Path for a new database, typed in or filled by buttonSave. It is editable only while
        /// dataCheckCreate is checked.
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataNewFileName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabelControl1;
        /// <summary>
        /// Shares RadioGroupIndex 1 with dataCheckCreate, so the two act as radio buttons. It has
        /// TabStop off, so tabbing never lands on it.
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit dataCheckUse;
        /// <summary>
        /// Starts checked, which makes creating a new database the default choice.
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit dataCheckCreate;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOpen;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonSave;
        /// <summary>
        /// Path of an existing database, typed in or filled by buttonOpen. It is editable whenever
        /// dataCheckCreate is unchecked.
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataExistFileName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabelControl2;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
        #region [コンストラクタ]
        /// <summary>
        /// コンストラクタ
        /// </summary>
		public SettingForm()
		{
		    // Any failure while building the dialog is shown to the user instead of being thrown,
		    // so the constructor still returns a form object.
		    try
		    {
                //
                // Windows フォーム デザイナ サポートに必要です。
                //
                InitializeComponent();
                // The designer sets dataCheckCreate to checked before its CheckedChanged handler
                // is attached, so no event fires for that start value. This call brings the
                // enabled state of the fields in line with it.
                ChangeCheckState();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
		}
        #endregion
        #region [バリデーションメソッド]
        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool IsValid()
        {
            // This method never returns false. A missing file name is reported by throwing, and
            // the caller catches the exception and shows its message.
            bool ret = false;

            // Only the field for the chosen option is checked. If neither box is checked,
            // validation passes with both names empty.
            if (dataCheckCreate.Checked == true)
            {
                if (dataNewFileName.IsNull())
                {
                    // Focus moves to the empty field before the throw, so it is selected once the
                    // message box closes.
                    dataNewFileName.Focus();
                    // Both required-field errors use the same format arguments, so the message
                    // does not say which field is empty. The earlier Focus call is what shows the
                    // user which one it is.
                    throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_FILENAME));
                }
            }
            // This is a separate if, not an else. Because the two boxes form a radio group, at
            // most one of these checks normally applies.
            if (dataCheckUse.Checked == true)
            {
                if (dataExistFileName.IsNull())
                {
                    dataExistFileName.Focus();
                    throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_FILENAME));
                }
            }
            // Reached only when neither required-field check threw.
            ret = true;

            return ret;
        }
        #endregion
        #region [イベント]
        /// <summary>
        /// OKボタンから呼ばれるイベント
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set only after validation passes. On a modal form, setting it
                // closes the dialog. After a failure the dialog stays open.
                if (IsValid())
                {
                    // For example, with the create option checked and an empty new-file name,
                    // IsValid throws before this line. The catch below shows the message and
                    // DialogResult keeps its earlier value, so the dialog stays open.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンから呼ばれるイベント
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No validation runs here. The field values stay as they are and can still be read
            // through the properties after the dialog closes.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 新規作成チェック
        /// </summary>
        private void dataCheckCreate_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCheckState();
        }


        /// <summary>
        /// 既存使用チェック
        /// </summary>
        private void dataCheckUse_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCheckState();
        }

        /// <summary>
        /// Both check edits share RadioGroupIndex 1, so one handler runs for the box being checked
        /// and for the box being cleared. This method reads both boxes and does not rely on which
        /// one raised the event.
        /// </summary>
        private void ChangeCheckState()
        {
            // Traced: with the create box checked, newState becomes true, so the new-file field
            // and Save are enabled and the existing-file field and Open are disabled. With the use
            // box checked, newState is false and the reverse holds.
            bool newState = false;
            if (dataCheckCreate.Checked)
            {
                newState = true;
            }
            else if (dataCheckUse.Checked)
            {
                // If neither box is checked, newState stays false, so the existing-file field and
                // its Open button become enabled.
                newState = false;
            }
            // Disabling a field leaves its text in place. NewFileName and ExistFileName therefore
            // still return whatever the inactive field holds.
            dataNewFileName.Enabled = newState;
            buttonSave.Enabled = newState;

            dataExistFileName.Enabled = !newState;
            buttonOpen.Enabled = !newState;
        }
        #endregion
        #region [プロパティ]
        /// <summary>
        /// [新しくデータベースを作成する]
        /// </summary>
        public bool CheckCreate
        {
            get { return dataCheckCreate.Checked; }
            // Setting this property raises CheckedChanged, which updates which fields are enabled.
            set { dataCheckCreate.Checked = value; }
        }
        /// <summary>
        /// [既存のデータベースを指定する]
        /// </summary>
        public bool CheckUse
        {
            get { return dataCheckUse.Checked; }
            // Setting this to true also clears dataCheckCreate through the radio group, and the
            // enabled state of the fields follows through the handlers.
            set { dataCheckUse.Checked = value; }
        }
        /// <summary>
        /// [データベース名]
        /// </summary>
        public string NewFileName
        {
            // Returns the control's text exactly as entered, with no trimming. It returns it even
            // while the field is disabled.
            get { return dataNewFileName.Text; }
            set { dataNewFileName.Text = value; }
        }
        /// <summary>
        /// [データベース名]
        /// </summary>
        public string ExistFileName
        {
            // Like NewFileName, this is raw text. It may be stale if the user switched to the
            // other option.
            get { return dataExistFileName.Text; }
            set { dataExistFileName.Text = value; }
        }

        /// <summary>
        /// This only picks a path for the new database. No file is created here. Cancelling the
        /// dialog leaves the current name unchanged.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The same extension and filter are used here as in buttonOpen_Click. Only the title
            // differs.
            try
            {
                //ファイル保存ダイアログ
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                //デフォルトの拡張子
                sfd.DefaultExt = SELRIVANMessage.ITEM_MDBEXTENTION;
                //フィルタ
                sfd.Filter = SELRIVANMessage.ITEM_MAILDBDESCRIPTION;
                //タイトル
                sfd.Title = string.Format(SELRIVANMessage.INFO_SAVEAS, SELRIVANMessage.ITEM_MAILPUBLISHERDB);
                //ダイアログを表示する
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    //OKボタンがクリックされたとき、選択されたファイル名を表示する
                    dataNewFileName.Text = sfd.FileName;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or showing the dialog is reported here. Since the
                // assignment above is skipped, the field keeps its previous text.
                ErrorMessageBox(ex);
            }

        }

        /// <summary>
        /// The chosen path fills only the existing-file field. Cancelling the dialog keeps the
        /// current text.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // OpenFileDialog requires an existing file by default, so only a path to an existing
            // file can be returned here. Typing in dataExistFileName has no such check.
            try
            {
                //OpenFileDialogクラスのインスタンスを作成
                OpenFileDialog ofd = new OpenFileDialog();

                //デフォルトの拡張子
                ofd.DefaultExt = SELRIVANMessage.ITEM_MDBEXTENTION;
                //フィルタ
                ofd.Filter = SELRIVANMessage.ITEM_MAILDBDESCRIPTION;
                //タイトル
                ofd.Title = string.Format(SELRIVANMessage.INFO_OPENFILE, SELRIVANMessage.ITEM_MAILPUBLISHERDB);
                //ダイアログを表示する
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    //OKボタンがクリックされたとき、選択されたファイル名を表示する
                    dataExistFileName.Text = ofd.FileName;
                }
            }
            catch (Exception ex)
            {
                // As in buttonSave_Click, the error is shown and the existing-file field is left
                // unchanged.
                ErrorMessageBox(ex);
            }

        }
        #endregion
        #region Windows フォーム デザイナで生成されたコード 

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// The designer-created components container is released only on an explicit dispose,
			// not during finalization.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			// The base form disposes the child controls added to Controls. This includes the group
			// control and everything placed inside it.
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.selrivanGroupControl1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANGroupControl();
            this.buttonOpen = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonSave = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.dataExistFileName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabelControl2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataNewFileName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabelControl1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataCheckUse = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.dataCheckCreate = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGroupControl1)).BeginInit();
            this.selrivanGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataExistFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataNewFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataCheckUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataCheckCreate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // selrivanGroupControl1
            // 
            this.selrivanGroupControl1.Controls.Add(this.buttonOpen);
            this.selrivanGroupControl1.Controls.Add(this.buttonSave);
            this.selrivanGroupControl1.Controls.Add(this.dataExistFileName);
            this.selrivanGroupControl1.Controls.Add(this.selrivanLabelControl2);
            this.selrivanGroupControl1.Controls.Add(this.dataNewFileName);
            this.selrivanGroupControl1.Controls.Add(this.selrivanLabelControl1);
            this.selrivanGroupControl1.Controls.Add(this.dataCheckUse);
            this.selrivanGroupControl1.Controls.Add(this.dataCheckCreate);
            this.selrivanGroupControl1.Location = new System.Drawing.Point(12, 12);
            this.selrivanGroupControl1.Name = "selrivanGroupControl1";
            this.selrivanGroupControl1.Size = new System.Drawing.Size(470, 148);
            this.selrivanGroupControl1.TabIndex = 0;
            this.selrivanGroupControl1.Text = "データベースへの接続";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(386, 107);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 23);
            this.buttonOpen.TabIndex = 7;
            this.buttonOpen.Text = "参照(&O)";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(386, 57);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "参照(&S)";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // dataExistFileName
            // 
            this.dataExistFileName.Location = new System.Drawing.Point(80, 109);
            this.dataExistFileName.Name = "dataExistFileName";
            this.dataExistFileName.Size = new System.Drawing.Size(300, 21);
            this.dataExistFileName.TabIndex = 6;
            // 
            // selrivanLabelControl2
            // 
            this.selrivanLabelControl2.Location = new System.Drawing.Point(28, 111);
            this.selrivanLabelControl2.Name = "selrivanLabelControl2";
            this.selrivanLabelControl2.Size = new System.Drawing.Size(46, 14);
            this.selrivanLabelControl2.TabIndex = 5;
            this.selrivanLabelControl2.Text = "ファイル名";
            // 
            // dataNewFileName
            // 
            this.dataNewFileName.Location = new System.Drawing.Point(80, 59);
            this.dataNewFileName.Name = "dataNewFileName";
            this.dataNewFileName.Size = new System.Drawing.Size(300, 21);
            this.dataNewFileName.TabIndex = 2;
            // 
            // selrivanLabelControl1
            // 
            this.selrivanLabelControl1.Location = new System.Drawing.Point(28, 61);
            this.selrivanLabelControl1.Name = "selrivanLabelControl1";
            this.selrivanLabelControl1.Size = new System.Drawing.Size(46, 14);
            this.selrivanLabelControl1.TabIndex = 1;
            this.selrivanLabelControl1.Text = "ファイル名";
            // 
            // dataCheckUse
            // 
            this.dataCheckUse.Location = new System.Drawing.Point(5, 86);
            this.dataCheckUse.Name = "dataCheckUse";
            this.dataCheckUse.Properties.Caption = "既存のデータベースを指定する";
            this.dataCheckUse.Properties.RadioGroupIndex = 1;
            this.dataCheckUse.Size = new System.Drawing.Size(188, 19);
            this.dataCheckUse.TabIndex = 4;
            this.dataCheckUse.TabStop = false;
            this.dataCheckUse.CheckedChanged += new System.EventHandler(this.dataCheckUse_CheckedChanged);
            // 
            // dataCheckCreate
            // 
            this.dataCheckCreate.EditValue = true;
            this.dataCheckCreate.Location = new System.Drawing.Point(5, 36);
            this.dataCheckCreate.Name = "dataCheckCreate";
            this.dataCheckCreate.Properties.Caption = "新しくデータベースを作成する";
            this.dataCheckCreate.Properties.RadioGroupIndex = 1;
            this.dataCheckCreate.Size = new System.Drawing.Size(188, 19);
            this.dataCheckCreate.TabIndex = 0;
            this.dataCheckCreate.CheckedChanged += new System.EventHandler(this.dataCheckCreate_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(317, 166);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(398, 166);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel(&C)";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(494, 202);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.selrivanGroupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データベース接続情報";
            ((System.ComponentModel.ISupportInitialize)(this.selrivanGroupControl1)).EndInit();
            this.selrivanGroupControl1.ResumeLayout(false);
            this.selrivanGroupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataExistFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataNewFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataCheckUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataCheckCreate.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
