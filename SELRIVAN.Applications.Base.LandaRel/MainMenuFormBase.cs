using System;
using System.Collections;
using System.ComponentModel;
using System.Deployment.Application;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;

namespace SELRIVAN.Applications.Base.LandaRel
{
	/// <summary>
	/// MenuFormBase の概要の説明です。
	/// </summary>
	public class MainMenuFormBase : ValnoVelBase, IPermission, IValnoVelBase, IMBCClass
	{
		private string _ClassShortName = string.Empty;
		public virtual string ClassShortName
		{
			get { return _ClassShortName; }
		}

		public virtual void SetClassShortName(string classShortName)
		{
			this._ClassShortName = classShortName;
		}

		private bool _IsSubMenu = false;
		private object _ExitButton = null;
		private bool _ChackPermission = true;
		[DefaultValue(true)]
		public bool CheckPermission
		{
			get { return this._ChackPermission; }
			set { this._ChackPermission = value; }
		}

		public object ExitButton
		{
			get { return this._ExitButton; }
			set { this._ExitButton = value; }
		}

		public bool IsSubMenu
		{
			get { return this._IsSubMenu; }
			set { this._IsSubMenu = value; }
		}

		/// <summary>
		/// 定型ボタンの一覧
		/// </summary>
		private Hashtable _StandardButtons = new Hashtable();

		public Hashtable StandardButtons
		{
			get { return this._StandardButtons; }
		}

		public MainMenuFormBase() : base()
		{
			try
			{
				InitializeComponent();

				this.FormClosing += new FormClosingEventHandler(MainMenuForm_FormClosing);
				this.FormClosed += new FormClosedEventHandler(MainMenuForm_FormClosed);
			}
			catch (Exception err)
			{
				base.ErrorMessageBox(err);
			}
		}

		/// <summary>
		/// フォーム クローズイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void MainMenuForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// フォーム クローズイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void MainMenuForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private bool isExiting = false;

		/// <summary>
		/// 終了時に親MDIフォームも終了するかどうかのチェックをする
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				SELRIVANSettings setting = (SELRIVANSettings)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("SELRIVANSettings");

