using System.Drawing;
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// This editor is a text editor part of which resides within a combo-box-like drop-down window. Like the MemoEdit editor, this editor enables an end - user to edit and view multi-line texts.                                    
    /// </summary>
    [Description("Allows multi-line text to be edited in a drop-down window.")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.BaseEdit), "Bitmaps256.MemoExEdit.bmp")]
    public class SELRIVANMemoExEdit : MemoExEdit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SELRIVANMemoExEdit"/> class.
        /// </summary>
        public SELRIVANMemoExEdit()
        {
        }
    }
}
