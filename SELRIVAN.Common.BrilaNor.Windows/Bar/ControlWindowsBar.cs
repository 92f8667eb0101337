/*
 * Declares empty subclasses of the DevExpress dock panel, standalone bar dock control and popup
 * menu, and a look-and-feel menu subclass. They add no behaviour, so the application can use its
 * own type names for these controls.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;

namespace SELRIVAN.Common.BrilaNor.Windows.Bar
{
    #region Dock//可泊处理器，等价于开窗器

    public class SELRIVANDockPanel : DockPanel
    {
    }

    #endregion Dock//可泊处理器，等价于开窗器
}

namespace SELRIVAN.Common.BrilaNor.Windows.Utilities
{
    #region MUX 相关
    public class SELRIVANLookAndFeelMenu : DevExpress.Utils.LookAndFeelMenu
    {
        /// <summary>
        /// Passes the form, the look-and-feel component and the about text straight to the base
        /// constructor and does nothing more.
        /// </summary>
        public SELRIVANLookAndFeelMenu(System.Windows.Forms.Form form, DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeel, string about)
            : base(form, lookAndFeel, about)
        {
        }
    }

    #endregion
}

namespace SELRIVAN.Common.BrilaNor.Windows.Bar
{
    #region BarComponent 相关

    public class SELRIVANStandaloneBarDockControl : StandaloneBarDockControl
    {
    }

    #endregion BarComponent 相关

    #region Bar 相关

    public class SELRIVANPopupMenu : PopupMenu
    {
    }
    #endregion Bar 相关
}
