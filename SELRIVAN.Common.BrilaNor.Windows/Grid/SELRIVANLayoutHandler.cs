/*
 * Subclasses the DevExpress LayoutView handler; the constructor forwards the LayoutView to the
 * base, and no input handling is overridden.
 */
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Handler;
using DevExpress.XtraGrid.Menu;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    public class SELRIVANLayoutHandler : LayoutViewHandler
    {
        public SELRIVANLayoutHandler(LayoutView layoutView)
            : base(layoutView)
        {
        }
    }
}
