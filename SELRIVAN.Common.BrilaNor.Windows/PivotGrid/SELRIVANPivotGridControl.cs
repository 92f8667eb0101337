/*
 * Subclasses the DevExpress PivotGridControl without adding members.
 */
using System.Windows.Forms;

using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace SELRIVAN.Common.BrilaNor.Windows.PivotGrid
{
    #region PivotGrid

    public class SELRIVANPivotGridControl : DevExpress.XtraPivotGrid.PivotGridControl
    {

    }
    #endregion PivotGrid
}
