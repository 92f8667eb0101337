/*
 * Subclasses GridViewInfo, whose constructor only hands the GridView to the base, so the view's
 * layout calculation is unchanged.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    public class SELRIVANGridViewInfo : GridViewInfo
    {
        public SELRIVANGridViewInfo(GridView gridView)
            : base(gridView)
        {
        }
    }
}
