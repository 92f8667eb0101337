/*
 * Shows a modal dialog where the user picks one mail list group and gets back its code. The
 * constructor starts an asynchronous query through a business proxy. When the query finishes,
 * GroupListWorkerCompleted unpacks the result hashtable, and GroupListCompleted copies the rows
 * into groupClassDataSet1, which feeds the lookup through groupListBindingSource. Each change of
 * the lookup value re-runs IsValid(false) through CanOK to enable or disable OK. On OK the
 * selected value is stored in GroupCode before DialogResult is set, so callers read GroupCode
 * after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Common.BrilaNor.Windows.Input;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    public class GroupUnAssignmentForm : MBCDBFormBase
    {
        private System.ComponentModel.IContainer components;
        private SELRIVANLabelControl labelGroupName;
        private SELRIVANButton buttonOK;
        private SELRIVANButton buttonCancel;
        private BindingSource groupListBindingSource;
        private SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet groupClassDataSet1;
        private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLookUpEdit dataGroup;

        private string _GroupCode;
        private bool _IsInitGroup;

        /// <summary>
        /// 選択されたグループ
        /// </summary>
        public string GroupCode
        {
            // Holds the chosen row's ClassName and is set only in buttonOK_Click; after Cancel it
            // keeps whatever value the caller assigned, or null.
            get { return _GroupCode; }
            set { _GroupCode = value; }
        }

        public bool IsInitGroup
        {
            get { return _IsInitGroup; }
            set { _IsInitGroup = value; }
        }

        #region フォームの作成

        /// <summary>
        /// フォーム
        /// </summary>
        public GroupUnAssignmentForm()
        {
            this.components = null;
            InitializeComponent();

            // If CreateInstance returns null, no query is started and the lookup list stays empty.
            IBusinessProxy proxy = 
                (IBusinessProxy) CalviMex.CreateInstance("ClassProxy");

            if (proxy != null)
            {
                // The category and key are sent in this order as the arguments of the named proxy
                // method.
                string ClassCategory = "SELRIVAN_MAIL_MailListGroup", ClassInKey = "GroupCode";
                object[] paramters = { ClassCategory, ClassInKey };
                SELRIVANBusinessProxyBase.OnWorkCompleted onWorkCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(this.GroupListWorkerCompleted);
                // Proxy errors go to Proxy_OnError; the completion callback separately skips
                // results that carry an exception.
                proxy.OnError += new ErrorHandler(this.Proxy_OnError);
                this.ExecAnsync(proxy, onWorkCompleted,
                    "GetDataByActiveClassClassCodeClassClassCode2",
                    paramters);
            }

        }

        /// <summary>
        /// グループ一覧の取得が完了時の処理を実行します
        /// </summary>
        protected virtual void GroupListWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
        {
            try
            {
                // A missing "Cancelled" entry makes this unboxing throw, which is caught below and
                // shown in a message box.
                bool isCancelled = (bool)methodResult["Cancelled"];

                Exception error = (Exception)methodResult["Exception"];
                // A cancelled or failed run leaves the lookup list as it was and shows no message.
                if ((isCancelled == false) && (error == null))
                {
                    // 結果表示
                    object dataObject = methodResult["Result"];
                    object[] paramters = (object[])methodResult["Parameters"];

                    this.GroupListCompleted(paramters, dataObject);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// グループ一覧を取得した時に実行されます。
        /// </summary>
        protected virtual void GroupListCompleted(object[] paramters, object dataObject)
        {
            if (dataObject != null)
            {
                if (dataObject is DataTable)
                {
                    // Clearing first means a second completion replaces the list instead of
                    // appending duplicate rows; a null or non-DataTable result is ignored.
                    this.groupClassDataSet1.Clear();
                    DataTable dataTable = (DataTable)dataObject;
                    foreach (DataRow row in dataTable.Rows)
                    {
                       this.groupClassDataSet1.SELRIVAN_APB_Class.ImportRow(row);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; both buttons are disabled first so no
            // second click runs while it closes.
            this.buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;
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
                // The parameterless IsValid is inherited; any exception it raises is shown by
                // ErrorMessageBox and the dialog stays open.
                if (this.IsValid())
                {
                    // EditValue is the selected row's ClassName, because ValueMember is set to
                    // that column in InitializeComponent.
                    this.GroupCode = (String) dataGroup.EditValue;

                    this.buttonOK.Enabled = false;
                    this.buttonCancel.Enabled = false;
                    // These are set before DialogResult, so they are already in place when the
                    // modal form closes.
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

            // With no group chosen, ThrowException reports the required-selection message built
            // from the label text; isResult becomes true only if that call returns.
            if (dataGroup.IsNull())
                ThrowException(this.dataGroup, isMoveFocus,
                    new Exception(String.Format(SELRIVANMessage.ERR_REQUIREDTOSELECT, this.labelGroupName.Text)));

            isResult = true;

            return isResult;
        }


        private void dataGroup_EditValueChanged(object sender, EventArgs e)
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
                // Exceptions from the check are swallowed and count as invalid, so changing the
                // selection never opens a message box; false leaves the focus where it is.
                isResult = this.IsValid(false);
            }
            catch { }

            this.buttonOK.Enabled = isResult;
        }

        /// <summary>
        /// フォームを閉じる事が出来るか判断して返します
        /// </summary>
        public override Boolean CanClose()
        {
            // Closing is always allowed, whatever the selection.
            Boolean isResult = true;
            return isResult;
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
        /// OK starts disabled until a selection is made, and Enter and Escape map to OK and Cancel
        /// through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupClassDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.buttonOK = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.buttonCancel = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.dataGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGroupName
            // 
            this.labelGroupName.AutoSize = true;
            this.labelGroupName.Location = new System.Drawing.Point(12, 16);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(57, 14);
            this.labelGroupName.TabIndex = 0;
            this.labelGroupName.Text = "グループ名";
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
            this.buttonOK.Location = new System.Drawing.Point(76, 38);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(175, 38);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル(&C)";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // dataGroup
            // 
            this.dataGroup.Location = new System.Drawing.Point(75, 13);
            this.dataGroup.Name = "dataGroup";
            this.dataGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dataGroup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassDisplayValue", "グループ名", 97, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.dataGroup.Properties.DataSource = this.groupListBindingSource;
            this.dataGroup.Properties.DisplayMember = "ClassDisplayValue";
            this.dataGroup.Properties.NullText = "";
            this.dataGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.dataGroup.Properties.ValueMember = "ClassName";
            this.dataGroup.Size = new System.Drawing.Size(200, 21);
            this.dataGroup.TabIndex = 1;
            this.dataGroup.EditValueChanged += new System.EventHandler(this.dataGroup_EditValueChanged);
            // 
            // GroupUnAssignmentForm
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
            this.Name = "GroupUnAssignmentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グループ選択フォーム";
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupClassDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
