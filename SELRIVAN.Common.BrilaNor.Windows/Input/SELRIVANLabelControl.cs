/*
 * Subclasses the DevExpress LabelControl, adding only designer attributes: a toolbox entry and
 * bitmap, a description, and Text and Click as the default property and event.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.Label.bmp")]
    [Description("Displays descriptive text and optionally an image next to the text.")]
    [DefaultProperty("Text")]
    [DefaultEvent("Click")]
    public class SELRIVANLabelControl : LabelControl
    {
        public SELRIVANLabelControl()
            : base()
        {
        }
    }
}
