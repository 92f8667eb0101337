/*
 * Subclasses the DevExpress LayoutControl without adding members.
 */
using System.Windows.Forms;

using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.Layout
{
    #region Layout

    public class SELRIVANLayoutControl : LayoutControl
    {

    }
    #endregion Layout
}
