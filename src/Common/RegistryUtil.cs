/*
 * Reads and writes values under HKEY_CURRENT_USER with failures absorbed. GetRegistryValue is the
 * core read: it returns the stored value, or writes the caller's default back and returns it, so a
 * first read seeds the key. The typed getters wrap it and convert or check its result. Only
 * RegistryValueExist lets exceptions escape.
 */
using System;
using Microsoft.Win32;

namespace Common
{
	public class RegistryUtil
	{
		public static void SetRegistryValue(string Key, string Name, object Value)
		{
			try
			{
				using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(Key))
				{
					if (RegKey != null)
					{
						RegKey.SetValue(Name, Value);
					}
				}
			}
			catch
			{
			}
		}

		public static void DeleteRegistryValue(string Key, string Name)
		{
			try
			{
				// CreateSubKey opens the key or creates it if absent; DeleteValue is told to throw
				// for a missing value, and the catch swallows that.
				using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(Key))
				{
					if (RegKey != null)
					{
						RegKey.DeleteValue(Name, true);
					}
				}
			}
			catch
			{
			}
		}

		public static void DeleteSubKey(string Key)
		{
			try
			{
				Registry.CurrentUser.DeleteSubKeyTree(Key);
			}
			catch
			{
			}
		}

		public static bool GetRegistryBool(string szKey, string szName, bool fDefault)
		{
			// The default travels as "True" or "False"; a stored value that is not a string reads
			// as "" and so parses to false.
			return Parser.BooleanParser(Parser.GoodString(GetRegistryValue(szKey, szName, fDefault.ToString())));
		}

		public static object GetRegistryValue(string szKey, string szName, object szDefault)
		{
			try
			{
				using (RegistryKey RegKey = Registry.CurrentUser.OpenSubKey(szKey))
				{
					if (RegKey != null)
					{
						object oValue = RegKey.GetValue(szName);
						if (oValue != null)
						{
							return	oValue;
						}
					}
				}
				
				// Reached when the key or value is missing: the default is written so later reads
				// find it.
				SetRegistryValue(szKey, szName, szDefault);
			}
			catch
			{
			}

			return szDefault;
		}

		public static string GetRegistryStr(string szKey, string szName, string szDefault)
		{
			// A stored value that is not a string reads as "".
			return Parser.GoodString(GetRegistryValue(szKey, szName, szDefault));
		}

		public static string[] GetAllRegistryValues(string Key)
		{
			try
			{
				using (RegistryKey RegKey = Registry.CurrentUser.OpenSubKey(Key))
				{
					if (RegKey != null)
					{
						string [] oValue = RegKey.GetValueNames();
						return oValue;
					}
				}
			}
			catch
			{
			}

			return null;
		}

		public static int GetRegistryDWord(string szKey, string szName, int nDefault)
		{
			object oValue = GetRegistryValue(szKey, szName, nDefault);
			// Only a stored DWORD comes back as Int32; a string such as "5" yields nDefault.
			if (oValue.GetType().ToString() == "System.Int32")
			{
				return	(int)oValue;
			}

			return nDefault;
		}
 
		public static bool RegistryValueExist(string Key, string Name)
		{
			using (RegistryKey RegKey = Registry.CurrentUser.OpenSubKey(Key))
			{
				if (RegKey == null)
				{
					return false;
				}

				// A null Name checks only that the key exists.
				if (Name != null)
				{
					object oValue = RegKey.GetValue(Name);
					if (oValue == null)
					{
						return false;
					}
				}
				return true;
			}
		}
    }
}
