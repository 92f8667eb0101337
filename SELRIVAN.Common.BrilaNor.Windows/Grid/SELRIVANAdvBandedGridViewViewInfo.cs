using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    /// <summary>
    /// SELRIVANAdvBandedGridView の視覚要素を保持
    /// </summary>
	public class SELRIVANAdvBandedGridViewViewInfo : AdvBandedGridViewInfo
	{
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        /// <param name="gridView">視覚要素を保持する AdvBandedGridView。</param>
        public SELRIVANAdvBandedGridViewViewInfo(AdvBandedGridView gridView)
            : base(gridView)
		{
		}
	}
}
