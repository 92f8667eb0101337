using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// Connects the view name "SELRIVANSimpleListGridView" to its view, view info and handler types.
    /// </summary>
    public class SELRIVANSimpleListGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "SELRIVANSimpleListGridView"; }
        }
        public override BaseView CreateView(GridControl grid)
        {
            return new SELRIVANSimpleListGridView(grid);
        }
        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
        {
            // If the view is not an SELRIVANSimpleListGridView, the as-cast passes null to the view
            // info.
            return new SELRIVANSimpleListGridViewInfo(view as SELRIVANSimpleListGridView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new SELRIVANSimpleListGridHandler(view as SELRIVANSimpleListGridView);
        }
    }
}
