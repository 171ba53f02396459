/*
 * Registers and checks Windows file-type associations under HKEY_CLASSES_ROOT. Associate sets the
 * extension key's default value to guid, then gives the guid key a description, a DefaultIcon and
 * a Shell\Open\Command entry. IsAssociated only compares the extension's default value with guid.
 */
using Microsoft.Win32;

namespace Utility
{
	public static class FileAssociation
	{
		public static void Associate(string extension, string guid, string description, string icon, string application)
		{
			RegistryKey classKey = Registry.ClassesRoot.CreateSubKey(extension);
			classKey.SetValue("", guid); // Default value.
			classKey.Close();

			if ((guid != null) && (guid.Length > 0))
			{
				RegistryKey guidKey = Registry.ClassesRoot.CreateSubKey(guid);
				if (description != null)
					guidKey.SetValue("", description); // Default value.
				if (icon != null)
					using (RegistryKey iconKey = guidKey.CreateSubKey("DefaultIcon"))
						iconKey.SetValue("", icon);
				if (application != null)
					using (RegistryKey commandKey = guidKey.CreateSubKey(@"Shell\Open\Command"))
						commandKey.SetValue("", application + " \"%1\"");
				guidKey.Close();
			}
		}

		public static bool IsAssociated(string extension, string guid)
		{
			using (RegistryKey classKey = Registry.ClassesRoot.OpenSubKey(extension, false))
			{
				if ((classKey != null) && ((string)classKey.GetValue("") == guid))
					return true;
			}
			return false;
		}
	}
}
