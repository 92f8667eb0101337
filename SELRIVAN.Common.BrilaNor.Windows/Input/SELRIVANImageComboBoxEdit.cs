using System.ComponentModel;
using DevExpress.XtraEditors;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// イメージリストコンボボックス
    /// </summary>
    [Description("Displays a drop-down list of items that can represent values of any type. Supports images for list items.")]
    [System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.ImageComboBoxEdit.bmp")]
    public class SELRIVANImageComboBoxEdit : DevExpress.XtraEditors.ImageComboBoxEdit
    {
        /// <summary>
        /// 新しいインスタンスを初始化する
        /// </summary>
        public SELRIVANImageComboBoxEdit()
            :base()
        {
        }
    }
}
