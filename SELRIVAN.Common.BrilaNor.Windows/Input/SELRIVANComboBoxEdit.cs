using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    /// <summary>
    /// Represents a ComboBox editor.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.ComboBoxEdit.bmp"), DefaultEvent("SelectedIndexChanged"), Description("Displays a drop-down list of text items.")]
    public class SELRIVANComboBoxEdit : ComboBoxEdit
    {
        /// <summary>
        /// Determines whether this instance is null.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is null; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNull()
        {
            // Treats both a CLR null and DBNull.Value as no value.
            bool bResult = false;
            if (EditValue == null || EditValue == DBNull.Value)
            {
                bResult = true;
            }
            return bResult;
        }
    }
}
