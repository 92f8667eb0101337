/*
 * Starts the desktop application. It sets up visual styles and skins, shows a splash screen, and
 * installs a pending network-deployed update, exiting if one is applied. It then loops until an
 * Access database file named by an encrypted registry value opens or the user declines to pick
 * one. It waits out the minimum splash time, runs the main form, and saves look-and-feel settings
 * on exit.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Applications.ERP.Common.GalleZo.Common;
using SELRIVAN.Common.SELRIVANSetting;
using System.Threading;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Applications.Base.LandaRel;
using SELRIVAN.Applications.Common.LandaRel;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Data;
using DevExpress.Data;
using System.Deployment.Application;

namespace GarneNix {
    static class Program {
        const string CONNECTIONSTRING_FORMAT = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}";

        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main() {
            try {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                DevExpress.UserSkins.OfficeSkins.Register();
                DevExpress.UserSkins.BonusSkins.Register();
                // Loaded here and saved after the main form closes, so skin choices persist in the
                // per-user registry between runs.
                ValnoVelCommon.LoadLookAndFeel(Application.UserAppDataRegistry);
                CurrencyDataController.DisableThreadingProblemsDetection = true;
                // Taken before the update check and database search, so their time counts toward
                // the splash minimum.
                DateTime SplashShow = DateTime.Now;

                SplashScreenForm SplashScreen = (SplashScreenForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("SplashScreenForm");
                if(SplashScreen != null) {
                    SplashScreen.Show();
                    SplashScreen.Refresh();
                }
                // Update-check failures are swallowed so startup continues; a successful update
                // ends Main before any form opens.
                if(ApplicationDeployment.IsNetworkDeployed) {
                    ApplicationDeployment ad = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;
                    try {
                        UpdateCheckInfo info = ad.CheckForDetailedUpdate();
                        if(info.UpdateAvailable) {
                            ad.Update();
                            return;
                        }
                    }
                    catch {
                    }
                }
                // Each pass re-reads the registry, so a value written during the previous pass is
                // picked up on the next one.
                while(true) {
                    string FileName = string.Empty;
                    string connectionString = string.Empty;

                    RegistryKey CurrentUserRegistryKey = SELRIVAN.Common.CalviMex.CalviMex.GetCurrentUserRegistry();
                    byte[] encryptedString = (byte[])CurrentUserRegistryKey.GetValue("DBFileNameEnc");
                    if(encryptedString != null) {
                        try {
                            // A value that fails to decrypt leaves FileName empty and falls into
                            // the choose-a-file branch.
                            FileName = SELRIVAN.Common.CalviMex.CalviMex.GetAESDecryptedString(SELRIVAN.Common.EvtaRen.SELRIVANAppDef.ENCRYPT_KEY, encryptedString);
                        }
                        catch { }
                    }
                    connectionString = string.Format(CONNECTIONSTRING_FORMAT, FileName);
                    if(!string.IsNullOrEmpty(FileName)) {
                        OleDbConnection ERPConnection = new OleDbConnection(connectionString);
                        try {
                            ERPConnection.Open();
                        }
                        catch { }
                        // A file that will not open is forgotten by deleting its registry value,
                        // so the next pass treats it like a missing file.
                        if(ERPConnection.State != ConnectionState.Open) {
                            connectionString = string.Empty;
                            CurrentUserRegistryKey.DeleteValue("DBFileNameEnc", false);
                        }
                        else break;
                    }
                    else
                        if(string.IsNullOrEmpty(FileName) && !SELRIVAN.Applications.ERP.Common.GalleZo.Common.MailClientCommon.ChangeConnection(FileName)) return;
                }

                while(true) {
                    TimeSpan SplashTime = DateTime.Now - SplashShow;
                    // For example, with a three-second setting and 1.5 seconds already spent, two
                    // one-second sleeps pass before the splash closes.
                    if(SplashTime > SELRIVAN.Common.SELRIVANSetting.Settings.StartupSplashTime) break;
                    System.Threading.Thread.Sleep(1000);
                }

                if(SplashScreen != null) {
                    SplashScreen.Close();
                    SplashScreen.Dispose();
                }
                MainForm MainForm = (MainForm)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("MainForm");
                ((MainFormBase)MainForm).OpenForm();

                Application.Run(MainForm);

                ValnoVelCommon.SaveLookAndFeel(Application.UserAppDataRegistry);
            }
            catch(Exception ex) {
                // Any startup or runtime exception ends the program after showing only its
                // message.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
