/*
 * Subclasses the DevExpress BarManager without overriding or adding any member, so bars behave
 * exactly as in the base class. The attributes only shape how the Visual Studio designer lists the
 * component, reusing the stock toolbox bitmap and description.
 */
using DevExpress.XtraBars;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.Utils.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils.Win;
using DevExpress.Utils.Controls;

namespace SELRIVAN.Common.BrilaNor.Windows.Bar
{
    [ToolboxItem(true)]
    [Description("Allows you to create bars on forms.")]
    [ToolboxBitmap(typeof(BarManager), "Bitmaps256.BarManager.bmp")]
    [ProvideProperty("PopupContextMenu", typeof(Control))]
    [DesignerCategory("Component")]
    public class SELRIVANBarManager : BarManager
    {
        public SELRIVANBarManager()
            : base()
        {
        }
    }
}
