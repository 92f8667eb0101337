/*
 * Shows mail-list entries fetched through a "MailListProxy" business proxy and narrows them by the
 * filter fields on the top panel and by a group list loaded through "ClassProxy". From the same
 * screen the user can open a detail form, import entries, export to Excel, and assign, release,
 * rename or delete groups. A search runs Find() → GetFindDataSet → Find(method, dataset) →
 * Find(method, dataset, groupCode), which dispatches asynchronously and records LastMethodName,
 * LastQueryDataSet and GroupCode so FindLastQuery can repeat it after any dialog closes. Two grids
 * share bindingSourceList1: the read-only multi-select selrivanGridView1 and the editable
 * selrivanGridView2, which CompleteLoadData shows only in ADD or UPDATE mode. Group changes finish
 * in worker callbacks that reload the group list through InitGroup.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using System.ComponentModel;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GarriVo.Common;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
    /// <summary>
    /// メール一覧リストフォーム
    /// </summary>
    public partial class MailListForm : Base.LandaRel.MBCDBFormBase
    {
        /// <summary>
        /// グループコードフィールド
        /// </summary>
        private const string GROUPCODE_FIELD = "GroupCode";

        /// <summary>
        /// グループコード
        /// </summary>
        public string GroupCode
        {
            get { return p_GroupCode; }
            set { p_GroupCode = value; }
        }
        /// <summary>
        /// Group code used by the most recent Find; it stays null when no group was selected.
        /// FindLastQuery passes it back so a repeated search keeps the same group, even if the list
        /// selection has changed since then.
        /// </summary>
        private string p_GroupCode = null;

        /// <summary>
        /// メール一覧リストフォームを初期化します。
        /// </summary>
        public MailListForm()
            : base()
        {
            // コンポーネントを初期化します。
            InitializeComponent();

            // メニューの設定
            FindButtons.Add(barFind);
            // The base class works on these button lists. The overrides NewButtonEnabled,
            // EditButtonEnabled, UpdateButtonEnabled and CancelButtonEnabled below pass these same
            // lists to ControlListVisible, so the buttons are shown or hidden rather than greyed
            // out.
            NewButtons.Add(barNew);
            EditButtons.Add(barEdit);
            UpdateButtons.Add(barUpdate);
            CancelButtons.Add(barCancel);
            CloseButtons.Add(barClose);
            ExportButtons.Add(barExport);
            StatusLabels.Add(barStatus);

            // データセットと表示先の設定
            ListDataSet = mailListDataSet1; // マスタメンテの既定値
            // Both grids are bound to bindingSourceList1, so ListBindingSource.Current, which
            // EditDetailMethod and GridDoubleClickMethod read, is the row that the visible grid
            // has focused.
            ListBindingSource = bindingSourceList1; // マスタメンテの既定値
            ListGrids.Add(selrivanGridView1); // マスタメンテの既定値
            // Only selrivanGridControl1 is registered for the base read-only handling. The
            // editable grid's editability is switched separately in SetReadOnly.
            ControlReadOnlyObjects.Add(selrivanGridControl1);

            // グループの初期化
            InitGroup();
        }

        /// <summary>
        /// プロキシクラス
        /// </summary>
        public override SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy IMainProxy
        {
            // Every read creates a new proxy and attaches new handlers to it. Callers therefore
            // read IMainProxy once per operation and keep the result in a local, as Find and
            // SetPrimaryKey do.
            get
            {
                // プロキシクラスの作成
                SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy retValue = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListProxy");
                // エラーイベントの設定
                retValue.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(Proxy_OnError);
                // Confirm-override requests from the proxy go to the base form's
                // Proxy_OnConfirmOverride, alongside the error handler above.
                retValue.OnConfirmOverride += new SELRIVAN.Common.CalviMex.Interfaces.ConfirmOverrideHandler(Proxy_OnConfirmOverride);
                // 戻り値
                return retValue;
            }
        }

        /// <summary>
        /// グループリストを設定します。
        /// </summary>
        private void InitGroup()
        {
            // プロキシクラスを生成します。
            SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("ClassProxy");
            // If CreateInstance returns null, the group list is left as it is and no message is
            // shown.
            if (proxy != null)
            {
                // メソッド名
                string methodName = "GetDataByActiveClassClassCodeClassClassCode2";
                // The table name and the code field name select the group rows. Rename and delete
                // use the same two values to identify a group. The result reaches
                // GroupListWorkerCompleted through ExecAnsync.
                object[] paramStrings = new object[] { "SELRIVAN_MAIL_MailListGroup", GROUPCODE_FIELD };
                // 処理完了イベントの設定
                SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted methodDelegate = new SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted(GroupListWorkerCompleted);
                // エラーイベントの設定
                proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(Proxy_OnError);
                // 抽出実行
                ExecAnsync(proxy, methodDelegate, methodName, paramStrings);
            }
        }

        /// <summary>
        /// 検索を行うためのクエリデータセットを返します。
        /// </summary>
        /// <returns>クエリデータセット</returns>
        public override SELRIVANQueryDataSet GetFindDataSet()
        {
            // データテーブルを取得します。
            MailListDataSet.SELRIVAN_MAIL_MailListDataTable dt = mailListDataSet1.SELRIVAN_MAIL_MailList;
            // クエリデータセットを作成します。
            SELRIVANQueryDataSet conditionDataSet = new SELRIVANQueryDataSet();

            #region 抽出条件
            // リストコード
            if (!string.IsNullOrEmpty(filterMailListCode.Text))
                conditionDataSet.AddFilter(dt.MailListCodeColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterMailListCode.Text);
            // 姓ヨミ
            if (!string.IsNullOrEmpty(filterLastNameYomi.Text))
                conditionDataSet.AddFilter(dt.LastNameYomiColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterLastNameYomi.Text);
            // 名ヨミ
            if (!string.IsNullOrEmpty(filterFirstNameYomi.Text))
                conditionDataSet.AddFilter(dt.FirstNameYomiColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterFirstNameYomi.Text);
            // 姓
            if (!string.IsNullOrEmpty(filterLastName.Text))
                conditionDataSet.AddFilter(dt.LastNameColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterLastName.Text);
            // 名
            if (!string.IsNullOrEmpty(filterFirstName.Text))
                conditionDataSet.AddFilter(dt.FirstNameColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterFirstName.Text);
            // メールアドレス
            if (!string.IsNullOrEmpty(filterMailAddress.Text))
                conditionDataSet.AddFilter(dt.MailAddressColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterMailAddress.Text);
            // 備考
            if (!string.IsNullOrEmpty(filterRemark.Text))
                conditionDataSet.AddFilter(dt.RemarkColumn.ColumnName, CalviMex.FilterMethodEnum.FORWARD, filterRemark.Text);
            // 会社名未入力のみ
            if (filterIsCompanyNameNull.Checked)
                conditionDataSet.AddFilter(dt.CompanyNameColumn.ColumnName, CalviMex.FilterMethodEnum.EQUALS, string.Empty, true);
            // 配信フラグ
            if (!filterIsRejected.IsNull())
            {
                // The radio items carry null ("全データ"), true ("配信可") and false ("配信不可"). IsNull
                // rules out the first, so EditValue here is a bool, and true means the user wants
                // rows that are deliverable, i.e. IsRejected off.
                if ((bool)filterIsRejected.EditValue) // 配信可（オフ）
                {
                    // Deliverable rows match IsRejected EQUALS false. The trailing true is the
                    // same extra flag that the empty company-name filter passes.
                    conditionDataSet.AddFilter(dt.IsRejectedColumn.ColumnName, CalviMex.FilterMethodEnum.EQUALS, false, true);
                }
                else // 配信不可（オン）
                {
                    // Undeliverable rows match IsRejected NOT_EQUALS false, without the extra
                    // flag.
                    conditionDataSet.AddFilter(dt.IsRejectedColumn.ColumnName, CalviMex.FilterMethodEnum.NOT_EQUALS, false);
                }
            }
            #endregion

            // 戻り値
            return conditionDataSet;
        }

        /// <summary>
        /// 画面に表示されている抽出条件で抽出を行います。
        /// </summary>
        public override void Find()
        {
            // クエリデータセットを取得
            SELRIVANQueryDataSet queryConditionDataSet = GetFindDataSet();
            // メソッド名を取得
            string methodName = GetFindMethodName();
            // When any group is selected, the search switches to the group-aware server method.
            // Find(method, dataset, groupCode) recognises this name and puts the group code first
            // in the parameters.
            if (!string.IsNullOrEmpty(filterGroupList.SelectedList))
            {
                methodName = "GetActiveDataByGroupCode";
            }
            // 抽出
            Find(methodName, queryConditionDataSet);
        }

        /// <summary>
        /// グループフィルタを設定した場合のみ
        /// </summary>
        /// <param Name="methodName">メソッド名</param>
        /// <param Name="param1">クエリデータセット</param>
        public override void Find(string methodName, SELRIVANQueryDataSet param1)
        {
            // グループコードを取得
            string groupCode = null;
            // groupCode stays null when nothing is selected. It is stored in GroupCode only after
            // the call, so FindLastQuery repeats the search with the group that was actually used.
            if (filterGroupList.SelectedIndex != -1)
                groupCode = (string)filterGroupList.SelectedValue;
            // 継承先のFindメソッドを実行
            Find(methodName, param1, groupCode);
            // グループコードを保持
            GroupCode = groupCode;
        }

        /// <summary>
        /// 検索を行います。
        /// </summary>
        /// <param Name="methodName">メソッド名</param>
        /// <param Name="param1">検索条件</param>
        /// <param Name="groupCode">グループコード</param>
        public void Find(string methodName, SELRIVANQueryDataSet param1, string groupCode)
        {
            // Proxy creation and dispatch errors are reported through ErrorMessageBox. The rows
            // themselves arrive later in FindWorkerCompleted.
            try
            {
                // プロキシクラスを生成します。
                SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = IMainProxy;
                object[] paramStrings;
                // Only "GetActiveDataByGroupCode" takes the group code. For example, with group
                // "G01" selected the parameters become {"G01", query}; any other method receives
                // just {query}.
                if (methodName == "GetActiveDataByGroupCode")
                {
                    paramStrings = new object[] { groupCode, param1};
                }
                else
                {
                    paramStrings = new object[] { param1 };
                }
                // 処理完了イベントの設定
                SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted methodDelegate = new SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted(FindWorkerCompleted);
                // The "Sender" entry passes this form along with the asynchronous call.
                System.Collections.Hashtable backgroundParams = new System.Collections.Hashtable();
                backgroundParams.Add("Sender", this);
                // 抽出実行
                proxy.ExecAsync(backgroundParams, methodDelegate, methodName, paramStrings);
                // LastMethodName and LastQueryDataSet are recorded only when ExecAsync returned
                // without throwing. A failed dispatch keeps the previous values for FindLastQuery.
                LastMethodName = methodName;
                LastQueryDataSet = param1;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 前回実行条件で抽出し直す
        /// </summary>
        /// <param Name="lastFormAction">前回実行処理</param>
        /// <param Name="dataObject">データオブジェクト</param>
        public override void FindLastQuery(Base.LandaRel.MBCDBFormBase.FormActionMethodEnum lastFormAction, object dataObject)
        {
            // LastMethodName is empty until the first Find has dispatched.
            string methodName = LastMethodName;

            // Both branches reuse LastQueryDataSet and the stored GroupCode. They differ only in
            // whether the recorded method name or the default from GetFindMethodName is used.
            if (!string.IsNullOrEmpty(methodName))
            {
                // 前回抽出条件はメソッド名が保存されているならばデータセットと一緒に再処理
                Find(methodName, LastQueryDataSet, GroupCode);
            }
            else
            {
                // 前回抽出条件はメソッド名が保存されていないなら、通常の再処理
                Find(GetFindMethodName(), LastQueryDataSet, GroupCode);
            }
        }

        /// <summary>
        /// グループリスト読み込み完了
        /// </summary>
        protected virtual void GroupListWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
        {
            // Any exception while unpacking the result is shown to the user instead of being
            // raised into the proxy's completion path.
            try
            {
                //// キャンセルされているか
                bool cancelled = (bool)methodResult["Cancelled"];
                //// エラー情報
                Exception exception = (Exception)methodResult["Exception"];

                // Cancelled or failed loads are ignored here, so the current group list stays.
                // Failures are reported through the Proxy_OnError handler attached in InitGroup.
                if (!cancelled && exception == null)
                {
                    // 戻り値を取得
                    object dataObject = methodResult["Result"];
                    // The original call parameters are passed on unchanged so overrides of
                    // GroupListCompleted can inspect them.
                    object[] paramters = (object[])methodResult["Parameters"];
                    GroupListCompleted(paramters, dataObject);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// グループリスト読み込み終了
        /// </summary>
        protected virtual void GroupListCompleted(object[] paramters, object dataObject)
        {
            // A null result, or one that is not a DataTable, leaves the group list untouched.
            if (dataObject != null)
            {
                // 戻り値がデータテーブルであるか
                if (dataObject is DataTable)
                {
                    // コンボボックスクリア
                    classDataSet1.Clear();

                    // The group table is cleared just before this, so each reload replaces the
                    // list instead of appending to it.
                    DataTable dt = (DataTable)dataObject;
                    // Rows are copied one by one with ImportRow into classDataSet1's class table.
                    // groupListBindingSource then feeds it to filterGroupList, which displays
                    // ClassDisplayValue and uses ClassName as the value.
                    foreach (DataRow dr in dt.Rows)
                    {
                        // ImportRow copies the row into this table, leaving the proxy's result
                        // table unchanged.
                        classDataSet1.SELRIVAN_APB_Class.ImportRow(dr);
                    }

                    // Every reload ends with no group selected. This also happens after a rename,
                    // a delete, an edit or an import, because each of these calls InitGroup.
                    filterGroupList.UnSelectAll();
                }
            }
        }

        /// <summary>
        /// The button is enabled only while a group is selected (see
        /// filterGroupList_SelectedIndexChanged).
        /// </summary>
        private void buttonClearGroupSelection_Click(object sender, EventArgs e)
        {
            try
            {
                // Deselects every group, so the next Find falls back to the default method with a
                // null group code.
                filterGroupList.UnSelectAll();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 新規
        /// </summary>
        protected override void NewMethod()
        {
            try
            {
                // The detail form is created by name through CalviMex. If CreateInstance returns
                // null, nothing happens.
                MailListDataForm frm = (MailListDataForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataForm");
                if (frm != null)
                {
                    // パラメータを設定
                    System.Collections.Hashtable param = new System.Collections.Hashtable();

                    #region フォーム初期化
                    // The detail form is opened with its permission check turned off.
                    frm.CheckPermission = false;
                    // ADD mode with an empty parameter table, so the detail form starts with no
                    // row data from this list.
                    frm.OpenForm(MBCDBFormBase.FormModeEnum.ADD, param);
                    // ShowDialog blocks until the detail form closes.
                    frm.ShowDialog();
                    #endregion

                    // The list is reloaded after the dialog closes, whatever its result. Unlike
                    // the edit paths, the group list is not reloaded here.
                    FindLastQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Bar button handler that only forwards to the overridable EditDetailMethod.
        /// </summary>
        private void barEditDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // EditDetailMethod reports its own errors, so this handler has no try block.
            EditDetailMethod();
        }

        #region Grid_DoubleClick
        /// <summary>
        /// 詳細編集ボタンが押された時の処理を行います。
        /// </summary>
        protected virtual void EditDetailMethod()
        {
            // GridDoubleClickMethod repeats this method's steps.
            try
            {
                // Current is null when the list has no current row, for example after a search
                // with zero results.
                DataRowView drv = (DataRowView)ListBindingSource.Current;
                if (drv != null)
                {
                    // The underlying DataRow of the current row in the shared binding source.
                    DataRow selectedRow = drv.Row;

                    // フォームのインスタンスを生成します。
                    MailListDataForm frm = (MailListDataForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataForm");
                    // If the detail form cannot be created, nothing is opened and nothing is
                    // refreshed.
                    if (frm != null)
                    {
                        // パラメータを設定
                        System.Collections.Hashtable param = new System.Collections.Hashtable();

                        // A fresh MailListDataSet receives a copy of the selected row through
                        // ImportRow. The dialog therefore edits that copy, and this list only
                        // shows the changes after the reload below.
                        MailListDataSet dataSet = (MailListDataSet)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataSet");
                        if (dataSet != null)
                        {
                            dataSet.SELRIVAN_MAIL_MailList.ImportRow(selectedRow);
                            // The detail form reads the copied row under the key
                            // "MailListDataSet".
                            param.Add("MailListDataSet", dataSet);

                            #region フォーム初期化
                            frm.CheckPermission = false;
                            // EDIT mode, with the copied row passed in.
                            frm.OpenForm(MBCDBFormBase.FormModeEnum.EDIT, param);
                            frm.ShowDialog();
                            #endregion

                            // After the dialog closes, whatever its result, the last search and
                            // the group list are both reloaded.
                            FindLastQuery();
                            // InitGroup also clears the group selection (see GroupListCompleted).
                            InitGroup();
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
        /// 一覧ダブルクリック
        /// </summary>
        protected override void GridDoubleClickMethod()
        {
            // Same steps as EditDetailMethod, triggered by a double-click in the list.
            try
            {
                // Current is null when the list has no current row, for example after a search
                // with zero results.
                DataRowView drv = (DataRowView)ListBindingSource.Current;
                if (drv != null)
                {
                    // The underlying DataRow of the current row in the shared binding source.
                    DataRow selectedRow = drv.Row;

                    // フォームのインスタンスを生成します。
                    MailListDataForm frm = (MailListDataForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataForm");
                    // If the detail form cannot be created, nothing is opened and nothing is
                    // refreshed.
                    if (frm != null)
                    {
                        // パラメータを設定
                        System.Collections.Hashtable param = new System.Collections.Hashtable();

                        MailListDataSet dataSet = (MailListDataSet)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataSet");
                        if (dataSet != null)
                        {
                            // The dialog edits a copy of the row made by ImportRow, not the row
                            // shown in the grid.
                            dataSet.SELRIVAN_MAIL_MailList.ImportRow(selectedRow);
                            // The detail form reads the copied row under the key
                            // "MailListDataSet".
                            param.Add("MailListDataSet", dataSet);

                            #region フォーム初期化
                            frm.CheckPermission = false;
                            // EDIT mode, with the copied row passed in.
                            frm.OpenForm(MBCDBFormBase.FormModeEnum.EDIT, param);
                            frm.ShowDialog();
                            #endregion

                            // The list and the group list are reloaded once the dialog has closed.
                            FindLastQuery();
                            // InitGroup also clears the group selection (see GroupListCompleted).
                            InitGroup();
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

        /// <summary>
        /// 画面データ表示完了
        /// </summary>
        public override void CompleteLoadData()
        {
            // The base class loads and binds the data first; the grid switch below then depends on
            // the FormMode it leaves.
            base.CompleteLoadData();

            try
            {
                bool isEditMode = false;
                // ADD and UPDATE show the editable grid selrivanGridView2; every other mode shows
                // the read-only list with multi-select.
                if (FormMode == MBCDBFormBase.FormModeEnum.ADD || FormMode == MBCDBFormBase.FormModeEnum.UPDATE)
                    isEditMode = true;

                // グリッド表示
                selrivanGridControl1.Visible = !isEditMode;
                // Both grids are docked to fill panel2 at the same size, so exactly one of them is
                // visible at a time.
                selrivanGridControl2.Visible = isEditMode;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 抽出データ表示後の処理
        /// </summary>
        protected override void AfterFindData(DataTable table)
        {
            // The base class handles the fetched rows first.
            base.AfterFindData(table);

            // For example, a search that returns 0 rows disables the edit-detail button, and any
            // search with at least 1 row enables it.
            if (table.Rows.Count > 0)
            {
                // This enables the edit-detail button; EditButtonEnabled separately decides
                // whether it is visible at all.
                ControlEnabled(barEditDetail, true);
            }
            else
            {
                ControlEnabled(barEditDetail, false);
            }
        }

        /// <summary>
        /// Builds a dataset of the rows selected in the read-only list and sends it with the group
        /// chosen in GroupAssignmentForm.
        /// </summary>
        private void barAssignSelectedToGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                GroupAssignmentForm frm = (GroupAssignmentForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("GroupAssignmentForm");
                // Nothing is sent unless the dialog closes with OK.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string groupCode = frm.GroupCode;
                    // The assignment form's IsInitGroup flag is passed on unchanged as
                    // AssignGroup's third parameter.
                    bool isInitGroup = frm.IsInitGroup;
                    // 選択中のグリッドをデータセットで取得
                    MailListDataSet dataSet = (MailListDataSet)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable dt = dataSet.SELRIVAN_MAIL_MailList;
                    // GetSelectedRows returns row handles of selrivanGridView1, the multi-select
                    // list, whichever grid is currently visible.
                    foreach (int rowIndex in selrivanGridView1.GetSelectedRows())
                    {
                        // Handles of -1 are skipped; only real row handles are looked up.
                        if (rowIndex != -1)
                        {
                            DataRowView drv = (DataRowView)selrivanGridView1.GetRow(rowIndex);
                            // The grid row's DataRowView is unwrapped to the typed mail-list row.
                            MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)drv.Row;
                            // ImportRow copies each selected row, so only the selection is sent.
                            // For example, three selected rows give a dataset with three rows.
                            dt.ImportRow(row);
                        }
                    }

                    // The rows and the group code from the dialog go to the asynchronous
                    // "AssignGroup" call.
                    AssignGroup(dataSet, groupCode, isInitGroup);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Mirrors the assign handler, but uses GroupUnAssignmentForm and sends no initialisation
        /// flag.
        /// </summary>
        private void barReleaseSelectedToGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                GroupUnAssignmentForm frm = (GroupUnAssignmentForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("GroupUnAssignmentForm");
                // Nothing is sent unless the dialog closes with OK.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string groupCode = frm.GroupCode;
                    // 選択中のグリッドをデータセットで取得
                    MailListDataSet dataSet = (MailListDataSet)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListDataSet");
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable dt = dataSet.SELRIVAN_MAIL_MailList;
                    // Row handles come from selrivanGridView1, the multi-select list.
                    foreach (int rowIndex in selrivanGridView1.GetSelectedRows())
                    {
                        if (rowIndex != -1)
                        {
                            // Each selected handle is resolved to its grid row and then to the
                            // typed mail-list row.
                            DataRowView drv = (DataRowView)selrivanGridView1.GetRow(rowIndex);
                            MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)drv.Row;
                            // ImportRow copies each selected row into the fresh dataset; the rows
                            // in the list itself stay unchanged.
                            dt.ImportRow(row);
                        }
                    }

                    // The selected rows and the group code from the dialog go to the asynchronous
                    // "ReleaseGroup" call.
                    ReleaseGroup(dataSet, groupCode);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Runs the import dialog, then refreshes both lists.
        /// </summary>
        private void barImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The import form is created by name through CalviMex; unlike NewMethod, there is
                // no null check before it is used.
                MailListImportForm frm = (MailListImportForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListImportForm");

                #region 画面初期化
                frm.CheckPermission = false;
                // OpenForm is called without a mode or parameters, unlike the detail form calls.
                frm.OpenForm();
                frm.ShowDialog();
                #endregion

                // Refreshing after the modal dialog closes shows any imported entries and any
                // groups they introduced.
                FindLastQuery();
                InitGroup();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// グループ登録
        /// </summary>
        private void AssignGroup(MailListDataSet dataSet, string groupCode, bool initGroup)
        {
            // プロキシクラスを生成
            SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListGroupProxy");
            // With no proxy, nothing is sent and the two group buttons stay enabled.
            if (proxy != null)
            {
                // The parameter order (dataset, group code, flag) is the order passed to the
                // "AssignGroup" method below.
                System.Data.DataSet dt = dataSet;
                string cd = groupCode;
                bool flg = initGroup;

                // パラメータ
                object[] paramStrings = new object[] { dt, cd, flg };
                // 処理完了イベントの設定
                SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted methodDelegate = new SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted(ChangeGroupWorkerCompleted);
                // エラーイベントの設定
                proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(ChangeGroup_OnError);
                // 抽出実行
                ExecAnsync(proxy, methodDelegate, "AssignGroup", paramStrings);

                // The assign and release buttons are disabled while the request runs.
                // ChangeGroupWorkerCompleted or ChangeGroup_OnError enables them again.
                ControlEnabled(barAssignSelectedToGroup, false);
                // Both buttons are disabled so that no second group change can be started before
                // this one completes.
                ControlEnabled(barReleaseSelectedToGroup, false);
            }
        }

        /// <summary>
        /// グループ解除
        /// </summary>
        private void ReleaseGroup(MailListDataSet dataSet, string groupCode)
        {
            // プロキシクラスを生成
            SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListGroupProxy");
            // With no proxy, nothing is sent and the buttons stay enabled.
            if (proxy != null)
            {
                // Parameters are the dataset and the group code, in that order, for
                // "ReleaseGroup".
                System.Data.DataSet dt = dataSet;
                string cd = groupCode;

                // パラメータ
                object[] paramStrings = new object[] { dt, cd };
                // 処理完了イベントの設定
                SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted methodDelegate = new SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted(ChangeGroupWorkerCompleted);
                // エラーイベントの設定
                proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(ChangeGroup_OnError);
                // 抽出実行
                ExecAnsync(proxy, methodDelegate, "ReleaseGroup", paramStrings);

                // Disabled until ChangeGroupWorkerCompleted or ChangeGroup_OnError runs, the same
                // as in AssignGroup.
                ControlEnabled(barAssignSelectedToGroup, false);
                ControlEnabled(barReleaseSelectedToGroup, false);
            }
        }

        /// <summary>
        /// グループ変更完了
        /// </summary>
        protected virtual void ChangeGroupWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
        {
            try
            {
                // The buttons are enabled again before the result is checked, so they come back
                // even when the call was cancelled or failed.
                ControlEnabled(barAssignSelectedToGroup, true);
                ControlEnabled(barReleaseSelectedToGroup, true);

                //// キャンセルされているか
                bool cancelled = (bool)methodResult["Cancelled"];
                //// エラー情報
                Exception exception = (Exception)methodResult["Exception"];

                // The completion step runs only for a result that was neither cancelled nor
                // failed.
                if (!cancelled && exception == null)
                {
                    // 戻り値を取得
                    object dataObject = methodResult["Result"];
                    object[] paramters = (object[])methodResult["Parameters"];
                    // Success leads to a group-list reload and an info message.
                    ChangeGroupCompleted(paramters, dataObject);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// グループ変更終了
        /// </summary>
        protected virtual void ChangeGroupCompleted(object[] paramters, object dataObject)
        {
            // The group list is reloaded, which also clears the current group selection.
            InitGroup();
            InfoMessageBox(string.Format(SELRIVANMessage.INFO_COMPLETED_UPDATE, SELRIVANMessage.INFO_MAILLISTGROUP));
        }

        #region ChangeGroup_OnError
        /// <summary>
        /// プロキシエラーイベント
        /// </summary>
        protected virtual void ChangeGroup_OnError(object sender, Exception ex)
        {
            // The same steps run whether or not a marshal is needed: enable both group buttons
            // again and show the error text.
            MethodInvoker action = delegate
             {
                 ControlEnabled(barAssignSelectedToGroup, true);
                 ControlEnabled(barReleaseSelectedToGroup, true);
                 ErrorMessageBox(ex.Message);
             };

            // The proxy may raise this event on another thread. Invoke runs the action on the
            // form's UI thread, where the controls can be changed.
            if (InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }
        #endregion

        /// <summary>
        /// エクスポート
        /// </summary>
        protected override void ExportMethod()
        {
            try
            {
                // The dialog offers only .xls files (DefaultExt "xls").
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The export always reads selrivanGridView1, the read-only list, even while
                    // the editable grid is shown.
                    ExportMethod(selrivanGridView1, saveFileDialog1.FileName);
                    InfoMessageBox(SELRIVANMessage.INFO_COMPLETED_EXPORT);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Renames the selected group to the name entered in RenameGroupForm through the
        /// "ChangeDisplayValue" method.
        /// </summary>
        private void buttonRenameGroup_Click(object sender, EventArgs e)
        {
            try
            {
                RenameGroupForm frm = (RenameGroupForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("RenameGroupForm");
                // Nothing is sent unless the rename dialog closes with OK.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // プロキシクラスを生成します。
                    SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("ClassProxy");
                    if (proxy != null)
                    {
                        // パラメータ
                        string studyTableName = "SELRIVAN_MAIL_MailListGroup";
                        string codeFieldName = GROUPCODE_FIELD;
                        // SelectedValue is the ClassName of the selected group. The rename button
                        // is enabled only while a group is selected.
                        string codeValue = (string)filterGroupList.SelectedValue;
                        string classDisplayValue = frm.GroupName;
                        // Parameter order: table name, code field, group code, new display name.
                        object[] paramStrings = new object[] { studyTableName, codeFieldName, codeValue, classDisplayValue};
                        // 処理完了イベントの設定
                        SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted methodDelegate = new SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase.OnWorkCompleted(RenameGroupWorkerCompleted);
                        // エラーイベントの設定
                        proxy.OnError += new SELRIVAN.Common.CalviMex.Interfaces.ErrorHandler(Proxy_OnError);
                        // 抽出実行
                        ExecAnsync(proxy, methodDelegate, "ChangeDisplayValue", paramStrings);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Deletes the selected group and its memberships on a BackgroundWorker after the user
        /// confirms.
        /// </summary>
        private void buttonDeleteGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a selected group the click does nothing.
                if (filterGroupList.SelectedIndex != -1)
                {
                    string codeValue = (string)filterGroupList.SelectedValue;
                    // The confirmation text includes the group code, and deletion goes ahead only
                    // on Yes.
                    if (QuestionMessageBox(string.Format(SELRIVANMessage.CONFIRM_DELETEGROUPWITHMEMBERS, codeValue))
                        == DialogResult.Yes) // グループを削除してもよろしいですか？
                    {
                        // 非同期のバックグランドプロセスの初期化処理を行います。
                        BackgroundWorker bw = new BackgroundWorker();
                        // DoWork runs off the UI thread. RunWorkerCompleted reloads the group list
                        // whether or not the deletion succeeded.
                        bw.DoWork += new DoWorkEventHandler(DeleteGroup_DoWork);
                        bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DeleteGroup_RunWorkerCompleted);

                        System.Collections.Hashtable paramList = new System.Collections.Hashtable();
                        // The group code is passed to DoWork through e.Argument under the same
                        // "GroupCode" key that DeleteGroup_DoWork reads.
                        paramList.Add(GROUPCODE_FIELD, filterGroupList.SelectedValue);
                        // 処理を開始します。
                        bw.RunWorkerAsync(paramList);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        private void DeleteGroup_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Unpacks the group code stored by buttonDeleteGroup_Click.
                System.Collections.Hashtable paramList = (System.Collections.Hashtable)e.Argument;
                string codeValue = (string)paramList[GROUPCODE_FIELD];


                // プロキシクラスを生成する。
                SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("ClassProxy");
                // Group rows are removed through ClassProxy and memberships through
                // MailListGroupProxy. Both proxies must exist, otherwise neither delete runs.
                SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy2 = (SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MailListGroupProxy");

                if (proxy != null && proxy2 != null)
                {
                    // 削除実行
                    // パラメータ
                    string studyTableName = "SELRIVAN_MAIL_MailListGroup";
                    string codeFieldName = GROUPCODE_FIELD;
                    string valueField = codeValue;

                    // The table name, code field and group code select the group row to delete.
                    object[] paramStrings = new object[] { studyTableName, codeFieldName, valueField };
                    System.Collections.Hashtable backgroundParams = new System.Collections.Hashtable();
                    // The synchronous Exec is used because this method already runs on the worker
                    // thread, and the two deletes run in sequence.
                    backgroundParams.Add("Sender", this);
                    // 抽出実行
                    proxy.Exec(backgroundParams, "DeleteByClassClassCodeClassClassCode2ClassName", paramStrings);

                    // ユーザーをグループから削除
                    studyTableName = codeValue;
                    // The second call receives only the group code and removes every membership in
                    // that group.
                    paramStrings = new object[] { studyTableName };
                    proxy2.Exec(backgroundParams, "DeleteByGroupCode", paramStrings);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
                // The exception is caught here, so e.Error stays null. Storing it in e.Result is
                // what tells DeleteGroup_RunWorkerCompleted not to show the success message.
                e.Result = ex;
            }
        }

        private void DeleteGroup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs even when DoWork failed, so the group list is reloaded in
            // every case and the success message is shown only when no error occurred.
            InitGroup();
            // A failure caught in DoWork arrives as an Exception in e.Result; an uncaught one
            // arrives in e.Error. Either one suppresses the message.
            if (e.Error == null && !(e.Result is Exception))
                InfoMessageBox(string.Format(SELRIVANMessage.INFO_COMPLETED_DELETE, SELRIVANMessage.INFO_MAILLISTGROUP));
        }

        /// <summary>
        /// グループ名変更完了
        /// </summary>
        protected virtual void RenameGroupWorkerCompleted(object sender, System.Collections.Hashtable methodResult)
        {
            // Follows the same pattern as GroupListWorkerCompleted: unpacking errors are shown
            // rather than raised.
            try
            {
                //// キャンセルされているか
                bool cancelled = (bool)methodResult["Cancelled"];
                //// エラー情報
                Exception exception = (Exception)methodResult["Exception"];

                // Cancelled or failed renames stop here; failures were already reported through
                // Proxy_OnError.
                if (!cancelled && exception == null)
                {
                    //// 戻り値を取得
                    object dataObject = methodResult["Result"];
                    object[] paramters = (object[])methodResult["Parameters"];
                    // On success the group list is reloaded and a completion message is shown.
                    RenameGroupCompleted(paramters, dataObject);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// グループ名変更完了
        /// </summary>
        protected virtual void RenameGroupCompleted(object[] paramters, object dataObject)
        {
            // The reload also clears the group selection.
            InitGroup();
            InfoMessageBox(string.Format(SELRIVANMessage.INFO_COMPLETED_UPDATE, SELRIVANMessage.INFO_MAILLISTGROUP));
        }

        private void filterGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled;
                // SelectedIndex is -1 when no group is selected, for example after UnSelectAll.
                if (filterGroupList.SelectedIndex == -1)
                {
                    enabled = false;
                }
                else
                {
                    enabled = true;
                }
                // The clear, rename and delete buttons share one rule: enabled exactly while a
                // group is selected.
                buttonClearGroupSelection.Enabled = enabled;
                buttonRenameGroup.Enabled = enabled;
                buttonDeleteGroup.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        #region 制御メソッド
        /// <summary>
        /// 新規ボタンの有効設定を行います。
        /// </summary>
        /// <param name="enabled">有効か否か</param>
        protected override void NewButtonEnabled(bool enabled)
        {
            try
            {
                // This hides the new buttons instead of disabling them.
                ControlListVisible(NewButtons, enabled);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 保存ボタンの有効設定を行います。
        /// </summary>
        /// <param name="enabled">有効か否か</param>
        protected override void UpdateButtonEnabled(bool enabled)
        {
            try
            {
                // This hides the save button instead of disabling it.
                ControlListVisible(UpdateButtons, enabled);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 編集ボタンの有効設定を行います。
        /// </summary>
        /// <param name="enabled">有効か否か</param>
        protected override void EditButtonEnabled(bool enabled)
        {
            try
            {
                // Visibility of the list-edit buttons follows the flag.
                ControlListVisible(EditButtons, enabled);

                // Edit detail and both group buttons appear and disappear together with the
                // list-edit buttons.
                ControlObjectVisible(barEditDetail, enabled);
                ControlObjectVisible(barAssignSelectedToGroup, enabled);
                ControlObjectVisible(barReleaseSelectedToGroup, enabled);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンの有効設定を行います。
        /// </summary>
        /// <param name="enabled">有効か否か</param>
        protected override void CancelButtonEnabled(bool enabled)
        {
            try
            {
                // This hides the cancel button instead of disabling it.
                ControlListVisible(CancelButtons, enabled);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        #endregion

        private void selrivanGridView2_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            try
            {
                // The sender is the editable grid, the only view wired to this handler.
                SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView = (SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView)sender;
                // The new row is found by the handle given in the event arguments.
                MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)gridView.GetDataRow(e.RowHandle);

                // A new row in the editable grid gets the common add-time fields before the user
                // types into it.
                SetDefaultData(row);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        #region valid
        private void gridView2_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                // Runs when a row in the editable grid is committed.
                SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView = (SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView)sender;
                MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)gridView.GetDataRow(e.RowHandle);
                MailListDataSet.SELRIVAN_MAIL_MailListDataTable table = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)row.Table;

                // 新規の場合は自動採番
                if (row != null)
                {
                    // IsValid throws on a missing or non-matching address. The catch below then
                    // rejects the row with that message as ErrorText.
                    if (IsValid(row))
                    {
                        // A DBNull MailListCode marks a row that has not been numbered yet, and a
                        // number is fetched synchronously before the row is accepted.
                        if (row[table.MailListCodeColumn.ColumnName] == DBNull.Value)
                        {
                            // 番号採番
                            SetPrimaryKey(row);
                            e.Valid = true;
                        }
                    }

                    // 名前を設定
                    string name = string.Empty;
                    // Name is rebuilt from LastName followed by FirstName through SetSpace. If
                    // only FirstName is present, SetSpace starts from an empty string.
                    if (!row.IsLastNameNull()) name = row.LastName;
                    if (!row.IsFirstNameNull()) name = SELRIVAN.Common.CalviMex.CalviMex.SetSpace(name, row.FirstName);
                    // Name is written back to the row, which is the field that the read-only list
                    // shows in its name column.
                    row.Name = name;

                    // ヨミを設定
                    name = string.Empty;
                    if (!row.IsLastNameYomiNull()) name = row.LastNameYomi;
                    if (!row.IsFirstNameYomiNull()) name = SELRIVAN.Common.CalviMex.CalviMex.SetSpace(name, row.FirstNameYomi);
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown on the row, and the row is kept invalid so the user
                // has to correct it.
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }
        #endregion

        #region データ操作
        /// <summary>
        /// 行が移動する前に発生します
        /// </summary>
        protected override void Grid_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {

        }

        #region 一覧行変更
        /// <summary>
        /// Overridden with an empty body, so no row-select processing runs for this form.
        /// </summary>
        protected override void GridAfterRowSelectMethod()
        {
        }
        #endregion

        #region 画面表示
        /// <summary>
        /// 画面入力が正しいかチェクをします
        /// </summary>
        private bool IsValid(MailListDataSet.SELRIVAN_MAIL_MailListRow row)
        {
            // The method never returns false: any failure throws instead, and only a valid row
            // returns true.
            bool retValue = false;

            // A null MailAddress throws the required-input error before any pattern is tried.
            if (row.IsMailAddressNull()) throw new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, MailMessage.ITEM_MAILADDRESS));
            // The configured setting is split with SplitConma into separate regular expressions.
            string[] regexList = CalviMex.SplitConma(SELRIVAN.Common.SELRIVANSetting.Settings.MailAddress_RegEs);
            // An address must match every pattern. For example, with two patterns, matching only
            // the first still throws.
            foreach (string regex in regexList)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(row.MailAddress, regex))
                    throw new Exception(string.Format(SELRIVANMessage.ERR_REGEXERROR, SELRIVANMessage.ITEM_MAILADDRESS));
            }
            // Reached only after every pattern has matched.
            retValue = true;

            return retValue;
        }

        #region 読み取り専用
        /// <summary>
        /// オブジェクト属性変更1
        /// </summary>
        protected override void SetReadOnly(bool readOnly)
        {
            // The base class handles the registered read-only controls, including
            // selrivanGridControl1.
            base.SetReadOnly(readOnly);

            try
            {
                // The editable grid is opened or locked for editing here, since it is not in
                // ControlReadOnlyObjects.
                selrivanGridView2.OptionsBehavior.Editable = !readOnly;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        #endregion
        #endregion

        #region データ取得
        /// <summary>
        /// 主キー設定
        /// </summary>
        private void SetPrimaryKey(MailListDataSet.SELRIVAN_MAIL_MailListRow row)
        {
            // Errors are shown in a message box and not rethrown, so callers continue even if no
            // number was assigned.
            try
            {
                // プロキシクラスを生成する。
                SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy proxy = IMainProxy;
                // プロキシクラス生成
                if (proxy != null)
                {
                    // クエリデータセットの設定
                    SELRIVANQueryDataSet queryConditionDataSet = new SELRIVANQueryDataSet();

                    // The row itself is sent to "SetNewNumber", and Exec blocks until the server
                    // answers.
                    object[] paramStrings = new object[] { row };

                    // パラメータ用ハッシュテーブル
                    System.Collections.Hashtable backgroundParams = new System.Collections.Hashtable();

                    // 抽出実行
                    object dataObject = proxy.Exec(backgroundParams, "SetNewNumber", paramStrings);

                    // Only a returned mail-list row is used; its MailListCode is copied into the
                    // local row. Any other result leaves the code DBNull.
                    MethodInvoker action = delegate
                    {
                        if (dataObject != null)
                        {
                            if (dataObject is MailListDataSet.SELRIVAN_MAIL_MailListRow)
                            {
                                MailListDataSet.SELRIVAN_MAIL_MailListRow resRow = (MailListDataSet.SELRIVAN_MAIL_MailListRow)dataObject;
                                row.MailListCode = resRow.MailListCode;
                            }
                        }
                    };

                    // The code is applied only while IsAvailableForInit reports that the form can
                    // still be updated.
                    if (IsAvailableForInit())
                    {
                        // Row changes that may reach the bound grid are marshalled to the UI
                        // thread.
                        if (InvokeRequired)
                        {
                            this.Invoke(action);
                        }
                        else
                        {
                            action();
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
        /// データの初期化
        /// </summary>
        private void SetDefaultData(MailListDataSet.SELRIVAN_MAIL_MailListRow row)
        {
            try
            {
                // The shared add-time defaults are applied through MBCDBCommon, with errors shown
                // instead of thrown.
                MBCDBCommon.SetCommonFieldDataForAdd(row);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        #region 保存
        /// <summary>
        /// DB登録用のデータセットを返します。
        /// </summary>
        /// <returns>データセット</returns>
        protected override System.Data.DataSet GetUpdatedDataSet()
        {
            // The whole list dataset is returned, so every pending change in the editable grid is
            // saved in one call.
            return ListDataSet;
        }

        /// <summary>
        /// セーブメソッド名を変更する
        /// </summary>
        /// <returns>メソッド名</returns>
        protected override string GetUpdateMethodName()
        {
            // The list save uses "UpdateListData" instead of the base class's default method name.
            return "UpdateListData";
        }

        /// <summary>
        /// データ保存
        /// </summary>
        protected override void UpdateMethod()
        {
            try
            {
                // Saving always works on the editable grid, selrivanGridView2.
                SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView = selrivanGridView2;
                // CloseEditor commits the open cell editor, and UpdateCurrentRow pushes the value
                // into the DataRow, so the checks below see what the user has just typed.
                gridView.CloseEditor();
                gridView.UpdateCurrentRow();
                // フォーカスのデータを取得
                MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)gridView.GetDataRow(gridView.FocusedRowHandle);
                // フルキーが入力していない場合は自動採番
                if (row != null)
                {
                    // The typed table is taken from the row to look up the MailListCode column.
                    MailListDataSet.SELRIVAN_MAIL_MailListDataTable table = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)row.Table;

                    // 新規の場合は自動採番
                    if (row != null)
                    {
                        // Only the focused row is checked here; other rows were checked by
                        // ValidateRow when they were left. A throw here skips base.UpdateMethod
                        // and aborts the save.
                        if (IsValid(row))
                        {
                            // A row without a code is numbered before the save, the same as in
                            // ValidateRow.
                            if (row[table.MailListCodeColumn.ColumnName] == DBNull.Value)
                            {
                                // 番号採番
                                SetPrimaryKey(row);
                            }

                            // 行更新
                            if (gridView.UpdateCurrentRow())
                            {
                            }
                        }
                    }
                }
                // Reached only when the checks above did not throw.
                base.UpdateMethod();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected override void UpdateCompleted(object[] parameters, object dataObject)
        {
            // After a successful save the form returns to EDIT mode and refreshes its data.
            try
            {
                // 表示モードをセット
                FormMode = MBCDBFormBase.FormModeEnum.EDIT;

                // When a search has run before, the same search is repeated. Otherwise the dataset
                // is cleared and the view rebuilt, which also switches back to the read-only grid
                // through CompleteLoadData.
                if (!string.IsNullOrEmpty(LastMethodName))
                {
                    FindLastQuery();
                }
                else
                {
                    // データセットのクリア
                    ListDataSet.Clear();
                    // 画面表示用データ取得
                    CompleteLoadData();
                    // Rebinds the view to the cleared dataset.
                    BindViewSetData();
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        protected override void CancelMethod()
        {
            // When the user declines the confirmation, nothing changes and the edits stay.
            try
            {
                // ConfirmCancelEdit decides whether unsaved edits may be dropped.
                if (ConfirmCancelEdit()) // キャンセルの確認
                {
                    // 入力モード解除
                    FormMode = MBCDBFormBase.FormModeEnum.EDIT;

                    //// 前回の抽出条件で再取得
                    if (!string.IsNullOrEmpty(LastMethodName))
                    {
                        // Repeating the last search replaces the edited rows with fresh server
                        // data.
                        FindLastQuery();
                    }
                    else
                    {
                        // With no earlier search, the edited rows are discarded by clearing the
                        // dataset.
                        ListDataSet.Clear();
                        // CompleteLoadData now sees EDIT mode and shows the read-only grid.
                        CompleteLoadData();
                        // Rebinds the view to the cleared dataset.
                        BindViewSetData();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        #endregion
        #endregion
        #endregion

        #region 制御ボタン
        #region フォーカスが変更した時の処理とチェク
        /// <summary>
        /// Locks or unlocks the code column for each focused row, and only in UPDATE mode; in other
        /// modes AllowEdit is left as it was.
        /// </summary>
        private void selrivanGridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // The code column rule applies only while the form is in UPDATE mode.
                if (FormMode == MBCDBFormBase.FormModeEnum.UPDATE)
                {
                    SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView gridView = (SELRIVAN.Common.BrilaNor.Windows.Grid.SELRIVANGridView)sender;
                    // With no data row under focus, for example on the new-item row before it
                    // exists, the code column stays editable.
                    bool editable = true;
                    // フルキーが入力された場合は変更不可
                    MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)gridView.GetDataRow(e.FocusedRowHandle);
                    // With no row, editable stays true from its default.
                    if (row != null)
                    {
                        MailListDataSet.SELRIVAN_MAIL_MailListDataTable table = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)row.Table;
                        // Rows in the Added or Detached state have not been saved yet, so their
                        // code may still be typed. Every other state locks the code column.
                        if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Detached)
                        {
                            editable = false;
                        }
                        else
                        {
                            editable = true;
                        }
                    }
                    // The setting applies to the whole column and changes again the next time the
                    // focus moves.
                    colMailListCode.OptionsColumn.AllowEdit = editable;
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        #endregion
        #endregion
    }
}
