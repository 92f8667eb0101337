namespace SELRIVAN.Applications.ERP.Common.GalleZo.Properties
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SELRIVAN.Applications.ERP.Common.GalleZo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   メール送信の既定の文字コード (7bit: iso-2022-jp)
        /// </summary>
        internal static string DefaultEncoding
        {
            get { return ResourceManager.GetString("DefaultEncoding", resourceCulture); }
        }

        /// <summary>
        ///   SMTPの既定のポート番号
        /// </summary>
        internal static string DefaultSMTPPort
        {
            get { return ResourceManager.GetString("DefaultSMTPPort", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Logo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Logo", resourceCulture))); }
        }

        /// <summary>
        ///   空のメールデータベース (the library's manifest resource "mbcmaildb", built from mbcmaildb.sql)
        /// </summary>
        internal static byte[] mbcmaildb
        {
            get
            {
                using (global::System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("mbcmaildb"))
                using (global::System.IO.MemoryStream buffer = new global::System.IO.MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
        }
    }
}
