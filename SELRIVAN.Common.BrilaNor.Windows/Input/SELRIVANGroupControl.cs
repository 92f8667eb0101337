/*
 * Subclasses the DevExpress GroupControl with an empty body, so only the toolbox bitmap and
 * description attributes differ from the base.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [ToolboxBitmap(typeof(ImageCollection), "Bitmaps256.GroupControl.bmp")]
    [Description("Combines controls into a group and allows a caption to be displayed along any group edge.")]
    public class SELRIVANGroupControl : GroupControl
    {
        
    }
}
