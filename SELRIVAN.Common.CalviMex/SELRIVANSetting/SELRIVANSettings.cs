using System;
using System.Collections;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Common.SELRIVANSetting
{
	/// <summary>
	/// アプリケーション設定 (created by name: CalviMex.CreateInstance("SELRIVANSettings"))
	/// </summary>
	public class SELRIVANSettings
	{
		private static readonly string[] PERMISSIONS = { SELRIVANAppDef.READ_PERMISSION_VALUE, SELRIVANAppDef.WRITE_PERMISSION_VALUE, SELRIVANAppDef.MANAGER_PERMISSION_VALUE, SELRIVANAppDef.ADMIN_PERMISSION_VALUE };
		private static readonly string[] ROLES = { SELRIVANAppDef.READER_ROLE, SELRIVANAppDef.WRITER_ROLE, SELRIVANAppDef.MANAGER_ROLE, SELRIVANAppDef.ADMIN_ROLE };

		/// <summary>
		/// メールのエンコーディング: the one saved by the mail settings, else appSettings MailEncoding
		/// </summary>
		public string MailEncoding
		{
			get
			{
				object value = SELRIVAN.Common.CalviMex.CalviMex.GetCurrentUserRegistry().GetValue(SELRIVANAppDef.MAILENCODING_FIELD);
				return (value != null) ? (string)value : Settings.GetValue(SELRIVANAppDef.MAILENCODING_FIELD, "utf-8");
			}
		}

		public string ApplicationName
		{
			get { return Settings.GetValue(SELRIVANAppDef.APPLICATIONNAME_FIELD, "SELRIVAN Mail Publisher"); }
		}

		public string Message_ConfirmCloseApplication
		{
			get { return SELRIVANMessage.CONFIRM_CLOSEAPPLICATION; }
		}

		/// <summary>
		/// 権限チェック: the user's role (appSettings UserRole) must rank at least as high as the permission
		/// (reader: read, writer: write, manager, admin).
		/// </summary>
		public bool HasPermission(string className, string permissionName, Hashtable codes)
		{
			int role = Array.IndexOf(ROLES, Settings.GetValue("UserRole", SELRIVANAppDef.ADMIN_ROLE));
			int permission = Array.IndexOf(PERMISSIONS, permissionName);
			return permission >= 0 && role >= permission;
		}
	}
}
