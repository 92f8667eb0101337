/*
 * Registers a grid view under the name "SELRIVANGridView". The grid finds this registrator by
 * ViewName and uses it to build the view, then the view info and handler that draw and handle
 * input for it.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// Connects the view name "SELRIVANGridView" to its view, view info and handler types.
    /// </summary>
    public class SELRIVANGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "SELRIVANGridView"; }
        }
        public override BaseView CreateView(GridControl grid)
        {
            return new SELRIVANGridView(grid);
        }
        /// <summary>
        /// The "as" cast gives null for any view that is not a SELRIVANGridView, as built by
        /// CreateView.
        /// </summary>
        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new SELRIVANGridViewInfo(view as SELRIVANGridView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new SELRIVANGridHandler(view as SELRIVANGridView);
        }
    }
}
