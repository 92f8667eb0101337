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
        private bool painted;

        public SplashScreenForm()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Font = new Font(FontFamily.GenericSansSerif, 12f);
            label.Text = AboutBoxForm.GetTitle(assembly) + "\n\nVersion " + assembly.GetName().Version + "\n\n" + AboutBoxForm.GetCopyright(assembly);
            label.Paint += (sender, e) => painted = true;
            Controls.Add(label);
            BackColor = Color.White;
            ClientSize = new Size(400, 220);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashScreenForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        /// <summary>
        /// Under Mono a shown window is mapped and exposed only after Show returns, and the launcher runs no message loop
        /// while the splash is up: its messages are handled here until the text has been painted (one second at most).
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            for (int i = 0; i < 100 && !painted; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
