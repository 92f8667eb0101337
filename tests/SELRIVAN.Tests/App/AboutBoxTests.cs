using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.App
{
    public class AboutBoxTests
    {
        // ヘルプ → バージョン情報 shows the program's version and copyright.
        [Fact]
        public void AboutItemShowsTheProgramsVersionAndCopyright()
        {
            MainForm main = (MainForm)CX.CreateInstance("MainForm");
            main.OpenForm();
            main.Show();
            string[] shown = null;
            try
            {
                using (new DialogAnswerer(form =>
                {
                    if (!(form is AboutBoxForm)) return false;
                    // The texts keep the order of the Controls collection, and the check on
                    // shown[0] below depends on that order.
                    shown = form.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                    form.Close();
                    return true;
                }))
                {
                    ((BarItem)typeof(MainFormBase).GetField("barButtonAbout", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).PerformClick();
                }
            }
            finally
            {
                main.Dispose();
            }
            Assert.Equal("SELRIVAN Mail Publisher", shown[0]);
            Assert.Contains("Version 1.0.0.0", shown);
            Assert.Contains("Copyright © SELRIVAN", shown);
        }
    }
}
