/*
 * A modal dialog that lets the user either create a new group from a typed code and name, or pick
 * an existing group and optionally reset its members, then exposes the choice through GroupCode
 * and IsInitGroup. The constructor starts an asynchronous load of existing groups, and the
 * completion callback copies the returned rows into the data set that feeds both the lookup and
 * the duplicate check. Each radio, text or selection change runs CanOK, which enables OK only
 * while IsValid(false) passes. OK validates again, creates the group when needed, fills the
 * outputs and closes with DialogResult.OK.
 */
using System;
using System.Collections;
using System.Data;

using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    /// <summary>
    /// GroupAssignmentForm の概要の説明です。
    /// </summary>
    public partial class GroupAssignmentForm : SELRIVAN.Applications.Base.LandaRel.MBCDBFormBase
    {
        #region プライベートフィールド

        /// <summary>
        /// Result fields read by the caller after the dialog returns OK; buttonOK_Click resets both
        /// before filling them.
        /// </summary>
        private string _GroupCode;
        private bool _IsInitGroup;

        #endregion プライベートフィールド

        #region 公開プロパティ

        /// <summary>
        /// Code of the chosen or created group: the ClassName of the selected lookup row, or the
        /// typed code in new mode.
        /// </summary>
        public string GroupCode
        {
            get { return _GroupCode; }
            set { _GroupCode = value; }
        }

        /// <summary>
        /// True only when an existing group was chosen and its reset check box was ticked; always
        /// false after creating a new group.
        /// </summary>
        public bool IsInitGroup
        {
            get { return _IsInitGroup; }
            set { _IsInitGroup = value; }
        }

        #endregion 公開プロパティ

        public GroupAssignmentForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            components = null;
            InitializeComponent();

            // The group list is loaded asynchronously, so the dialog can open before it arrives;
            // until the callback runs, the lookup is empty and the duplicate check in
            // buttonOK_Click sees no rows.
            IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");
            if (proxy != null)
            {
                object[] prameters = new object[] { "SELRIVAN_MAIL_MailListGroup", "GroupCode" };
                SELRIVANBusinessProxyBase.OnWorkCompleted method = new SELRIVANBusinessProxyBase.OnWorkCompleted(GroupListWorkerCompleted);
                // Proxy errors are routed to Proxy_OnError rather than to the completion callback.
                proxy.OnError += new ErrorHandler(this.Proxy_OnError);
                this.ExecAnsync(proxy, method, "GetDataByActiveClassClassCodeClassClassCode2", prameters);
            }

            // Setting this after InitializeComponent fires radioNew_CheckedChanged, which enables
            // only the new-group panel and runs CanOK once, so the OK state matches the empty
            // fields.
            this.radioNew.Checked = true;
        }

        

        #region 非同期データ取得-完了処理

        /// <summary>
        /// グループリストデータの完了イベントを処理します。
        /// </summary>
        /// <param name="methodResult">処理結果</param>
        protected virtual void GroupListWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                // A cancelled or failed load is ignored silently and the data set stays as it was;
                // a missing Cancelled key makes the bool cast throw, which ErrorMessageBox then
                // shows.
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception exception = (Exception)methodResult["Exception"];
                if (!cancelled && exception == null)
                {
                    object dataObject = methodResult["Result"];
                    object[] paramters = (object[])methodResult["Parameters"];
                    GroupListCompleted(paramters, dataObject);
                }
            }
            catch (Exception ex)
            {
				this.ErrorMessageBox(ex);
            }
        }


        /// <summary>
        /// 非同期処理完了イベント グループリストテーブル
        /// </summary>
        /// <param name="paramters">実行時に引き渡されたパラメータ配列</param>
        /// <param name="dataObject">処理結果テーブル</param>
        protected virtual void GroupListCompleted(object[] paramters, object dataObject)
        {
            if (dataObject != null)
            {
                // Any result that is not a DataTable is ignored. Clearing first makes a repeated
                // load replace the rows instead of appending to them; ImportRow copies each row
                // into the typed table, which groupListBindingSource binds to dataGroup.
                if (dataObject is DataTable)
                {
                    this.groupClassDataSet1.Clear();

                    DataTable table = (DataTable)dataObject;
                    foreach (DataRow row in table.Rows)
                    {
                        this.groupClassDataSet1.SELRIVAN_APB_Class.ImportRow(row);
                    }
                }
            }
        }

        #endregion

        #region 割当方法の変更

        /// <summary>
        /// 既存グループラジオボタンの状態変更を処理します。
        /// </summary>
        /// <param name="sender">イベントが送信されたオブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void radioExisted_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ChangeAssignmentMethod();
        }

        /// <summary>
        /// 新規グループラジオボタンの状態変更を処理します。
        /// </summary>
        /// <param name="sender">イベントが送信されたオブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void radioNew_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ChangeAssignmentMethod();
        }

        /// <summary>
        /// グループの割当方法を変更します。
        /// </summary>
        private void ChangeAssignmentMethod()
        {
            try
            {
                // The two radios share RadioGroupIndex 1, so normally exactly one is checked; both
                // handlers fire on a switch, and each call gives the same result. If neither is
                // checked, the panels keep their state.
                if (this.radioExisted.Checked)
                {
                    this.panelExists.Enabled = true;
                    this.panelNew.Enabled = false;
                }
                else if (this.radioNew.Checked)
                {
                    this.panelExists.Enabled = false;
                    this.panelNew.Enabled = true;
                }

                this.CanOK();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        #endregion 割当方法の変更

        #region OKボタン/キャンセルボタン

        /// <summary>
        /// キャンセルボタンのクリックにて、このフォームを閉じます。
        /// </summary>
        /// <param name="sender">イベントが送信されたオブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Both buttons are disabled before DialogResult is set so no further click is handled
            // while the modal dialog closes.
            this.buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;

            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// OKボタンのクリックにて、このフォームを閉じます。
        /// </summary>
        /// <param name="sender">イベントが送信されたオブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsValid())
                {
                    // Outputs are reset first, so a path that assigns nothing, such as a null
                    // proxy in new mode, leaves GroupCode empty and IsInitGroup false.
                    this.IsInitGroup = false;
                    this.GroupCode = string.Empty;

                    if (this.radioNew.Checked) //新規にグループを作成
                    {
                        #region グループ重複チェック

                        bool isDuplicate = false;
                        string newGroupCode = this.dataGroupCode.Text;
                        // The typed code is compared with the ClassName of every loaded row using
                        // ordinal, case-sensitive equality. With a row 'G01', the code 'G01' is
                        // rejected but 'g01' passes. The throw lands in the catch below, which
                        // shows the message and keeps the dialog open.
                        foreach (ClassDataSet.SELRIVAN_APB_ClassRow row in this.groupClassDataSet1.SELRIVAN_APB_Class)
                        {
                            if (row.ClassName == newGroupCode)
                            {
                                isDuplicate = true;
                                break;
                            }
                        }
                        if (isDuplicate)
                        {
                            throw new Exception(string.Format(SELRIVANMessage.ERR_ALREADYREGISTED, this.labelGroupCode.Text, this.dataGroupCode.Text));
                        }

                        #endregion

                        #region グループ新規作成

                        IBusinessProxy proxy = (IBusinessProxy)CalviMex.CreateInstance("ClassProxy");
                        if (proxy != null)
                        {
                            // Unlike the constructor's ExecAnsync, this uses Exec with the table
                            // name, key column, new code and display name; an exception here skips
                            // the assignments below and is shown by the catch.
                            object[] prameters = new object[] { "SELRIVAN_MAIL_MailListGroup", "GroupCode", newGroupCode, this.dataGroupName.Text };
                            Hashtable result = new Hashtable();
                            result.Add("Sender", this);

                            //出力パラメータを返す
                            proxy.Exec(result, "AddClassNameDisplayValue", prameters);

                            this.IsInitGroup = false;
                            this.GroupCode = newGroupCode;
                        }

                        #endregion
                    }
                    else if (this.radioExisted.Checked) //既存グループを選択
                    {
                        // EditValue holds the ValueMember, ClassName, of the selected lookup row;
                        // IsValid has already checked that a selection exists.
                        this.GroupCode = (string)this.dataGroup.EditValue;
                        this.IsInitGroup = this.dataIsInitGroup.Checked;
                    }

                    // Both paths end here: buttons are disabled as in buttonCancel_Click, then
                    // base-class update state is set before closing with OK.
                    this.buttonOK.Enabled = false;
                    this.buttonCancel.Enabled = false;

                    this.IsUpdated = true;
                    this.FormMode = FormModeEnum.Update;

                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        #endregion OKボタン/キャンセルボタン

        #region 入力チェック

        /// <summary>
        /// Checks only the fields of the active mode. Each failing field is passed to
        /// ThrowException together with isMoveFocus, which is false when called from CanOK.
        /// Reaching the end returns true, including when neither radio is checked.
        /// </summary>
        protected override bool IsValid(bool isMoveFocus)
        {
            bool result = false;

            #region グループ割当方法に応じた項目の有効性チェック

            //既存グループを選択する場合
            if (this.radioExisted.Checked)
            {
                //グループ
                if (this.dataGroup.IsNull()) this.ThrowException(this.dataGroup, isMoveFocus, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOSELECT, this.labelGroupName.Text)));
            }
            //新規にグループを作成する場合
            else if (this.radioNew.Checked)
            {
                //グループコード
                if (string.IsNullOrEmpty(this.dataGroupCode.Text)) this.ThrowException(this.dataGroupCode, isMoveFocus, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, this.labelGroupCode.Text)));

                //グループ名
                if (string.IsNullOrEmpty(this.dataGroupName.Text)) this.ThrowException(this.dataGroupName, isMoveFocus, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, this.labelGroupName.Text)));
            }

            #endregion

            result = true;
            return result;
        }

        #endregion

        #region OKボタンのActive/Inactive制御

        /// <summary>
        /// Every editable input is wired to CanOK through EditValueChanged, so the OK button
        /// follows each keystroke or selection.
        /// </summary>
        private void dataGroupCode_TextChanged(object sender, System.EventArgs e)
        {
            this.CanOK();
        }

        private void dataGroupName_TextChanged(object sender, System.EventArgs e)
        {
            this.CanOK();
        }

        private void dataGroup_EditValueChanged(object sender, System.EventArgs e)
        {
            this.CanOK();
        }

        /// <summary>
        /// OKボタンのアクティブ/非アクティブを制御します。
        /// </summary>
        private void CanOK()
        {
            // Any exception from IsValid counts as invalid and is swallowed; finally applies the
            // result, so OK is disabled whenever validation fails or throws.
            bool enableOK = false;

            try
            {
                enableOK = this.IsValid(false);
            }
            catch
            {
            }
            finally
            {
                this.buttonOK.Enabled = enableOK;
            }
        }

        #endregion OKボタンのActive/Inactive制御

        /// <summary>
        /// Always allows closing, without prompting, whatever FormMode or IsUpdated hold.
        /// </summary>
        public override bool CanClose()
        {
            bool result=true;
            return result;
        }

    }
}
