/*
 * Subclasses the DevExpress XtraUserControl; its constructor only chains to the base.
 */
using System.Windows.Forms;


using DevExpress.XtraEditors;


namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    public class SELRIVANUserControl:XtraUserControl
    {
        public SELRIVANUserControl()
            : base()
        {
        }
    }
}
