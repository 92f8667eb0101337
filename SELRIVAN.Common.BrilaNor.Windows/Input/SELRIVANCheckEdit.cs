/*
 * Subclasses the DevExpress CheckEdit, adding a test for holding no value at all, which differs
 * from merely being unchecked.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    [DefaultBindingPropertyEx("CheckState")]
    [ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.CheckEdit.bmp")]
    [ToolboxItem(true)]
    [Description("Allows an associated option to be checked and unchecked.")]
    [DefaultEvent("CheckedChanged")]
    [DefaultProperty("Checked")]
    public class SELRIVANCheckEdit : CheckEdit
    {
        /// <summary>
        /// True for null or DBNull.Value; the reference comparison works because DBNull.Value is
        /// one shared instance.
        /// </summary>
        public Boolean IsNull()
        {
            Boolean FLAG = false;
            if (this.EditValue == null || this.EditValue == DBNull.Value)
            {
                FLAG = true;
            }
            return FLAG;
        }
    }
}
