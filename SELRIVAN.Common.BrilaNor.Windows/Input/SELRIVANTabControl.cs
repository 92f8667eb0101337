/*
 * Subclasses the DevExpress XtraTabControl with a constructor that only chains to the base; the
 * attributes supply its toolbox entry, bitmap and description.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.XtraTabControl.bmp")]
    [Description("Displays tab pages that can contain controls.")]
    public class SELRIVANTabControl:XtraTabControl
    {
        public SELRIVANTabControl()
            : base()
        {
        }
    }
}
