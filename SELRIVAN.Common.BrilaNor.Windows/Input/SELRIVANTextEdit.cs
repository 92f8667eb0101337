/*
 * Extends the DevExpress TextEdit in four ways: Enter moves focus on by default, a DataSet
 * column's MaxLength is copied when the binding context changes, the caret or selection is placed
 * on entry, and the tooltip tracks the text. The first OnEnter follows InitialSelection and clears
 * _FirstFocus, and later entries follow SelectionMode. Each hook runs its base first and swallows
 * any exception. A subclass and its repository item share one registered editor name, which ties
 * the editor into the DevExpress repository system.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using System.Data;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.TextEdit.bmp")]
    [Description("Provides the text editing feature.")]
    [DefaultBindingPropertyEx("Text")]
    public class SELRIVANTextEdit : TextEdit
    {
        /// <summary>
        /// This flag is never set back to true, so InitialSelection applies once per control
        /// lifetime. If a selection call throws, the catch skips the reset, and the next entry
        /// still counts as first.
        /// </summary>
        private bool _FirstFocus = true;
        /// <summary>
        /// When false, SetAutoToolTip leaves ToolTip untouched rather than clearing it, so the last
        /// tooltip remains.
        /// </summary>
        private Boolean _AutoToolTip = true;
        private Boolean _AutoAdjustMaxLength = true;
        /// <summary>
        /// The SelectAll default does no selecting on first entry: that switch case is empty, so
        /// the base editor's own selection stands.
        /// </summary>
        private SelectionEnum _InitialSelection = SelectionEnum.SelectAll;
        private SelectionEnum _SelectionMode = SelectionEnum.SelectAll;

        //*****************************************************************************************
        //Properties 
        //*****************************************************************************************
        [Category("Behavior")]
        [Description("Gets or sets whether focus is moved to the next control in the TAB order when the ENTER key is pressed.")]
        [DefaultValue(true)]
        public override bool EnterMoveNextControl
        {
            get { return base.EnterMoveNextControl; }
            set { base.EnterMoveNextControl = value; }
        }

        [DefaultValue(true)]
        public Boolean AutoToolTip
        {
            get { return _AutoToolTip; }
            set { _AutoToolTip = value; }
        }

        [DefaultValue(true)]
        public Boolean AutoAdjustMaxLength
        {
            get { return _AutoAdjustMaxLength; }
            set { _AutoAdjustMaxLength = value; }
        }

        [DefaultValue(SelectionEnum.SelectAll)]
        public SelectionEnum InitialSelection
        {
            get { return _InitialSelection; }
            set { _InitialSelection = value;  }
        }

        [DefaultValue(SelectionEnum.SelectAll)]
        public SelectionEnum SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; }
        }

        //*****************************************************************************************
        //台湡
        //*****************************************************************************************
        public SELRIVANTextEdit()
            : base()
        {
            this.EnterMoveNextControl = true;
        }

        //*****************************************************************************************
        //Utilities
        //*****************************************************************************************
        public Boolean IsNull()
        {
            // Besides null and DBNull.Value, a value whose text is empty counts as null. EditValue
            // "" gives true, while 0 converts to "0" and gives false.
            Boolean FLAG = false;
            if (this.EditValue == null || this.EditValue == DBNull.Value)
            {
                FLAG = true;
            }
            else if (Convert.ToString(this.EditValue) == String.Empty)
            {
                FLAG = true;
            }
            return FLAG;
        }

        public void SetNull()
        {
            this.EditValue = DBNull.Value;
        }

        /// <summary>
        /// This only acts on bindings whose BindingSource has a DataSet as its source and a table
        /// name as its DataMember. For example, with DataMember "Orders", a field "Code" and a
        /// column MaxLength of 10, Properties.MaxLength becomes 10.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            try
            {
                if (this.AutoAdjustMaxLength)
                {
                    // Every binding is visited, so when several match, the last one sets
                    // MaxLength.
                    foreach (object DATABINDING in this.DataBindings)
                    {
                        if (DATABINDING is Binding)
                        {
                            Binding BINDING = (Binding)DATABINDING;
                            // This is a direct cast: a binding whose DataSource is not a
                            // BindingSource throws, and the empty catch then skips every remaining
                            // binding.
                            BindingSource BINDINGSOURCE = (BindingSource)BINDING.DataSource;
                            if (BINDINGSOURCE != null)
                            {
                                object DATASOURCE = BINDINGSOURCE.DataSource;
                                string DATA_MEMBER = BINDINGSOURCE.DataMember;
                                string DATA_FIELD = BINDING.BindingMemberInfo.BindingField;
                                // An empty DataMember skips the binding, so a BindingSource
                                // pointed straight at a DataTable leaves MaxLength unchanged.
                                if (String.IsNullOrEmpty(DATA_MEMBER) == false)
                                {
                                    if (DATASOURCE is DataSet)
                                    {
                                        DataSet DATASET = (DataSet)DATASOURCE;
                                        if (DATASET.Tables.Contains(DATA_MEMBER))
                                        {
                                            DataTable DATATABLE = DATASET.Tables[DATA_MEMBER];
                                            if (DATATABLE.Columns.Contains(DATA_FIELD))
                                            {
                                                DataColumn DATACOLUMN = DATATABLE.Columns[DATA_FIELD];
                                                //Control NULL
                                                if ((int)DATACOLUMN.MaxLength != (int)-1)
                                                {
                                                    // A DataColumn reports -1 when it has no length
                                                    // limit, as for non-string columns, and the editor's
                                                    // existing MaxLength is then kept.
                                                    this.Properties.MaxLength = DATACOLUMN.MaxLength;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            try
            {
                if (_FirstFocus == true)
                {
                    switch (this.InitialSelection)
                    {
                        case SelectionEnum.CaretAtStart:
                            this.Select(0, 0);
                            break;
                        case SelectionEnum.CaretAtEnd:
                            // Text.Length puts the caret after the last character: for "abc" this
                            // is Select(3, 0).
                            this.Select(this.Text.Length, 0);
                            break;
                        case SelectionEnum.SelectAll:
                            // Nothing is selected here, and NoControl has no case, so on first
                            // entry both leave the selection as the base editor set it.
                            break;
                    }
                }
                else
                {
                    switch (this.SelectionMode)
                    {
                        case SelectionEnum.CaretAtStart:
                            this.Select(0, 0);
                            break;
                        case SelectionEnum.CaretAtEnd:
                            this.Select(this.Text.Length, 0);
                            break;
                        case SelectionEnum.SelectAll:
                            this.SelectAll();
                            break;
                        default:
                            // This branch catches NoControl and any undefined value, so NoControl
                            // selects all on later entries even though it changes nothing on the
                            // first.
                            this.SelectAll();
                            break;
                    }
                }
                _FirstFocus = false;
            }
            catch
            {
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            this.SetAutoToolTip();
        }
        
        protected void SetAutoToolTip()
        {
            try
            {
                if (_AutoToolTip == true)
                {
                    // A PasswordChar of zero means the text is shown unmasked; masked editors skip
                    // the tooltip, so the hidden text never appears in it.
                    if (this.Properties.PasswordChar == 0)
                    {
                        String STRING = this.Text;
                        // Longer text keeps MaxAutotipLength - 1 characters plus the postfix. With
                        // a limit of 20, a 30-character text gives 19 characters and the postfix,
                        // while a text of exactly 20 stays whole.
                        if (STRING.Length > (Int32)SELRIVAN.Common.BrilaNor.Properties.Settings.Default.MaxAutotipLength)
                            STRING = STRING.Substring(0, SELRIVAN.Common.BrilaNor.Properties.Settings.Default.MaxAutotipLength - 1) + SELRIVAN.Common.BrilaNor.Properties.Settings.Default.AutotipMaxLengthLimitPostfix;
                        this.ToolTip = STRING;
                    }
                }
            }
            catch
            {
            }
        }

        public enum SelectionEnum
        {
            NoControl = 0,
            CaretAtEnd = 1,
            CaretAtStart = 2,
            SelectAll = 3
        }
    }

    [ToolboxItem(true)]
    [Description("Provides the text editing feature.")]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.TextEdit.bmp")]
    [DefaultBindingPropertyEx("Text")]
    public class SELRIVANRepositoryTextEdit : SELRIVANTextEdit
    {
        /// <summary>
        /// Calling the static Register also runs the repository item's static constructor the first
        /// time that type is used.
        /// </summary>
        public SELRIVANRepositoryTextEdit()
            : base()
        {
            RepositoryItemSELRIVANTextEdit.Register();
        }

		/// <summary>
		/// Must equal RepositoryItemSELRIVANTextEdit.EditorName, so that this editor and its
		/// repository item resolve to the same registry entry.
		/// </summary>
		public override string EditorTypeName
		{
			get { return "SELRIVANRepositoryTextEdit"; }
		}

		/// <summary>
		/// Shadows Properties with the derived repository item type; the as cast yields null if the
		/// base holds any other repository item type.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSELRIVANTextEdit Properties
		{
			get { return base.Properties as RepositoryItemSELRIVANTextEdit; }
		}
	}

    [UserRepositoryItem("Register")]
    public class RepositoryItemSELRIVANTextEdit : RepositoryItemTextEdit
    {
        internal const string EditorName = "SELRIVANRepositoryTextEdit";

        /// <summary>
        /// Runs once, before the first instance or static member is used, so the editor is
        /// registered whenever the type is touched.
        /// </summary>
        static RepositoryItemSELRIVANTextEdit()
        {
            Register();
        }

        static public void Register()
        {
            // Registration reuses the stock TextEditViewInfo and TextEditPainter, so the editor is
            // laid out and drawn like a standard TextEdit.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,
                typeof(SELRIVANRepositoryTextEdit),
                typeof(RepositoryItemSELRIVANTextEdit),
                typeof(TextEditViewInfo),
                new TextEditPainter(),
                true, null));
        }

        public RepositoryItemSELRIVANTextEdit()
            : base()
        {
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
