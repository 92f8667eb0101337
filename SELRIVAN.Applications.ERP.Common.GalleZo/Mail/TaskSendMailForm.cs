/*
 * Composes a mail with a title, a merge-field body and attachments, previews it per recipient, and
 * sends it over SMTP on a BackgroundWorker, either to the recipients of the chosen groups or to
 * one test address. Asynchronous proxy calls load the merge-field, group and recipient lists, and
 * their completion handlers refill local datasets. Each send packs text, attachments and SMTP
 * settings into a Hashtable for DoWork. DoWork reports each row to a modal progress form that can
 * pause the run through IsWaitingMail or cancel it through CancelAsync. RunWorkerCompleted copies
 * the per-row results into mailListDataSetStatus, where failed or selected rows can be assigned to
 * groups or released from them.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Net.Mail;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors.Controls;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Common;
using SELRIVAN.Common.CalviMex;
using CalviMex = SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Common.BrilaNor.Windows.Layout;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.BrilaNor.Windows.Bar;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using System.Deployment.Application;
using System.Reflection;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    /// <summary>
    /// メール送信
    /// </summary>
    public partial class TaskSendMailForm : MBCDBFormBase
    {
        #region 定数
        /// <summary>
        /// Keys of the Hashtable that the two send buttons fill and that backgroundWorker1_DoWork
        /// and backgroundWorker1_RunWorkerCompleted read back. The SMTP settings in the same table
        /// use literal keys such as "MailFrom" and "SMTPPort" instead of constants.
        /// </summary>
        public const string SENDTYPE_FIELD = "SendType"; //送信タイプ
        public const string GROUP_FIELD = "Group"; //グループ
        public const string TITLE_FIELD = "Title"; //タイトル
        public const string BODY_FIELD = "Body"; //本文
        public const string ATTACHMENT_FIELD = "Attachment"; //添付ファイル
        public const string TESTACCOUNT_FIELD = "TestAccount"; //テスト送信アドレス
        public const string CONFIRMCANCELLED_FIELD = "ConfirmCancelled"; //キャンセル完了メッセージを表示するかどうか

        #region Enum
        /// <summary>
        /// 送信タイプ
        /// </summary>
        protected enum SendTypeEnum : int
        {
            /// <summary>
            /// Users makes DoWork load recipients through the mail list proxy and makes
            /// RunWorkerCompleted show the result tab. Test makes DoWork build a single in-memory
            /// row from the entered test address, and no result tab is shown.
            /// </summary>
            Users = 0,
            Test = 1,
        }
        #endregion
        #endregion

        #region フィールド
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds full paths of temp copies that dataAttachments_MouseDoubleClick writes when an
        /// attachment is opened. Every element is a string. webBrowser1_Navigated keeps only the
        /// paths whose deletion failed, and TaskSendMailForm_FormClosed tries the rest once more.
        /// </summary>
        private System.Collections.ArrayList _DeleteFileNames = new ArrayList();
        /// <summary>
        /// 一時フォルダファイルの一覧
        /// </summary>
        protected System.Collections.ArrayList DeleteFileNames 
        {
            get
            {
                return _DeleteFileNames;
            }
        }
        /// <summary>
        /// Created once in InitForm and reused for every send. Each send calls its InitForm and
        /// ShowDialog, and backgroundWorker1_RunWorkerCompleted closes it, which ends the modal
        /// loop started by the send button.
        /// </summary>
        private ProgressTaskForm _ProgressForm = null;
        /// <summary>
        /// 進捗状況画面
        /// </summary>
        protected ProgressTaskForm ProgressForm
        {
            get
            {
                return _ProgressForm;
            }
            set
            {
                _ProgressForm = value;
            }
        }

        /// <summary>
        /// Written on the UI thread by the progress form's OnStartWait and OnEndWait handlers and
        /// read on the worker thread before each recipient. While it is true, DoWork sleeps in a
        /// polling loop.
        /// </summary>
        private bool _IsWaitingMail = false;
        /// <summary>
        /// 保留中かどうか
        /// </summary>
        protected bool IsWaitingMail
        {
            get
            {
                return _IsWaitingMail;
            }
            set
            {
                _IsWaitingMail = value;
            }
        }
        /// <summary>
        /// Both formats take the upper-cased charset name as {0} and Base64 text as {1}. For
        /// example, charset UTF-8 and a title whose bytes encode to SGk= give =?UTF-8?B?SGk=?=.
        /// </summary>
        private string FROMFORMAT_VALUE = "=?{0}?B?{1}?=";
        private string SUBJECTFORMAT_VALUE = "=?{0}?B?{1}?=";
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TaskSendMailForm()
        {
            // Must run first because it creates barClose, barExport and the other controls that
            // the following lines and every handler use.
            InitializeComponent();

            // The close and export bar items are registered with the base form's button lists, so
            // the base class gets these specific items.
            CloseButtons.Add(barClose);

            ExportButtons.Add(barExport);

            IsAsyncInitMode = false;
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 画面の初期化
        /// </summary>
        /// <param name="formMode">Form画面モード</param>
        /// <param name="codes">キーデータ</param>
        protected override void InitForm(FormModeEnum formMode, System.Collections.Hashtable codes)
        {
            try
            {
                // The base initialisation runs before any label text or proxy call, so the base
                // form is set up before this override adds its own loading.
                base.InitForm(formMode, codes);
                //表示名
                labelTitle.Text = SELRIVANMessage.ITEM_MAILTITLE;
                labelGroup.Text = SELRIVANMessage.ITEM_GROUP;
                layoutGroupBody.Text = SELRIVANMessage.ITEM_MAILBODY;

                //埋め込みデータ
                IBusinessProxy proxy = (IBusinessProxy)CalviMex.CalviMex.CreateInstance("ClassProxy");
                // CreateInstance can return null. In that case no merge-field request is made and
                // replaceClassDataSet1 stays empty, so dataReplace offers nothing to insert.
                if (proxy != null)
                {
                    // Requests the class rows of table SELRIVAN_MAIL_MailList with data type
                    // "Replace". ReplaceListCompleted copies them into replaceClassDataSet1, which
                    // supplies the merge fields shown in dataReplace.
                    string targetTableName = "SELRIVAN_MAIL_MailList";
                    string targetDataTypeName = "Replace";
                    Object[] paramters = new Object[] { targetTableName, targetDataTypeName };
                    SELRIVANBusinessProxyBase.OnWorkCompleted onEnd = new SELRIVANBusinessProxyBase.OnWorkCompleted(ReplaceListWorkerCompleted);
                    proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(this.Proxy_OnError);
                    // ExecAnsync returns before the data arrives, so InitForm goes on and the
                    // merge-field list is filled later, when ReplaceListWorkerCompleted runs.
                    ExecAnsync(proxy, onEnd, "GetDataByActiveClassClassCodeClassClassCode2", paramters);
                }

                //送信結果グループを非表示
                layoutGroupResult.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                //進捗状況画面を作成
                ProgressForm = (ProgressTaskForm)CalviMex.CalviMex.CreateInstance("ProgressTaskForm");
                //イベントの登録
                ProgressForm.OnStartWait += new EventHandler(ProgressForm_OnStartWait);
                // The three handlers are attached once per InitForm call. OnStartWait and
                // OnEndWait toggle IsWaitingMail, and OnCancel forwards to
                // backgroundWorker1.CancelAsync.
                ProgressForm.OnEndWait += new EventHandler(ProgressForm_OnEndWait);
                ProgressForm.OnCancel += new EventHandler(ProgressForm_OnCancel);
                
                //事前実行
                InitGroup();
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is shown here and the form stays open. Steps
                // after the failing one, such as creating the progress form or loading groups, are
                // then skipped.
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// グループを初期化
        /// </summary>
        private void InitGroup()
        {
            //グループでフィルター
            IBusinessProxy proxy = (IBusinessProxy)CalviMex.CalviMex.CreateInstance("ClassProxy");
            // Loads the group rows of SELRIVAN_MAIL_MailListGroup by "GroupCode".
            // GroupListCompleted then replaces groupClassDataSet1 and clears the selection.
            // InitForm calls this, and ChangeGroupCompleted calls it again after every assign or
            // release. Each call creates its own proxy and error handler.
            if (proxy != null)
            {
                string targetTableName = "SELRIVAN_MAIL_MailListGroup"; 
                string targetDataTypeName = "GroupCode";
                Object[] paramters = new Object[] { targetTableName, targetDataTypeName };
                SELRIVANBusinessProxyBase.OnWorkCompleted onEnd = new SELRIVANBusinessProxyBase.OnWorkCompleted(GroupListWorkerCompleted);
                proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(this.Proxy_OnError);
                ExecAnsync(proxy, onEnd, "GetDataByActiveClassClassCodeClassClassCode2", paramters);
            }
        }
        /// <summary>
        /// タブ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabbedControlGroup1_SelectedPageChanged(object sender, DevExpress.XtraLayout.LayoutTabPageChangedEventArgs e)
        {
            try
            {
                // Both the list and preview tabs reload the recipient list from the current group
                // selection; the header is locked while they are shown so the list cannot drift
                // from the selection.
                if (tabbedControlGroup1.SelectedTabPage == layoutGroupMailList ||
                    tabbedControlGroup1.SelectedTabPage == layoutGroupPreview)
                {
                    //グループ情報が選択された時のみ抽出データを表示
                    panelHeader.Enabled = false;
                    // panelHeader stays disabled until a tab page other than the list, preview or
                    // result page is selected, which runs the last branch below.
                    panelControl.Enabled = false;

                    string targetDataTypeName = null;//データ処理名
                    object[] parameters = null;//パラメータ
                    // A new MailListProxy is made for each tab change. If it is null, the panels
                    // stay locked and the list and preview keep their previous rows.
                    IBusinessProxy proxy = (IBusinessProxy)CalviMex.CalviMex.CreateInstance("MailListProxy");
                    if (proxy != null)
                    {
                        // Without a selected group, every active recipient is loaded.
                        if (dataGroupList.SelectedIndices.Count > 0)
                        {
                            //グループで取得
                            targetDataTypeName = "GetActiveDataByGroupCodeForSending";

                            //該当するマスタコードを保持するデータセットを作成
                            SELRIVANQueryDataSet groupQueryData = new SELRIVANQueryDataSet();
                            // If CreateInstance returns null, groupData is null and the proxy
                            // receives null in place of the selected groups.
                            ClassDataSet groupData = (ClassDataSet)CalviMex.CalviMex.CreateInstance("ClassDataSet");
                            if (groupData != null)
                            {
                                //グループコードが選択された行分ループしてデータを追加
                                foreach (int selectIndex in dataGroupList.SelectedIndices)
                                {
                                    // SelectedIndices holds positions in dataGroupList, so each
                                    // position is looked up in groupListBindingSource to reach the
                                    // bound row.
                                    DataRowView groupRow = (DataRowView)groupListBindingSource[selectIndex];
                                    // ImportRow copies each selected group row into the separate
                                    // dataset, so only the selected groups are sent to the proxy
                                    // while the bound list is left untouched.
                                    groupData.SELRIVAN_APB_Class.ImportRow(groupRow.Row);
                                }
                            }

                            // The second argument is a new, empty SELRIVANQueryDataSet. DoWork
                            // passes the same pair for a group send.
                            parameters = new Object[] { groupData,  groupQueryData };
                        }
                        else
                        {
                            // Chosen when no group is selected. DoWork makes the same choice when
                            // groupData is null.
                            targetDataTypeName = "GetActiveDataForSending";
                            // Opening the result tab triggers no reload; it only locks the header.
                            parameters = new Object[] { null };
                        }
                        
                        // The result goes to PreviewDataWorkerCompleted, which clears and refills
                        // mailListDataSet1 and refreshes the preview label and the record counter.
                        SELRIVANBusinessProxyBase.OnWorkCompleted onEnd = new SELRIVANBusinessProxyBase.OnWorkCompleted(PreviewDataWorkerCompleted);
                        proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(this.Proxy_OnError);
                        ExecAnsync(proxy, onEnd, targetDataTypeName, parameters);
                    }
                }
                else if (tabbedControlGroup1.SelectedTabPage == layoutGroupResult)
                {
                    //メール結果表示の時は編集不可
                    panelHeader.Enabled = false;
                    // The result page only shows rows from the last real send, so the header that
                    // selects groups and edits text is locked while it is visible.
                    panelControl.Enabled = false;
                }
                else
                {
                    //上記以外の場合は全て編集可
                    panelHeader.Enabled = true;
                    // Any other page unlocks both panels, so groups, title, body and attachments
                    // can be changed again.
                    panelControl.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            try
            {
                // The same lock is taken in FormClosed; files still held open by a viewer fail to
                // delete and are kept in the list for a later attempt.
                lock (this)
                {
                    // Collects the paths whose deletion threw, for example a file still held open
                    // by the program that was started to show it.
                    System.Collections.ArrayList deleteTmpFileNames = new System.Collections.ArrayList();
                    //まずは、削除できるもの削除
                    foreach (object fileName in DeleteFileNames)
                    {
                        string fileString = (string)fileName;
                        // A path that no longer exists is neither deleted nor added to the failure
                        // list, so it drops out of DeleteFileNames when the list is rebuilt.
                        if (System.IO.File.Exists(fileString))
                        {
                            try
                            {
                                System.IO.File.Delete(fileString);
                            }
                            catch
                            {
                                // The exception is swallowed on purpose; the path is only kept so
                                // that a later navigation or TaskSendMailForm_FormClosed can try
                                // again.
                                deleteTmpFileNames.Add(fileString);
                            }
                        }
                    }
                    // The list is rebuilt from the failures because it cannot be modified while it
                    // is being enumerated.
                    DeleteFileNames.Clear();
                    foreach (object file in deleteTmpFileNames)
                    {
                        string fileString = (string)file;
                        DeleteFileNames.Add(fileString);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskSendMailForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                lock (this)
                {
                    // This is the last attempt. Failures are swallowed, and the list is not
                    // cleared, so any file that cannot be deleted stays in the temp folder.
                    foreach (string fileName in DeleteFileNames)
                    {
                        if (System.IO.File.Exists(fileName))
                        {
                            try
                            {
                                System.IO.File.Delete(fileName);
                            }
                            catch { };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// グループ情報が取得できた時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="methodResult">実行結果</param>
        protected virtual void GroupListWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                // methodResult must carry the keys "Cancelled", "Exception", "Result" and
                // "Parameters". A cancelled or failed call leaves the group list unchanged without
                // a message here, because errors are reported through the proxy's OnError handler.
                bool isCancelled = (bool)methodResult["Cancelled"]; //キャンセル情報
                Exception exceptionError = (Exception)methodResult["Exception"];//例外処理情報
                if (!isCancelled && exceptionError == null)
                {
                    object result = methodResult["Result"];//戻り値
                    object[] parameters = (object[])methodResult["Parameters"];//パラメータ
                    GroupListCompleted(parameters, result);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        
        protected virtual void GroupListCompleted(object[] paramters, object dataObject)
        {
            // Only a non-null DataTable result is used. Any other result keeps the group list that
            // was loaded before.
            if (dataObject != null)
            {
                if (dataObject is DataTable)
                {
                    //一度クリア
                    groupClassDataSet1.Clear();

                    DataTable tableClassList = (DataTable)dataObject;
                    foreach (DataRow row in tableClassList.Rows)
                    {
                        groupClassDataSet1.SELRIVAN_APB_Class.ImportRow(row);
                    }
                    // Clearing the selection after each reload means a send started now goes to
                    // every active recipient unless the user selects groups again.
                    dataGroupList.UnSelectAll();
                }
            }
        }
        /// <summary>
        /// 埋め込みデータが取得できた時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="methodResult">実行結果</param>
        protected virtual void ReplaceListWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                // Follows the same pattern as GroupListWorkerCompleted. A cancelled or failed call
                // leaves replaceClassDataSet1 as it was.
                bool isCancelled = (bool)methodResult["Cancelled"]; //キャンセル情報
                Exception exceptionError = (Exception)methodResult["Exception"];//例外処理情報
                if (!isCancelled && exceptionError == null)
                {
                    object result = methodResult["Result"];//戻り値
                    object[] parameters = (object[])methodResult["Parameters"];//パラメータ
                    ReplaceListCompleted(parameters, result);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        protected virtual void ReplaceListCompleted(object[] paramters, object dataObject)
        {
            if (dataObject != null)
            {
                if (dataObject is DataTable)
                {
                    //一度クリア
                    replaceClassDataSet1.Clear();

                    DataTable tableClassList = (DataTable)dataObject;
                    foreach (DataRow row in tableClassList.Rows)
                    {
                        replaceClassDataSet1.SELRIVAN_APB_Class.ImportRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// 埋め込みデータ追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddReplace_Click(object sender, EventArgs e)
        {
            try
            {
                // EditValue must be a string or null. The add button is only enabled while
                // dataReplace has a value, as set in dataReplace_EditValueChanged.
                string displayValue = (string)dataReplace.EditValue;
                // The field text is appended to the end of the body, not inserted at the cursor.
                dataBody.Text = dataBody.Text + displayValue;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The settings form is modal. The sender, server and port are read again through a
                // new MailClientCommon in IsValid and in each send handler, so changes made here
                // apply to the next send.
                MailSettingForm mailSettingForm = (MailSettingForm)CalviMex.CalviMex.CreateInstance("MailSettingForm");
                mailSettingForm.MyParentForm = GetParentForm();
                mailSettingForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// プレビュー情報が取得できた時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="methodResult">実行結果</param>
        protected virtual void PreviewDataWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool isCancelled = (bool)methodResult["Cancelled"]; //キャンセル情報
                Exception exceptionError = (Exception)methodResult["Exception"];//例外処理情報
                // A cancelled or failed load skips PreviewDataCompleted, so the preview keeps the
                // recipients and the counter from the previous load.
                if (!isCancelled && exceptionError == null)
                {
                    object result = methodResult["Result"];//戻り値
                    object[] parameters = (object[])methodResult["Parameters"];//パラメータ
                    PreviewDataCompleted(parameters, result);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// The list is cleared before the result is checked, so a null or non-table result leaves
        /// the preview empty.
        /// </summary>
        protected virtual void PreviewDataCompleted(object[] paramters, object dataObject)
        {
            //メール対象者を一度追加してその後差込
            //一度クリア
            mailListDataSet1.Clear();

            if (dataObject != null)
            {
                if (dataObject is DataTable)
                {
                    // The result must be the typed SELRIVAN_MAIL_MailList table. A plain DataTable
                    // would throw InvalidCastException, which PreviewDataWorkerCompleted catches
                    // and shows.
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable mailListData = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)dataObject;
                    foreach (DataRow row in mailListData.Rows)
                    {
                        mailListDataSet1.SELRIVAN_MAIL_MailList.ImportRow(row);
                    }
                }
            }

            //更新処理
            ChangePreviewRecordNo();
        }
        /// <summary>
        /// レポートのレコード番号が変更された時の処理
        /// </summary>
        protected virtual void ChangePreviewRecordNo()
        {
            // The preview always starts from the current body text, so edits to the body show up
            // the next time a record is chosen or the list is reloaded.
            string fmtString = dataBody.Text;
            // With no current row the raw body, merge fields untouched, is shown.
            if(mailListBindingSource.Current != null)
            {
                DataRow row = ((DataRowView)mailListBindingSource.Current).Row;
                // ReplaceDataRowFormat receives the current recipient row and the body text.
                // DoWork uses the same call to build each sent body, so the preview text matches
                // what that recipient gets.
                fmtString = CalviMex.CalviMex.ReplaceDataRowFormat(row, fmtString);
            }
            // The label text is only changed while the preview tab is selected. On other tabs it
            // keeps its earlier text, while the counter below is still updated.
            dataPreviewLabel.Visible = true;
            //プレビュータブ選択中だけ値を変更
            if(tabbedControlGroup1.SelectedTabPage == layoutGroupPreview)
                dataPreviewLabel.Text = fmtString;

            // Position is zero-based, so the first of 12 rows reads "1 / 12"; an empty list reads
            // "0 / 0".
            string statuText = string.Format("{0} / {1}", mailListBindingSource.Position + 1, mailListBindingSource.Count);
            // Besides the navigation buttons, PreviewDataCompleted also refreshes this counter
            // after each reload.
            barPreviewInfo.Caption = statuText;
        }
        /// <summary>
        /// 最初に移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barMoveFirst_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // BindingSource stops at the ends of the list, so moving past the first or last
                // row leaves Position unchanged and the preview shows the same record again.
                mailListBindingSource.MoveFirst();
                ChangePreviewRecordNo();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 前へ移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barMovePrevious_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // At the first row, MovePrevious does nothing, so the counter keeps reading, for
                // example, "1 / 12".
                mailListBindingSource.MovePrevious();
                ChangePreviewRecordNo();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 次へ移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barMoveNext_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // At the last row, MoveNext does nothing, so with 12 rows the counter stays at "12
                // / 12".
                mailListBindingSource.MoveNext();
                ChangePreviewRecordNo();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 最後に移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barMoveLast_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Jumps to Count - 1; with 12 rows, Position becomes 11 and the counter reads "12
                // / 12".
                mailListBindingSource.MoveLast();
                ChangePreviewRecordNo();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 添付ファイル選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddAttachement_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Each chosen path is handled on its own. A path that is already attached
                    // updates its existing row, and any other path adds a new row.
                    string[] fileNames = openFileDialog1.FileNames;
                    //二度読込み等、一緒のものははじく。
                    foreach (string fileName in fileNames)
                    {
                        bool isExistFile = false;
                        MailAttachmentDataSet.SELRIVAN_Mail_AttachmentDataTable attachTable = mailAttachmentDataSet.SELRIVAN_Mail_Attachment;
                        MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow attachRow = null;
                        foreach (MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow localAttachRow in attachTable.Rows)
                        {
                            // Files are matched by full path, so picking the same file again
                            // refreshes its bytes instead of adding a row.
                            if (fileName == localAttachRow.FileName)
                            {
                                isExistFile = true;
                                attachRow = localAttachRow;
                                break;
                            }
                        }
                        //つぎに、ファイルを開き、byte[]を読込む
                        FileStream fileStream = new FileStream(fileName, FileMode.Open);
                        BinaryReader binaryReader = new BinaryReader(fileStream);
                        // The whole file is read into memory and stored in the row.
                        // Convert.ToInt32 throws OverflowException for a file of 2 GB or more, and
                        // the catch below reports it.
                        byte[] imageData = binaryReader.ReadBytes(Convert.ToInt32(fileStream.Length));
                        
                        //画像設定
                        if (isExistFile)
                        {
                            // For a file that is already attached, only the bytes change. FileName
                            // and FileShortName stay, so the list shows the same entry.
                            attachRow.DataObject = imageData;
                        }
                        else
                        {
                            // FileName keeps the full path as the row's key for FindByFileName.
                            // FileShortName is the name that DoWork and the double-click handler
                            // use for temp copies.
                            attachRow = attachTable.NewSELRIVAN_Mail_AttachmentRow();
                            attachRow.FileName = fileName;
                            //短縮ファイルネーム
                            attachRow.FileShortName = Path.GetFileName(fileName);
                            attachRow.DataObject = imageData;
                            attachTable.Rows.Add(attachRow);
                        }
                        // The reader is closed before the stream, and the file is released before
                        // the next chosen path is opened.
                        binaryReader.Close();
                        fileStream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 添付ファイル削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteAttachment_Click(object sender, EventArgs e)
        {
            try
            {
                //選択されているもをのコンバートしてから削除
                MailAttachmentDataSet.SELRIVAN_Mail_AttachmentDataTable attachTable = mailAttachmentDataSet.SELRIVAN_Mail_Attachment;
                //値を一度退避する
                System.Collections.ArrayList beDeletedRows = new System.Collections.ArrayList();
                // Rows are collected first and deleted afterwards because deleting shifts the
                // indices of the rows that remain.
                foreach (int selectedIndex in dataAttachments.SelectedIndices)
                {
                    // The list position is used directly as a row index in attachTable, so the
                    // list is expected to show the table rows in table order.
                    MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow _row = attachTable[selectedIndex];
                    beDeletedRows.Add(_row);
                }
                //削除する
                foreach(object beDeletedRow in beDeletedRows)
                {
                    MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow _row = (MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow)beDeletedRow;
                    // Rows are looked up again by file name, which must be unique for
                    // FindByFileName to work.
                    MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow deletedRow = attachTable.FindByFileName(_row.FileName);
                    // A row added with NewRow and then deleted is removed from the table at once,
                    // because it was never accepted.
                    if (deletedRow != null)
                    {
                        deletedRow.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        private void dataAttachments_SelectedValueChanged(object sender, EventArgs e)
        {
            // Keeps the delete button in step with the list, so buttonDeleteAttachment_Click
            // normally runs only when at least one attachment is selected.
            try
            {
                //添付ファイルの一覧で選択が無い場合は削除ボタンが押せないように
                if (dataAttachments.SelectedIndex != -1)
                {
                    //削除可能
                    buttonDeleteAttachment.Enabled = true;
                }
                else
                {
                    //削除出来ない
                    buttonDeleteAttachment.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// メール送信処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barStartJob_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // A send is refused while a previous one is still running, because the worker can
                // only run one job at a time.
                if (backgroundWorker1.IsBusy)
                {
                    ErrorMessageBox(string.Format(SELRIVANMessage.ERR_BUSYWORKER, SELRIVANMessage.ITEM_SENDMAIL));
                    return;
                }

                // Only a true result goes on. IsValid shows its own error box on failure, so a
                // false result just ends the click with no further message.
                if (IsValid())
                {
                    string message = string.Empty;
                        DataSet groupData = null;

                        // Title and body are copied into strings on the UI thread here, because
                        // DoWork runs on another thread and receives them only through the
                        // Hashtable.
                        string signatureValue = dataTitle.Text;
                        string signatureValue2 = dataBody.Text;
                        // The attachment dataset is handed to the worker as the same object. The
                        // modal progress form blocks edits to it while the worker reads it.
                        MailAttachmentDataSet targetTable = mailAttachmentDataSet;
                        // With no group selected, groupData stays null. DoWork then loads every
                        // active recipient, and the confirmation text warns that all recipients
                        // get the mail.
                        if (dataGroupList.SelectedIndices.Count == 0)
                        {
                            message = SELRIVANMessage.CONFIRM_STARTTOSENDALL;

                        }
                        else
                        {
                            string targetName = string.Empty;
                            //該当するマスタコードを保持するデータセットを作成
                            ClassDataSet sendGroupData = (ClassDataSet)CalviMex.CalviMex.CreateInstance("ClassDataSet");
                            if (sendGroupData != null)
                            {
                                //グループコードが選択された行分ループしてデータを追加
                                foreach (int selectIndex in dataGroupList.SelectedIndices)
                                {
                                    DataRowView groupRow = (DataRowView)groupListBindingSource[selectIndex];
                                    // targetName is built up from each selected group's
                                    // ClassDisplayValue through SetSpace and SetConma, to fill the
                                    // confirmation message.
                                    targetName = CalviMex.CalviMex.SetSpace(targetName, string.Empty);
                                    targetName = CalviMex.CalviMex.SetConma(targetName, ((ClassDataSet.SELRIVAN_APB_ClassRow)groupRow.Row).ClassDisplayValue);
                                    sendGroupData.SELRIVAN_APB_Class.ImportRow(groupRow.Row);
                                }
                            }
                            // If the dataset could not be created, groupData is null here as well,
                            // and DoWork treats the run as a send to all recipients.
                            groupData = sendGroupData;
                            message = string.Format(SELRIVANMessage.CONFIRM_STARTTOSENDGROUP, targetName);

                        }
                        if (QuestionMessageBox(message) == DialogResult.Yes)
                        {
                            Hashtable parameterTable = new Hashtable();

                            MailClientCommon mailClientCommon = (MailClientCommon)CalviMex.CalviMex.CreateInstance("MailClientCommon");
                            // Users makes RunWorkerCompleted reveal and fill the result tab after
                            // the run.
                            parameterTable.Add(SENDTYPE_FIELD, SendTypeEnum.Users);
                            parameterTable.Add(GROUP_FIELD, groupData);
                            parameterTable.Add(TITLE_FIELD, signatureValue);
                            parameterTable.Add(BODY_FIELD, signatureValue2);
                            parameterTable.Add(ATTACHMENT_FIELD, targetTable);
                            // The sender, reply-to, server, encoding and port are read once here,
                            // so every recipient in the run uses the values as they were at
                            // confirmation. SMTPPort must be an int, because DoWork unboxes it
                            // with an int cast.
                            parameterTable.Add("MailFromName", mailClientCommon.GetMailFromName());
                            parameterTable.Add("MailFrom", mailClientCommon.GetMailFrom());
                            parameterTable.Add("MailReplyTo", mailClientCommon.GetMailReplyTo());
                            parameterTable.Add("SMTPServer", mailClientCommon.GetSMTPServer());
                            parameterTable.Add("MailEncoding", mailClientCommon.GetMailEncoding());
                            parameterTable.Add("SMTPPort", mailClientCommon.GetSMTPPort());

                            // The worker starts before the modal progress form opens, so its first
                            // progress reports reach a form that InitForm has already reset.
                            backgroundWorker1.RunWorkerAsync(parameterTable);

                            // ShowDialog blocks this handler until RunWorkerCompleted closes the
                            // progress form.
                            ProgressTaskForm progressForm = ProgressForm;
                            progressForm.InitForm();
                            progressForm.ShowDialog();
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// テスト送信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTestSendMail_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same busy check as a real send, because both share backgroundWorker1.
                if (backgroundWorker1.IsBusy)
                {
                    ErrorMessageBox(string.Format(SELRIVANMessage.ERR_BUSYWORKER, SELRIVANMessage.ITEM_SENDMAIL));
                    return;
                }
                if (IsValid())
                {
                    string message = string.Empty;

                    // Stays null because a test send ignores groups; DoWork checks the send type
                    // before groupData.
                    DataSet groupData = null;

                    string signatureValue = dataTitle.Text;
                    string signatureValue2 = dataBody.Text;
                    // The entered address becomes both MailListCode and MailAddress of the single
                    // row that DoWork builds.
                    string testSendMailAddress = dataTestMailAddress.Text;
                    MailAttachmentDataSet targetTable = mailAttachmentDataSet;

                    message = string.Format(SELRIVANMessage.CONFIRM_PROCESS, SELRIVANMessage.INFO_SENDTESTMAIL);

                    if (QuestionMessageBox(message) == DialogResult.Yes)
                    {
                        Hashtable parameterTable = new Hashtable();

                        MailClientCommon mailClientCommon = (MailClientCommon)CalviMex.CalviMex.CreateInstance("MailClientCommon");
                        // Test makes DoWork skip the proxy and makes RunWorkerCompleted leave the
                        // result tab untouched, so results of an earlier real send stay visible.
                        parameterTable.Add(SENDTYPE_FIELD, SendTypeEnum.Test);
                        parameterTable.Add(GROUP_FIELD, groupData);
                        parameterTable.Add(TITLE_FIELD, signatureValue);
                        parameterTable.Add(BODY_FIELD, signatureValue2);
                        parameterTable.Add(TESTACCOUNT_FIELD, testSendMailAddress);
                        parameterTable.Add(ATTACHMENT_FIELD, targetTable);
                        parameterTable.Add("MailFromName", mailClientCommon.GetMailFromName());
                        parameterTable.Add("MailFrom", mailClientCommon.GetMailFrom());
                        parameterTable.Add("MailReplyTo", mailClientCommon.GetMailReplyTo());
                        parameterTable.Add("SMTPServer", mailClientCommon.GetSMTPServer());
                        parameterTable.Add("MailEncoding", mailClientCommon.GetMailEncoding());
                        parameterTable.Add("SMTPPort", mailClientCommon.GetSMTPPort());

                        // Starts the same sequence as a real send: the worker starts, the progress
                        // form is reset, then shown modally.
                        backgroundWorker1.RunWorkerAsync(parameterTable);
                        ProgressTaskForm progressForm = ProgressForm;
                        progressForm.InitForm();
                        progressForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 有効かどうかチェックする
        /// </summary>
        /// <param name="isMoveFocus">フォーカスを移動するかどうか</param>
        /// <returns>true,false</returns>
        protected override bool IsValid(bool isMoveFocus)
        {
            // Returns false rather than throwing; every failure, including the sender settings
            // check, is shown to the user here.
            bool isValid = false;
            try
            {
                //送信者名が取得できなければ、エラーとする
                MailClientCommon mailClientCommon = (MailClientCommon)CalviMex.CalviMex.CreateInstance("MailClientCommon");
                // Sender name, sender address and server must all be configured before any text
                // fields are checked.
                if (string.IsNullOrEmpty(mailClientCommon.GetMailFromName()))
                    throw new Exception(string.Format(SELRIVANMessage.ERR_CANNOTGETSETTING, SELRIVANMessage.ITEM_MAILFROMNAME));
                //送信者が取得できなければ、エラーとする
                if (string.IsNullOrEmpty(mailClientCommon.GetMailFrom()))
                    throw new Exception(string.Format(SELRIVANMessage.ERR_CANNOTGETSETTING, SELRIVANMessage.ITEM_MAILFROMADDRESS));
                //SMTPServerが取得できなければ、エラーとする
                if (string.IsNullOrEmpty(mailClientCommon.GetSMTPServer()))
                    throw new Exception(string.Format(SELRIVANMessage.ERR_CANNOTGETSETTING, SELRIVANMessage.ITEM_SMTPSERVER));

                // ThrowException receives the control and isMoveFocus together with the error. A
                // title failure leaves isValid false, and the catch below shows the message.
                if (string.IsNullOrEmpty(dataTitle.Text))
                    ThrowException(dataTitle, isMoveFocus, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_MAILTITLE)));

                if (string.IsNullOrEmpty(dataBody.Text))
                    ThrowException(dataBody, isMoveFocus, new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_MAILBODY)));

                // Reached only when no check threw, so a true return means the sender name, sender
                // address, server, title and body are all present.
                isValid = true;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
            return isValid;

        }

        /// <summary>
        /// MailFromNameの取得
        /// </summary>
        /// <returns>MailFromName</returns>
        protected virtual string GetMailFromName()
        {
            // Reads the sender name through a new MailClientCommon instance on each call, so each
            // call returns whatever that instance reports at the time.
            string mailFromName = string.Empty;

            MailClientCommon mailClientCommon = (MailClientCommon)CalviMex.CalviMex.CreateInstance("MailClientCommon");
            mailFromName = mailClientCommon.GetMailFromName();
            return mailFromName;
        }
        /// <summary>
        /// MailFromの取得
        /// </summary>
        /// <returns>MailFrom</returns>
        protected virtual string GetMailFrom()
        {
            string mailFrom = string.Empty;

            // Works like GetMailFromName, but for the sender address.
            MailClientCommon mailClientCommon = (MailClientCommon)CalviMex.CalviMex.CreateInstance("MailClientCommon");
            mailFrom = mailClientCommon.GetMailFrom();
            return mailFrom;
        }
        #endregion

        #region イベント

        /// <summary>
        /// 進捗状況画面でキャンセルボタンが押下された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressForm_OnCancel(object sender, EventArgs e)
        {
            try
            {
                //バックグラウンドワーカーにキャンセルを通知
                //次のキャッチで処理する。
                backgroundWorker1.CancelAsync();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }

        }
        /// <summary>
        /// 保留中に変更された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressForm_OnStartWait(object sender, EventArgs e)
        {
            // Raised by the progress form. From the next recipient on, DoWork waits in its polling
            // loop until OnEndWait clears the flag.
            IsWaitingMail = true;
        }
        /// <summary>
        /// 保留中に解除された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressForm_OnEndWait(object sender, EventArgs e)
        {
            // Clearing the flag lets the worker's polling loop exit within about 50 ms and go on
            // with the waiting recipient.
            IsWaitingMail = false;
        }
        /// <summary>
        /// 送信開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the Hashtable built by one of the send buttons. It is extended with
            // "Result" at the end and returned as e.Result.
            Hashtable parameterTable = (Hashtable)e.Argument;

            try
            {
                BackgroundWorker worker = (BackgroundWorker)sender;
                
                // The stored enum value is unboxed back to SendTypeEnum; both send buttons store
                // it under SENDTYPE_FIELD.
                SendTypeEnum sendType = (SendTypeEnum)parameterTable[SENDTYPE_FIELD];
                DataSet groupData = (DataSet)parameterTable[GROUP_FIELD];
                string signatureValue = (string)parameterTable[TITLE_FIELD];
                string signatureValue2 = (string)parameterTable[BODY_FIELD];
                MailAttachmentDataSet targetTable =(MailAttachmentDataSet)parameterTable[ATTACHMENT_FIELD];

                MailListDataSet masterDataSet = null;
                MailListDataSet.SELRIVAN_MAIL_MailListDataTable targetDataTable = null;

                //バージョン
                string VERSION = string.Empty;
                // ClickOnce installs report the deployment version; other installs fall back to
                // the executing assembly's version. The value goes into the X-Mailer header.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    //ClickOnceの場合
                    VERSION = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                }
                else {
                    //実行アセンブリのバージョン
                    VERSION = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }

                // A test send builds a one-row list in memory whose address and code are the
                // entered test address, with fixed placeholder names so merge fields still
                // resolve.
                if (sendType == SendTypeEnum.Test)
                {
                    string findingAccount = (string)parameterTable[TESTACCOUNT_FIELD];
                    masterDataSet = (MailListDataSet)CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    targetDataTable = masterDataSet.SELRIVAN_MAIL_MailList;
                    // A new row starts with the table's defaults. Only the fields set below are
                    // filled before SetCommonFieldDataForAdd adds the common fields for a new row.
                    MailListDataSet.SELRIVAN_MAIL_MailListRow newRow = targetDataTable.NewSELRIVAN_MAIL_MailListRow();
                    newRow.MailListCode = findingAccount;
                    newRow.MailAddress = findingAccount;
                    newRow.Name = SELRIVANMessage.INFO_TESTNAME;
                    newRow.LastName = SELRIVANMessage.INFO_TESTLASTNAME;
                    newRow.FirstName = SELRIVANMessage.INFO_TESTFIRSTNAME;
                    newRow.CompanyName = SELRIVANMessage.INFO_TESTCOMPANYNAME;
                    // IsRejected is set to false so that the test row looks like an active
                    // recipient to ReplaceDataRowFormat and to the send loop.
                    newRow.IsRejected = false;
                    newRow = (MailListDataSet.SELRIVAN_MAIL_MailListRow)CalviMex.MBCDBCommon.SetCommonFieldDataForAdd(newRow);
                    targetDataTable.Rows.Add(newRow);
                }
                else
                {
                    string targetDataTypeName = null;
                    object[] parameters = null;
                    // A new proxy is created on the worker thread for this one synchronous call.
                    // The UI handlers use their own proxies with ExecAnsync.
                    IBusinessProxy proxy = (IBusinessProxy)CalviMex.CalviMex.CreateInstance("MailListProxy");
                    if (groupData == null)
                    {
                        //グループなしの場合
                        targetDataTypeName = "GetActiveDataForSending";
                        // The preview calls the same method with one null argument; here the array
                        // is empty.
                        parameters = new Object[] {};
                    }
                    else
                    {
                        //グループで取得
                        targetDataTypeName = "GetActiveDataByGroupCodeForSending";
                        SELRIVANQueryDataSet groupQueryData = new SELRIVANQueryDataSet();
                        parameters = new Object[] { groupData, groupQueryData };
                    }

                    Hashtable methodReceive = new Hashtable();
                    // methodReceive passes this form as the "Sender" entry for the synchronous
                    // Exec call.
                    methodReceive.Add("Sender", this);
                    // Runs synchronously on the worker thread, unlike the async proxy calls made
                    // from the UI.
                    targetDataTable = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)proxy.Exec(methodReceive, targetDataTypeName, parameters);
                }

                //一時ファイルパスを作成
                string tmpPath = System.IO.Path.GetTempFileName();
                // GetTempFileName creates an empty file; its name without extension is reused as a
                // folder name under the temp path, so each run gets its own attachment folder.
                tmpPath = System.IO.Path.GetTempPath() + "\\" + System.IO.Path.GetFileNameWithoutExtension(tmpPath);

                // Collects the temp paths actually written. Every recipient's message attaches all
                // of them, in row order.
                System.Collections.ArrayList attachments = new System.Collections.ArrayList();
                //添付ファイル用の一時ファイルを作成
                //一時ファイルフォルダを削除して再作成
                if (targetTable.SELRIVAN_Mail_Attachment.Count > 0)
                {
                    // The folder is created only when there is at least one attachment, so a run
                    // without attachments leaves nothing behind in the temp path.
                    if (!System.IO.Directory.Exists(tmpPath))
                    {
                        System.IO.Directory.CreateDirectory(tmpPath);
                    }
                    //画像と添付ファイルをフォルダ名に出力
                    int maxAttach = 0;
                    // maxAttach counts every row, not only clashes, so the suffix equals the row's
                    // position in the table.
                    foreach (MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow row in targetTable.SELRIVAN_Mail_Attachment.Rows)
                    {
                        //同じ名前の添付ファイルは同時に出せないので、連番コンバートしておく
                        String attachmentPath = tmpPath + "\\" + row.FileShortName;
                        if (System.IO.File.Exists(attachmentPath))
                        {
                            // A second attachment with the same short name gets the loop index
                            // appended, e.g. the third row "a.txt" becomes "a(2).txt"; only one
                            // retry is made, so a name already taken in that form is overwritten.
                            attachmentPath = tmpPath + "\\" + System.IO.Path.GetFileNameWithoutExtension(row.FileShortName) + "(" + maxAttach.ToString() + ")" + System.IO.Path.GetExtension(row.FileShortName); 
                        }
                        // FileMode.Create overwrites an existing file of the same name without an
                        // error.
                        FileStream attFileStream = new System.IO.FileStream(attachmentPath, System.IO.FileMode.Create);
                        BinaryWriter attBinaryWriter = new BinaryWriter(attFileStream);
                        attBinaryWriter.Write(row.DataObject);
                        attBinaryWriter.Close();
                        attFileStream.Close();
                        // The path is recorded after the bytes are written and the stream is
                        // closed, so each Attachment created in the loop opens a complete file.
                        attachments.Add(attachmentPath);
                        maxAttach++;
                    }
                }

                MailClientCommon mailClientCommon = (MailClientCommon)CalviMex.CalviMex.CreateInstance("MailClientCommon");
                string addressNameValue2 = (string)parameterTable["MailFromName"];
                string mailFromValue2 = (string)parameterTable["MailFrom"];
                string mailReplyToValue = (string)parameterTable["MailReplyTo"];
                string sMTPServerValue = (string)parameterTable["SMTPServer"];
                string mailEncodingValue = (string)parameterTable["MailEncoding"];
                // This unboxing needs an int. Any other stored type throws InvalidCastException,
                // which goes to the outer catch before any mail is sent.
                int sMTPPortValue = (int)parameterTable["SMTPPort"];

                // One SmtpClient is built for the whole run and reused for every recipient, using
                // the server and port captured at confirmation.
                System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient(sMTPServerValue, sMTPPortValue);
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

                // An encoding name the platform does not know makes GetEncoding throw
                // ArgumentException. The outer catch then shows it, and no recipient is sent.
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(mailEncodingValue);

                // putCounter is a double, so the division below keeps its fraction; with integers,
                // 10 / 40 would be 0.
                double putCounter = 0;
                foreach (MailListDataSet.SELRIVAN_MAIL_MailListRow mailListRow in targetDataTable.Rows)
                {
                    // The pause is checked before the cancel flag, so a cancel made while paused
                    // is only seen after the pause ends.
                    if (IsWaitingMail)
                    {                        
                        // Polls every 50 ms on the worker thread until the progress form raises
                        // OnEndWait; the flag is set on the UI thread, so a pause holds the loop
                        // before the next recipient and never mid-send.
                        while(true)
                        {
                            if(!IsWaitingMail) { break; }
                            System.Threading.Thread.Sleep(50); //50msスリープ
                        }//待機処理
                    }


                    // Cancellation is read once per recipient, so once CancelAsync is called every
                    // remaining row is still visited and marked as cancelled instead of the loop
                    // stopping early.
                    bool isCancel = worker.CancellationPending;

                    // The 40-rows example: the first row reports 0 before its send and 2.5 after
                    // it. Convert.ToInt32 rounds 2.5 to the even value 2.
                    double percent = 0;
                    if (targetDataTable.Count > 0)
                    {
                        // Progress is the share of rows handled so far: with 40 rows and
                        // putCounter at 10 this gives 25.0, reported as 25.
                        percent = (putCounter / targetDataTable.Count * 100);
                    }
                    if (isCancel)
                    {
                        // Cancelled rows get no send attempt and no progress report, so the bar
                        // stays at its last value until RunWorkerCompleted closes the form.
                        mailListRow.IsSucceeded = false;
                        mailListRow.Status = string.Format(SELRIVANMessage.INFO_CANCEL, SELRIVANMessage.ITEM_SENDMAIL);
                    }
                    else
                    {
                        System.Net.Mail.MailMessage msg;

                        //メールオブジェクトを作成
                        msg = new System.Net.Mail.MailMessage();

                        System.Net.Mail.AlternateView alternateView = null;
                        try
                        {
                            // UserState is the live recipient row, so the progress form receives
                            // the row before its send, while IsSucceeded and Status are still
                            // unset.
                            worker.ReportProgress(
                               System.Convert.ToInt32(percent),
                               mailListRow);

                            // The counter rises before the send, so the report after the send and
                            // the one in the catch both count the current row; the 40th of 40 rows
                            // reports 100.
                            putCounter++;   

                            //本文設定

                            //メールの種類
                            msg.Headers.Add("X-Mailer", string.Format(Settings.X_Mailer, VERSION));

                            //ここでDataSetの情報を追加
                            string bodyValue = CalviMex.CalviMex.ReplaceDataRowFormat(mailListRow, signatureValue2);

                            //ボディ設定基はPlain/Text
                            byte[] bodyBufforField = enc.GetBytes(bodyValue);
                            // The MemoryStream wraps the encoded body bytes and is disposed along
                            // with alternateView after the send.
                            MemoryStream bodyStream = new MemoryStream(bodyBufforField);
                            alternateView = new System.Net.Mail.AlternateView(
                                bodyStream,
                                new System.Net.Mime.ContentType("text/plain;charset=" + mailEncodingValue)
                            );
                            // The body view is marked 7bit while its bytes come from the
                            // configured encoding, so the chosen charset must produce bytes the
                            // SMTP path accepts as 7bit.
                            alternateView.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;

                            // Body is set to an empty string rather than left unset.
                            var s1 = "";
                            //Bodyはかならずセットする。
                            msg.AlternateViews.Add(alternateView);
                            // The plain body is left empty; the text travels only in the alternate
                            // view added above.
                            msg.Body = s1;

                            //タイトル設定
                            //差し込みを追加
                            string titleValue = CalviMex.CalviMex.ReplaceDataRowFormat(mailListRow, signatureValue);

                            // The title is merged per recipient with the same row as the body,
                            // then encoded with the same Encoding object, so subject and body
                            // share the configured charset.
                            byte[] titleBufferField = enc.GetBytes(titleValue);
                            // The subject is built by hand as an RFC 2047 encoded-word: charset
                            // name upper-cased, then the Base64 of the title bytes in the
                            // configured encoding.
                            var s2 = string.Format(SUBJECTFORMAT_VALUE, mailEncodingValue.ToUpper(), Convert.ToBase64String(titleBufferField, Base64FormattingOptions.None));
                            // Subject receives the finished encoded-word text from
                            // SUBJECTFORMAT_VALUE.
                            msg.Subject = s2;

                            //From
                            byte[] fromBufferField = enc.GetBytes(addressNameValue2);
                            // The display name of the sender is encoded the same way as the
                            // subject, while the address itself is passed unencoded.
                            var s3 = string.Format(FROMFORMAT_VALUE, mailEncodingValue.ToUpper(), Convert.ToBase64String(fromBufferField, Base64FormattingOptions.None));
                            // addressNameValue2 is encoded again for each message, although it
                            // does not change between recipients.
                            msg.From = new MailAddress(mailFromValue2, s3);
                            //Reply-To
                            if (!string.IsNullOrEmpty(mailReplyToValue))
                            {
                                // Reply-To is added only when a reply address is configured;
                                // otherwise replies go to the From address.
                                msg.ReplyTo = new MailAddress(mailReplyToValue);
                            }

                            //添付ファイル
                            foreach (object file in attachments)
                            {
                                string fileString = (string)file;
                                // A new Attachment opens the temp file for every recipient;
                                // msg.Dispose below releases it before the folder is deleted after
                                // the loop.
                                Attachment attachment = new Attachment(fileString);
                                // Every message carries all temp attachments. With 3 attachments
                                // and 40 recipients, 120 Attachment objects are created over the
                                // run, 3 per message.
                                msg.Attachments.Add(attachment);
                            }

                            //送信先
                            msg.To.Add(new MailAddress(mailListRow.MailAddress));

                            //送信
                            smtpClient.Send(msg);

                            // IsSucceeded is set only after Send returns without an exception.
                            // Status is not set on success.
                            mailListRow.IsSucceeded = true;
                            if (targetDataTable.Count > 0)
                            {
                                percent = (putCounter / targetDataTable.Count * 100);
                            }
                            // The second report for the same row carries the result, so the
                            // progress form sees each sent or failed row twice.
                            worker.ReportProgress(
                               System.Convert.ToInt32(percent),
                               mailListRow);

                        }
                        catch (Exception ex)
                        {
                            // A failure for one recipient is written to its row and the loop
                            // continues, so one bad address does not stop the batch.
                            mailListRow.IsSucceeded = false;
                            // The exception text is written to the row, and later shows in the
                            // result grid for that recipient.
                            mailListRow.Status = ex.Message;

                            //エラーが発生しても次へ移る。
                            if (targetDataTable.Count > 0)
                            {
                                percent = (putCounter / targetDataTable.Count * 100);
                            }
                            // The percent for a failed row equals the one a success would report,
                            // so the bar moves the same way either way.
                            worker.ReportProgress(
                               System.Convert.ToInt32(percent),
                               mailListRow);
                        }

                        if (msg != null)
                        {
                            // Disposing the message also disposes its attachments, which closes
                            // their file handles before the temp folder is deleted.
                            msg.Dispose();
                        }
                        if (alternateView != null)
                        {
                            alternateView.Dispose();
                        }
                    }
                }
                //一時フォルダ削除
                if (System.IO.Directory.Exists(tmpPath))
                {
                    // Deletes the folder and every temp attachment in it. A file still held open
                    // makes Delete throw, and the outer catch reports it without setting e.Result.
                    System.IO.Directory.Delete(tmpPath, true);
                }

                // The filled table is returned in the same Hashtable that came in, so
                // RunWorkerCompleted can read both SendType and Result from it.
                parameterTable.Add("Result", targetDataTable);
                // Returning the same Hashtable lets RunWorkerCompleted read "Result" as well as
                // SENDTYPE_FIELD.
                e.Result = parameterTable;
            }
            catch (Exception ex)
            {
                // Errors outside the per-recipient try leave e.Result unset, so RunWorkerCompleted
                // then receives a null parameter table.
                ErrorMessageBox(ex);
            }
            
        }
        /// <summary>
        /// 処理の進捗状態が変わった時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Runs on the UI thread and forwards the percentage and the row to the shared
                // progress form.
                ProgressTaskForm progressForm = ProgressForm;
                progressForm.ReportProgress(e.ProgressPercentage, e.UserState);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }

        }
        /// <summary>
        /// 送信終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ProgressTaskForm progressForm = ProgressForm;
                // Closing the form first ends the ShowDialog call in the send handler, even if the
                // code below fails.
                progressForm.Close();

                // If DoWork failed in its outer try, e.Result is null. The lookup below then
                // throws, and the catch reports it, so the result tab is not changed.
                Hashtable parameterTable = (Hashtable)e.Result;
                SendTypeEnum sendType = (SendTypeEnum)parameterTable[SENDTYPE_FIELD];
                // Only a real send shows and fills the result tab; a test send just closes the
                // progress form.
                if(sendType == SendTypeEnum.Users)
                {
                    //送信結果グループ画面は表示のみ
                    layoutGroupResult.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable mailListData = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)parameterTable["Result"];
                    if (mailListData != null)
                    {
                        // mailListDataSetStatus is the source for the assign and release commands
                        // and for ExportMethod's grid.
                        MailListDataSet.SELRIVAN_MAIL_MailListDataTable targetTable = mailListDataSetStatus.SELRIVAN_MAIL_MailList;
                        // Results of the previous run are replaced, not appended, so group actions
                        // only ever see the latest send.
                        targetTable.Clear();
                        foreach (MailListDataSet.SELRIVAN_MAIL_MailListRow row in mailListData.Rows)
                        {
                            // ImportRow keeps each row's values, so IsSucceeded and Status from
                            // the run reach the result grid.
                            targetTable.ImportRow(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// グループ割当(未送信のみ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barAssignUnSentToGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //グループ割当画面を選択
                GroupAssignmentForm groupAssignmentForm = (GroupAssignmentForm)CalviMex.CalviMex.CreateInstance("GroupAssignmentForm");
                // Nothing happens unless the dialog returns OK; its GroupCode and IsInitGroup are
                // read only then.
                if (groupAssignmentForm.ShowDialog() == DialogResult.OK)
                {
                    string groupCode = groupAssignmentForm.GroupCode;
                    // IsInitGroup is passed unchanged as the third parameter of the proxy's
                    // AssignGroup call.
                    bool isInitGroup = groupAssignmentForm.IsInitGroup;

                    //未送信のデータを抽出

                    MailListDataSet targetMaillist = (MailListDataSet)CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable targetTable = targetMaillist.SELRIVAN_MAIL_MailList;
                    foreach (MailListDataSet.SELRIVAN_MAIL_MailListRow row in mailListDataSetStatus.SELRIVAN_MAIL_MailList.Rows)
                    {
                        // A row counts as unsent when it has no result or failed, which covers
                        // cancelled rows as well.
                        if (row.IsIsSucceededNull() || !row.IsSucceeded)
                        {
                            targetTable.ImportRow(row);
                        }
                    }
                    // Called even when no row matched, in which case the proxy receives an empty
                    // table.
                    AssignGroup(targetMaillist, groupCode, isInitGroup);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// グループ割当(選択中のみ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barAssignSelectedToGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //グループ割当画面を選択
                GroupAssignmentForm groupAssignmentForm = (GroupAssignmentForm)CalviMex.CalviMex.CreateInstance("GroupAssignmentForm");
                if (groupAssignmentForm.ShowDialog() == DialogResult.OK)
                {
                    string groupCode = groupAssignmentForm.GroupCode;
                    bool isInitGroup = groupAssignmentForm.IsInitGroup;

                    //選択行のデータを抽出
                    MailListDataSet targetMaillist = (MailListDataSet)CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable targetTable = targetMaillist.SELRIVAN_MAIL_MailList;
                    // GetSelectedRows returns view row handles, resolved to rows through the
                    // view; negative handles are skipped.
                    foreach (int rowIndex in gridViewResult.GetSelectedRows())
                    {
                        if (rowIndex >= 0)
                        {
                            // GetRow resolves the handle to the bound DataRowView, whose Row is
                            // the typed mail list row.
                            DataRowView rowView = (DataRowView)gridViewResult.GetRow(rowIndex);
                            MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)rowView.Row;
                            targetTable.ImportRow(row);
                        }
                    }
                    // The same assign path as the unsent-rows command, with the rows picked in the
                    // grid.
                    AssignGroup(targetMaillist, groupCode, isInitGroup);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// グループ解除(未送信のみ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barReleaseUnSentToGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //グループ解除画面を表示
                GroupUnAssignmentForm groupReleaseForm = (GroupUnAssignmentForm)CalviMex.CalviMex.CreateInstance("GroupUnAssignmentForm");
                if (groupReleaseForm.ShowDialog() == DialogResult.OK)
                {
                    // Release needs only a group code, so unlike assign no init flag is passed on.
                    string groupCode = groupReleaseForm.GroupCode;

                    //未送信のデータを抽出

                    MailListDataSet targetMaillist = (MailListDataSet)CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable targetTable = targetMaillist.SELRIVAN_MAIL_MailList;
                    foreach (MailListDataSet.SELRIVAN_MAIL_MailListRow row in mailListDataSetStatus.SELRIVAN_MAIL_MailList.Rows)
                    {   
                        // Uses the same rule as the assign command: a row with no result or a
                        // failed result counts as unsent.
                        if(row.IsIsSucceededNull() || !row.IsSucceeded)
                        {
                            targetTable.ImportRow(row);
                        }
                    }
                    ReleaseGroup(targetMaillist, groupCode);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// グループ解除(選択中のみ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barReleaseSelectedToGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //グループ解除画面を表示
                GroupUnAssignmentForm groupReleaseForm = (GroupUnAssignmentForm)CalviMex.CalviMex.CreateInstance("GroupUnAssignmentForm");
                if (groupReleaseForm.ShowDialog() == DialogResult.OK)
                {
                    string groupCode = groupReleaseForm.GroupCode;

                    //選択行のデータを抽出
                    MailListDataSet targetMaillist = (MailListDataSet)CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable targetTable = targetMaillist.SELRIVAN_MAIL_MailList;
                    foreach (int rowIndex in gridViewResult.GetSelectedRows())
                    {
                        if (rowIndex >= 0)
                        {
                            DataRowView rowView = (DataRowView)gridViewResult.GetRow(rowIndex);
                            MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)rowView.Row;
                            targetTable.ImportRow(row);
                        }
                    }
                    // Uses the same release path as the unsent-rows command, with the selected
                    // grid rows.
                    ReleaseGroup(targetMaillist, groupCode);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// グループ割当
        /// </summary>
        /// <param name="dataSet">テーブル</param>
        /// <param name="groupCode">グループコード</param>
        private void AssignGroup(MailListDataSet dataSet, string groupCode, bool initGroup)
        {
            // If the proxy cannot be created, nothing is sent and the buttons stay enabled, so the
            // command silently does nothing.
            IBusinessProxy proxy = (IBusinessProxy)CalviMex.CalviMex.CreateInstance("MailListGroupProxy");
            if (proxy != null)
            {
                DataSet targetDataSet = dataSet;
                string targetDataCode = groupCode;
                bool targetInitGroup = initGroup;
                // Parameter order is dataset, group code, init flag.
                Object[] paramters = new Object[] { targetDataSet, targetDataCode, targetInitGroup };
                SELRIVANBusinessProxyBase.OnWorkCompleted onEnd = new SELRIVANBusinessProxyBase.OnWorkCompleted(ChangeGroupWorkerCompleted);
                // Errors go to ChangeGroup_OnError rather than Proxy_OnError, because that handler
                // also enables the four group buttons again.
                proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(this.ChangeGroup_OnError);
                ExecAnsync(proxy, onEnd, "AssignGroup", paramters);

                // The four group buttons stay disabled until ChangeGroupWorkerCompleted or
                // ChangeGroup_OnError enables them again, which keeps a second assign or release
                // from starting while one is running.
                ControlEnabled(barAssignSelectedToGroup, false);
                ControlEnabled(barAssignUnSentToGroup, false);
                ControlEnabled(barReleaseSelectedToGroup, false);
                ControlEnabled(barReleaseUnSentToGroup, false);
            }
        }
        /// <summary>
        /// グループ解除
        /// </summary>
        /// <param name="dataSet">テーブル</param>
        /// <param name="groupCode">グループコード</param>
        private void ReleaseGroup(MailListDataSet dataSet, string groupCode)
        {
            IBusinessProxy proxy = (IBusinessProxy)CalviMex.CalviMex.CreateInstance("MailListGroupProxy");
            if (proxy != null)
            {
                DataSet targetDataSet = dataSet;
                string targetDataCode = groupCode;
                // Parameter order is dataset, group code; ChangeGroupWorkerCompleted handles the
                // result the same way as for an assign.
                Object[] paramters = new Object[] { targetDataSet, targetDataCode };
                SELRIVANBusinessProxyBase.OnWorkCompleted onEnd = new SELRIVANBusinessProxyBase.OnWorkCompleted(ChangeGroupWorkerCompleted);
                proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(this.ChangeGroup_OnError);
                ExecAnsync(proxy, onEnd, "ReleaseGroup", paramters);

                ControlEnabled(barAssignSelectedToGroup, false);
                ControlEnabled(barAssignUnSentToGroup, false);
                ControlEnabled(barReleaseSelectedToGroup, false);
                ControlEnabled(barReleaseUnSentToGroup, false);
            }
        }
        /// <summary>
        /// グループ割当・解除が終了した時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="methodResult">実行結果</param>
        protected virtual void ChangeGroupWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                // The buttons are enabled again before the result is examined, so a cancelled or
                // failed call also unlocks them.
                ControlEnabled(barAssignSelectedToGroup, true);
                ControlEnabled(barAssignUnSentToGroup, true);
                ControlEnabled(barReleaseSelectedToGroup, true);
                ControlEnabled(barReleaseUnSentToGroup, true);

                bool isCancelled = (bool)methodResult["Cancelled"]; //キャンセル情報
                Exception exceptionError = (Exception)methodResult["Exception"];//例外処理情報
                // The success message and group reload happen only for a call that was neither
                // cancelled nor failed.
                if (!isCancelled && exceptionError == null)
                {
                    object result = methodResult["Result"];//戻り値
                    object[] parameters = (object[])methodResult["Parameters"];//パラメータ
                    ChangeGroupCompleted(parameters, result);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// グループ割当・解除が終了した時の処理
        /// </summary>
        /// <param name="paramters">パラメータ</param>
        /// <param name="dataObject">戻り値</param>
        protected virtual void ChangeGroupCompleted(object[] paramters, object dataObject)
        {
            // The group list is reloaded so the header reflects the changed membership.
            InitGroup();//再取得
            // This message is shown after InitGroup only starts the reload, so the group list may
            // still be loading when it appears.
            InfoMessageBox(string.Format(SELRIVANMessage.INFO_COMPLETED_UPDATE, SELRIVANMessage.INFO_MAILLISTGROUP));
        }

        /// <summary>
        /// グループ割当・解除でエラーが発生した時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="ex">例外クラス</param>
        protected virtual void ChangeGroup_OnError(object sender, Exception ex)
        {
            // The error event may come from another thread, so the UI work is marshalled through
            // Invoke when needed.
            MethodInvoker invoker = new MethodInvoker(delegate()
            {
                // The same four buttons that AssignGroup and ReleaseGroup disable are enabled
                // again, so the user can retry after an error.
                ControlEnabled(barAssignSelectedToGroup, true);
                ControlEnabled(barAssignUnSentToGroup, true);
                ControlEnabled(barReleaseSelectedToGroup, true);
                ControlEnabled(barReleaseUnSentToGroup, true);

                ErrorMessageBox(ex.Message);
            });
            // Invoke blocks the calling thread until the UI thread has run the delegate.
            if (InvokeRequired)
            {
                Invoke(invoker);
            }
            else
            {
                invoker();
            }
        }
        #endregion
        /// <summary>
        /// 埋め込みデータ表示選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataReplace_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // IsNull is true when no merge field is chosen. The add button then stays
                // disabled, so buttonAddReplace_Click never appends a null value.
                if (dataReplace.IsNull())
                    buttonAddReplace.Enabled = false;
                else
                    buttonAddReplace.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        private void dataAttachments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                //添付ファイルの一覧で選択がある場合のみ
                if (dataAttachments.SelectedIndex != -1)
                {
                    //ファイルを出力して、ファイルを開く
                    DataRowView rowView = (DataRowView)attachmentBindingSource1.Current;
                    // The row comes from attachmentBindingSource1.Current, the current item of the
                    // binding source, not from the SelectedIndex checked above.
                    MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow row = (MailAttachmentDataSet.SELRIVAN_Mail_AttachmentRow)rowView.Row;

                    //一時ファイルパスを作成
                    string name = System.IO.Path.GetTempPath();

                    // Copies go straight into the temp folder under the short file name, not into
                    // a separate folder as in DoWork.
                    string attachmentPath = name + "\\" + row.FileShortName;
                    // Opening an attachment writes it to the temp folder, counting up from 1 until
                    // the name is free, e.g. "a(1).pdf" and then "a(2).pdf".
                    if (System.IO.File.Exists(attachmentPath))
                    {
                        // With "a.pdf", "a(1).pdf" and "a(2).pdf" already present, the loop stops
                        // at 3 and writes "a(3).pdf".
                        int maxAttach = 1;
                        while (true)
                        {
                            attachmentPath = name + "\\" + System.IO.Path.GetFileNameWithoutExtension(row.FileShortName) + "(" + maxAttach.ToString() + ")" + System.IO.Path.GetExtension(row.FileShortName);
                            if (!System.IO.File.Exists(attachmentPath))
                            {
                                break;
                            }
                            maxAttach++;
                        }
                    }
                    // FileMode.Create is used, but the loop above has already picked a name that
                    // did not exist.
                    FileStream attFileStream = new System.IO.FileStream(attachmentPath, System.IO.FileMode.Create);
                    BinaryWriter attBinaryWriter = new BinaryWriter(attFileStream);
                    attBinaryWriter.Write(row.DataObject);
                    attBinaryWriter.Close();
                    attFileStream.Close();

                    // The file is recorded for removal on the next browser navigation or at form
                    // close.
                    DeleteFileNames.Add(attachmentPath);

                    // Under Mono on Linux, shell execute of a document fails ("Access denied"): the desktop's xdg-open opens it.
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                    {
                        // Backslashes are replaced with slashes and the path is quoted, so a name
                        // with spaces reaches xdg-open as one argument.
                        System.Diagnostics.Process.Start("xdg-open", "\"" + attachmentPath.Replace('\\', '/') + "\"");
                    }
                    else
                    {
                        // On other platforms, the path is passed to Process.Start, which opens it
                        // with the program the system associates with its extension.
                        System.Diagnostics.Process.Start(attachmentPath);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// 出力
        /// </summary>
        protected override void ExportMethod()
        {
            try
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog1.FileName;
                    // Exports the rows of gridViewResult, the result grid of the last real send,
                    // to the file chosen in the dialog.
                    ExportMethod(gridViewResult, fileName);

                    // The completion message appears only after the export call returns without an
                    // exception.
                    InfoMessageBox(SELRIVANMessage.INFO_COMPLETED_EXPORT);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        private void buttonClearGroupSelection_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the selection changes which lists the next tab change and the next send
                // use: with no group selected, both use every active recipient.
                dataGroupList.UnSelectAll();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        private void dataGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The clear button is only enabled while at least one group is selected.
                bool isEnable = false;
                //選択解除可否を判定
                if (dataGroupList.SelectedIndex != -1)
                {
                    //解除可能
                    isEnable = true;
                }
                else
                {
                    //解除出来ない
                    isEnable = false;
                }
                // SelectedIndex is -1 when nothing is selected, which disables the clear button.
                buttonClearGroupSelection.Enabled = isEnable;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
    }
}
