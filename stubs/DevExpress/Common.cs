// Stand-in for DevExpress (utilities, look-and-feel, skins, printing options), written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only True is declared here; DevExpress's DefaultBoolean also has False and Default.
    /// </summary>
    public enum DefaultBoolean { True }
    /// <summary>
    /// Center is missing here; DevExpress's HorzAlignment has Default, Near, Center and Far.
    /// </summary>
    public enum HorzAlignment { Default, Near, Far }
    public enum FormatType { None }

    public class ToolTipController : Component { }

    public class ImageCollection : Component { }

    public class LookAndFeelMenu
    {
        public LookAndFeelMenu(Form form, LookAndFeel.DefaultLookAndFeel lookAndFeel, string about) { }
    }
}

namespace DevExpress.Utils.Design
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultBindingPropertyExAttribute : Attribute
    {
        public DefaultBindingPropertyExAttribute(string name) { }
    }
    public class BaseControlDesigner : System.Windows.Forms.Design.ControlDesigner { }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat = 0, UltraFlat = 1, Style3D = 2, Office2003 = 3, Skin = 4 }

    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel def = new UserLookAndFeel();
        public static UserLookAndFeel Default { get { return def; } }
        public event EventHandler StyleChanged;
        LookAndFeelStyle style = LookAndFeelStyle.Skin;
        string skin = "Standard";
        bool xp;
        public LookAndFeelStyle Style { get { return style; } }
        public string SkinName { get { return skin; } }
        public bool UseWindowsXPTheme { get { return xp; } }
        public void Reset() { style = LookAndFeelStyle.Skin; skin = "Standard"; xp = false; Changed(); }
        public void SetFlatStyle() { Set(LookAndFeelStyle.Flat, false); }
        public void SetUltraFlatStyle() { Set(LookAndFeelStyle.UltraFlat, false); }
        public void SetStyle3D() { Set(LookAndFeelStyle.Style3D, false); }
        public void SetOffice2003Style() { Set(LookAndFeelStyle.Office2003, false); }
        public void SetWindowsXPStyle() { Set(LookAndFeelStyle.Flat, true); }
        public void SetSkinStyle(string name) { skin = name; Set(LookAndFeelStyle.Skin, false); }
        void Set(LookAndFeelStyle s, bool useXp) { style = s; xp = useXp; Changed(); }
        /// <summary>
        /// Here the look-and-feel only yields a background tint that XtraForm takes up, and turns
        /// on WinForms visual styles for the XP style; DevExpress instead paints each control with
        /// the chosen skin or style.
        /// </summary>
        internal System.Drawing.Color BackColor
        {
            get
            {
                if (style == LookAndFeelStyle.Office2003) return System.Drawing.Color.FromArgb(221, 236, 254);
                if (style != LookAndFeelStyle.Skin || xp) return System.Drawing.SystemColors.Control;
                int h = 0;
                foreach (char c in skin ?? "") h = h * 31 + c;
                h &= 0xFFFFFF;
                // a light tint per skin name
                return System.Drawing.Color.FromArgb(215 + (h & 0x1F), 215 + ((h >> 8) & 0x1F), 215 + ((h >> 16) & 0x1F));
            }
        }
        internal void Changed()
        {
            Application.VisualStyleState = xp ? System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled
                : System.Windows.Forms.VisualStyles.VisualStyleState.NoneEnabled;
            foreach (Form f in Application.OpenForms) f.Invalidate(true);
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }
    }

    public class DefaultLookAndFeel : Component { }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged() { UserLookAndFeel.Default.Changed(); }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; private set; }
    }

    public class SkinManager
    {
        static readonly SkinManager def = new SkinManager();
        readonly List<SkinContainer> skins = new List<SkinContainer>();
        public static SkinManager Default { get { return def; } }
        SkinManager() { foreach (string n in new[] { "Standard", "Sand", "Graphite", "Ocean" }) Add(n); }
        public IList<SkinContainer> Skins { get { return skins; } }
        /// <summary>
        /// Both methods do nothing here, so forms keep their system title bar and borders; in
        /// DevExpress they make forms draw those with the current skin.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void EnableMdiFormSkins() { }
        internal void Add(string name)
        {
            if (skins.Exists(s => s.SkinName == name)) return;
            skins.Add(new SkinContainer(name));
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class OfficeSkins
    {
        public static void Register() { foreach (string n in new[] { "Office 1", "Office 2", "Office 3" }) Skins.SkinManager.Default.Add(n); }
    }
    public static class BonusSkins
    {
        public static void Register() { foreach (string n in new[] { "Bonus 1", "Bonus 2", "Bonus 3" }) Skins.SkinManager.Default.Add(n); }
    }
}

namespace DevExpress.Data
{
    public static class CurrencyDataController
    {
        /// <summary>
        /// Setting it changes nothing here; in DevExpress it turns off the check for data-source
        /// changes made from other threads.
        /// </summary>
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions { public bool UseNativeFormat { get; set; } }
    public class TextExportOptions
    {
        public TextExportOptions() { Separator = "\t"; }
        public string Separator { get; set; }
        public bool QuoteStringsWithSeparators { get; set; }
    }
}

namespace DevExpress.XtraTreeList { public class TreeList : TreeView { } }
namespace DevExpress.XtraNavBar { public class NavBarControl : Panel { } }

// Namespaces the project's files import without using a type from them.
namespace DevExpress.Utils.About { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Behaviors { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Controls { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Paint { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Text { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Win { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Drawing { public sealed class DxNamespace { } }
namespace DevExpress.Utils.Menu { public interface IDXMenuManager { } }
namespace DevExpress.XtraEditors.DXErrorProvider { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Callback { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Design { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Drawing { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Parser { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Export { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Menu { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Preview { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Printing { public sealed class DxNamespace { } }
namespace DevExpress.XtraGrid.Views.Grid.Drawing { public sealed class DxNamespace { } }
namespace DevExpress.Data.Browsing { public sealed class DxNamespace { } }
namespace DevExpress.XtraLayout.Customization { public sealed class DxNamespace { } }
namespace DevExpress.XtraRichEdit { public sealed class DxNamespace { } }
