/*
 * Wraps the Win32 profile-string API to read and write keys in one INI file whose path is fixed at
 * construction. Values are written through ToString and read back as text, and the typed reads use
 * Int32.Parse or Boolean.Parse. Overloads that return the value give the default on a parse
 * failure. The ReadInt and ReadBool out overloads report in their return value whether parsing
 * succeeded.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Utility
{
	public class IniFile
	{
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section,
			string key, string val, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section,
			string key, string defaultValue, StringBuilder outString, int size, string filePath);

		private string path;

		public IniFile(string filePath)
		{
			this.path = filePath;
		}

		public void Write(string section, string key, object value)
		{
			WritePrivateProfileString(section, key, value.ToString(), this.path);
		}

		public string Read(string section, string key)
		{
			string outValue;
			this.Read(section, key, out outValue);
			return outValue;
		}

		public bool Read(string section, string key, out string value)
		{
			return this.Read(section, key, "", out value);
		}

		public string Read(string section, string key, string defaultValue)
		{
			StringBuilder temp = new StringBuilder(32768);
			// At most 32766 characters come back, and longer values are cut. An empty value counts
			// as missing and yields defaultValue.
			if (GetPrivateProfileString(section, key, defaultValue, temp, 32767, this.path) > 0)
				return temp.ToString();
			else
				return defaultValue;
		}

		public bool Read(string section, string key, string defaultValue, out string value)
		{
			StringBuilder temp = new StringBuilder(32768);
			// The API fills the buffer with defaultValue when the key is missing, so value is
			// either the stored text or the default, and the result is true either way.
			GetPrivateProfileString(section, key, defaultValue, temp, 32767, this.path);
			value = temp.ToString();
			return true;
		}

		public int ReadInt(string section, string key, int defaultValue)
		{
			StringBuilder temp = new StringBuilder(256);
			// The default is passed as text, so a missing key parses back to defaultValue. A
			// stored "abc" fails Int32.Parse and also yields defaultValue.
			GetPrivateProfileString(section, key, defaultValue.ToString(), temp, 255, this.path);
			int outValue = defaultValue;
			try
			{
				outValue = Int32.Parse(temp.ToString());
			}
			catch
			{
				// The conversion failed, but we can't report this issue.
				// Therefore we use the default value instead.
			}
			return outValue;
		}

		public bool ReadInt(string section, string key, int defaultValue, out int value)
		{
			StringBuilder temp = new StringBuilder(256);
			// With an empty default, a missing key fails to parse, so the method returns false and
			// sets value to defaultValue.
			GetPrivateProfileString(section, key, "", temp, 255, this.path);
			try
			{
				value = Int32.Parse(temp.ToString());
				return true;
			}
			catch
			{
				value = defaultValue;
			}
			return false;
		}

		public bool ReadBool(string section, string key, bool defaultValue)
		{
			StringBuilder temp = new StringBuilder(256);
			// Boolean.Parse accepts "True" or "False" in any case, which matches what Write stores
			// for a bool. Values such as "1" or "yes" fall back to the default.
			GetPrivateProfileString(section, key, defaultValue.ToString(), temp, 255, this.path);
			bool outValue = defaultValue;
			try
			{
				outValue = Boolean.Parse(temp.ToString());
			}
			catch
			{
				// The conversion failed, but we can't report this issue.
				// Therefore we use the default value instead.
			}
			return outValue;
		}

		public bool ReadBool(string section, string key, bool defaultValue, out bool value)
		{
			StringBuilder temp = new StringBuilder(256);
			GetPrivateProfileString(section, key, "", temp, 255, this.path);
			try
			{
				value = Boolean.Parse(temp.ToString());
				return true;
			}
			catch
			{
				value = defaultValue;
			}
			return false;
		}
	}
}
