using DevExpress.XtraTabbedMdi;
using System.ComponentModel;

namespace SELRIVAN.Common.BrilaNor.Windows.Bar
{
    /// <summary>
    /// 子フォームを含む多重ドキュメントオブジェクト（MDI）を一元的にサポートするコンポーネントを表す 
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraBars.BarManager), "Bitmaps256.XtraTabbedMdiManager.bmp")]
    [Description("Provides centralized control over the multiple document interface (MDI) child forms that are parented to the form.")]
    [DesignerCategory("Component")]
    [ToolboxItem(true)]
    public class SELRIVANTabbedMdiManager : XtraTabbedMdiManager
    {
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        public SELRIVANTabbedMdiManager()
        {
        }

        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        /// <param name="container">XtraTabbedMdiManager を含む Container</param>
        public SELRIVANTabbedMdiManager(IContainer container) : base(container)
        {
        }
    }
}
