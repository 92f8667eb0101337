using DevExpress.XtraGrid.Views.BandedGrid;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// コントロールハンドラーを提供する
    /// </summary>
    public class SELRIVANAdvBandedGridViewHandler : AdvBandedGridHandler
    {
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        /// <param name="gridView">ハンドラー制御するビュー</param>
        public SELRIVANAdvBandedGridViewHandler(AdvBandedGridView gridView)
            : base(gridView)
        {
        }
    }
}
