/*
 * Static helpers shared across the program. They create objects from a logical name, keep form
 * positions in the current user's registry, encrypt strings with AES and hash them with SHA-256,
 * copy and format DataRows, join strings with separators, rewrite role lists and check whether a
 * form is still usable. CreateInstance resolves a name through FindType, which tries a
 * process-wide type cache, then the SELRIVANClasses configuration map, then a scan of the loaded
 * assemblies, and remembers each type it finds. SaveWindowPosition and LoadWindowPosition share
 * one registry subkey per form name under the application's key.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;

#endregion

namespace SELRIVAN.Common.CalviMex
{
	/// <summary>
	/// 共通処理クラス: creates the program's objects by name and holds the shared helpers.
	/// </summary>
	public static class CalviMex
	{
		#region Constant Declaration
		/// <summary>
		/// The configuration section that maps a logical name to a type name ("namespace.class, assembly").
		/// A name missing from it is looked up by class name among the loaded assemblies.
		/// </summary>
		public const string CLASSMAP_SECTION = "SELRIVANClasses";
		#endregion

		#region Enum
		/// <summary>
		/// Tells a filter condition how to compare a cell with its value. EqualTo has the same
		/// value as EQUALS, so the two cannot be told apart once stored.
		/// </summary>
		public enum FilterMethodEnum
		{
			FORWARD,
			EQUALS,
			NOT_EQUALS,
			EqualTo = EQUALS
		}
		#endregion

		/// <summary>
		/// Maps a logical name to its resolved type and is shared by all threads, which lock on it
		/// in FindType. Only successful lookups are stored, so a name that fails is searched again
		/// on every call.
		/// </summary>
		private static Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		#region CreateInstance
		/// <summary>
		/// 名前からインスタンスを生成する (null when the name can't be created)
		/// </summary>
		public static object CreateInstance(string name)
		{
			return CreateInstance(name, false);
		}

		/// <summary>
		/// 名前からインスタンスを生成する
		/// </summary>
		/// <param name="name">論理名</param>
		/// <param name="isThrowError">true: throw ERR_CANNOTCREATEINSTANCE when it can't be created</param>
		public static object CreateInstance(string name, bool isThrowError)
		{
			object result = null;
			try
			{
				// FindType returns null for an empty or unknown name, in which case nothing is
				// created and result stays null.
				Type type = FindType(name);
				if (type != null)
				{
					result = Activator.CreateInstance(type);
					if (result is IMBCClass)
					{
						((IMBCClass)result).SetClassShortName(name);
					}
				}
			}
			catch (Exception ex)
			{
				// Without isThrowError, every failure is swallowed, including an exception from
				// the constructor, and null is returned.
				if (isThrowError)
				{
					throw new Exception(string.Format(SELRIVANMessage.ERR_CANNOTCREATEINSTANCE, name), ex);
				}
			}
			// Reached when no exception occurred but no type was found, so nothing was created.
			if (result == null && isThrowError)
			{
				throw new Exception(string.Format(SELRIVANMessage.ERR_CANNOTCREATEINSTANCE, name));
			}
			return result;
		}

		private static Type FindType(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			lock (typeCache)
			{
				Type type;
				if (typeCache.TryGetValue(name, out type))
				{
					return type;
				}
				// The configured map wins over the assembly scan. A name that maps to a type
				// string Type.GetType cannot resolve yields null and does not fall back to the
				// scan.
				NameValueCollection map = ConfigurationManager.GetSection(CLASSMAP_SECTION) as NameValueCollection;
				string typeName = (map != null) ? map[name] : null;
				if (!string.IsNullOrEmpty(typeName))
				{
					type = Type.GetType(typeName, false);
				}
				else
				{
					// The scan matches on the simple class name only. When several namespaces
					// share a name, the first concrete class with a public parameterless
					// constructor wins, in assembly order.
					foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					{
						if (assembly.IsDynamic)
						{
							continue;
						}
						Type[] types;
						try
						{
							types = assembly.GetTypes();
						}
						catch (ReflectionTypeLoadException ex)
						{
							// When some types fail to load, the ones that did load are still
							// searched. The failed entries are null, which the test below skips.
							types = ex.Types;
						}
						foreach (Type t in types)
						{
							if (t != null && t.Name == name && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
							{
								type = t;
								break;
							}
						}
						if (type != null)
						{
							break;
						}
					}
				}
				if (type != null)
				{
					typeCache[name] = type;
				}
				return type;
			}
		}
		#endregion

		#region Registry
		/// <summary>
		/// アプリケーションのレジストリキー (HKCU) を取得する
		/// </summary>
		public static RegistryKey GetCurrentUserRegistry()
		{
			return GetCurrentUserRegistry(Settings.SELRIVANRegistryPath);
		}

		/// <summary>
		/// CreateSubKey opens the key when it exists and creates it otherwise, so the caller always
		/// gets a writable key.
		/// </summary>
		public static RegistryKey GetCurrentUserRegistry(string subKey)
		{
			return Registry.CurrentUser.CreateSubKey(subKey);
		}

		public static void SaveWindowPosition(Form form)
		{
			using (RegistryKey key = GetCurrentUserRegistry().CreateSubKey(SELRIVANAppDef.WINDOW_SETTINGS_SETTING + "\\" + form.Name))
			{
				key.SetValue(SELRIVANAppDef.WINDOW_STATE_SETTING, (int)form.WindowState);
				// For a maximized or minimized form, RestoreBounds gives the normal-state
				// rectangle, so the size stored is the one the form returns to.
				Rectangle bounds = (form.WindowState == FormWindowState.Normal) ? form.Bounds : form.RestoreBounds;
				key.SetValue(SELRIVANAppDef.WINDOW_X_SETTING, bounds.X);
				key.SetValue(SELRIVANAppDef.WINDOW_Y_SETTING, bounds.Y);
				key.SetValue(SELRIVANAppDef.WINDOW_WIDTH_SETTING, bounds.Width);
				key.SetValue(SELRIVANAppDef.WINDOW_HEIGHT_SETTING, bounds.Height);
			}
		}

		public static void LoadWindowPosition(Form form)
		{
			using (RegistryKey key = GetCurrentUserRegistry().OpenSubKey(SELRIVANAppDef.WINDOW_SETTINGS_SETTING + "\\" + form.Name))
			{
				// When no X value was saved, as on first run, the form keeps its own start
				// position.
				if (key == null || key.GetValue(SELRIVANAppDef.WINDOW_X_SETTING) == null)
				{
					return;
				}
				// Without a Manual start position, the form would place itself when shown and
				// ignore the Bounds set here.
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new Rectangle(
					Convert.ToInt32(key.GetValue(SELRIVANAppDef.WINDOW_X_SETTING)),
					Convert.ToInt32(key.GetValue(SELRIVANAppDef.WINDOW_Y_SETTING)),
					Convert.ToInt32(key.GetValue(SELRIVANAppDef.WINDOW_WIDTH_SETTING)),
					Convert.ToInt32(key.GetValue(SELRIVANAppDef.WINDOW_HEIGHT_SETTING)));
				FormWindowState state = (FormWindowState)Convert.ToInt32(key.GetValue(SELRIVANAppDef.WINDOW_STATE_SETTING, 0));
				// A form saved while minimized reopens in normal state, so it does not start
				// hidden; a maximized state is kept.
				form.WindowState = (state == FormWindowState.Minimized) ? FormWindowState.Normal : state;
			}
		}
		#endregion

		#region Encryption
		/// <summary>
		/// AES で暗号化する (the IV goes before the cipher text)
		/// </summary>
		public static byte[] GetAESEncryptedString(string key, string plainText)
		{
			// Aes.Create makes a random IV for each instance, so encrypting the same text twice
			// gives different bytes. The output is the IV followed by the cipher text: with the
			// default padding, 5 bytes of text become 16 bytes of IV plus 16 cipher bytes, 32 in
			// all.
			using (Aes aes = CreateAes(key))
			using (MemoryStream stream = new MemoryStream())
			{
				stream.Write(aes.IV, 0, aes.IV.Length);
				// Disposing the CryptoStream writes the final padded block into stream, so ToArray
				// must run after this block closes.
				using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] data = Encoding.UTF8.GetBytes(plainText);
					crypto.Write(data, 0, data.Length);
				}
				return stream.ToArray();
			}
		}

		/// <summary>
		/// AES で復号化する
		/// </summary>
		public static string GetAESDecryptedString(string key, byte[] encrypted)
		{
			using (Aes aes = CreateAes(key))
			{
				// The first IV-length bytes (16 for AES) are the IV that GetAESEncryptedString put
				// in front; the rest is the cipher text.
				byte[] iv = new byte[aes.IV.Length];
				Array.Copy(encrypted, iv, iv.Length);
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] plain = decryptor.TransformFinalBlock(encrypted, iv.Length, encrypted.Length - iv.Length);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}

		private static Aes CreateAes(string key)
		{
			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create())
			{
				// The key string is hashed with SHA-256 into 32 bytes, which selects a 256-bit AES
				// key; encryption and decryption must pass the same string.
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
			}
			return aes;
		}

		/// <summary>
		/// Gives the SHA-256 digest as Base64 text of 44 characters.
		/// </summary>
		public static string GetHashString(string text)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
			}
		}

		/// <summary>
		/// Gives the same digest as GetHashString, but as 64 lowercase hex characters without
		/// dashes.
		/// </summary>
		public static string GetHashHexString(string text)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty).ToLower();
			}
		}
		#endregion

		#region DataRow
		public static void ConvertDataRow(DataRow sourceRow, DataRow targetRow)
		{
			ConvertDataRow(sourceRow, targetRow, false);
		}

		/// <summary>
		/// 同じ名前の列の値をコピーする
		/// </summary>
		/// <param name="isIgnoreError">true: a value that doesn't convert is skipped</param>
		public static void ConvertDataRow(DataRow sourceRow, DataRow targetRow, bool isIgnoreError)
		{
			// Target columns drive the copy, so columns found only in the source are ignored and
			// read-only target columns are left alone. Columns are matched by name, not by
			// position.
			foreach (DataColumn column in targetRow.Table.Columns)
			{
				if (!sourceRow.Table.Columns.Contains(column.ColumnName) || column.ReadOnly)
				{
					continue;
				}
				try
				{
					// The assignment converts the value to the target column's type. A conversion
					// that fails throws unless isIgnoreError is set.
					targetRow[column] = sourceRow[column.ColumnName];
				}
				catch (Exception)
				{
					if (!isIgnoreError)
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// $列名$ (or $caption$) を行の値に置き換える
		/// </summary>
		public static string ReplaceDataRowFormat(DataRow row, string format)
		{
			string text = format;
			if (row == null || string.IsNullOrEmpty(text))
			{
				return text;
			}
			// Each column replaces both $ColumnName$ and $Caption$. For example, "No:$ID$" with ID
			// 7 gives "No:7". When the caption equals the name, the second replace finds nothing
			// left to change.
			foreach (DataColumn column in row.Table.Columns)
			{
				object value = row[column];
				text = ReplaceFormat(text, "$" + column.ColumnName + "$", value);
				text = ReplaceFormat(text, "$" + column.Caption + "$", value);
			}
			return text;
		}

		public static string ReplaceFormat(string text, string word, object value)
		{
			// null and DBNull become empty text, so a placeholder for a missing value disappears.
			string valueText = (value == null || value == DBNull.Value) ? string.Empty : Convert.ToString(value);
			return text.Replace(word, valueText);
		}

		public static string GetXMLString(DataSet dataSet)
		{
			using (StringWriter writer = new StringWriter())
			{
				// IgnoreSchema writes data only, so reading it back needs a DataSet that already
				// has matching tables.
				dataSet.WriteXml(writer, XmlWriteMode.IgnoreSchema);
				return writer.ToString();
			}
		}

		public static void ReadXMLString(DataSet dataSet, string xml)
		{
			using (StringReader reader = new StringReader(xml))
			{
				// With IgnoreSchema, only the existing tables and columns of dataSet are filled;
				// elements that match none of them are dropped.
				dataSet.ReadXml(reader, XmlReadMode.IgnoreSchema);
			}
		}
		#endregion

		#region String
		public static string SetConma(string text, string value)
		{
			return Join(text, ",", value);
		}

		public static string[] SplitConma(this string text)
		{
			// A null text gives a one-element array holding an empty string, not an empty array.
			return (text ?? string.Empty).Split(',');
		}

		public static string SetSpace(string text, string value)
		{
			return Join(text, " ", value);
		}

		public static string SetTab(string text, string value)
		{
			return Join(text, "\t", value);
		}

		public static string SetLineBreak(this string text, string value)
		{
			return Join(text, "\n", value);
		}

		private static string Join(string text, string separator, string value)
		{
			// An empty or null text starts the list without a separator: SetConma("", "a") gives
			// "a", and SetConma("a", "b") gives "a,b".
			return string.IsNullOrEmpty(text) ? value : text + separator + value;
		}
		#endregion

		#region Role
		/// <summary>
		/// 権限名 (an entry of the user's role list)
		/// </summary>
		public static string GetRoleName(string role)
		{
			return role;
		}

		/// <summary>
		/// replaces the application's entry "APP_code$role" in the comma separated role list
		/// </summary>
		public static string RefreshApplicationRole(string applicationCode, string userRoles, string role)
		{
			// Empty entries and every entry that starts with this prefix are dropped, then prefix
			// plus role is appended at the end. An empty role therefore just removes the
			// application's entries.
			string prefix = SELRIVANAppDef.APPLICATION_PREFIX + applicationCode + SELRIVANAppDef.ROLEDELIMITER_DEF;
			string result = string.Empty;
			foreach (string entry in SplitConma(userRoles))
			{
				if (entry.Length > 0 && !entry.StartsWith(prefix))
				{
					result = SetConma(result, entry);
				}
			}
			if (!string.IsNullOrEmpty(role))
			{
				result = SetConma(result, prefix + role);
			}
			return result;
		}
		#endregion

		#region Form
		/// <summary>
		/// フォームがまだ使えるか (not disposed, not closing)
		/// </summary>
		public static bool IsFormAvailable(Form form)
		{
			// Walks from the form up through its parents, and any disposed or disposing ancestor
			// makes the form unusable. A null form skips the loop and yields false.
			for (Control control = form; control != null; control = control.Parent)
			{
				if (control.IsDisposed || control.Disposing)
				{
					return false;
				}
			}
			return form != null;
		}
		#endregion
	}
}
