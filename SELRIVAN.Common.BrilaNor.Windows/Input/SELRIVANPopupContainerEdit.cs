/*
 * Subclasses the DevExpress PopupContainerEdit with two helpers that treat null and DBNull.Value
 * as the editor's empty value, one testing for it and one storing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.Utils.Design;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.PopupContainerEdit.bmp")]
    [Description("Allows you to display custom controls in its popup window.")]
    [DefaultBindingPropertyEx("EditValue")]
    public class SELRIVANPopupContainerEdit : PopupContainerEdit
    {
        /// <summary>
        /// Unlike SELRIVANTextEdit.IsNull, this test still counts an empty string as a value.
        /// </summary>
        public Boolean IsNull()
        {
            Boolean FLAG = false;
            if (this.EditValue == null || this.EditValue == DBNull.Value)
            {
                FLAG = true;
            }
            return FLAG;
        }

        /// <summary>
        /// Stores DBNull.Value, which IsNull then reports as empty.
        /// </summary>
        public void SetNull()
        {
            this.EditValue = DBNull.Value;
        }
    }
}
