/*
 * Runs the GarneNix launcher's Main by reflection and checks startup. The splash must paint with
 * no message loop running. A stored database path must lead to the main window after at least the
 * configured splash time. The look-and-feel style set in one run must still be in place in the
 * next. RunToMainWindow answers the launcher's windows through DialogAnswerer: it cancels any
 * SettingForm and fails afterwards if one appeared. At the first MainForm it records the elapsed
 * time, lets the test act, then closes the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.App
{
    public class LauncherTests
    {
        // GarneNix's Main, as the launcher starts it.
        internal static void RunLauncher()
        {
            // Main is found as a non-public static method and invoked with no arguments, so it
            // must take none.
            Assembly.Load("GarneNix").GetType("GarneNix.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        // Runs the launcher until its main window shows (then closed by the test); returns how long that took.
        static TimeSpan RunToMainWindow(Action<MainForm> atMainWindow)
        {
            Stopwatch watch = Stopwatch.StartNew();
            TimeSpan shown = TimeSpan.Zero;
            bool asked = false;
            using (new DialogAnswerer(form =>
            {
                MainForm main = form as MainForm;
                if (form is SettingForm) { asked = true; DialogAnswerer.Click(form, "buttonCancel"); return true; }
                // Checking shown keeps the callback to the first sighting of the main form; later
                // ticks while it closes return false.
                if (main == null || shown != TimeSpan.Zero) return false;
                shown = watch.Elapsed;
                atMainWindow(main);
                // closed as a window, not through the menu's exit (its question and Application.Exit are another job)
                foreach (MainMenuFormBase menu in main.MdiChildren.OfType<MainMenuFormBase>()) menu.IsSubMenu = true;
                // BeginInvoke defers Close until the timer tick has returned.
                main.BeginInvoke(new Action(main.Close));
                return true;
            }))
            {
                RunLauncher();
            }
            Assert.False(asked, "asked for the database");
            return shown;
        }

        // The launcher shows the splash and refreshes it with no message loop running: its text is on the screen then.
        [Fact]
        public void SplashIsOnTheScreenAfterShowAndRefresh()
        {
            using (Form splash = (Form)CX.CreateInstance("SplashScreenForm"))
            using (Bitmap shot = new Bitmap(splash.Width, splash.Height))
            {
                splash.Show();
                splash.Refresh();
                using (Graphics screen = Graphics.FromImage(shot)) screen.CopyFromScreen(splash.Location, Point.Empty, splash.Size);
                // Each pixel's brightness is scaled to 0..10 and truncated, so only full
                // brightness gives 10 and only full darkness gives 0. The asserts need both kinds
                // of pixel in the capture.
                int[] brightness = Enumerable.Range(0, shot.Width * shot.Height).Select(i => (int)(shot.GetPixel(i % shot.Width, i / shot.Width).GetBrightness() * 10)).Distinct().ToArray();
                Assert.Contains(10, brightness);
                Assert.Contains(0, brightness);
            }
        }

        [Fact]
        public void StoredDatabaseGoesStraightToTheMainWindowAfterTheSplashAndTheThemeIsKept()
        {
            using (SavedDatabaseChoice choice = new SavedDatabaseChoice())
            {
                // The stored value is the encrypted path of a fresh empty database, so the
                // launcher should go on without asking.
                CX.GetCurrentUserRegistry().SetValue("DBFileNameEnc", CX.GetAESEncryptedString(SELRIVANAppDef.ENCRYPT_KEY, choice.EmptyDatabase("mail.mdb")));
                TimeSpan shown = RunToMainWindow(main => UserLookAndFeel.Default.SetStyle3D());
                // The main window must appear no earlier than Settings.StartupSplashTime and at
                // most five seconds after it.
                Assert.InRange(shown, Settings.StartupSplashTime, Settings.StartupSplashTime + TimeSpan.FromSeconds(5));

                // Flat is set before the second run. Reading Style3D at its main window shows the
                // style chosen during the first run was kept.
                UserLookAndFeel.Default.SetFlatStyle();
                LookAndFeelStyle style = LookAndFeelStyle.Flat;
                RunToMainWindow(main => style = UserLookAndFeel.Default.Style);
                Assert.Equal(LookAndFeelStyle.Style3D, style);
                // The stored database value survives both runs.
                Assert.NotNull(CX.GetCurrentUserRegistry().GetValue("DBFileNameEnc"));
            }
        }
    }
}
