/*
 * Registers a custom layout view with the DevExpress grid under the name "SELRIVANLayoutView". The
 * grid builds the view from that name, then creates its view info and its handler. Each of these
 * receives the view cast to SELRIVANLayoutView.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// Connects the view name "SELRIVANLayoutView" to its view, view info and handler types.
    /// </summary>
    public class SELRIVANLayoutViewInfoRegistrator : LayoutViewInfoRegistrator
    {
        public override string ViewName
        {
            get { return "SELRIVANLayoutView"; }
        }
        public override BaseView CreateView(GridControl grid)
        {
            return new SELRIVANLayoutView(grid);
        }
        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The as-cast yields null when the view passed in is not a SELRIVANLayoutView, and
            // that null is what the constructor receives.
            return new SELRIVANLayoutViewInfo(view as SELRIVANLayoutView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new SELRIVANLayoutHandler(view as SELRIVANLayoutView);
        }
    }
}
