/*
 * Base MDI main window that hosts the application's screens. It builds a DevExpress menu bar with
 * File, View/Theme, a window list and Help. OpenForm creates the main menu form as an MDI child,
 * and OnFormDataChanged relays data-change notices between child forms. On load it restores the
 * saved window position, ticks the theme item matching the global look-and-feel and adds one check
 * item per installed skin; on closing it saves the position. Forms are created by name through
 * CalviMex.CreateInstance, and most handlers catch errors and show them in a message box instead
 * of rethrowing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Data.OleDb;

using Microsoft.Win32;

using DevExpress.XtraBars;

using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.ValnoVel.Database;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Applications.Base.LandaRel
{
	/// <summary> 
	/// MDIフォーム配下に配置する画面フォームです
	/// </summary>
	public class MainFormBase : SELRIVAN.Common.ValnoVel.ValnoVelBase
	{
		private const string THIS_FIELD = "THIS";
		private const string USERSESSIONCODE_FIELD = "UserSessionCode";
		private const string USERCODE_FIELD = "UserCode";

		/// <summary>
		/// システム名プロパティ
		/// </summary>
		virtual protected string SystemName
		{
			// The base returns an empty string, so a derived form must override this property to
			// supply a real system name.
			get { return string.Empty; }
		}

        #region XPテーマ設定処理

        /// <summary>
        /// Win32 imports for reading and writing window attributes; GWL selects which attribute
        /// GetWindowLong and SetWindowLong act on.
        /// </summary>
        [DllImport("USER32.DLL")]
		static extern uint GetWindowLong(
			IntPtr hWnd,
			GWL index);
 
		/// <summary>
		/// Writes the value chosen by the GWL index and returns the previous value as the API
		/// defines it.
		/// </summary>
		[DllImport("USER32.DLL")]
		static extern uint SetWindowLong(
			IntPtr hWnd,
			GWL index,
			uint unValue);

		/// <summary>
		/// Moves, resizes or re-layers a window; the SWP flags say which of those parts to skip,
		/// for example NOSIZE and NOMOVE to touch only the frame.
		/// </summary>
		[DllImport("USER32.DLL")]
		static extern uint SetWindowPos(
			IntPtr hWnd,
			IntPtr hWndInsertAfter,
			int x, int y,
			int width, int height,
			SWP flags);
		
		/// <summary>
		/// Negative offsets are the fixed indexes the Win32 API uses for the standard window
		/// values, as opposed to offsets into extra window memory.
		/// </summary>
		private enum GWL : int
		{
			WINDPROC    = (-4),
			HINSTANCE   = (-6),
			HWNDPARENT  = (-8),
			STYLE       = (-16),
			EXSTYLE     = (-20),
			USERDATA    = (-21),
			ID          = (-12),
		}
 
		/// <summary>
		/// Flag values are single bits and can be OR-ed together, for example NOSIZE | NOMOVE |
		/// FRAMECHANGED = 0x0023.
		/// </summary>
		private enum SWP : uint
		{
			NOSIZE = 0x0001,
			NOMOVE = 0x0002,
			NOZORDER = 0x0004,
			NOREDRAW = 0x0008,
			NOACTIVATE = 0x0010,
			FRAMECHANGED = 0x0020,  /* The frame changed: send WM_NCCALCSIZE */
			SHOWWINDOW = 0x0040,
			HIDEWINDOW = 0x0080,
			NOCOPYBITS = 0x0100,
			NOOWNERZORDER = 0x0200, /* Don't do owner Z ordering */
			NOSENDCHANGING = 0x0400,/* Don't send WM_WINDOWPOSCHANGING */
			/// <summary>
			/// Shifted past the low 16 bits: 0x0002 &lt;&lt; 16 = 0x20000 and 0x0001 &lt;&lt; 16 =
			/// 0x10000, so these two never overlap the positioning flags above.
			/// </summary>
			MINIMIZEBOX = 0x0002 << 16,
			MAXIMIZEBOX = 0x0001 << 16,
		}
        #endregion

        #region 共有変数
		/// <summary>
		/// The dock controls are private, but the bar manager, main bar and menu items below are
		/// protected so derived main forms can add or show menu entries.
		/// </summary>
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		protected SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager selrivanBarManager1;
		protected DevExpress.XtraBars.Bar bar2;
		protected DevExpress.XtraBars.BarSubItem barFileMenu;
		protected DevExpress.XtraBars.BarButtonItem barButtonChangePassword;
		protected DevExpress.XtraBars.BarButtonItem barButtonChangeConnection;
		protected DevExpress.XtraBars.BarButtonItem barButtonExit;
		protected DevExpress.XtraBars.BarSubItem barSubItem3;
		protected DevExpress.XtraBars.BarButtonItem barButtonAbout;
        private BarSubItem barSkins;
        private BarCheckItem barFlat;
        private BarCheckItem barUltraFlat;
        private BarCheckItem barStyle3D;
        private BarCheckItem barOffice2003;
        private BarCheckItem barWindowsXP;
		protected DevExpress.XtraBars.BarSubItem barViewMenu;
		protected DevExpress.XtraBars.BarSubItem barLookAndFeel;
		protected DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
		protected SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANTabbedMdiManager selrivanTabbedMdiManager1;
		#endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only created in InitializeComponent, so the null check covers a
            // dispose that happens before initialization finished.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bar manager, the menu tree and the tabbed MDI manager. BeginInit/EndInit
        /// bracket the setup so both managers apply their settings once at the end. MaxItemId 26
        /// stays above the highest item Id used (25), so items added at run time get unused ids.
        /// The password and connection items start hidden (Visibility.Never), so a derived form
        /// must make them visible. All the style items share GroupIndex 1, so checking one unchecks
        /// the others.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.selrivanBarManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANBarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barFileMenu = new DevExpress.XtraBars.BarSubItem();
            this.barButtonChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonChangeConnection = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExit = new DevExpress.XtraBars.BarButtonItem();
            this.barViewMenu = new DevExpress.XtraBars.BarSubItem();
            this.barLookAndFeel = new DevExpress.XtraBars.BarSubItem();
            this.barFlat = new DevExpress.XtraBars.BarCheckItem();
            this.barUltraFlat = new DevExpress.XtraBars.BarCheckItem();
            this.barStyle3D = new DevExpress.XtraBars.BarCheckItem();
            this.barOffice2003 = new DevExpress.XtraBars.BarCheckItem();
            this.barWindowsXP = new DevExpress.XtraBars.BarCheckItem();
            this.barSkins = new DevExpress.XtraBars.BarSubItem();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.selrivanTabbedMdiManager1 = new SELRIVAN.Common.BrilaNor.Windows.Bar.SELRIVANTabbedMdiManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTabbedMdiManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // selrivanBarManager1
            // 
            this.selrivanBarManager1.AllowCustomization = false;
            this.selrivanBarManager1.AllowQuickCustomization = false;
            this.selrivanBarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.selrivanBarManager1.DockControls.Add(this.barDockControlTop);
            this.selrivanBarManager1.DockControls.Add(this.barDockControlBottom);
            this.selrivanBarManager1.DockControls.Add(this.barDockControlLeft);
            this.selrivanBarManager1.DockControls.Add(this.barDockControlRight);
            this.selrivanBarManager1.Form = this;
            this.selrivanBarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barFileMenu,
            this.barSubItem3,
            this.barButtonChangePassword,
            this.barButtonChangeConnection,
            this.barButtonExit,
            this.barButtonAbout,
            this.barLookAndFeel,
            this.barSkins,
            this.barFlat,
            this.barUltraFlat,
            this.barStyle3D,
            this.barOffice2003,
            this.barWindowsXP,
            this.barMdiChildrenListItem1,
            this.barViewMenu});
            this.selrivanBarManager1.MainMenu = this.bar2;
            this.selrivanBarManager1.MaxItemId = 26;
            this.selrivanBarManager1.UseF10KeyForMenu = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barViewMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMdiChildrenListItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barFileMenu
            // 
            this.barFileMenu.Caption = "ファイル(&F)";
            this.barFileMenu.Id = 0;
            this.barFileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonChangePassword, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonChangeConnection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExit, true)});
            this.barFileMenu.Name = "barFileMenu";
            // 
            // barButtonChangePassword
            // 
            this.barButtonChangePassword.Caption = "パスワード変更(&P)";
            this.barButtonChangePassword.Id = 5;
            this.barButtonChangePassword.Name = "barButtonChangePassword";
            this.barButtonChangePassword.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChangePassword_ItemClick);
            // 
            // barButtonChangeConnection
            // 
            this.barButtonChangeConnection.Caption = "接続設定(&C)";
            this.barButtonChangeConnection.Id = 6;
            this.barButtonChangeConnection.Name = "barButtonChangeConnection";
            this.barButtonChangeConnection.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonChangeConnection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChangeConnection_ItemClick);
            // 
            // barButtonExit
            // 
            this.barButtonExit.Caption = "終了(&X)";
            this.barButtonExit.Id = 8;
            this.barButtonExit.Name = "barButtonExit";
            this.barButtonExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExit_ItemClick);
            // 
            // barViewMenu
            // 
            this.barViewMenu.Caption = "表示(&V)";
            this.barViewMenu.Id = 25;
            this.barViewMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLookAndFeel)});
            this.barViewMenu.Name = "barViewMenu";
            // 
            // barLookAndFeel
            // 
            this.barLookAndFeel.Caption = "テーマ(&T)";
            this.barLookAndFeel.Id = 11;
            this.barLookAndFeel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFlat),
            new DevExpress.XtraBars.LinkPersistInfo(this.barUltraFlat),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStyle3D),
            new DevExpress.XtraBars.LinkPersistInfo(this.barOffice2003),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWindowsXP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSkins)});
            this.barLookAndFeel.Name = "barLookAndFeel";
            // 
            // barFlat
            // 
            this.barFlat.Caption = "Flat";
            this.barFlat.GroupIndex = 1;
            this.barFlat.Id = 18;
            this.barFlat.Name = "barFlat";
            this.barFlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFlat_ItemClick);
            // 
            // barUltraFlat
            // 
            this.barUltraFlat.Caption = "Ultra Flat";
            this.barUltraFlat.GroupIndex = 1;
            this.barUltraFlat.Id = 19;
            this.barUltraFlat.Name = "barUltraFlat";
            this.barUltraFlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUltraFlat_ItemClick);
            // 
            // barStyle3D
            // 
            this.barStyle3D.Caption = "Style3D";
            this.barStyle3D.GroupIndex = 1;
            this.barStyle3D.Id = 20;
            this.barStyle3D.Name = "barStyle3D";
            this.barStyle3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStyle3D_ItemClick);
            // 
            // barOffice2003
            // 
            this.barOffice2003.Caption = "Office2003";
            this.barOffice2003.GroupIndex = 1;
            this.barOffice2003.Id = 21;
            this.barOffice2003.Name = "barOffice2003";
            this.barOffice2003.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOffice2003_ItemClick);
            // 
            // barWindowsXP
            // 
            this.barWindowsXP.Caption = "WindowsXP";
            this.barWindowsXP.GroupIndex = 1;
            this.barWindowsXP.Id = 22;
            this.barWindowsXP.Name = "barWindowsXP";
            this.barWindowsXP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barXP_ItemClick);
            // 
            // barSkins
            // 
            this.barSkins.Caption = "Skins";
            this.barSkins.Id = 12;
            this.barSkins.Name = "barSkins";
            // 
            // barMdiChildrenListItem1
            // 
            this.barMdiChildrenListItem1.Caption = "ウィンドウ(&W)";
            this.barMdiChildrenListItem1.Id = 23;
            this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "ヘルプ(&H)";
            this.barSubItem3.Id = 4;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAbout)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonAbout
            // 
            this.barButtonAbout.Caption = "バージョン情報(&A)...";
            this.barButtonAbout.Id = 9;
            this.barButtonAbout.Name = "barButtonAbout";
            this.barButtonAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAbout_ItemClick);
            // 
            // selrivanTabbedMdiManager1
            // 
            this.selrivanTabbedMdiManager1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader;
            this.selrivanTabbedMdiManager1.MdiParent = this;
            // 
            // MainFormBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1016, 694);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.Name = "MainFormBase";
            this.Text = "SELRIVAN メインフォーム";
            ((System.ComponentModel.ISupportInitialize)(this.selrivanBarManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selrivanTabbedMdiManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Handlers are attached after InitializeComponent so the menu items they touch already
        /// exist.
        /// </summary>
        public MainFormBase()
		{
			InitializeComponent();

            // コントロールイベント定義
            this.Load += new EventHandler(MainFormBase_Load);
            // Both handlers run on Load in the order they are added: the theme menu is synced
            // first, then the window position is restored.
            this.Load += new EventHandler(MainForm_Load);
			// FormClosing saves the window position while the form still exists; FormClosed runs
			// after the form has closed.
			this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
		}

        /// <summary>
        /// Mirrors the current global look-and-feel in the Theme menu and fills the Skins submenu.
        /// For a style with no matching branch, such as WindowsXP, none of the fixed items is
        /// checked here.
        /// </summary>
        private void MainFormBase_Load(object sender, System.EventArgs e)
        {
            try
            {
                // スタイルの設定
                if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style
                    == DevExpress.LookAndFeel.LookAndFeelStyle.Flat)
                {
                    barFlat.Checked = true;
                }
                else if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style
                    == DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat)
                {
                    barUltraFlat.Checked = true;
                }
                else if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style
                    == DevExpress.LookAndFeel.LookAndFeelStyle.Style3D)
                {
                    barStyle3D.Checked = true;
                }
                else if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style
                    == DevExpress.LookAndFeel.LookAndFeelStyle.Office2003)
                {
                    barOffice2003.Checked = true;
                }

                // One check item is created per registered skin. An item starts checked only when
                // the current style is Skin and its name matches; with Office2003 active, for
                // example, every skin item is unchecked.
                foreach (DevExpress.Skins.SkinContainer sc in DevExpress.Skins.SkinManager.Default.Skins)
                {
                    bool chk = false;
                    if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style
                        == DevExpress.LookAndFeel.LookAndFeelStyle.Skin)
                    {
                        if (DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName == sc.SkinName)
                        {
                            chk = true;
                        }
                    }
                    // This constructor registers the item with the bar manager, which
                    // barSkins.AddItem needs before it can link the item.
                    BarCheckItem item = new BarCheckItem(this.selrivanBarManager1, chk);
                    // SkinBarItem_ItemClick reads the caption back as the skin name, so the
                    // caption must stay exactly sc.SkinName.
                    item.Caption = sc.SkinName;
                    // Same group as the fixed style items, so one check mark covers both the
                    // styles and the skins.
                    item.GroupIndex = 1;
                    item.ItemClick += new ItemClickEventHandler(this.SkinBarItem_ItemClick);
                    barSkins.AddItem(item);

                }
            }
            catch (Exception ex)
            {
                // Errors are only reported, so the form still opens with a partly built Skins
                // menu.
                this.ErrorMessageBox(ex);
            }
        }

    /// <summary>
    /// フラット スタイルに設定が選択されたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void barFlat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        try
        {
            // Reset first returns the global look-and-feel to its defaults, so settings left by a
            // previous choice, such as a skin, do not carry into the new style.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Reset();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetFlatStyle();
        }
        catch (Exception ex)
        {
            this.ErrorMessageBox(ex);
        }
    }

    /// <summary>
    /// ウルトラフラット スタイルに設定が選択されたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void barUltraFlat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        try
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Reset();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetUltraFlatStyle();
        }
        catch (Exception ex)
        {
            this.ErrorMessageBox(ex);
        }
    }

        /// <summary>
    /// スタイル３Ｄに設定が選択されたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void barStyle3D_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        try
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Reset();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetStyle3D();
        }
        catch (Exception ex)
        {
            this.ErrorMessageBox(ex);
        }
    }

        /// <summary>
    /// オフィス2003に設定が選択されたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void barOffice2003_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        try
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Reset();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetOffice2003Style();
        }
        catch (Exception ex)
        {
            this.ErrorMessageBox(ex);
        }
    }

            /// <summary>
    /// XPスタイルに設定が選択されたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void barXP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        try
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Reset();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetWindowsXPStyle();
        }
        catch (Exception ex)
        {
            this.ErrorMessageBox(ex);
        }
    }

        /// <summary>
        /// Skinが選択されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinBarItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Each skin item's caption was set to its skin name when the menu was built, so
                // the caption doubles as the skin to apply.
                string skinName = e.Item.Caption;
                DevExpress.LookAndFeel.UserLookAndFeel.Default.Reset();
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinName);
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }
        #endregion

        #region メインフォーム表示処理
        /// <summary>
        /// Signature for notices that one screen has inserted, updated or deleted a row, or
        /// switched tables; row and codes describe the change, and method says which kind it was.
        /// </summary>
        public delegate void FormDataEventHandler(
        object sender,
        string applicationCode,
        System.Collections.Hashtable codes,
        System.Data.DataRow row,
        FormDataChangeMethod method);

        public enum FormDataChangeMethod
        {
            Insert,
            Update,
            Delete,
            ChangeTable
        }

        /// <summary>
        /// Subscribers receive every change raised through RaiseOnFormDataChanged, so child forms
        /// can refresh one another through the main window.
        /// </summary>
        public event FormDataEventHandler OnFormDataChanged;

        private IContainer components = null;

        /// <summary>
        /// アプリケーションコード
        /// </summary>
        private string _SessionApplicationCode = string.Empty;

        public string SessionApplicationCode
        {
            get { return _SessionApplicationCode; }
            set { _SessionApplicationCode = value; }
        }

        /// <summary>
        /// セッションキー
        /// </summary>
        private string _SessionCode = string.Empty;

        public string SessionCode
        {
            get { return _SessionCode; }
            set { _SessionCode = value; }
        }

        /// <summary>
        /// 利用者名
        /// </summary>
        private string _UserName = string.Empty;

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// 利用者コード
        /// </summary>
        private string _UserCode = string.Empty;

        public string UserCode
        {
            get { return _UserCode; }
            set { _UserCode = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        private string _Password = string.Empty;

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// キーマネージャー情報
        /// </summary>
        private string _HardwareInfo = string.Empty;

        public string HardwareInfo
        {
            get { return _HardwareInfo; }
            set { _HardwareInfo = value; }
        }

        /// <summary>
        /// プロジェクトコード
        /// </summary>
        private string _ProjectCode = string.Empty;

        public string ProjectCode
        {
            get { return _ProjectCode; }
            set { _ProjectCode = value; }
        }

        /// <summary>
        /// プロジェクト名
        /// </summary>
        private string _ProjectName = string.Empty;

        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; }
        }

        /// <summary>
        /// セッション時間
        /// </summary>
        private TimeSpan sessionSpan = new TimeSpan(0, 2, 30);

        /// <summary>
        /// フォームを開きます。
        /// </summary>
        /// <returns></returns>
        virtual public bool OpenForm()
        {
            // 引数格納
            Hashtable codes = new Hashtable();
            // メインメニュー画面には画面コードをキーにして画面オブジェクトを入れます。
            codes.Add("MainMenuForm", "MainMenuForm");
            // The default table maps the key "MainMenuForm" to the type name "MainMenuForm", so
            // the overload creates that form.
            return OpenForm(codes);
        }

        /// <summary>
        /// フォームを開きます。
        /// </summary>
        /// <returns></returns>
        virtual public bool OpenForm(Hashtable codes)
        {
            // Returns true only when the menu form was created, opened and shown. A null instance
            // returns false and leaves this window open.
            bool ret = false;
            try
            {
                string mainMenuFormName = string.Empty;

                if (codes.Contains("MainMenuForm"))
                {
                    // A caller can pick a different menu form by putting its name under the
                    // "MainMenuForm" key; the whole table is also passed on to that form.
                    mainMenuFormName = (string)codes["MainMenuForm"];
                }
                else
                {
                    mainMenuFormName = "MainMenuForm";
                }

                // メニューフォーム生成
                MainMenuFormBase mainMenuForm;
                // If the created object is not a MainMenuFormBase, the cast throws and the catch
                // below shows the error, so the method returns false.
                mainMenuForm = (MainMenuFormBase)CalviMex.CreateInstance(mainMenuFormName);
                if (mainMenuForm != null)
                {
                    mainMenuForm.MdiParent = this;
                    if (mainMenuForm.OpenForm(SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum.Normal, codes) == true)
                    {
                        mainMenuForm.Show();
                        ret = true;
                    }
                    else
                    {
                        // The menu form refusing to open, for example when it declines to start,
                        // closes the whole main window, and the method returns false.
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
            return ret;
        }

        /// <summary>
        /// Callers go through this method rather than the event. It does nothing while IsAvailable
        /// is false. A handler's exception stops the remaining handlers and is reported by message
        /// text only.
        /// </summary>
        public void RaiseOnFormDataChanged(object sender, string applicationCode, Hashtable codes, DataRow row, FormDataChangeMethod method)
        {
            if (this.IsAvailable())
            {
                try
                {
                    if (OnFormDataChanged != null)
                    {
                        OnFormDataChanged(sender, applicationCode, codes, row, method);
                    }
                }
                catch (Exception ex)
                {
                    base.ErrorMessageBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// メインフォーム読み込みイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        virtual protected void MainForm_Load(object sender, EventArgs e)
        {
            // The position is restored only when IsAvailableForInit allows it; a failed restore is
            // reported and the form keeps its designer size.
            if (this.IsAvailableForInit())
            {
                try
                {
                    // 位置情報の復元
                    CalviMex.LoadWindowPosition(this);
                }
                catch (Exception ex)
                {
                    this.ErrorMessageBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// メインフォームを閉じる事前処理
        /// </summary>
        protected virtual void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 位置情報の保存
                CalviMex.SaveWindowPosition(this);
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// メインフォームが閉じられた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex.Message);
            }

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region メニュー処理

        /// <summary>
        /// メニュー：終了の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.IsAvailable())
            {
                try
                {
                    // Closing the main menu asks the MDI children and the user before anything
                    // closes, then exits (Mono's Application.Exit closes this window first).
                    foreach (Form child in this.MdiChildren)
                    {
                        // Only the first MDI child that is a MainMenuFormBase is closed. The
                        // return skips Application.Exit, leaving the exit to that form's own
                        // closing path.
                        if (child is MainMenuFormBase)
                        {
                            child.Close();
                            return;
                        }
                    }
                    // Reached only when no main menu form is open, so the application exits
                    // directly.
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    this.ErrorMessageBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// メニュー：バージョン情報の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.IsAvailable())
            {
                try
                {
					Form aboutForm;
					// The about box is looked up by name; if CreateInstance gives null, nothing is
					// shown.
					aboutForm = (Form)CalviMex.CreateInstance("AboutBoxForm");
					if (aboutForm != null)
					{
						aboutForm.ShowDialog();
					}
                }
                catch (Exception ex)
                {
                    this.ErrorMessageBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// メニュー：接続処理の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonChangeConnection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Menu handlers only route to the virtual method, so a derived form can override the
            // behaviour without rewiring the menu.
            if (this.IsAvailable())
            {
                ChangeConnectionMethod();
            }
        }

        /// <summary>
        /// メニュー：接続処理
        /// </summary>
        virtual protected void ChangeConnectionMethod()
        {
            if (this.IsAvailable())
            {
                try
                {
                    // 接続情報の変更
                    string webServicesPath = string.Empty;
                    RegistryKey key = CalviMex.GetCurrentUserRegistry();

                    // Missing registry values come back as null, and a null key throws here; the
                    // outer catch reports either failure.
                    string providerName = (string)key.GetValue("DBProviderName");
                    string connectString = (string)key.GetValue("ConnectionString");

                    SelectDatasourceForm selectForm = (SelectDatasourceForm)CalviMex.CreateInstance("SelectDatasourceForm");
                    Hashtable selectFormCodes = new Hashtable();
                    selectFormCodes.Add("DBProviderName", providerName);
                    selectFormCodes.Add("ConnectionString", connectString);
                    // The current values go in first so the dialog can start from the stored
                    // settings.
                    selectForm.OpenForm(selectFormCodes);

                    if (selectForm.ShowDialog() == DialogResult.OK)
                    {
                        providerName = selectForm.DBProviderName;
                        connectString = selectForm.DBConnectString;

                        key.SetValue("DBProviderName", (string)providerName);
                        key.SetValue("ConnectionString", (string)connectString);
                    }

                    // The test runs even if the dialog was cancelled, using the string read from
                    // the registry, so the config can still be rewritten to that value.
                    OleDbConnection con = new OleDbConnection(connectString);
                    try
                    {
                        // Open failures are swallowed; a failed open only leaves State not Open,
                        // which skips the config update.
                        con.Open();
                    }
                    catch { }

                    // 接続に成功した場合は、Configファイルにも保持
                    bool changed = false;                 
                    if (con.State == ConnectionState.Open)
                    {
                        Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                        ConnectionStringsSection css =
                            (ConnectionStringsSection)config.GetSection("connectionStrings");

                        // The loop reads the connection strings already loaded, but it writes to
                        // the section opened from the exe's own config file, which is the one
                        // saved below.
                        foreach (ConnectionStringSettings csSettings in ConfigurationManager.ConnectionStrings)
                        {
                            // Only entries whose string differs are rewritten. With entries A and
                            // B where A already equals the new string, only B changes, and changed
                            // becomes true.
                            if (csSettings.ConnectionString != connectString)
                            {
                                string connectionName =
                                    (string)csSettings.ElementInformation.Properties["name"].Value;
                                css.ConnectionStrings[connectionName].ConnectionString = connectString;
                                changed = true;
                            }
                        }
                        // When every entry already matches, nothing is saved and the application
                        // keeps running, even after the dialog returned OK.
                        if (changed == true)
                        {
                            config.Save();
                            // 再起動のメッセージ
                            base.InfoMessageBox(SELRIVANMessage.INFO_CHAGECONNECTIONSTRING);
                            // The saved config is read only when the application next starts, so
                            // it exits after telling the user.
                            Application.Exit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.ErrorMessageBox(ex);
                }
            }
        }

        /// <summary>
        /// メニュー：パスワード変更の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonChangePassword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.IsAvailable())
            {
                ChangePasswordMethod();
            }
        }

        /// <summary>
        /// メニュー：パスワード変更処理
        /// </summary>
        virtual protected void ChangePasswordMethod()
        {
            try
            {
                // パスワード変更
                ChangePasswordFormBase changePasswordForm;
                changePasswordForm = (ChangePasswordFormBase)CalviMex.CreateInstance("ChangePasswordForm");

                if (changePasswordForm != null)
                {
                    // The OK result takes no further action here; any password update is left to
                    // the dialog itself.
                    if (changePasswordForm.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErrorMessageBox(ex);
            }
        }
        #endregion
    }
}
