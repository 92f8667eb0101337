/*
 * Subclasses the DevExpress SimpleButton without adding behaviour; the attributes give it a
 * toolbox entry, the stock button bitmap, a description and the shared base control designer.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils.Design;
using System.Windows.Forms;
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxItem(true)]
    [Designer(typeof(BaseControlDesigner))]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.SimpleButton.bmp")]
    [Description("Raises an event when a user clicks it.")]
    public class SELRIVANButton:SimpleButton
    {
        public SELRIVANButton()
            : base()
        {
        }
    }
}
