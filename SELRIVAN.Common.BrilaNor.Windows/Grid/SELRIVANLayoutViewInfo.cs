/*
 * Subclasses LayoutViewInfo with a constructor that only passes the LayoutView to the base, so
 * layout calculation is unchanged.
 */
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    public class SELRIVANLayoutViewInfo : LayoutViewInfo
    {
        public SELRIVANLayoutViewInfo(LayoutView layoutView)
            : base(layoutView)
        {
        }
    }
}
