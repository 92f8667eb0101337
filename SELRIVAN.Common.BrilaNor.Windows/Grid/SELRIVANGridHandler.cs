/*
 * Subclasses the DevExpress GridHandler; its constructor just passes the GridView to the base,
 * leaving input handling unchanged.
 */
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    public class SELRIVANGridHandler : GridHandler
    {
        public SELRIVANGridHandler(GridView gridView) : base(gridView)
        {
        }
    }
}