				// A sub-menu closes like an ordinary window: no confirmation, no closing of
				// siblings, and base.OnClosing is not called for it.
				if (this.IsSubMenu == false)
				{
					//親フォームの設定
					bool triger = true;

					Form parentForm = this.MdiParent;
					// Application.Exit closes this menu again; that nested close asks nothing.
					if (parentForm != null && !isExiting)
					{
						//子フォームで終了しても良いか確認する
						foreach (Form childForm in parentForm.MdiChildren)
						{
							if (childForm is MBCDBFormBase)
							{
								MBCDBFormBase dbForm = (MBCDBFormBase)childForm;
								// The first child whose CanClose returns false stops the scan, so
								// any remaining forms are not asked.
								triger = dbForm.CanClose();
								if (triger == false) break; //falseであったら、ループから抜ける
							}
						}

						if (triger == false)
						{
							// Cancelling here keeps the menu and every child open; nothing has
							// been closed yet.
							e.Cancel = true;	//falseならclosingイベントインターセプト
						}
						else if (base.QuestionMessageBox(setting.Message_ConfirmCloseApplication) == DialogResult.Yes)
						{
							// The loop walks MdiChildren a second time only after the user
							// confirmed, so no child is closed unless all of them agreed.
							foreach (Form childForm in parentForm.MdiChildren)
							{
								if (childForm is MBCDBFormBase)
								{
									MBCDBFormBase dbForm = (MBCDBFormBase)childForm;
									// SetCanCloseForm runs before Close so each form's own closing
									// check does not prompt again.
									dbForm.SetCanCloseForm();
								}
								// This menu is itself an MDI child; closing it here would re-enter
								// OnClosing while it is already running.
								if (childForm != this)
								{
									try
									{
										// A failure closing one child is swallowed so the rest
										// still close and Application.Exit is reached.
										childForm.Close(); // Close box over form.
									}
									catch { }
								}
							}
							
							// Application.Exit runs after every other child was asked to close,
							// ending the message loop for the whole program.
							isExiting = true;
							Application.Exit();
							e.Cancel = true;	// Application.Exit has closed this menu; the close that asked goes no further
						}
						else
						{
							e.Cancel = true;	//キャンセル
						}
					}
					else
					{
						//親フォームがない場合
					}

					// Runs for a top-level menu whether or not an MDI parent exists, so a menu
					// without a parent closes without a question.
					base.OnClosing(e);
				}

			}
			catch (Exception err)
			{
				base.ErrorMessageBox(err);
			}
		}

		/// <summary>
		/// 定型のボタンを追加する
		/// </summary>
		/// <param name="button"></param>
		/// <param name="formName"></param>
		public virtual void AddStandardButton(object buttonObject, string formName)
		{
			AddStandardButton(buttonObject, formName, null);
		}

		/// <summary>
		/// 定型のボタンを追加する
		/// </summary>
		/// <param name="buttonObject"></param>
		/// <param name="formName"></param>
		/// <param name="codes"></param>
		public virtual void AddStandardButton(object buttonObject, string formName, Hashtable codes)
		{
			AddStandardButton(buttonObject, formName, FormModeEnum.Edit, codes);
		}

		/// <summary>
		/// 定型のボタンを追加する
		/// </summary>
		/// <param name="buttonObject"></param>
		/// <param name="formName"></param>
		/// <param name="formMode"></param>
		/// <param name="codes"></param>
		public virtual void AddStandardButton(object buttonObject, string formName, FormModeEnum formMode, Hashtable codes)
		{
			try
			{
				// The form is created only to test its permission; the instance is discarded and a
				// fresh one is created on each click.
				Form form = (Form)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance(formName);

				Hashtable item = new Hashtable();

				//パーミッションのチェック
				Hashtable hashCode = this.GetPermissionCodes();
				// A form that does not implement IPermission is never disabled, so its button
				// always stays enabled.
				if (form is IPermission)
				{
					IPermission permissionForm = (IPermission)form;
					if (!permissionForm.HasReadPermission(hashCode))
					{
						// Only Button and SELRIVANButton can be disabled or wired; any other object
						// is still stored but never gets a Click handler.
						if (buttonObject is Button)
						{
							Button btn = (Button)buttonObject;
							btn.Enabled = false;
						}
						else if (buttonObject is SELRIVANButton)
						{
							SELRIVANButton btn = (SELRIVANButton)buttonObject;
							btn.Enabled = false;
						}
					}
				}

				item["FormName"] = formName;
				if (codes != null)
				{
					// Codes is stored only when given; its absence later selects the parameterless
					// OpenForm.
					item["Codes"] = codes;
				}
				item["FormMode"] = formMode;

				// The button object is the key, so registering the same button twice replaces its
				// entry, but the Click handler is added again and the form opens once per handler.
				this.StandardButtons[buttonObject] = item;

				if (buttonObject is Button)
				{
					Button btn = (Button)buttonObject;
					btn.Click += new EventHandler(StandardButton_Click);
				}
				else if (buttonObject is SELRIVANButton)
				{
					SELRIVANButton btn = (SELRIVANButton)buttonObject;
					btn.Click += new EventHandler(StandardButton_Click);
				}
			}
			catch (Exception err)
			{
				base.ErrorMessageBox(err);
			}
		}

		/// <summary>
		/// 定型のボタンを押下した時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void StandardButton_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				object btnObject = sender;

				//StandardButtonsに登録されているか
				if (this.StandardButtons.Contains(btnObject) == true)
				{
					Hashtable hashItem = (Hashtable)this.StandardButtons[btnObject];

					string formName = (string)hashItem["FormName"];
					FormModeEnum formMode = (FormModeEnum)hashItem["FormMode"];
					Hashtable codes = null;

					if (hashItem.Contains("Codes") == true)
					{
						codes = (Hashtable)hashItem["Codes"];
					}

					// A new form instance is created on every click, so repeated clicks open
					// separate windows.
					Form nextForm = (Form)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance(formName);

					//フォーム画面を開く
					if (nextForm is IValnoVelBase)
					{
						IValnoVelBase iNextForm = (IValnoVelBase)nextForm;

						if (nextForm is ValnoVelBase)
						{
							((ValnoVelBase)nextForm).MdiParent = this.MdiParent;
						}
						else
						{
							nextForm.MdiParent = this.MdiParent;
						}
						;
						// The form is shown only when OpenForm returns true; a refused open leaves
						// the created form unshown.
						if (codes != null && iNextForm.OpenForm(formMode, codes))
						{
							nextForm.Show();
						}
						else if (codes == null && iNextForm.OpenForm())
						{
							nextForm.Show();
						}
					}
					else
					{
						if (nextForm is ValnoVelBase)
						{
							((ValnoVelBase)nextForm).MdiParent = this.MdiParent;
						}
						else
						{
							nextForm.MdiParent = this.MdiParent;
						}
						nextForm.Show();
					}
				}
			}
			catch (Exception err)
			{
				base.ErrorMessageBox(err);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// 通常の起動メソッド
		/// </summary>
		/// <returns></returns>
		public virtual bool OpenForm()
		{
			// An empty code table means no IsSubMenu key, so the exit button keeps the exit
			// caption and IsSubMenu keeps its current value.
			return this.OpenForm(FormModeEnum.Edit, new Hashtable());
		}

		/// <summary>
		/// モードとコードを指定した起動メソッド
		/// </summary>
		/// <param name="formMode"></param>
		/// <param name="codes"></param>
		/// <returns></returns>
		public virtual bool OpenForm(FormModeEnum formMode, Hashtable codes)
		{
			bool rtn = false;

			try
			{
				//読込みパーミッションのチェック
				Hashtable hashCode = this.GetPermissionCodes();
				if (!this.HasReadPermission(hashCode))
				{
					// The exception is caught below, shown to the user, and turned into a false
					// return.
					throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
				}

				//終了ボタンの設定
				if (this.ExitButton != null)
				{
					string exitText = SELRIVANMessage.ITEM_MENUEXIT;
					// codes must not be null here when an ExitButton is set.
					if (codes.Contains("IsSubMenu"))
					{
						bool isSubMenu = (bool)codes["IsSubMenu"];
						if (isSubMenu)
						{
							exitText = SELRIVANMessage.ITEM_MENUCLOSE;
						}
						this.IsSubMenu = isSubMenu;
					}

					if (this.ExitButton is Button)
					{
						Button btn = (Button)this.ExitButton;
						btn.Text = exitText;
						// Each successful OpenForm call adds another ExitButton_Click handler to
						// the same button.
						btn.Click += new EventHandler(ExitButton_Click);
					}
					else if (this.ExitButton is SELRIVANButton)
					{
						SELRIVANButton btn = (SELRIVANButton)this.ExitButton;
						btn.Text = exitText;
						btn.Click += new EventHandler(ExitButton_Click);
					}
				}

				rtn = true;
			}
			catch (Exception err)
			{
				base.ErrorMessageBox(err);
			}

			return rtn;
		}

		/// <summary>
		/// 終了ボタンを押下した時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ExitButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private string _AssemblyTitle = "";
		/// <summary>
		/// フォームタイトル
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				string text = string.Empty;

				try
				{
					// Get all Title attributes on this assembly
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
					// If there is at least one Title attribute
					if (attributes.Length > 0)
					{
						// Select the first one
						AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
						// If it is not an empty string, return it
						if (titleAttribute.Title != "") return titleAttribute.Title;
					}
					// If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
					text = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
				}
				catch
				{
				}

				return text;
			}
		}

		/// <summary>
		/// アセンブリバージョン
		/// </summary>
		public string AssemblyVersion
		{
			get
			{
				string text = string.Empty;

				try
				{
					// A ClickOnce install reports its deployment version, which can differ from
					// the assembly version used otherwise.
					if (ApplicationDeployment.IsNetworkDeployed)
					{
						text = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
					}
					else
					{
						text = Assembly.GetEntryAssembly().GetName().Version.ToString();
					}
				}
				catch
				{
				}
				return text;
			}
		}

		/// <summary>
		/// 説明プロパティ
		/// </summary>
		public string AssemblyDescription
		{
			get
			{
				string text = string.Empty;

				try
				{
					// Get all Description attributes on this assembly
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
					// If there aren't any Description attributes, return an empty string
					if (attributes.Length == 0)
						return "";
					// If there is a Description attribute, return its value
					text = ((AssemblyDescriptionAttribute)attributes[0]).Description;
				}
				catch
				{
				}
				return text;
			}
		}

		/// <summary>
		/// プロダクトプロパティ
		/// </summary>
		public string AssemblyProduct
		{
			get
			{
				string text = string.Empty;

				try
				{
					// Get all Product attributes on this assembly
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
					// If there aren't any Product attributes, return an empty string
					if (attributes.Length == 0)
						return "";
					// If there is a Product attribute, return its value
					text = ((AssemblyProductAttribute)attributes[0]).Product;
				}
				catch
				{
				}
				return text;
			}
		}

		/// <summary>
		/// 版権プロパティ
		/// </summary>
		public string AssemblyCopyright
		{
			get
			{
				string text = string.Empty;

				try
				{
					// Get all Copyright attributes on this assembly
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
					// If there aren't any Copyright attributes, return an empty string
					if (attributes.Length == 0) return "";
					// If there is a Copyright attribute, return its value
					text = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
				}
				catch
				{
				}
				return text;
			}
		}

		/// <summary>
		/// 会社プロパティ
		/// </summary>
		public string AssemblyCompany
		{
			get
			{
				string text = string.Empty;

				try
				{
					// Get all Company attributes on this assembly
					object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
					// If there aren't any Company attributes, return an empty string
					if (attributes.Length == 0) return "";
					// If there is a Company attribute, return its value
					text = ((AssemblyCompanyAttribute)attributes[0]).Company;
				}
				catch
				{
				}
				return text;
			}
		}

		/// <summary>
		/// Adminパーミッションのチェック
		/// </summary>
		/// <param name="codes"></param>
		/// <returns></returns>
		public virtual bool HasAdminPermission(Hashtable codes)
		{
			bool rtn = false;

			//ユーザー権限チェック
			if (this.CheckPermission == false)
			{
				rtn = true;
			}
			else
			{
				rtn = this.HasPermission("admin", codes);
			}

			return rtn;
		}

		/// <summary>
		/// Managerパーミッションのチェック
		/// </summary>
		/// <param name="codes"></param>
		/// <returns></returns>
		public virtual bool HasManagerPermission(Hashtable codes)
		{
			bool rtn = false;

			//ユーザー権限チェック
			if (this.CheckPermission == false)
			{
				rtn = true;
			}
			else
			{
				rtn = this.HasPermission("manager", codes);
			}

			return rtn;
		}

		/// <summary>
		/// 書込みパーミッションのチェック
		/// </summary>
		/// <param name="codes"></param>
		/// <returns></returns>
		public virtual bool HasWritePermission(Hashtable codes)
		{
			bool rtn = false;

			//ユーザー権限チェック
			if (this.CheckPermission == false)
			{
				rtn = true;
			}
			else
			{
				rtn = this.HasPermission("write", codes);
			}

			return rtn;
		}

		/// <summary>
		/// 読込みパーミッションのチェック
		/// </summary>
		/// <param name="codes"></param>
		/// <returns></returns>
		public virtual bool HasReadPermission(Hashtable codes)
		{
			bool rtn = false;

			//ユーザー権限チェック
			if (this.CheckPermission == false)
			{
				rtn = true;
			}
			else
			{
				rtn = this.HasPermission("read", codes);
			}

			return rtn;
		}

		/// <summary>
		/// Xmlファイルに記述されているパーミッションをチェックする
		/// </summary>
		/// <param name="permissionName"></param>
		/// <param name="codes"></param>
		/// <returns></returns>
		public virtual bool HasPermission(string permissionName, Hashtable codes)
		{
			bool rtn = false;

			//ユーザー権限チェック
			if (this.CheckPermission == false)
			{
				rtn = true;
			}
			else
			{
				//SELRIVANSettings
				SELRIVANSettings objSELRIVANSettings = (SELRIVANSettings)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("SELRIVANSettings");
				string className = this.ClassShortName;

				// If the settings object cannot be created, every permission is refused.
				if (objSELRIVANSettings != null)
				{
					// The lookup keys on ClassShortName, which stays empty until SetClassShortName
					// is called.
					rtn = objSELRIVANSettings.HasPermission(className, permissionName, codes);
				}
			}
			return rtn;
		}

		public virtual Hashtable GetPermissionCodes()
		{
			// The base class supplies no codes; subclasses override this to scope permission
			// checks.
			Hashtable codes = new Hashtable();
			return codes;
		}

		/// <summary>
		/// 必要なリソースをすべてクリーンアップします。
		/// </summary>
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

		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MainMenuFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1012, 690);
			this.Name = "MainMenuFormBase";
			this.Text = "メインメニュー";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
