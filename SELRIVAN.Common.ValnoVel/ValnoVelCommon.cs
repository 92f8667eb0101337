/*
 * Stores the DevExpress default look-and-feel (skin name, style and XP-theme flag) in the registry
 * as one binary value and restores it from there. SaveLookAndFeel packs the three settings with a
 * BinaryWriter into the "FormSkin" value under a "WindowSettings" subkey. LoadLookAndFeel enables
 * form and MDI skins, reads the same value back field by field and applies the style. Fields must
 * be read in the order they were written. Any exception while loading is swallowed.
 */
using System;
using System.IO;
using System.Data;
using Microsoft.Win32;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace SELRIVAN.Common.ValnoVel
{
    public class ValnoVelCommon
    {
        public static void SaveLookAndFeel(RegistryKey appBaseReg)
        {
            SELRIVANLookAndFeelSettings vSettings = new SELRIVANLookAndFeelSettings();
            vSettings.SkinName = UserLookAndFeel.Default.SkinName;
            vSettings.Style = UserLookAndFeel.Default.Style;
            vSettings.UseWindowsXPTheme = UserLookAndFeel.Default.UseWindowsXPTheme;


            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream);
                // A null skin name is written as an empty string, because BinaryWriter cannot
                // write a null string.
                writer.Write(vSettings.SkinName ?? string.Empty);
                // The style enum is stored as its underlying int, and LoadLookAndFeel reads it
                // back with ReadInt32.
                writer.Write((int)vSettings.Style);
                writer.Write(vSettings.UseWindowsXPTheme);
                writer.Flush();
                byte[] FormSkin = stream.ToArray();
                // CreateSubKey opens the subkey or creates it if absent; reassigning the parameter
                // does not change the caller's key.
                appBaseReg = appBaseReg.CreateSubKey("WindowSettings");
                appBaseReg.SetValue("FormSkin", FormSkin);
            }
        }
        public static void LoadLookAndFeel(RegistryKey appBaseReg)
        {
            try
            {
                SkinManager.EnableFormSkins();
                LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
                SkinManager.EnableMdiFormSkins();
                appBaseReg = appBaseReg.OpenSubKey("WindowSettings");
                // A missing subkey or value makes this line or the stream constructor throw, which
                // the empty catch absorbs.
                byte[] FormSkin = (byte[])appBaseReg.GetValue("FormSkin");
                using (MemoryStream ms = new MemoryStream(FormSkin))
                {
                    BinaryReader reader = new BinaryReader(ms);
                    SELRIVANLookAndFeelSettings ret = new SELRIVANLookAndFeelSettings();
                    // String, then int, then bool: this must match the write order in
                    // SaveLookAndFeel.
                    ret.SkinName = reader.ReadString();
                    ret.Style = (LookAndFeelStyle)reader.ReadInt32();
                    ret.UseWindowsXPTheme = reader.ReadBoolean();
                    if (ret != null)
                    {
                        switch (ret.Style)
                        {
                            case LookAndFeelStyle.Flat:
                                UserLookAndFeel.Default.SetFlatStyle();
                                break;
                            case LookAndFeelStyle.UltraFlat:
                                UserLookAndFeel.Default.SetUltraFlatStyle();
                                break;
                            case LookAndFeelStyle.Style3D:
                                UserLookAndFeel.Default.SetStyle3D();
                                break;
                            case LookAndFeelStyle.Office2003:
                                UserLookAndFeel.Default.SetOffice2003Style();
                                break;
                            // Only the Skin style uses the stored skin name.
                            case LookAndFeelStyle.Skin:
                                UserLookAndFeel.Default.SetSkinStyle(ret.SkinName);
                                break;
                            // A stored int that matches no listed style leaves the current style
                            // as it is.
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
            }

        }

      
    }

    [Serializable]
    public class SELRIVANLookAndFeelSettings
    {
        public string SkinName;
        public LookAndFeelStyle Style;
        public bool UseWindowsXPTheme;
    }
}
