/*
 * Edits one mail-list entry (code, address, name, reading, company, reject flag and remark) and
 * the groups that entry belongs to. OpenForm copies the caller's row into the form's own dataset
 * and starts an asynchronous load of the entry's group membership, which MailListGroupCompleted
 * turns into list selections. InitFormExec fills the selectable groups through InitGroup, and
 * group creation reloads them the same way. Saving the entry goes through the base form, with
 * GetUpdatedRow filling Name and AsssignPrimaryKey numbering new entries. Group membership is
 * saved separately by the barUpdateGroup action, which sends the selected groups to AssignGroups
 * and keeps the button disabled until that call reports back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraBars;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GarriVo.Mail;
using ERPCommonRule = SELRIVAN.Applications.ERP.Common.ValleVik;
using BrilaNor = SELRIVAN.Common.BrilaNor;


namespace SELRIVAN.Applications.ERP.Common.GalleZo.Mail
{
	/// <summary>
	/// メールデータフォームクラスです。
	/// </summary>
	public class MailListDataForm : MBCDBFormBase
	{
		/// <summary>
		/// Bound to the MailListCode column of the edited row; locked once the form enters edit
		/// mode.
		/// </summary>
		BrilaNor.Windows.Input.SELRIVANTextEdit dataMailListCode;
		System.Windows.Forms.GroupBox groupBox1;
		BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupCode;
		BrilaNor.Windows.Input.SELRIVANButton buttonCreateGroup;
		BrilaNor.Windows.Input.SELRIVANTextEdit dataGroupName;
		BrilaNor.Windows.Input.SELRIVANTextEdit dataGroupCode;
		BrilaNor.Windows.Input.SELRIVANLabelControl labelGroupName;
		BrilaNor.Windows.Input.SELRIVANButton buttonClearGroupSelection;
		BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel4;
		/// <summary>
		/// Bound to the CompanyName column of the edited row, like the other filter fields bound to
		/// the name and reading columns below.
		/// </summary>
		BrilaNor.Windows.Input.SELRIVANTextEdit filterCompanyName;
		BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel3;
		BrilaNor.Windows.Input.SELRIVANLabelControl labelMailListCode;
		BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel5;
		BrilaNor.Windows.Input.SELRIVANTextEdit filterFirstName;
		BrilaNor.Windows.Input.SELRIVANTextEdit filterLastName;
		BrilaNor.Windows.Input.SELRIVANTextEdit filterFirstNameYomi;
		BrilaNor.Windows.Input.SELRIVANTextEdit filterLastNameYomi;
		BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel2;
		BrilaNor.Windows.Input.SELRIVANLabelControl labelMailAddress;
		BrilaNor.Windows.Input.SELRIVANTextEdit dataMailAddress;
		/// <summary>
		/// Bound to Remark; its MaxLength is set far larger than the other edits.
		/// </summary>
		BrilaNor.Windows.Input.SELRIVANMemoEdit dataRemark;
		private Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barAdd;
		private DevExpress.XtraBars.BarButtonItem barUpdate;
		private DevExpress.XtraBars.BarButtonItem barDelete;
		private DevExpress.XtraBars.BarButtonItem barCancel;
		private DevExpress.XtraBars.BarButtonItem barEdit;
		private DevExpress.XtraBars.BarButtonItem barClose;
		private Bar barStatusControl;
		private DevExpress.XtraBars.BarStaticItem barStatus;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		/// <summary>
		/// Starts the AssignGroups call. It is disabled while that call runs and whenever the form
		/// is not in View mode.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem barUpdateGroup;
		/// <summary>
		/// Multi-select list bound to classDataSet1, showing ClassDisplayValue with ClassName as
		/// the value. Its SelectedList string is written from loaded group codes and read back when
		/// saving groups.
		/// </summary>
		protected BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl dataGroupList;
		private SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl selrivanLabel1;
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The base form's SelectedBindingSource; its Current row is the entry being edited.
		/// </summary>
		protected System.Windows.Forms.BindingSource bindingSourceSelected1;
		/// <summary>
		/// The form's own copy of the entry, filled by OpenForm with ImportRow.
		/// </summary>
		protected MailListDataSet mailListDataSet1;
		protected System.Windows.Forms.BindingSource groupListBindingSource;
		/// <summary>
		/// Holds the selectable groups; InitGroup clears and refills it, and
		/// barUpdateGroup_ItemClick looks selected names up in it.
		/// </summary>
		protected ERPCommonRule.APB.ClassDataSet classDataSet1;
		protected System.Windows.Forms.ImageList imageList1;
		protected BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager1;
		/// <summary>
		/// Bound to the IsRejected column; a null value is shown as inactive, not greyed.
		/// </summary>
		protected BrilaNor.Windows.Input.SELRIVANCheckEdit dataIsRejected;
		#region "'メールデータフォームクラス' コンストラクションプロセス(初期化処理)"

		/// <summary>
		/// The button and data registrations below must follow InitializeComponent, because the
		/// fields are null until it has run.
		/// </summary>
		public MailListDataForm()
			: base()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			//追加ボタンを初期化してください。
			this.AddButtons.Add(barAdd);
			//更新ボタンを初期化してください。
			this.UpdateButtons.Add(barUpdate);
			//削除ボタンを初期化してください。
			this.DeleteButtons.Add(barDelete);
			//編集ボタンを初期化してください。
			this.EditButtons.Add(barEdit);
			//キャンセルボタンを初期化してください。
			this.CancelButtons.Add(barCancel);
			//終了ボタンを初期化してください。
			this.CloseButtons.Add(barClose);
			//設定対象のDataSetを初期化してください。
			this.SelectedDataSet = mailListDataSet1;
			//テーブルのBindingSourceを初期化してください。
			this.SelectedBindingSource = bindingSourceSelected1;
			//想定外のコントロールをリードオンリー制御する
			this.ControlAllReadOnlyObjects = true;
			this.AssignPrimaryKeyBySystem = true;
		}

		#endregion

		#region "'メールデータフォームクラス' ビジネスプロセスAPI"

		/// <summary>
		/// メールデータフォームのプロキシを取得します。(Retrieves a proxy of the user interface for receiving data.)
		/// </summary>
		public override IBusinessProxy IMainProxy
		{
			get
			{
				// A new proxy is created on every read, each with its own error and
				// override-confirm handlers attached.
				IBusinessProxy proxyDataIN =
					CalviMex.CreateInstance("MailListProxy") as IBusinessProxy;
				proxyDataIN.OnError += new ErrorHandler(this.Proxy_OnError);
				proxyDataIN.OnConfirmOverride += new ConfirmOverrideHandler(
					this.Proxy_OnConfirmOverride);
				return proxyDataIN;
			}
		}
		/// <summary>
		/// フォームを表示前に初期化します。
		/// </summary>
		/// <param name="formMode">フォームのモードを指定します。</param>
		/// <param name="codes">初期表示時に使用するパラメータを指定します。</param>
		protected override void InitFormExec(
			ValnoVelBase.FormModeEnum formMode,
			System.Collections.Hashtable codes)
		{
			// The base initialisation runs first, then the group list is filled before the form is
			// shown.
			base.InitFormExec(formMode, codes);
			//グループの初期化
			InitGroup();
		}

		/// <summary>
		/// グループの初期化
		/// </summary>
		private void InitGroup()
		{
			// On any failure the error is shown and classDataSet1 keeps its previous rows, because
			// it is cleared only inside the delegate.
			try
			{
				// If the proxy cannot be created, nothing is loaded and no error is shown.
				IBusinessProxy classProxy =
					CalviMex.CreateInstance("ClassProxy") as IBusinessProxy;
				if (classProxy != null)
				{
					// The same table and column names are passed by buttonCreateGroup_Click when
					// it creates a group, so this list shows the groups that button adds.
					string[] param =
						new string[]{
									"SELRIVAN_MAIL_MailListGroup",
									"GroupCode"};

					Hashtable ht = new Hashtable();
					// The "Sender" entry carries this form to the proxy, as in group creation.
					ht.Add("Sender", this);
					classProxy.OnError += new ErrorHandler(this.Proxy_OnError);
					// A synchronous call; its result is captured by the delegate below.
					object dataObject =
						classProxy.Exec(
						ht,
						"GetDataByActiveClassClassCodeClassClassCode2",
						param);


					MethodInvoker del = delegate
					{
						//バインドさせる
						if (dataObject != null)
						{
							// A null result or one that is not a DataTable leaves the current list
							// unchanged.
							if (dataObject is DataTable)
							{
								// The table is cleared before import so a reload after creating a
								// group does not duplicate rows.
								this.classDataSet1.Clear();
								DataTable dt = dataObject as DataTable;
								foreach (DataRow dr in dt.Rows)
								{
									this.classDataSet1.SELRIVAN_APB_Class.ImportRow(dr);
								}
							}
						}
					};
					//フォームロード状態の時しか再実行できない
					if (IsAvailableForInit())
					{
						// The proxy result may arrive off the UI thread, and classDataSet1 is
						// bound to the list box, so the rows are imported through Invoke.
						if (this.InvokeRequired)
						{
							this.Invoke(del);
						}
						else
						{
							del();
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
		/// フォームを開きます。
		/// </summary>
		/// <param name="formMode">フォームのモードを指定します。</param>
		/// <param name="codes">初期表示時に使用するパラメータを指定します。</param>
		public override bool OpenForm(ValnoVelBase.FormModeEnum formMode, System.Collections.Hashtable codes)
		{
			// Stays false if opening throws; the exception is shown instead of propagated.
			bool r = false;
			try
			{
				// The base form opens first; the row import and group load then build on its
				// state.
				r = base.OpenForm(formMode, codes);
				// The caller passes the list row in a "MailListDataSet" entry; rows are copied
				// with ImportRow so later edits here do not touch the caller's table.
				if (codes.Contains("MailListDataSet"))
				{
					MailListDataSet dataSet = codes["MailListDataSet"] as MailListDataSet;
					// Cleared first so rows from an earlier open do not accumulate in the copy.
					this.mailListDataSet1.Clear();
					foreach (DataRow dr in dataSet.SELRIVAN_MAIL_MailList.Rows)
					{
						this.mailListDataSet1.SELRIVAN_MAIL_MailList.ImportRow(dr);
					}
					// Current is read after the import, so it refers to a row of this form's copy,
					// not the caller's.
					DataRowView drv = this.SelectedBindingSource.Current as DataRowView;
					if (drv != null)
					{
						MailListDataSet.SELRIVAN_MAIL_MailListRow row =
							drv.Row as MailListDataSet.SELRIVAN_MAIL_MailListRow;


						string mailListCode = row.MailListCode;
						IBusinessProxy proxy =
							CalviMex.CreateInstance("MailListGroupProxy")
							as IBusinessProxy;
						if (proxy != null)
						{
							object[] param = { mailListCode };
							// Runs on completion and passes the result on only when the call was
							// neither cancelled nor failed.
							SELRIVANBusinessProxyBase.OnWorkCompleted dlg =
								new SELRIVANBusinessProxyBase.OnWorkCompleted(
								this.MailListGroupWorkerCompleted);
							proxy.OnError += new ErrorHandler(this.Proxy_OnError);
							// Group membership is loaded asynchronously;
							// MailListGroupWorkerCompleted applies it to dataGroupList when it
							// arrives.
							this.ExecAnsync(proxy, dlg, "GetDataByActiveMailListCode", param);
						}

					}
				}
				//新規行初期化
				if (formMode == ValnoVelBase.FormModeEnum.Create)
				{
					this.NewMethod();

					// Reads the row at position 0, which NewMethod is expected to have provided.
					// Emptying MailListCode makes AsssignPrimaryKey see an empty code in Create
					// mode and request a new number.
					DataRowView dataRowViews = this.SelectedBindingSource[0] as DataRowView;
					MailListDataSet.SELRIVAN_MAIL_MailListRow views =
						dataRowViews.Row as MailListDataSet.SELRIVAN_MAIL_MailListRow;
					views.MailListCode = string.Empty;
				}
				// Runs for every mode, so barUpdateGroup is enabled or disabled to match the mode
				// just opened.
				this.CompleteLoadData();
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
			//
			return r;
		}

		/// <summary>
		/// 更新対象行を返します。
		/// </summary>
		/// <returns>更新対象行を返します。</returns>
		protected override DataRow GetUpdatedRow()
		{
			// The base row is taken first; Name is filled on it before it is returned.
			DataRow row = base.GetUpdatedRow();
			try
			{
				//名前セット
				MailListDataSet.SELRIVAN_MAIL_MailListRow row1 =
					row as MailListDataSet.SELRIVAN_MAIL_MailListRow;
				// Starts from an empty string, so when both parts are null, Name is written as an
				// empty string, not DBNull.
				string name = string.Empty;
				if (!row1.IsLastNameNull())
					name = row1.LastName;
				// With no last name, SetSpace receives an empty string as its first argument.
				if (!row1.IsFirstNameNull())
					name = CalviMex.SetSpace(name, row1.FirstName);
				row1.Name = name;
				// The reading is assembled the same way as the name, but the result is not written
				// to any column.
				name = string.Empty;
				if (!row1.IsLastNameYomiNull())
					name = row1.LastNameYomi;
				if (!row1.IsFirstNameYomiNull())
					name = CalviMex.SetSpace(name, row1.FirstNameYomi);
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
			// The row is returned even if building the name failed; that failure has already been
			// shown.
			return row;
		}

		/// <summary>
		/// 登録処理が完了しました。
		/// </summary>
		/// <param name="parameters">ビジネスサーバへ受け渡したパラメータ</param>
		/// <param name="dataObject">戻り値</param>
		protected override void AddCompleted(object[] parameters, object dataObject)
		{
			try
			{
				// The base completion runs before the group selection is reset.
				base.AddCompleted(parameters, dataObject);
				//グループの初期化
				dataGroupList.UnSelectAll();
				// The first parameter is the row sent to the business server; it is reselected
				// only when it is a DataRow.
				DataRow newRow = parameters[0] as DataRow;
				if (newRow != null)
				{
					SelectData(newRow, true);
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}
		/// <summary>
		/// 更新処理が完了しました。
		/// </summary>
		/// <param name="parameters">ビジネスサーバへ受け渡したパラメータ</param>
		/// <param name="dataObject">戻り値</param>
		protected override void UpdateCompleted(object[] parameters, object dataObject)
		{
			try
			{
				base.UpdateCompleted(parameters, dataObject);
				// After saving, the current row is reselected through SelectData so the form shows
				// the stored values.
				DataRowView selecteditem = this.SelectedBindingSource.Current as DataRowView;
				if (selecteditem != null)
				{
					SelectData(selecteditem.Row, true);
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}
		/// <summary>
		/// 削除処理が完了しました。
		/// </summary>
		/// <param name="parameters">ビジネスサーバへ受け渡したパラメータ</param>
		/// <param name="dataObject">戻り値</param>
		protected override void DeleteCompleted(object[] parameters, object dataObject)
		{
			// Does not call the base completion. The flags tell the caller that data changed.
			try
			{
				//親フォームを更新する
				IsUpdated = true;
				FormMode = ValnoVelBase.FormModeEnum.View;
				// Setting DialogResult closes the form when it was shown modally.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// グループを取得します。終了
		/// </summary>
		protected virtual void MailListGroupWorkerCompleted
			(object sender, Hashtable methodResult)
		{
			try
			{
				// A missing or non-bool "Cancelled" entry throws here and is reported by the catch
				// below.
				bool cancelled =
					(bool)methodResult["Cancelled"];
				Exception exception =
					methodResult["Exception"] as Exception;
				if (!cancelled && exception == null)
				{
					object result =
						methodResult["Result"];
					object[] parameters =
						(object[])methodResult["Parameters"];
					// Reached only for a call that was neither cancelled nor failed.
					MailListGroupCompleted(
						parameters, result);
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// 一覧の取得が完了しました。
		/// </summary>
		/// <param name="parameters">ビジネスサーバへ受け渡したパラメータ</param>
		/// <param name="dataObject">戻り値</param>
		protected virtual void MailListGroupCompleted(object[] paramters, object dataObject)
		{
			// The previous selection is cleared first so groups from an earlier load do not stay
			// selected; a null or non-table result leaves nothing selected.
			this.dataGroupList.UnSelectAll();
			if (dataObject != null)
			{
				if (dataObject is DataTable)
				{
					DataTable dt = dataObject as DataTable;
					string list = string.Empty;
					// Each row is expected to be a MailListGroupRow; its GroupCode is appended to
					// the list.
					foreach (DataRow dr in dt.Rows)
					{
						MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow row1 =
							dr as MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupRow;
						string code = row1.GroupCode;
						// The group codes are joined with commas into the form SelectedList
						// expects, e.g. codes A and B give "A,B".
						list = CalviMex.SetConma(list, code);
					}
					// Assigning the joined codes selects the matching items in the list.
					dataGroupList.SelectedList = list;
					// Brings the clear button in line with the selection just applied.
					this.ChangeClearSelectGroupEnabled();
				}
			}
		}

		/// <summary>
		/// フォームの再読み込みを完了します。
		/// </summary>
		public override void CompleteLoadData()
		{
			try
			{
				// 基底クラスを実行します。
				base.CompleteLoadData();
				// Group assignment is saved separately from the entry, so it is allowed only in
				// View mode; in Create, Edit and Delete the entry itself may not exist yet or may
				// have unsaved changes.
				switch (FormMode)
				{
					case FormModeEnum.Create:
					case FormModeEnum.Edit:
					case FormModeEnum.Delete:
						ControlEnabled(barUpdateGroup, false);
						break;
					case FormModeEnum.View:
						ControlEnabled(barUpdateGroup, true);
						break;
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}
		/// <summary>
		/// グループの選択解除ボタンのクリックイベント
		/// </summary>
		/// <param name="sender">サブジェクト 呼び出し元オブジェクト</param>
		/// <param name="e">オブザーバ 引数</param>
		private void buttonClearGroupSelection_Click(object sender, EventArgs e)
		{
			try
			{
				// Only the on-screen selection is cleared; stored membership changes only when
				// barUpdateGroup sends the new set.
				this.dataGroupList.UnSelectAll();
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}
		/// <summary>
		/// グループ更新ボタンのクリックイベント
		/// </summary>
		/// <param name="sender">サブジェクト 呼び出し元オブジェクト</param>
		/// <param name="e">オブザーバ 引数</param>
		private void barUpdateGroup_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// A separate dataset is created so the rows sent to AssignGroups do not alter
				// classDataSet1, which feeds the list.
				ERPCommonRule.APB.ClassDataSet ds =
					CalviMex.CreateInstance("ClassDataSet") as ERPCommonRule.APB.ClassDataSet;
				if (ds != null)
				{
					string gList = this.dataGroupList.SelectedList;
					// SelectedList holds the selected ValueMember values (ClassName) joined by the
					// list's delimiter, so each element here is a ClassName to look up in the
					// class table. An empty selection yields a single empty string, which matches
					// no row, so an empty set is sent and the entry is left with no groups.
					string[] gual = gList.Split(this.dataGroupList.ListDelimiterChar);
					ERPCommonRule.APB.ClassDataSet.SELRIVAN_APB_ClassDataTable table =
						this.classDataSet1.SELRIVAN_APB_Class;
					// A single DataView is reused; only its RowFilter changes for each selected
					// name.
					DataView dv = new DataView(table);
					// For example, a SelectedList of "A,B" gives two passes, filtering
					// ClassName='A' and then ClassName='B'.
					foreach (string name in gual)
					{
						// The filter quotes the name by doubling single quotes, so a group name
						// containing an apostrophe still forms a valid RowFilter expression
						// instead of throwing. Only the first matching row is copied per selected
						// name; names with no row in classDataSet1 are skipped silently.
						dv.RowFilter = table.ClassNameColumn.ColumnName + "='" + name.Replace("'", "''") + "'";
						if (dv.Count > 0)
						{
							DataRowView view = dv[0];
							// ImportRow copies the matched row into ds; the row in classDataSet1
							// stays where it is.
							ds.SELRIVAN_APB_Class.ImportRow(view.Row);
						}
					}
					// With no current row, no call is made and the button stays enabled.
					if ((this.SelectedBindingSource.Current as DataRowView) != null)
					{
						MailListDataSet.SELRIVAN_MAIL_MailListRow row =
							(this.SelectedBindingSource.Current as DataRowView).Row as
							MailListDataSet.SELRIVAN_MAIL_MailListRow;
						string mailListCode = row.MailListCode;

						//プロキシ生成
						IBusinessProxy proxy = CalviMex.CreateInstance(
							"MailListGroupProxy") as IBusinessProxy;

						if (proxy != null)
						{
							// Sent as the third parameter, after the entry code and the chosen
							// groups.
							bool isClear = true;
							string ml = mailListCode;
							DataSet dso = ds;
							// The third parameter is true, which AssignGroups receives together
							// with the code and the chosen groups; the dataset passed may be empty
							// when nothing is selected.
							object[] param = { ml, dso, isClear };
							//呼出し後メソッド(デリゲート)を定義
							SELRIVANBusinessProxyBase.OnWorkCompleted dlg =
								new SELRIVANBusinessProxyBase.OnWorkCompleted(
								this.UpdateGroupWorkerCompleted);
							//更新のビジネスロジック実行中は、更新ボタンを押させない。
							ControlEnabled(barUpdateGroup, false);
							// This handler differs from Proxy_OnError because it must also
							// re-enable barUpdateGroup after a failed AssignGroups call.
							proxy.OnError += new ErrorHandler(this.groupProxy_OnError);
							// The button disabled above is re-enabled by
							// UpdateGroupWorkerCompleted on completion or by groupProxy_OnError on
							// failure.
							ExecAnsync(proxy, dlg, "AssignGroups", param);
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
		/// プロキシエラー時の処理を行います。
		/// </summary>
		/// <param name="sender">typeof(SELRIVANBusinessProxyBase)</param>
		/// <param name="ex">エラー時の例外</param>
		protected void groupProxy_OnError(object sender, Exception ex)
		{
			MethodInvoker del = delegate
			{
				// Re-enabling runs inside the delegate so it happens on the UI thread; the proxy
				// may raise OnError from a worker thread.
				ControlEnabled(barUpdateGroup, true);
				ErrorMessageBox(ex);
			};
			// Invoke marshals the delegate to the UI thread when OnError is raised from another
			// thread.
			if (this.InvokeRequired)
			{
				this.Invoke(del);
			}
			else
			{
				del();
			}
		}
		/// <summary>
		/// グループ更新完了イベント
		/// </summary>
		protected virtual void UpdateGroupWorkerCompleted
			(object sender, Hashtable methodResult)
		{
			try
			{
				// Re-enabled before the result is inspected, so a cancelled or failed call also
				// frees the button.
				ControlEnabled(barUpdateGroup, true);
				bool cancelled =
					(bool)methodResult["Cancelled"];
				Exception exception =
					methodResult["Exception"] as Exception;
				if (!cancelled && exception == null)
				{
					object result =
						methodResult["Result"];
					object[] parameters =
						(object[])methodResult["Parameters"];
					// Only a successful call reaches the confirmation message.
					UpdateGroupCompleted(
						parameters, result);
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// 一覧の取得が完了しました。
		/// </summary>
		/// <param name="parameters">ビジネスサーバへ受け渡したパラメータ</param>
		/// <param name="dataObject">戻り値</param>
		protected virtual void UpdateGroupCompleted(object[] paramters, object dataObject)
		{
			// The result value is ignored; the message is built from two message resources.
			InfoMessageBox(
				string.Format(SELRIVANMessage.INFO_COMPLETED_UPDATE, SELRIVANMessage.INFO_MAILLISTGROUP));
		}

		/// <summary>
		/// 入力値のValidationを行います。
		/// </summary>
		/// <param name="isMoveFocus">框外にフォーカスを移すかどうか</param>
		protected override bool IsValid(bool isMoveFocus)
		{
			// The required check on the address runs before the pattern checks.
			bool isValid = false;
			//必須チェック
			if (string.IsNullOrEmpty(this.dataMailAddress.Text))
				ThrowException(this.dataMailAddress, isMoveFocus,
					new Exception(string.Format
					(SELRIVANMessage.ERR_REQUIREDTOINPUT,
					this.labelMailAddress.Text)));
			//フォーマットチェック
			string regEx = null;
			// The setting holds comma-separated patterns, and the address is tested against each
			// in turn. With two patterns, an address must match both to pass.
			foreach (string conmaRegEx in CalviMex.SplitConma(Settings.MailAddress_RegEs))
			{
				regEx = conmaRegEx;
				if (!Regex.IsMatch(this.dataMailAddress.Text, regEx))
					ThrowException(this.dataMailAddress, isMoveFocus,
						new Exception(string.Format(SELRIVANMessage.ERR_REGEXERROR, SELRIVANMessage.ITEM_MAILADDRESS)));
			}
			isValid = true;
			return isValid;
		}

		/// <summary>
		/// グループを作成ボタンのクリック時処理です。
		/// </summary>
		/// <param name="sender">サブジェクト 呼び出し元オブジェクト</param>
		/// <param name="e">オブザーバ 引数</param>
		private void buttonCreateGroup_Click(object sender, EventArgs e)
		{
			try
			{
				// Both the group code and the group name are required before the group is created;
				// ThrowException moves focus to the empty field.
				if (string.IsNullOrEmpty(this.dataGroupCode.Text))
					ThrowException(this.dataGroupCode, true,
						new Exception(string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT,
						SELRIVANMessage.ITEM_GROUPCODE)));
				if (string.IsNullOrEmpty(this.dataGroupName.Text))
					ThrowException(this.dataGroupName, true,
						new Exception(
						string.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, SELRIVANMessage.ITEM_GROUPNAME)));

				// Both fields have been checked above before the proxy is created.
				IBusinessProxy classProxy =
					CalviMex.CreateInstance("ClassProxy") as IBusinessProxy;
				if (classProxy != null)
				{
					// The table and column match InitGroup's query, followed by the new group's
					// code and display name.
					object[] param =
						new object[]{
									"SELRIVAN_MAIL_MailListGroup",
									"GroupCode",
									this.dataGroupCode.Text,
									this.dataGroupName.Text};
					classProxy.OnError += new ErrorHandler(this.Proxy_OnError);
					SELRIVANBusinessProxyBase.OnWorkCompleted dlg =
					new SELRIVANBusinessProxyBase.OnWorkCompleted(
					this.CreateGroupWorkerCompleted);
					Hashtable ht = new Hashtable();
					ht.Add("Sender", this);
					// Runs asynchronously; CreateGroupWorkerCompleted reloads the list only when
					// the call succeeds.
					classProxy.ExecAsync(
						ht,
						dlg,
						"AddClassNameDisplayValue", param);
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}

		}

		/// <summary>
		/// グループ作成が完了しました。
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="methodResult">実行結果</param>
		protected virtual void CreateGroupWorkerCompleted(object sender, Hashtable methodResult)
		{
			try
			{
				// The same unpacking as in the other worker handlers; a malformed result is
				// reported by the catch.
				bool cancelled =
					(bool)methodResult["Cancelled"];
				Exception exception =
					methodResult["Exception"] as Exception;
				if (!cancelled && exception == null)
				{
					object result =
						methodResult["Result"];
					object[] parameters =
						(object[])methodResult["Parameters"];
					CreateGroupCompleted(
						parameters, result);
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// グループ作成が完了しました。
		/// </summary>
		/// <param name="parameters">ビジネスサーバへ受け渡したパラメータ</param>
		/// <param name="dataObject">戻り値</param>
		protected virtual void CreateGroupCompleted(object[] paramters, object dataObject)
		{
			// Reloads the group list so the newly created group becomes selectable.
			InitGroup();
		}
		/// <summary>
		/// Load data when the form was setting to display mode.
		/// 画面を表示するためのデータを取得します。
		/// </summary>
		protected override void CompleteLoadDataForViewMode()
		{
			base.CompleteLoadDataForViewMode();
			// On entering View mode the clear button is set from the current selection.
			ChangeClearSelectGroupEnabled();
		}
		/// <summary>
		/// 編集モードでの再読み込みを完了します。
		/// </summary>
		protected override void CompleteLoadDataForEditMode()
		{
			try
			{
				base.CompleteLoadDataForEditMode();
				// The code is the primary key, so it is locked once the entry exists.
				this.SetReadOnlyToObject(this.dataMailListCode, true);
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}
		/// <summary>
		/// コントロールの「読取専用」属性を変更します。
		/// </summary>
		protected override void SetReadOnly(bool readOnly)
		{
			try
			{
				base.SetReadOnly(readOnly);
				// These calls pass the inverse of readOnly. The group-creation controls and the
				// list are therefore editable while the entry fields are locked, and locked while
				// they are editable.
				this.SetReadOnlyToObject(this.dataGroupCode, !readOnly);
				this.SetReadOnlyToObject(this.dataGroupName, !readOnly);
				this.SetReadOnlyToObject(this.buttonCreateGroup, !readOnly);
				this.SetReadOnlyToObject(this.dataGroupList, !readOnly);

			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// 主キー値を登録用DataRowに代入します。
		/// </summary>
		protected override void AsssignPrimaryKey(DataRow row)
		{
			try
			{
				// The column name is read from the typed table so the lookup below uses the real
				// MailListCode column.
				MailListDataSet.SELRIVAN_MAIL_MailListDataTable dt =
					row.Table as MailListDataSet.SELRIVAN_MAIL_MailListDataTable;
				// The key is assigned only for a new entry with an empty code; in every other case
				// the existing MailListCode is kept, because edits must never change the primary
				// key.
				if (
					FormMode == ValnoVelBase.FormModeEnum.Create &&
					string.IsNullOrEmpty((string)row[dt.MailListCodeColumn.ColumnName]))
				{
					// Reading IMainProxy creates a new proxy with this form's error handlers. The
					// call runs synchronously with the row as its only parameter.
					IMainProxy.Exec(new Hashtable(), "SetNewNumber", new object[] { row });
				}
				else
				{
					//更新時は主キーの値は更新しません。
				}
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}
		}
		/// <summary>
		/// グループを変更したときに発生するイベント
		/// </summary>
		private void dataGroupList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the clear button in step with selections the user makes.
			ChangeClearSelectGroupEnabled();
		}

		/// <summary>
		/// グループの選択解除可能状態を変更します。
		/// </summary>
		private void ChangeClearSelectGroupEnabled()
		{
			try
			{
				bool isActive = false;
				// SelectedIndex is -1 exactly when nothing is selected, so the clear button is
				// enabled only while at least one group is selected.
				if (this.dataGroupList.SelectedIndex != -1)
				{
					isActive = true;
				}
				else
				{
					isActive = false;
				}
				// With the list empty or nothing selected, the button is disabled.
				this.buttonClearGroupSelection.Enabled = isActive;
			}
			catch (Exception ex)
			{
				ErrorMessageBox(ex);
			}

		}

		#endregion
		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the binding sources and image list created with it in
			// InitializeComponent.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base form is disposed whether or not components existed.
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailListDataForm));
            this.dataMailListCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.bindingSourceSelected1 = new System.Windows.Forms.BindingSource(this.components);
            this.mailListDataSet1 = new SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSet();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelGroupCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.buttonCreateGroup = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.dataGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.dataGroupCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.labelGroupName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.buttonClearGroupSelection = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANButton();
            this.groupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.classDataSet1 = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassDataSet();
            this.selrivanLabel4 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterCompanyName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabel3 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.labelMailListCode = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.selrivanLabel5 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.filterFirstName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.filterLastName = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.filterFirstNameYomi = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.filterLastNameYomi = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.selrivanLabel2 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.labelMailAddress = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataMailAddress = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTextEdit();
            this.dataRemark = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANMemoEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.selrivanBarManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barUpdateGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barClose = new DevExpress.XtraBars.BarButtonItem();
            this.barStatusControl = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.dataGroupList = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANSelectedListBoxControl();
            this.selrivanLabel1 = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANLabelControl();
            this.dataIsRejected = new SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dataMailListCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSet1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.classDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstNameYomi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastNameYomi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataMailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataIsRejected.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dataMailListCode
            // 
            this.dataMailListCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "MailListCode", true));
            this.dataMailListCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataMailListCode.Location = new System.Drawing.Point(99, 33);
            this.dataMailListCode.Name = "dataMailListCode";
            this.dataMailListCode.Properties.MaxLength = 50;
            this.dataMailListCode.Size = new System.Drawing.Size(200, 21);
            this.dataMailListCode.TabIndex = 1;
            // 
            // bindingSourceSelected1
            // 
            this.bindingSourceSelected1.DataMember = "SELRIVAN_MAIL_MailList";
            this.bindingSourceSelected1.DataSource = this.mailListDataSet1;
            // 
            // mailListDataSet1
            // 
            this.mailListDataSet1.DataSetName = "MailListDataSet";
            this.mailListDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelGroupCode);
            this.groupBox1.Controls.Add(this.buttonCreateGroup);
            this.groupBox1.Controls.Add(this.dataGroupName);
            this.groupBox1.Controls.Add(this.dataGroupCode);
            this.groupBox1.Controls.Add(this.labelGroupName);
            this.groupBox1.Location = new System.Drawing.Point(304, 196);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 90);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "新規グループ";
            // 
            // labelGroupCode
            // 
            this.labelGroupCode.Location = new System.Drawing.Point(6, 15);
            this.labelGroupCode.Name = "labelGroupCode";
            this.labelGroupCode.Size = new System.Drawing.Size(65, 14);
            this.labelGroupCode.TabIndex = 0;
            this.labelGroupCode.Text = "グループコード";
            // 
            // buttonCreateGroup
            // 
            this.buttonCreateGroup.Location = new System.Drawing.Point(101, 62);
            this.buttonCreateGroup.Name = "buttonCreateGroup";
            this.buttonCreateGroup.Size = new System.Drawing.Size(75, 23);
            this.buttonCreateGroup.TabIndex = 4;
            this.buttonCreateGroup.Text = "作成(&G)";
            this.buttonCreateGroup.Click += new System.EventHandler(this.buttonCreateGroup_Click);
            // 
            // dataGroupName
            // 
            this.dataGroupName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataGroupName.Location = new System.Drawing.Point(101, 37);
            this.dataGroupName.Name = "dataGroupName";
            this.dataGroupName.Size = new System.Drawing.Size(200, 21);
            this.dataGroupName.TabIndex = 3;
            // 
            // dataGroupCode
            // 
            this.dataGroupCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataGroupCode.Location = new System.Drawing.Point(101, 12);
            this.dataGroupCode.Name = "dataGroupCode";
            this.dataGroupCode.Size = new System.Drawing.Size(131, 21);
            this.dataGroupCode.TabIndex = 1;
            // 
            // labelGroupName
            // 
            this.labelGroupName.Location = new System.Drawing.Point(6, 40);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(50, 14);
            this.labelGroupName.TabIndex = 2;
            this.labelGroupName.Text = "グループ名";
            // 
            // buttonClearGroupSelection
            // 
            this.buttonClearGroupSelection.Location = new System.Drawing.Point(513, 155);
            this.buttonClearGroupSelection.Name = "buttonClearGroupSelection";
            this.buttonClearGroupSelection.Size = new System.Drawing.Size(112, 23);
            this.buttonClearGroupSelection.TabIndex = 16;
            this.buttonClearGroupSelection.Text = "選択状態をクリア(&C)";
            this.buttonClearGroupSelection.Click += new System.EventHandler(this.buttonClearGroupSelection_Click);
            // 
            // groupListBindingSource
            // 
            this.groupListBindingSource.DataMember = "SELRIVAN_APB_Class";
            this.groupListBindingSource.DataSource = this.classDataSet1;
            // 
            // classDataSet1
            // 
            this.classDataSet1.DataSetName = "ClassDataSet";
            this.classDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // selrivanLabel4
            // 
            this.selrivanLabel4.Location = new System.Drawing.Point(12, 135);
            this.selrivanLabel4.Name = "selrivanLabel4";
            this.selrivanLabel4.Size = new System.Drawing.Size(36, 14);
            this.selrivanLabel4.TabIndex = 10;
            this.selrivanLabel4.Text = "会社名";
            // 
            // filterCompanyName
            // 
            this.filterCompanyName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "CompanyName", true));
            this.filterCompanyName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterCompanyName.Location = new System.Drawing.Point(99, 132);
            this.filterCompanyName.Name = "filterCompanyName";
            this.filterCompanyName.Properties.MaxLength = 50;
            this.filterCompanyName.Size = new System.Drawing.Size(200, 21);
            this.filterCompanyName.TabIndex = 11;
            // 
            // selrivanLabel3
            // 
            this.selrivanLabel3.Location = new System.Drawing.Point(12, 110);
            this.selrivanLabel3.Name = "selrivanLabel3";
            this.selrivanLabel3.Size = new System.Drawing.Size(24, 14);
            this.selrivanLabel3.TabIndex = 7;
            this.selrivanLabel3.Text = "名前";
            // 
            // labelMailListCode
            // 
            this.labelMailListCode.Location = new System.Drawing.Point(12, 36);
            this.labelMailListCode.Name = "labelMailListCode";
            this.labelMailListCode.Size = new System.Drawing.Size(27, 14);
            this.labelMailListCode.TabIndex = 0;
            this.labelMailListCode.Text = "コード";
            // 
            // selrivanLabel5
            // 
            this.selrivanLabel5.Location = new System.Drawing.Point(11, 187);
            this.selrivanLabel5.Name = "selrivanLabel5";
            this.selrivanLabel5.Size = new System.Drawing.Size(24, 14);
            this.selrivanLabel5.TabIndex = 13;
            this.selrivanLabel5.Text = "備考";
            // 
            // filterFirstName
            // 
            this.filterFirstName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "FirstName", true));
            this.filterFirstName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterFirstName.Location = new System.Drawing.Point(201, 107);
            this.filterFirstName.Name = "filterFirstName";
            this.filterFirstName.Properties.MaxLength = 50;
            this.filterFirstName.Size = new System.Drawing.Size(97, 21);
            this.filterFirstName.TabIndex = 9;
            // 
            // filterLastName
            // 
            this.filterLastName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "LastName", true));
            this.filterLastName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterLastName.Location = new System.Drawing.Point(99, 107);
            this.filterLastName.Name = "filterLastName";
            this.filterLastName.Properties.MaxLength = 50;
            this.filterLastName.Size = new System.Drawing.Size(97, 21);
            this.filterLastName.TabIndex = 8;
            // 
            // filterFirstNameYomi
            // 
            this.filterFirstNameYomi.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "FirstNameYomi", true));
            this.filterFirstNameYomi.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterFirstNameYomi.Location = new System.Drawing.Point(201, 82);
            this.filterFirstNameYomi.Name = "filterFirstNameYomi";
            this.filterFirstNameYomi.Properties.MaxLength = 50;
            this.filterFirstNameYomi.Size = new System.Drawing.Size(97, 21);
            this.filterFirstNameYomi.TabIndex = 6;
            // 
            // filterLastNameYomi
            // 
            this.filterLastNameYomi.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "LastNameYomi", true));
            this.filterLastNameYomi.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.filterLastNameYomi.Location = new System.Drawing.Point(99, 82);
            this.filterLastNameYomi.Name = "filterLastNameYomi";
            this.filterLastNameYomi.Properties.MaxLength = 50;
            this.filterLastNameYomi.Size = new System.Drawing.Size(97, 21);
            this.filterLastNameYomi.TabIndex = 5;
            // 
            // selrivanLabel2
            // 
            this.selrivanLabel2.Location = new System.Drawing.Point(12, 85);
            this.selrivanLabel2.Name = "selrivanLabel2";
            this.selrivanLabel2.Size = new System.Drawing.Size(28, 14);
            this.selrivanLabel2.TabIndex = 4;
            this.selrivanLabel2.Text = "なまえ";
            // 
            // labelMailAddress
            // 
            this.labelMailAddress.Location = new System.Drawing.Point(12, 61);
            this.labelMailAddress.Name = "labelMailAddress";
            this.labelMailAddress.Size = new System.Drawing.Size(64, 14);
            this.labelMailAddress.TabIndex = 2;
            this.labelMailAddress.Text = "メールアドレス";
            // 
            // dataMailAddress
            // 
            this.dataMailAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "MailAddress", true));
            this.dataMailAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dataMailAddress.Location = new System.Drawing.Point(99, 58);
            this.dataMailAddress.Name = "dataMailAddress";
            this.dataMailAddress.Properties.MaxLength = 255;
            this.dataMailAddress.Size = new System.Drawing.Size(200, 21);
            this.dataMailAddress.TabIndex = 3;
            // 
            // dataRemark
            // 
            this.dataRemark.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "Remark", true));
            this.dataRemark.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.dataRemark.Location = new System.Drawing.Point(97, 184);
            this.dataRemark.Name = "dataRemark";
            this.dataRemark.Properties.MaxLength = 536870910;
            this.dataRemark.Size = new System.Drawing.Size(201, 96);
            this.dataRemark.TabIndex = 14;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Find.bmp");
            this.imageList1.Images.SetKeyName(1, "NewDocument.bmp");
            this.imageList1.Images.SetKeyName(2, "VSFolder_open.bmp");
            this.imageList1.Images.SetKeyName(3, "book_report.bmp");
            this.imageList1.Images.SetKeyName(4, "VSFolder_closed.bmp");
            this.imageList1.Images.SetKeyName(5, "Save.bmp");
            this.imageList1.Images.SetKeyName(6, "delete.bmp");
            this.imageList1.Images.SetKeyName(7, "Edit_Undo.bmp");
            this.imageList1.Images.SetKeyName(8, "EditInformation.bmp");
            this.imageList1.Images.SetKeyName(9, "CopyFolder.bmp");
            this.imageList1.Images.SetKeyName(10, "NextPage.bmp");
            this.imageList1.Images.SetKeyName(11, "DataContainer_MoveFirst.bmp");
            this.imageList1.Images.SetKeyName(12, "DataContainer_MoveLast.bmp");
            this.imageList1.Images.SetKeyName(13, "DataContainer_MoveNext.bmp");
            this.imageList1.Images.SetKeyName(14, "DataContainer_MovePrevious.bmp");
            this.imageList1.Images.SetKeyName(15, "BuilderDialog_movedown.bmp");
            this.imageList1.Images.SetKeyName(16, "BuilderDialog_moveup.bmp");
            this.imageList1.Images.SetKeyName(17, "Control_TextBox.bmp");
            this.imageList1.Images.SetKeyName(18, "OK.bmp");
            this.imageList1.Images.SetKeyName(19, "SuccessComplete.bmp");
            // 
            // selrivanBarManager1
            // 
            this.selrivanBarManager1.AllowShowToolbarsPopup = false;
            this.selrivanBarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.barStatusControl});
            this.selrivanBarManager1.DockControls.Add(this.barDockControl1);
            this.selrivanBarManager1.DockControls.Add(this.barDockControl2);
            this.selrivanBarManager1.DockControls.Add(this.barDockControl3);
            this.selrivanBarManager1.DockControls.Add(this.barDockControl4);
            this.selrivanBarManager1.Form = this;
            this.selrivanBarManager1.Images = this.imageList1;
            this.selrivanBarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barClose,
            this.barStatus,
            this.barAdd,
            this.barButtonItem2,
            this.barDelete,
            this.barCancel,
            this.barEdit,
            this.barUpdate,
            this.barUpdateGroup});
            this.selrivanBarManager1.MaxItemId = 19;
            this.selrivanBarManager1.StatusBar = this.barStatusControl;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barAdd, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barUpdate, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barCancel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEdit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barUpdateGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barClose, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barAdd
            // 
            this.barAdd.Caption = "追加(&A)";
            this.barAdd.Id = 6;
            this.barAdd.ImageIndex = 5;
            this.barAdd.Name = "barAdd";
            // 
            // barUpdate
            // 
            this.barUpdate.Caption = "保存(&U)";
            this.barUpdate.Id = 11;
            this.barUpdate.ImageIndex = 5;
            this.barUpdate.Name = "barUpdate";
            // 
            // barDelete
            // 
            this.barDelete.Caption = "削除(&D)";
            this.barDelete.Id = 8;
            this.barDelete.ImageIndex = 6;
            this.barDelete.Name = "barDelete";
            // 
            // barCancel
            // 
            this.barCancel.Caption = "キャンセル(&r)";
            this.barCancel.Id = 9;
            this.barCancel.ImageIndex = 7;
            this.barCancel.Name = "barCancel";
            // 
            // barEdit
            // 
            this.barEdit.Caption = "編集(&E)";
            this.barEdit.Id = 10;
            this.barEdit.ImageIndex = 8;
            this.barEdit.Name = "barEdit";
            // 
            // barUpdateGroup
            // 
            this.barUpdateGroup.Caption = "グループ更新(&G)";
            this.barUpdateGroup.Id = 18;
            this.barUpdateGroup.Name = "barUpdateGroup";
            this.barUpdateGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUpdateGroup_ItemClick);
            // 
            // barClose
            // 
            this.barClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barClose.Caption = "閉じる(&C)";
            this.barClose.Id = 4;
            this.barClose.ImageIndex = 4;
            this.barClose.Name = "barClose";
            // 
            // barStatusControl
            // 
            this.barStatusControl.BarName = "Status bar";
            this.barStatusControl.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatusControl.DockCol = 0;
            this.barStatusControl.DockRow = 0;
            this.barStatusControl.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatusControl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatus)});
            this.barStatusControl.OptionsBar.AllowQuickCustomization = false;
            this.barStatusControl.OptionsBar.DrawDragBorder = false;
            this.barStatusControl.OptionsBar.UseWholeRow = true;
            this.barStatusControl.Text = "Status bar";
            // 
            // barStatus
            // 
            this.barStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStatus.Id = 5;
            this.barStatus.Name = "barStatus";
            this.barStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "保存(&U)";
            this.barButtonItem2.Id = 7;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // dataGroupList
            // 
            this.dataGroupList.DataSource = this.groupListBindingSource;
            this.dataGroupList.DisplayMember = "ClassDisplayValue";
            this.dataGroupList.Location = new System.Drawing.Point(305, 47);
            this.dataGroupList.Name = "dataGroupList";
            this.dataGroupList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.dataGroupList.Size = new System.Drawing.Size(202, 131);
            this.dataGroupList.TabIndex = 19;
            this.dataGroupList.ValueMember = "ClassName";
            this.dataGroupList.SelectedIndexChanged += new System.EventHandler(this.dataGroupList_SelectedIndexChanged);
            // 
            // selrivanLabel1
            // 
            this.selrivanLabel1.Location = new System.Drawing.Point(305, 30);
            this.selrivanLabel1.Name = "selrivanLabel1";
            this.selrivanLabel1.Size = new System.Drawing.Size(38, 14);
            this.selrivanLabel1.TabIndex = 20;
            this.selrivanLabel1.Text = "グループ";
            // 
            // dataIsRejected
            // 
            this.dataIsRejected.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceSelected1, "IsRejected", true));
            this.dataIsRejected.Location = new System.Drawing.Point(97, 159);
            this.dataIsRejected.Name = "dataIsRejected";
            this.dataIsRejected.Properties.Caption = "送信拒否フラグ";
            this.dataIsRejected.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.dataIsRejected.Properties.ValueGrayed = false;
            this.dataIsRejected.Size = new System.Drawing.Size(99, 19);
            this.dataIsRejected.TabIndex = 21;
            // 
            // MailListDataForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(634, 320);
            this.Controls.Add(this.dataIsRejected);
            this.Controls.Add(this.selrivanLabel1);
            this.Controls.Add(this.dataGroupList);
            this.Controls.Add(this.dataRemark);
            this.Controls.Add(this.dataMailListCode);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClearGroupSelection);
            this.Controls.Add(this.selrivanLabel4);
            this.Controls.Add(this.filterCompanyName);
            this.Controls.Add(this.selrivanLabel3);
            this.Controls.Add(this.labelMailListCode);
            this.Controls.Add(this.selrivanLabel5);
            this.Controls.Add(this.filterFirstName);
            this.Controls.Add(this.filterLastName);
            this.Controls.Add(this.filterFirstNameYomi);
            this.Controls.Add(this.filterLastNameYomi);
            this.Controls.Add(this.selrivanLabel2);
            this.Controls.Add(this.labelMailAddress);
            this.Controls.Add(this.dataMailAddress);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailListDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "メールデータフォーム";
            ((System.ComponentModel.ISupportInitialize)(this.dataMailListCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSelected1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailListDataSet1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.classDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterFirstNameYomi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLastNameYomi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataMailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataIsRejected.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
    }
}
