/*
 * Sets up Windows Forms rendering, builds the main form through a factory, opens it and runs the
 * message loop on it.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Common.CalviMex;

namespace SELRIVAN.Applications.ERP.Common.GalleZo
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, so it comes before the form is built.
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mailClientConnection = (MainForm)CalviMex.CreateInstance("MainForm");
            mailClientConnection.OpenForm();
            Application.Run(mailClientConnection);
        }
    }
}
