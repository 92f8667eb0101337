using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SELRIVAN.Applications.Base.LandaRel;

namespace SELRIVAN.Applications.Common.LandaRel
{
    /// <summary>
    /// 起動画面: the program's title, version and copyright, shown while the launcher starts.
    /// </summary>
    public class SplashScreenForm : Form
    {
        public SplashScreenForm()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Font = new Font(FontFamily.GenericSansSerif, 12f);
            label.Text = AboutBoxForm.GetTitle(assembly) + "\n\nVersion " + assembly.GetName().Version + "\n\n" + AboutBoxForm.GetCopyright(assembly);
            Controls.Add(label);
            BackColor = Color.White;
            ClientSize = new Size(400, 220);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashScreenForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }
    }
}
