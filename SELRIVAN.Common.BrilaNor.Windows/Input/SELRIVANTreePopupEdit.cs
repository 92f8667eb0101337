/*
 * Subclasses SELRIVANPopupContainerEdit with an empty body, so it inherits the null helpers and
 * popup behaviour unchanged. It differs only by having its own toolbox entry, bitmap and
 * description.
 */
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
    public class SELRIVANTreePopupEdit : SELRIVANPopupContainerEdit
    {
        
    }
}
