using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;


namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// This control will enable an end-user to edit numeric values and perform custom calculation via a dropdown calculator.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.CalcEdit.bmp"), DefaultBindingPropertyEx("Value"), global::System.ComponentModel.Description("Allows an end-user to edit numeric values and perform custom calculation via a dropdown calculator.")]
    public class SELRIVANCalcEdit : CalcEdit
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANCalcEdit"/> class.
        /// </summary>
        public SELRIVANCalcEdit()
        {
            //set init       
            EnterMoveNextControl = true;   
            // Null input is allowed so that the Delete button and SetNull can store DBNull.Value.
            Properties.AllowNullInput = DefaultBoolean.True;
            
            //add buttons
            EditorButton btnCalc = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo);            
            EditorButton btnClear = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete);
            // The Combo button opens the calculator and the Delete button clears the value;
            // OnClickButton tells them apart by Kind. They replace the buttons the base creates.
            Properties.Buttons.Clear();
            Properties.Buttons.AddRange(new EditorButton[] { btnCalc, btnClear });
            this.Properties.PropertiesChanged += new EventHandler(Properties_PropertiesChanged);
        }
        #endregion Constructors

        #region Fields (6)
        /// <summary>
        /// initial selection
        /// </summary>
        private bool _FirstFocus = true;
        /// <summary>
        /// InitialSelection applies only to the first Enter; SelectionMode applies to every later
        /// one.
        /// </summary>
        private SelectionEnum _InitialSelection = SelectionEnum.SelectAll;
        private SelectionEnum _SelectionMode = SelectionEnum.SelectAll;
        #endregion Fields

        #region Properties (2)
        /// <summary>
        /// Gets or sets the initial selection for the first focus event.
        /// </summary>
        /// <value>The initial selection.</value>
        [DefaultValue(SelectionEnum.SelectAll)]
        public SelectionEnum InitialSelection
        {
            get { return _InitialSelection; }
            set { _InitialSelection = value; }
        }
        /// <summary>
        /// Gets or sets the selection mode for focus events after initial and the control is visible.
        /// </summary>
        /// <value>The selection mode.</value>
        [DefaultValue(SelectionEnum.SelectAll)]
        public SelectionEnum SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; }
        }
        /// <summary>
        /// Gets or sets whether focus is moved to the next control in the TAB order when the ENTER key is pressed.
        /// </summary>
        /// <value></value>
        /// <returns>true if focus is moved to the next control in the tab order when the ENTER key is pressed; otherwise, false.
        /// The default value is false.</returns>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Gets or sets whether focus is moved to the next control in the TAB order when the ENTER key is pressed.")]
        public override bool EnterMoveNextControl 
        {
            get { return base.EnterMoveNextControl; }
            set { base.EnterMoveNextControl = value; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Determines whether this instance is null.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is null; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNull()
        {
            bool bResult = false;
            if (EditValue == null || EditValue == DBNull.Value)
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Sets the null.
        /// </summary>
        public void SetNull()
        {
            EditValue = DBNull.Value;
        }

        /// <summary>
        /// Raises the enter.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            try
            {
                // SelectAll on the first focus does nothing here and leaves the base selection
                // behaviour in place, while on later focus it selects all explicitly.
                if (_FirstFocus)
                {
                    // NoControl has no case in either switch; on the first focus it does nothing,
                    // and on later focus it falls to the default branch, which selects all.
                    switch (InitialSelection)
                    {
                        case SelectionEnum.CaretAtStart:
                            Select(0, 0);
                            break;
                        case SelectionEnum.CaretAtEnd:
                            Select(this.Text.Length, 0);
                            break;
                        case SelectionEnum.SelectAll:
                            break;
                    }
                }
                else
                {
                    switch (SelectionMode)
                    {
                        case SelectionEnum.CaretAtStart:
                            Select(0, 0);
                            break;
                        case SelectionEnum.CaretAtEnd:
                            Select(this.Text.Length, 0);
                            break;
                        case SelectionEnum.SelectAll:
                        default:
                            this.SelectAll();
                            break;
                    }
                }
                // The flag is cleared even when InitialSelection changed nothing, so the
                // first-focus rules run only once per instance.
                _FirstFocus = false;
            }
            catch { }
        }

        /// <summary>
        /// Raises the <c>"OnClickButton"</c> event.
        /// </summary>
        /// <param name="buttonInfo">The <see cref="P:DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs"/> instance containing the event data.</param>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // The Delete button stores DBNull.Value directly and bypasses the base click handling,
            // so it never opens the dropdown.
            if (buttonInfo.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                this.EditValue = DBNull.Value;
            }
            else
            {
                base.OnClickButton(buttonInfo);
            }
        }

        /// <summary>
        /// Properties_s the properties changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            // The buttons follow ReadOnly on every property change, so a read-only editor cannot
            // open the calculator or clear the value.
            foreach (DevExpress.XtraEditors.Controls.EditorButton button in this.Properties.Buttons)
            {
                button.Enabled = !this.Properties.ReadOnly;
            }
        }
        #endregion Methods

        #region Enums (1)
        public enum SelectionEnum 
        {
            /// <summary>
            /// Do not manipulate selection or focus – control retains independent behaviour
            /// </summary>
            NoControl,
            /// <summary>
            /// Focus placed at end of text
            /// </summary>
            CaretAtEnd,
            /// <summary>
            /// Focus placed at start of text
            /// </summary>
            CaretAtStart,
            /// <summary>
            /// Selects whole text (overrides <see cref="P:XtraEditors.TextEdit.EnterMoveNextControl">EnterMoveNextControl</see> setting)
            /// </summary>
            SelectAll
        }
        #endregion Enums
    }

    #region Control

    /// <summary>
    /// The repository item registered under the name "SELRIVANRepositoryCalcEdit" refers to this
    /// editor type.
    /// </summary>
    public class SELRIVANRepositoryCalcEdit : SELRIVANCalcEdit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANRepositoryCalcEdit"/> class.
        /// </summary>
        public SELRIVANRepositoryCalcEdit()
        {
            RepositoryItemSELRIVANCalcEdit.Register();
        }

        /// <summary>
        /// Gets the name of the editor type assigned by the Developer Express Inc. for an editor used within a repository item.
        /// </summary>
        /// <value></value>
        /// <returns>A string value representing the name of an editor type.</returns>
        public override string EditorTypeName
        {
            // This must match RepositoryItemSELRIVANCalcEdit.EditorName, or the registered
            // repository item cannot be paired with this editor.
            get { return "SELRIVANRepositoryCalcEdit"; }
        }

        /// <summary>
        /// Gets an editor's repository item that allows for customization of its appearance and behavior.	
        /// </summary>
        /// <value>A <see  cref="DevExpress.XtraEditors.Repository.RepositoryItem"/> object representing the editor’s repository item.</value>
        /// <remarks>
        /// Repository items allow you to create a specific configuration for an editor that can be shared among different editors, as described in the How to: Share an Editor's Behavior and Appearance Settings topic.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSELRIVANCalcEdit Properties
        {
            get
            {
                // Returns null if the base Properties is not a RepositoryItemSELRIVANCalcEdit.
                return base.Properties as RepositoryItemSELRIVANCalcEdit;
            }
        }
    }
    #endregion

    #region Repository 
    /// <summary>
    /// Represents a repository item that can defines an editor used to edit calendar values.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemSELRIVANCalcEdit : RepositoryItemCalcEdit
    {
        /// <summary>
        /// The name of the editor as registered with a Developer Express Inc. component.
        /// </summary>
        internal const string EditorName = "SELRIVANRepositoryCalcEdit";
        /// <summary>
        /// Initializes the <see cref="RepositoryItemSELRIVANCalcEdit"/> class.
        /// </summary>
        static RepositoryItemSELRIVANCalcEdit()
        {
            // Registration runs once per AppDomain through the static constructor, the first time
            // the type is used.
            Register();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryItemSELRIVANCalcEdit"/> class.
        /// </summary>
        public RepositoryItemSELRIVANCalcEdit()
            : base()
        {
        }

        /// <summary>
        /// registers a new editor type within a Developer Express Inc. component.
        /// </summary>
        public static void Register()
        {
            // Each call to Register adds another entry under the same name; the static constructor
            // and explicit calls both reach this line.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(EditorName,
                 typeof(SELRIVANRepositoryCalcEdit),
                 typeof(RepositoryItemSELRIVANCalcEdit),
                 typeof(CalcEditViewInfo), new ButtonEditPainter(),
                 true, null
                ));
        }

        /// <summary>
        /// Gets the name of the editor type assigned by the Developer Express Inc. for an editor used within a repository item.
        /// </summary>
        /// <value></value>
        /// <returns>A string value representing the name of an editor type.</returns>
        public override string EditorTypeName
        {
            get { return "SELRIVANRepositoryCalcEdit"; }
        }
    }
    #endregion

}
