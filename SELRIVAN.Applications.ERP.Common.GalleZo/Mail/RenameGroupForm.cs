/*
 * Shows a modal dialog where the user types a new group name and gets it back in GroupName. Each
 * edit re-runs IsValid(false) through CanOK, so OK is enabled only while the text is non-empty. On
 * OK the text is copied to GroupName before DialogResult is set, so callers read it after
 * ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Common.BrilaNor.Windows.Input;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    public class RenameGroupForm : MBCDBFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupName;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonOK;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton buttonCancel;
        private System.Windows.Forms.BindingSource groupListBindingSource;
        private SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet groupClassDataSet1;
        /// <summary>
        /// Free-text box for the new name; it is not bound to groupListBindingSource or
        /// groupClassDataSet1.
        /// </summary>
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit dataGroup;

        private string _GroupName;

        /// <summary>
        /// 入力されたグループ名
        /// </summary>
        public string GroupName
        {
            // Set only in buttonOK_Click; after Cancel it keeps whatever value the caller
            // assigned, or null.
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        #region フォームの作成

        /// <summary>
        /// フォーム
        /// </summary>
        public RenameGroupForm()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;
            // Setting DialogResult closes the modal form; both buttons are disabled first so no
            // second click runs.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsValid())
                {
                    // The text is stored as typed, so leading or trailing spaces become part of
                    // the name.
                    this.GroupName = this.dataGroup.Text;

                    this.buttonOK.Enabled = false;
                    this.buttonCancel.Enabled = false;
                    this.IsUpdated = true;
                    this.FormMode = FormModeEnum.Return;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="isMoveFocus">フォーカスを移動させる場合の真偽値</param>
        /// <returns>入力されている場合は真</returns>
        protected override bool IsValid(bool isMoveFocus)
        {
            bool isResult = false;

            // Only null or empty text fails; a name made only of spaces, such as " ", passes.
            if (String.IsNullOrEmpty(this.dataGroup.Text))
                ThrowException(this.dataGroup, isMoveFocus,
                    new Exception(String.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, this.labelGroupName.Text)));

            isResult = true;

            return isResult;
        }

        private void dataGroup_TextChanged(object sender, EventArgs e)
        {
            this.CanOK();
        }

        /// <summary>
        /// OKボタンのEnable状態の確認
        /// </summary>
        private void CanOK()
        {
            bool isResult = false;

            try
            {
                // Exceptions from the check are swallowed and count as invalid, so typing never
                // opens a message box; false keeps the focus in the text box.
                isResult = this.IsValid(false);
            }
            catch { }

            this.buttonOK.Enabled = isResult;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK starts disabled, Enter and Escape map to OK and Cancel, the text box opens in
        /// Hiragana input mode, and its EditValueChanged event drives dataGroup_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.dataGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGroupName
            // 
            this.labelGroupName.AutoSize = true;
            this.labelGroupName.Location = new System.Drawing.Point(12, 16);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(67, 12);
            this.labelGroupName.TabIndex = 0;
            this.labelGroupName.Text = "新グループ名";
            // 
            // groupListBindingSource
            // 
            this.groupListBindingSource.DataMember = "SELRIVAN_APB_Class";
            this.groupListBindingSource.DataSource = this.groupClassDataSet1;
            // 
            // groupClassDataSet1
            // 
            this.groupClassDataSet1.DataSetName = "ClassDataSet";
            this.groupClassDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(79, 38);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(178, 38);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル(&C)";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // dataGroup
            // 
            this.dataGroup.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataGroup.Location = new System.Drawing.Point(85, 13);
            this.dataGroup.Name = "dataGroup";
            this.dataGroup.Size = new System.Drawing.Size(193, 19);
            this.dataGroup.TabIndex = 1;
            this.dataGroup.Tag = null;
            this.dataGroup.EditValueChanged += new System.EventHandler(this.dataGroup_TextChanged);
            // 
            // RenameGroupForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(283, 69);
            this.Controls.Add(this.dataGroup);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelGroupName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "RenameGroupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グループ名変更フォーム";
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
