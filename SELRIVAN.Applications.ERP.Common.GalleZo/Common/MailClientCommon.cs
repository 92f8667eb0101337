/*
 * Switches the application's Access database and keeps per-user mail settings in the registry key
 * returned by CalviMex.GetCurrentUserRegistry. ChangeConnection shows a setting dialog, can write
 * a new database file from an embedded template, and stores the encrypted path in that key. It
 * then test-opens the file through Jet OLE DB and, if it opens and any configured connection
 * string differs, rewrites the executable's config and restarts the application. The instance
 * getter and setter pairs each read or write one named value in the same key, with resource
 * defaults for encoding and port.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRIVAN.Applications.ERP.Common.GalleZo.Properties;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Common.BrilaNor.Windows;

namespace SELRIVAN.Applications.ERP.Common.GalleZo.Common
{
    /// <summary>
    /// DBクラス
    /// </summary>
    public class MailClientCommon
    {
        #region Private Constant

        /// <summary>
        /// 接続文字列用フォーマット
        /// </summary>
        private const string CONNECTIONSTRING_FORMAT = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}";
        #endregion

        #region Public Static Methods

        /// <summary>
        /// DB切り替えを行う
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool ChangeConnection(string fileName)
        {
            // The method returns false when the dialog is cancelled or a restart was started, and
            // true when the dialog was accepted and no restart followed, whether or not the file
            // could be opened.
            bool retVal = false;

            string connectionString = string.Empty;
            byte[] fileNameEncrypted = null;
            const string key = SELRIVANAppDef.ENCRYPT_KEY;

            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();

            // This flag is set once any config connection string is rewritten, and it decides
            // between saving and restarting or returning true.
            bool existUpdated = false;

            #region ① DB切り替え

            // The form is created by name through CalviMex.CreateInstance, and the cast requires
            // that call to return a SettingForm.
            SettingForm settingForm = (SettingForm)CalviMex.CreateInstance("SettingForm");
            // DB切り替え用のファイル名が指定された場合、その
            // ファイルを指定した状態でSettingFormを起動する
            if (!string.IsNullOrEmpty(fileName))
            {
                // A given file name pre-selects the "use existing file" option in the dialog so
                // the user can confirm that path.
                settingForm.CheckUse = true;
                settingForm.ExistFileName = fileName;
            }
            if (settingForm.ShowDialog() == DialogResult.OK)
            {
                // 新規にファイルを作成する場合
                if (settingForm.CheckCreate)
                {
                    // Resourcesから空のファイルを得て、指定したファイル名で作成する
                    fileName = settingForm.NewFileName;

                    // The embedded template bytes are written unchanged, so the new file is a copy
                    // of that database, and FileMode.Create overwrites any file already at the
                    // path.
                    byte[] emptyAccessFile = Resources.mbcmaildb; ;
                    FileStream stream = new FileStream(fileName, FileMode.Create);
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(emptyAccessFile);
                    writer.Close();
                    stream.Close();
                }
                else
                {
                    fileName = settingForm.ExistFileName;
                }

                // For example, C:\data\mail.mdb gives "Provider=Microsoft.Jet.OLEDB.4.0;Data
                // Source=C:\data\mail.mdb".
                connectionString = string.Format(CONNECTIONSTRING_FORMAT, fileName);
                fileNameEncrypted = CalviMex.GetAESEncryptedString(key, fileName);

                // The encrypted path is stored before the connection test, so it stays in the
                // registry unless the test fails and the else branch deletes it.
                currentUserRegistry.SetValue("DBFileNameEnc", fileNameEncrypted);

                #region ② 接続出来るかどうかの確認
                // 接続確認と済んだらコネクション解除
                OleDbConnection connection = new OleDbConnection(connectionString);
                // Any exception from Open is swallowed, and success is judged only by
                // connection.State in the finally block.
                try
                {
                    connection.Open();
                }
                catch
                {
                }
                finally
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();

                        // appSettingsを読み込んで、
                        // 接続文字列を書き換え
                        Configuration config = ConfigurationManager.OpenExeConfiguration(
                            Application.ExecutablePath);
                        // Edits go through this separate Configuration object, while the loop
                        // enumerates the entries already loaded in
                        // ConfigurationManager.ConnectionStrings.
                        ConnectionStringsSection connectionSection =
                            (ConnectionStringsSection)config.GetSection("connectionStrings");

                        foreach (ConnectionStringSettings connection1 in ConfigurationManager.ConnectionStrings)
                        {
                            // Only entries whose string differs are rewritten, looked up by their
                            // name, so if all of them already match, nothing is saved and no
                            // restart happens.
                            if (connection1.ConnectionString != connectionString)
                            {
                                string key1 = (string)connection1.ElementInformation.Properties["name"].Value;
                                connectionSection.ConnectionStrings[key1].ConnectionString = connectionString;
                                existUpdated = true;
                            }
                        }

                        // 設定内容を上書き保存
                        if (existUpdated)
                        {
                            // Save writes the executable's .config file, and the restart is needed
                            // because the running process keeps the connection strings it loaded
                            // at startup.
                            config.Save();

                            XtraMessageBox.Show(SELRIVANMessage.INFO_RESTARTBYSETTINGS, string.Empty,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Application.Restart();
                            // Returning false tells the caller not to continue, since the
                            // application is restarting.
                            retVal = false;
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                    else
                    {
                        // ダイアログで渡されたDBを削除
                        connectionString = string.Empty;
                        // The unusable path is removed from the registry, the config file is left
                        // as it was, and the false argument stops DeleteValue from throwing when
                        // the value is absent.
                        currentUserRegistry.DeleteValue("DBFileNameEnc", false);
                        retVal = true;
                    }

                }
                #endregion
            }
            else
            {
                // Cancelling the dialog changes neither the registry nor the config.
                retVal = false;
            }

            #endregion

            return retVal;
        }
        #endregion

        /// <summary>
        /// レジストリから差出人名を取得する
        /// </summary>
        /// <returns></returns>
        public string GetMailFromName()
        {
            string retVal = string.Empty;
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            // GetValue returns null when the value is missing, so callers can get null here, and
            // the string cast throws if the value was stored as another type.
            retVal = (string)currentUserRegistry.GetValue("MailFromName");
            return retVal;
        }

        /// <summary>
        /// レジストリへ差出人名を保存する
        /// </summary>
        public void SetMailFromName(string mailFromName)
        {
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            // A string argument is stored as a string value, which matches the cast in
            // GetMailFromName.
            currentUserRegistry.SetValue("MailFromName", mailFromName);
        }

        /// <summary>
        /// レジストリから差出人アドレスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetMailFrom()
        {
            string retVal = string.Empty;
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            // As with the sender name, a missing value yields null rather than an empty string.
            retVal = (string)currentUserRegistry.GetValue("MailFrom");
            return retVal;
        }

        /// <summary>
        /// レジストリへ差出人アドレスを保存する
        /// </summary>
        public void SetMailFrom(string mailFrom)
        {
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            currentUserRegistry.SetValue("MailFrom", mailFrom);
        }

        /// <summary>
        /// レジストリから戻り先アドレスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetMailReplyTo()
        {
            string retVal = string.Empty;
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            // A missing reply-to value yields null, and the caller must handle that.
            retVal = (string)currentUserRegistry.GetValue("MailReplyTo");
            return retVal;
        }

        /// <summary>
        /// レジストリへ戻り先アドレスを保存する
        /// </summary>
        public void SetMailReplyTo(string mailReplyTo)
        {
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            currentUserRegistry.SetValue("MailReplyTo", mailReplyTo);
        }

        /// <summary>
        /// レジストリからSMTPサーバーを取得する
        /// </summary>
        /// <returns></returns>
        public string GetSMTPServer()
        {
            string retVal = string.Empty;
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            // A missing server value yields null, with no default applied here.
            retVal = (string)currentUserRegistry.GetValue("SMTPServer");
            return retVal;
        }

        /// <summary>
        /// レジストリへSMTPサーバーを保存する
        /// </summary>
        public void SetSMTPServer(string smtpServer)
        {
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            currentUserRegistry.SetValue("SMTPServer", smtpServer);
        }

        /// <summary>
        /// レジストリから送信する文字コードを取得する
        /// </summary>
        /// <returns></returns>
        public string GetMailEncoding()
        {
            string retVal = string.Empty;
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            retVal = (string)currentUserRegistry.GetValue("MailEncoding");
            // Both a missing value (null) and an empty stored string fall back to the resource
            // default encoding name.
            if (string.IsNullOrEmpty(retVal))
            {
                retVal = Resources.DefaultEncoding;
            }
            return retVal;
        }

        /// <summary>
        /// レジストリへ送信する文字コードを保存する
        /// </summary>
        public void SetMailEncoding(string mailEncoding)
        {
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            currentUserRegistry.SetValue("MailEncoding", mailEncoding);
        }

        /// <summary>
        /// レジストリからSMTPのポート番号を取得する
        /// </summary>
        /// <returns></returns>
        public int GetSMTPPort()
        {
            // The default comes from a resource string, and Convert.ToInt32 runs outside the try,
            // so a non-numeric resource throws here.
            int retVal = Convert.ToInt32(Resources.DefaultSMTPPort);

            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            try
            {
                // A missing value unboxes null and throws, and a value stored as a string such as
                // "25" fails the int cast; either error is caught and the default is kept.
                retVal = (int)currentUserRegistry.GetValue("SMTPPort");
            }
            catch
            {
                // 何もしない
            }

            return retVal;
        }

        /// <summary>
        /// レジストリへSMTPのポート番号を保存する
        /// </summary>
        public void SetSMTPPort(int smtpPort)
        {
            RegistryKey currentUserRegistry = CalviMex.GetCurrentUserRegistry();
            // Passing an int stores a 32-bit integer value, which is the form the int cast in
            // GetSMTPPort can read back.
            currentUserRegistry.SetValue("SMTPPort", smtpPort);
        }
    }
}
