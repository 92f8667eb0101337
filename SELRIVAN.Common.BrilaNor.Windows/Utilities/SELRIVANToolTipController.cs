/*
 * A DevExpress ToolTipController subclass that adds no behaviour of its own.
 */
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Utilities
{
    public class SELRIVANToolTipController : ToolTipController
    {
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        public SELRIVANToolTipController()
        {
        }
    }

}
