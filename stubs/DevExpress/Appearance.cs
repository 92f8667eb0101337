// Stand-in for DevExpress appearance objects, written for this project.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        readonly AppearanceOptions options = new AppearanceOptions();
        readonly TextOptions textOptions = new TextOptions();
        Color back = Color.Empty, fore = Color.Empty;
        public event EventHandler Changed;
        public Color BackColor { get { return back; } set { back = value; options.UseBackColor = true; OnChanged(); } }
        /// <summary>
        /// BackColor2 and BorderColor raise no Changed event in this stub; DevExpress raises it for
        /// these properties too.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color ForeColor { get { return fore; } set { fore = value; options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get; set; }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }
        void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }
}
