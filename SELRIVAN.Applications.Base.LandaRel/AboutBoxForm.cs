using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SELRIVAN.Applications.Base.LandaRel
{
    /// <summary>
    /// バージョン情報: title, version and copyright of the program (created by name: "AboutBoxForm").
    /// </summary>
    public class AboutBoxForm : Form
    {
        private Label labelTitle;
        private Label labelVersion;
        private Label labelCopyright;
        private Button buttonOK;

        public AboutBoxForm()
        {
            // GetEntryAssembly returns null when the process was started from unmanaged code, and
            // the dialog then describes the assembly holding this form instead.
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            labelTitle = new Label { Name = "labelTitle", Text = GetTitle(assembly), Location = new Point(12, 12), AutoSize = true };
            labelVersion = new Label { Name = "labelVersion", Text = "Version " + assembly.GetName().Version, Location = new Point(12, 40), AutoSize = true };
            labelCopyright = new Label { Name = "labelCopyright", Text = GetCopyright(assembly), Location = new Point(12, 68), AutoSize = true };
            // OK is both the accept and the cancel button below, so Enter, Esc and a click all
            // close the dialog with DialogResult.OK.
            buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 100), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { labelTitle, labelVersion, labelCopyright, buttonOK });
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            ClientSize = new Size(320, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBoxForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = labelTitle.Text;
        }

        internal static string GetTitle(Assembly assembly)
        {
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            // An absent or empty title falls back to the assembly's simple name, so a project
            // without a title attribute still gets a caption.
            return (title != null && title.Title != "") ? title.Title : assembly.GetName().Name;
        }

        internal static string GetCopyright(Assembly assembly)
        {
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            return copyright != null ? copyright.Copyright : string.Empty;
        }
    }
}
