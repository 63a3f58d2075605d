/*
 * Read opens the subkey read-only and returns its raw value, or null when the subkey or value is
 * missing. The GetValue overloads convert that value, and on failure they return false and leave
 * the ref argument unchanged. SetValue creates the subkey first when needed.
 */
using System;
using Microsoft.Win32;

namespace BradeTor.VisualTrigPC
{
	/// <summary>
	/// Reads and writes the program's values under HKEY_CURRENT_USER\Software\key.
	/// </summary>
	public class UtilRegistry
	{
		private object Read(string key, string name)
		{
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\" + key);
			if(regKey == null) return null;
			object value = regKey.GetValue(name);
			regKey.Close();
			return value;
		}

		public bool GetValue(string key, string name, ref string value)
		{
			object read = Read(key, name);
			if(read == null) return false;
			value = read.ToString();
			return true;
		}

		public bool GetValue(string key, string name, ref int value)
		{
			object read = Read(key, name);
			// Only a value already stored as an int passes this check; a string such as "5"
			// returns false rather than being parsed.
			if(!(read is int)) return false;
			value = (int)read;
			return true;
		}

		public void SetValue(string key, string name, object value)
		{
			RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"Software\" + key);
			regKey.SetValue(name, value);
			regKey.Close();
		}
	}
}
