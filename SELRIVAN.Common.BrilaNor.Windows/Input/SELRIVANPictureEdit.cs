/*
 * Subclasses the DevExpress PictureEdit without adding behaviour; its attributes add a toolbox
 * entry and description and make Image the default property for data binding.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors.Drawing;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.PictureEdit.bmp")]
    [Description("Allows an end-user to edit an image.")]
    [DefaultBindingPropertyEx("Image")]
    public class SELRIVANPictureEdit:PictureEdit
    {
        public SELRIVANPictureEdit()
            : base()
        {
        }
    }
}
