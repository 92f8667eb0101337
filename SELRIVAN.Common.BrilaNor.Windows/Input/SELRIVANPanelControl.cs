/*
 * Subclasses the DevExpress PanelControl without new behaviour; the GroupDesigner attribute gives
 * it the DevExpress group designer in Visual Studio, and the other attributes set its toolbox
 * entry, bitmap and description.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors.Design;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [Designer(typeof(GroupDesigner))]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ImageCollection), "Bitmaps256.PanelControl.bmp")]
    [Description("Groups a collection of controls.")]
    public class SELRIVANPanelControl : PanelControl
    {
        public SELRIVANPanelControl() 
            : base()
        {
        }
    }
}
