/*
 * Subclasses the DevExpress LayoutView, changing only the reported view name.
 */
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    public class SELRIVANLayoutView : LayoutView
    {
        /// <summary>
        /// Passes a null grid, leaving the view attached to no GridControl.
        /// </summary>
        public SELRIVANLayoutView() : this(null) { }
        public SELRIVANLayoutView(GridControl grid) : base(grid) { }

        protected override string ViewName
        {
            get { return "SELRIVANLayoutView"; }
        }
    }
}
