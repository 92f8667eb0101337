using System;
using System.Configuration;

namespace SELRIVAN.Common.SELRIVANSetting
{
	/// <summary>
	/// 共通設定: each value is read from appSettings under its own name, else the default here.
	/// </summary>
	public static class Settings
	{
		public static string FlatLineFormat
		{
			get { return GetValue("FlatLineFormat", string.Empty); }
		}

		public static string FlatLineFirstFormat
		{
			get { return GetValue("FlatLineFirstFormat", string.Empty); }
		}

		/// <summary>
		/// comma separated patterns that a mail address must all match
		/// </summary>
		public static string MailAddress_RegEs
		{
			get { return GetValue("MailAddress_RegEs", @"^[^@\s]+@[^@\s]+\.[^@\s.]+$"); }
		}

		public static TimeSpan StartupSplashTime
		{
			get { return TimeSpan.Parse(GetValue("StartupSplashTime", "00:00:02")); }
		}

		public static int RecordPasswordHistoryCount
		{
			get { return Convert.ToInt32(GetValue("RecordPasswordHistoryCount", "3")); }
		}

		public static string SELRIVANRegistryPath
		{
			get { return GetValue("SELRIVANRegistryPath", @"Software\SELRIVAN\MailPublisher"); }
		}

		/// <summary>
		/// X-Mailer header ({0}: version)
		/// </summary>
		public static string X_Mailer
		{
			get { return GetValue("X_Mailer", "SELRIVAN Mail Publisher {0}"); }
		}

		internal static string GetValue(string name, string defaultValue)
		{
			string value = ConfigurationManager.AppSettings[name];
			return (value == null) ? defaultValue : value;
		}
	}
}
