/*
 * Subclasses the DevExpress PersistentRepository without adding members, giving a toolbox item
 * that stores repository items to be shared by several container controls.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace SELRIVAN.Common.BrilaNor.Windows.Input
{
    #region Input (DataPersistence 软体资料持久层)

    [Description("Stores repository items to be shared between container controls (e.g. GridControl, TreeList, VGridControl, RibbonControl, bars, etc)."), ToolboxBitmap(typeof(BaseEdit), "Bitmaps256.PersistentRepository.bmp")]
    [ToolboxItem(true)]
    public class SELRIVANPersistentRepository : PersistentRepository
    {
    }
    #endregion Input (DataPersistence 软体资料持久层)
}
