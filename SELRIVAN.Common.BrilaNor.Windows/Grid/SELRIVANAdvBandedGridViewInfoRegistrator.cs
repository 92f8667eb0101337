/*
 * Registers a banded grid view under the name "SELRIVANAdvBandedGridView". The DevExpress grid
 * looks a registrator up by ViewName and calls its Create methods to build the view, then its view
 * info and handler.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// Connects the view name "SELRIVANAdvBandedGridView" to its view, view info and handler types.
    /// </summary>
    public class SELRIVANAdvBandedGridViewInfoRegistrator : AdvBandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "SELRIVANAdvBandedGridView"; }
        }
        public override BaseView CreateView(GridControl grid)
        {
            return new SELRIVANAdvBandedGridView(grid);
        }
        /// <summary>
        /// The "as" cast yields null when the view is of another type, so only views created by
        /// CreateView above suit these factories.
        /// </summary>
        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new SELRIVANAdvBandedGridViewViewInfo(view as SELRIVANAdvBandedGridView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new SELRIVANAdvBandedGridViewHandler(view as SELRIVANAdvBandedGridView);
        }
    }
}
