/*
 * A DevExpress image list box that clears its selection each time it is shown or hidden, so no
 * earlier choice stays highlighted.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// イメージリスト入力コントロール
    /// </summary>
    [Description("Displays a list of items with small images.")]
    [DefaultProperty("Items")]
    [System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.ImageListBoxControl.bmp")]
    [ToolboxItem(true)]
    public class SELRIVANImageListBoxControl : DevExpress.XtraEditors.ImageListBoxControl
    {
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        public SELRIVANImageListBoxControl()
            : base()
        {
        }

        /// <summary>
        /// VisibleChanged が発生されるときに OnVisibleChanged を発生させる
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs after the base handler; -1 means no item is selected.
            SelectedIndex = -1;
        }
    }
}
