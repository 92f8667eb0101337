/*
 * Extends the DevExpress DateEdit so that Enter moves focus and the editor has only a drop-down
 * button and a Close button. Close clears the value to DBNull, and every button is disabled while
 * the editor is read-only, kept in step through the PropertiesChanged event. The editor also
 * implements IMBCReadableControl. A subclass is paired with its own repository item and registered
 * with the DevExpress editor registry under one shared name, so that containers such as grids can
 * create it by that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit;

using SELRIVAN.Common.BrilaNor.Interfaces;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    #region Input (带有扩充功能的Control)

    /// <summary>
    /// 用于显示日期
    /// </summary>
    [DevExpress.Utils.Design.DefaultBindingPropertyEx("DateTime")]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.DateEdit.bmp")]
    [Description("Allows an end-user to edit date/time values and select a date and time via a dropdown calendar.")]
    public class SELRIVANDateEdit : DateEdit, IMBCReadableControl
    {
        #region Input (带有扩充功能的Control)
        /// <summary>
        /// DefaultValue(true) matches the constructor, so the designer does not write true out as a
        /// change.
        /// </summary>
        [Category("Behavior"), DefaultValue(true), Description("Gets or sets whether focus is moved to the next control in the TAB order when the ENTER key is pressed.")]
        public override bool EnterMoveNextControl
        {
            get
            {
                return base.EnterMoveNextControl;
            }
            set
            {
                base.EnterMoveNextControl = value;
            }
        }


        #endregion Input (带有扩充功能的Control)

        public SELRIVANDateEdit()
        {
            EnterMoveNextControl = true;

            // The buttons the base creates are replaced by a drop-down and a Close button.
            EditorButton editorButton = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown);
            EditorButton editorButton2 = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close);

            Properties.Buttons.Clear();
            Properties.Buttons.AddRange(new EditorButton[] { editorButton, editorButton2 });

            // The handler runs on every property change, not only on changes to ReadOnly, and
            // resets all the buttons each time.
            Properties.PropertiesChanged += new EventHandler(Properties_PropertiesChanged);
        }

        /// <summary>
        /// Only null and DBNull count as empty.
        /// </summary>
        public bool IsNull()
        {
            bool fResult = false;

            if (((this.EditValue == null) || (this.EditValue == System.DBNull.Value)))
            {
                fResult = true;
            }

            return fResult;
        }

        public void SetNull()
        {
            EditValue = DBNull.Value;
        }

        #region 由上往下传递的事件

        /// <summary>
        /// The Close button clears the value to DBNull; every other button keeps its base
        /// behaviour.
        /// </summary>
        protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
        {
            if (buttonInfo.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Close)
            {
                this.EditValue = DBNull.Value;
            }
            else
            {
                base.OnClickButton(buttonInfo);
            }
        }

        #endregion 由上往下传递的事件

        /// <summary>
        /// The Close button is disabled as well, so a read-only value cannot be cleared through it.
        /// The buttons are enabled again once ReadOnly is false.
        /// </summary>
        protected void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraEditors.Controls.EditorButton button in Properties.Buttons)
            {
                button.Enabled = !Properties.ReadOnly;
            }
        }

        #region Convert Interface

        /// <summary>
        /// These methods implement IMBCReadableControl by mapping each call onto the matching
        /// control or Properties member.
        /// </summary>
        public void SetTabStop(bool tabStop) { this.TabStop = tabStop; }

        public void SetEnabled(bool enabled) { this.Enabled = enabled; }

        public bool IsEnabled() { bool result = this.Enabled; return result; }

        public void SetReadOnly(bool readOnly) { this.Properties.ReadOnly = readOnly; }

        public bool IsReadOnly() { bool result = this.Properties.ReadOnly; return result; }
        /// <summary>
        /// EndEditControl closes the popup through ClosePopup, while CancelEditControl uses
        /// CancelPopup. CancelEditControl is not part of the interface.
        /// </summary>
        public void EndEditControl() { this.ClosePopup(); }
        public void CancelEditControl() { this.CancelPopup(); }

        /// <summary>
        /// Only calls the base method, so popup creation is unchanged.
        /// </summary>
        protected override DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
        {
            return base.CreatePopupForm();
        }
        #endregion Convert Interface
    }

    /// <summary>
    /// The date editor as it is created through the DevExpress repository, with its properties held
    /// in RepositoryItemSELRIVANDateEdit.
    /// </summary>
    [DevExpress.Utils.Design.DefaultBindingPropertyEx("DateTime")]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.DateEdit.bmp")]
    [Description("Allows an end-user to edit date/time values and select a date and time via a dropdown calendar.")]
    [ToolboxItem(true)]
    public class SELRIVANRepositoryDateEdit : SELRIVANDateEdit
    {
        /// <summary>
        /// Referring to the repository item type here runs its static constructor first, which also
        /// calls Register.
        /// </summary>
        public SELRIVANRepositoryDateEdit()
        {
            RepositoryItemSELRIVANDateEdit.Register();
        }

        /// <summary>
        /// This must equal RepositoryItemSELRIVANDateEdit.EditorName so that the registry pairs the
        /// editor with its repository item.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "SELRIVANRepositoryDateEdit"; }
        }

        /// <summary>
        /// Hides the base Properties. The as cast returns null if the underlying properties object
        /// is not a RepositoryItemSELRIVANDateEdit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties
        {
            get { return base.Properties as RepositoryItemSELRIVANDateEdit; }
        }

    }

    /// <summary>
    /// Repository item paired with SELRIVANRepositoryDateEdit; the static constructor registers the
    /// pair once per type load.
    /// </summary>
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemSELRIVANDateEdit : RepositoryItemDateEdit
    {
        /// <summary>
        /// Must equal the EditorTypeName of SELRIVANRepositoryDateEdit for the pairing to resolve.
        /// </summary>
        internal const string EditorName = "SELRIVANRepositoryDateEdit";

        /// <summary>
        /// Registers the pairing when the type is first used.
        /// </summary>
        static RepositoryItemSELRIVANDateEdit() { Register(); }

        public RepositoryItemSELRIVANDateEdit() { }
        /// <summary>
        /// Adds one registry entry that links the editor name, the editor type, this repository
        /// item type, DateEditViewInfo and a ButtonEditPainter.
        /// </summary>
        public static void Register()
        {
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo(EditorName,
                typeof(SELRIVANRepositoryDateEdit), typeof(RepositoryItemSELRIVANDateEdit), typeof(DevExpress.XtraEditors.ViewInfo.DateEditViewInfo),
                new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, null));
        }
        public override string EditorTypeName { get { return EditorName; } }
    }
    #endregion Input (带有扩充功能的Control)
}
