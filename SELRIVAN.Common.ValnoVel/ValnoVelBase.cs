/*
 * Base XtraForm for the application's screens. For top-level forms with SaveFormPosition on, it
 * passes the form to CalviMex.LoadWindowPosition on Load and to CalviMex.SaveWindowPosition on
 * closing. Enter on a fixed set of control types moves focus to the next or previous control.
 * Every message box takes its caption from DialogTitle, which is built from the SELRIVANSettings
 * application name and the form's Text. ThrowException uses MoveFocus to bring a control into
 * view, switching tab pages and layout items up its parent chain, before rethrowing.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.BrilaNor.Windows.Layout;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;

namespace SELRIVAN.Common.ValnoVel
{
    /// <summary>
    /// ValnoVelベースクラス
    /// </summary>
    public class ValnoVelBase : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// フォームモード
        /// </summary>
        public enum FormModeEnum
        {
            /// <summary>追加</summary>
            Add = 0,
            /// <summary>参照</summary>
            View,
            /// <summary>更新</summary>
            Edit,
            /// <summary>使用不可</summary>
            Disabled,
            /// <summary>
            /// These are aliases, not new values. Normal and UPDATE equal Edit, but EDIT, Update
            /// and Find equal View, and Delete and Return equal Disabled, so value comparisons
            /// treat them as those members. ToString on an aliased value may print any name that
            /// shares it.
            /// </summary>
            Normal = Edit, UPDATE = Edit, ADD = Add, Create = Add, INSERT = Add, EDIT = View, Find = View, Update = View, Disable = Disabled, DisableView = Disabled, Delete = Disabled, Return = Disabled
        };

        /// <summary>
        /// Sets親フォーム
        /// </summary>
        public System.Windows.Forms.Form MyParentForm
        {
            get { return _MyParentForm; }
            set { this._MyParentForm = value; }
        }

        /// <summary>
        /// フォーム位置保存有無
        /// </summary>
        [DefaultValue(true)]
        public bool SaveFormPosition
        {
            get { return _SaveFormPosition; }
            set { _SaveFormPosition = value; }
        }
        /// <summary>
        /// The initial true matches the DefaultValue attribute, so the designer writes this
        /// property only when it is set to false.
        /// </summary>
        private bool _SaveFormPosition = true;


        /// <summary>
        /// 画面タイトル
        /// </summary>
        protected virtual string DialogTitle
        {
            // ApplicationName is passed as the first format argument and Text as the second. The
            // title is rebuilt, and settings are fetched again, on every read, so a changed Text
            // shows up in the next message box.
            get { return string.Format(SELRIVANMessage.ITEM_DIALOGTITLEFORMAT, this.ApplicationName ,this.Text); }
        }

        /// <summary>
        /// 親フォーム
        /// </summary>
        private System.Windows.Forms.Form _MyParentForm = null;

        /// <summary>
        /// イベント登録済
        /// </summary>
        protected bool _IsEventRegisted = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValnoVelBase"/> class.
        /// </summary>
        public ValnoVelBase()
        {
            // Designer settings are applied first so the lines below are not overwritten by them.
            InitializeComponent();

            // With KeyPreview on, the form's OnKeyDown sees keys before the focused control does,
            // which the Enter navigation below relies on.
            this.KeyPreview = true;

            // イベントハンドラ登録
            this.Load += new EventHandler(ValnoVelBase_Load);
            // Both handlers are wired here in the base constructor, so every derived form gets
            // position load and save without subscribing itself.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ValnoVelBase_FormClosing);
        }

        /// <summary>
        /// ValnoVelBaseFormClosing
        /// </summary>
        protected void ValnoVelBase_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // MDI children are skipped because their parent places them. A false
                // SaveFormPosition skips saving entirely.
                if (this.MdiParent == null && this.SaveFormPosition)
                { 
                    CalviMex.CalviMex.SaveWindowPosition(this);
                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, and e.Cancel is untouched, so a failed save
                // never keeps the form open. Only the outer message is shown, not the innermost
                // one.
                ErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// ValnoVelBaseForm_Load
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void ValnoVelBase_Load(object sender, EventArgs e)
        {
            try
            {
                // Uses the same condition as closing, so a form only loads a position it would
                // also save.
                if (this.MdiParent == null && this.SaveFormPosition)
                { 
                    CalviMex.CalviMex.LoadWindowPosition(this);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// OnKeyDown
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call runs first, so KeyDown subscribers see the key before focus moves.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Return)
            {
                // Modifiers is compared for equality, so only Shift alone goes backward. For
                // example, Ctrl+Shift+Enter gives Modifiers = Shift|Control, which is not equal to
                // Shift, so focus moves forward.
                bool isForward = !(e.Modifiers == Keys.Shift);

                // Every branch makes the same call: tab stops only, nested containers included,
                // wrapping at the end. Types not listed, such as text boxes, get no Enter
                // navigation here. A null ActiveControl matches no branch.
                if (ActiveControl is ComboBox)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is System.Windows.Forms.NumericUpDown)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is DateTimePicker)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANDateTimePicker)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is TabControl)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is TabPage)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANCheckBox)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is CheckBox)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANRadioButton)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
                else if (ActiveControl is RadioButton)
                {
                    SelectNextControl(ActiveControl, isForward, true, true, true);
                }
            }
        }


        /// <summary>
        /// 親フォーム取得
        /// </summary>
        /// <returns>親フォームオブジェクト</returns>
        public virtual System.Windows.Forms.Form GetParentForm()
        {
            // An explicitly set MyParentForm takes priority over MdiParent. The result is null
            // when neither is set.
            System.Windows.Forms.Form returnForm = null;
            if (_MyParentForm != null)
            {
                returnForm = _MyParentForm;
            }
            else if (this.MdiParent != null)
            {
                returnForm = this.MdiParent;
            }
            return returnForm;
        }


        /// <summary>
        /// アプリケーション名
        ///   SELRIVANSettingsから取得する
        /// </summary>
        protected virtual string ApplicationName 
        {
            get
            {
                string appName = string.Empty;
                // The settings object is created by name on every access. A null result gives an
                // empty name. A non-null object of another type makes the cast throw.
                SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CalviMex.CreateInstance("SELRIVANSettings");
                if (selrivanSetting != null)
                {
                    appName = selrivanSetting.ApplicationName;
                }

                return appName;
            }
        }


        /// <summary>
        /// フォームが初期化可能か調べる
        /// </summary>
        /// <returns>true : 自分自身が初期化可能/false : 初期化不可</returns>
        public bool IsAvailableForInit()
        {
            bool isValid = true;

            // Only disposal is checked, so a hidden or closed-but-not-disposed form still counts
            // as available for init.
            if (this.IsDisposed)
            {
                // 自分自身がDispose済み
                isValid = false;
            }

            return isValid;
        }


        /// <summary>
        /// フォームが使用可能か調べる
        /// </summary>
        /// <returns>true : 自分自身または親が使用可能/false : 自分自身と親が使用不可</returns>
        public bool IsAvailable()
        {
            // The check is delegated entirely to CalviMex.IsFormAvailable.
            bool isValid = CalviMex.CalviMex.IsFormAvailable(this);

            return isValid;
        }


        #region メッセージ参照表示
        /// <summary>
        /// エラーチェック
        /// </summary>
        ///<param name="control">対象コントロール</param>
        ///<param name="isMoveFocus">焦点移動するならtrue</param>
        ///<param name="ex">例外</param>
        protected virtual void ThrowException(Control control, bool isMoveFocus, Exception ex)
        {
            // Focus moves before the throw so the offending field is visible when the caller shows
            // the error.
            if (isMoveFocus) MoveFocus(control);
            throw (ex);
        }

        /// <summary>
        /// フォーカス変更処理
        /// </summary>
        protected virtual void MoveFocus(Control control)
        {
            try
            {
                // Containers are activated first because Focus does not take on a control whose
                // tab page or layout item is not showing.
                if (control.Parent != null)
                {
                    ChangeSelectedTab(control.Parent, control);
                }
                // Any failure, including a null control, is caught and ignored, so MoveFocus never
                // stops ThrowException from throwing.
                control.Focus();
            }
            catch
            {
                // 何もしない
            }
        }

        /// <summary>
        /// 表示中のタブページの変更 ※対象コントロールまで再起的に
        /// </summary>
        private void ChangeSelectedTab(object controlObject, object childControlObject)
        {
            // Recursion stops at the form, at a null parent, or at an object that is neither a
            // Control nor a BaseLayoutItem.
            if (!(controlObject is System.Windows.Forms.Form))
            {
                if (controlObject is SELRIVAN.Common.BrilaNor.Windows.Layout.SELRIVANLayoutControl
                            && childControlObject is System.Windows.Forms.Control)
                {
                    Control childControl = (Control)childControlObject;
                    SELRIVANLayoutControl parentLayout = (SELRIVANLayoutControl)controlObject;
                    // The layout control is told which child is active so that child's item is
                    // brought into view.
                    parentLayout.ActiveControl = childControl;
                }
                else if (controlObject is SELRIVAN.Common.BrilaNor.Windows.Input.SELRIVANTabControl
                            && childControlObject is DevExpress.XtraTab.XtraTabPage)
                {
                    // The page is selected only when the walk came up from an XtraTabPage.
                    // Example: a TextBox on an XtraTabPage inside a SELRIVANTabControl on the
                    // form. The call (page, textbox) climbs to (tabControl, page), which selects
                    // the page, then to (form, tabControl), which stops.
                    SELRIVANTabControl tabControl = (SELRIVANTabControl)controlObject;
                    DevExpress.XtraTab.XtraTabPage tabPage = (DevExpress.XtraTab.XtraTabPage)childControlObject;
                    tabControl.SelectedTabPage = tabPage;

                }

                // The current container becomes the child for the next level up, so each ancestor
                // learns which descendant to reveal.
                if (controlObject is System.Windows.Forms.Control)
                {
                    Control childControl = (Control)controlObject;
                    if(childControl.Parent != null)
                    {
                        ChangeSelectedTab(childControl.Parent, childControl);
                    }
                }
                else if (controlObject is DevExpress.XtraLayout.BaseLayoutItem)
                {
                    // Layout items are not Controls, so their own Parent chain is followed
                    // separately.
                    DevExpress.XtraLayout.BaseLayoutItem childControl = 
                        (DevExpress.XtraLayout.BaseLayoutItem)controlObject;
                    if(childControl.Parent != null)
                    {
                        ChangeSelectedTab(childControl.Parent, childControl);
                    }
                }
            }
        }

        /// <summary>
        /// 情報メッセージ表示
        /// </summary>
        /// <param name="message">メッセージ文言</param>
        protected void InfoMessageBox(string message)
        {
            XtraMessageBox.Show(message, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// 警告メッセージ表示
        /// </summary>
        /// <param name="message">メッセージ文言</param>
        protected void WarningMessageBox(string message)
        {
            XtraMessageBox.Show(message, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 警告質問メッセージ表示
        /// </summary>
        /// <param name="message">メッセージ文言</param>
        protected DialogResult WarningQuestionMessageBox(string message)
        {
            // Button2 (No) is the default, so pressing Enter does not confirm a warning question
            // by accident.
            return XtraMessageBox.Show(message, DialogTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// 質問メッセージ表示
        /// </summary>
        /// <param name="message">メッセージ文言</param>
        protected DialogResult QuestionMessageBox(string message)
        {
            // Also defaults to No. Callers compare the result with DialogResult.Yes.
            return XtraMessageBox.Show(message, DialogTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        /// <param name="ex">例外</param>
        protected void ErrorMessageBox(Exception ex)
        {
            Exception wex = ex;

            // Walks to the innermost exception so the root cause's message is shown rather than a
            // wrapper's. A null ex throws here.
            while (wex.InnerException != null)
                wex = wex.InnerException;

            XtraMessageBox.Show(wex.Message, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Shows the text as given, with the same Stop icon and caption as the Exception overload.
        /// </summary>
        protected void ErrorMessageBox(string message)
        {
            XtraMessageBox.Show(message, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
        }
        #endregion

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, and when disposing is
            // false only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ValnoVelBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1008, 671);
            this.Name = "ValnoVelBase";
            this.Text = "ValnoVel";
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// This is the designer's container for non-visual components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
