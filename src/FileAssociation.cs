using Microsoft.Win32;

namespace Utility
{
	public static class FileAssociation
	{
		/// <summary>
		/// Points the extension key in HKEY_CLASSES_ROOT at guid, then fills the guid key. Null
		/// description, icon or application are skipped, and an empty guid writes only the
		/// extension key.
		/// </summary>
		public static void Associate(string extension, string guid, string description, string icon, string application)
		{
			RegistryKey classKey = Registry.ClassesRoot.CreateSubKey(extension);
			classKey.SetValue("", guid); // Default value.

			if ((guid != null) && (guid.Length > 0))
			{
				RegistryKey guidKey = Registry.ClassesRoot.CreateSubKey(guid);
				if (description != null)
					guidKey.SetValue("", description); // Default value.
				if (icon != null)
					guidKey.CreateSubKey("DefaultIcon").SetValue("", icon);
				if (application != null)
					guidKey.CreateSubKey(@"Shell\Open\Command").SetValue("", application + " \"%1\"");
			}
		}

		public static bool IsAssociated(string extension, string guid)
		{
			RegistryKey classKey = Registry.ClassesRoot.OpenSubKey(extension, false);
			if ((classKey != null) && ((string)classKey.GetValue("") == guid))
				return true;
			return false;
		}
	}
}
