/*
 * Subclasses the DevExpress NavBarControl with a constructor that only chains to the base.
 */
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Navbar
{
    public class SELRIVANNavBarControl:NavBarControl
    {
        public SELRIVANNavBarControl()
            : base()
        {
        }
    }
}
