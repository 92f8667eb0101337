/*
 * A grid lookup editor whose value can be cleared from the keyboard, plus the repository item that
 * registers it with the DevExpress editor registry under its own name. The editor starts with null
 * NullText and a standard, typable text box; IsNull treats both null and DBNull as empty, and
 * SetNull stores DBNull.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.ComponentModel;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// OnKeyDown swallows every exception, so a failing key action leaves the value unchanged
    /// rather than raising an error.
    /// </summary>
    public class SELRIVANGridLookUpEdit : GridLookUpEdit
    {
        private const string NULLTEXT_VALUE = null;

        public SELRIVANGridLookUpEdit() 
        {
            // Properties resolves through the casted getter below, which relies on the registered
            // repository item being of this type.
            Properties.NullText = NULLTEXT_VALUE;

            //NULL TypeがnullでIDの場合のエラー対策
            Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        }

        public bool IsNull()
        {
            bool rtn = false;
            // Both null, written by the key handling, and DBNull, written by SetNull, count as
            // empty.
            if (EditValue == null || EditValue == DBNull.Value)
            {
                rtn = true;
            }
            return rtn;
        }

        public void SetNull()
        {
            EditValue = DBNull.Value;
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Ctrl+Delete closes the popup and clears the value to null.
                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    // Ctrl＋Deleteの場合は値をクリアする
                    this.CancelPopup();
                    EditValue = null;
                }
                else if (((this.SelectedText.Length == this.Text.Length) && ((e.KeyCode == System.Windows.Forms.Keys.Delete) || (e.KeyCode == System.Windows.Forms.Keys.Back))) ||
                    (((this.Text.Length <= 1) && ((e.KeyCode == System.Windows.Forms.Keys.Back) && (this.SelectionStart == 1))) ||
                    ((e.KeyCode == System.Windows.Forms.Keys.Delete) && (this.SelectionStart == 0))))
                {
                    // 選択部分が全選択状態、もしくはBackspaceKey or DeleteKeyを押下しており部分的に選択状態ではない場合は値をクリアする
                    this.CancelPopup();
                    EditValue = null;
                }
                else
                {
                    base.OnKeyDown(e);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 文字列を取得する
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                // Must match the registered EditorName, or the editor is not linked to its
                // registration.
                return "SELRIVANGridLookUpEdit";
            }
        }

        /// <summary>
        /// プロパティを取得する
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemSELRIVANGridLookUpEdit Properties
        {
            get
            {
                //プロパティへのアクセス
                return base.Properties as RepositoryItemSELRIVANGridLookUpEdit;
            }
        }
    }

    /// <summary>
    /// SELRIVANGridLookUpEdit のリポジトリアイテム
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemSELRIVANGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        internal const string EditorName = "SELRIVANGridLookUpEdit";

        /// <summary>
        /// The static constructor registers the editor the first time this repository item type is
        /// used, before any instance exists.
        /// </summary>
        static RepositoryItemSELRIVANGridLookUpEdit()
        {
            Register();
        }
    
        public RepositoryItemSELRIVANGridLookUpEdit():base()
        {
        }

        public static void Register()
        {
            // Links the name to the editor, repository item, view-info and painter types.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(SELRIVANGridLookUpEdit), typeof(RepositoryItemSELRIVANGridLookUpEdit), typeof(GridLookUpEditBaseViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, null));
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }

    }
   
}
