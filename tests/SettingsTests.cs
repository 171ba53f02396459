/*
 * Checks IniFile reads and writes against the exact file text, and FileAssociation against real
 * keys under HKEY_CLASSES_ROOT, which the second test removes afterwards.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Utility.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void IniFileReadsAndWritesSettings()
		{
			string path = Path.GetTempFileName();
			IniFile ini = new IniFile(path);
			ini.Write("Window", "Title", "Main view");
			ini.Write("Window", "Width", 640);
			// Writing a key again replaces its value in place, while the same key in another
			// section stays separate.
			ini.Write("Window", "Width", 800);
			ini.Write("Window", "Maximized", true);
			ini.Write("Other", "Width", "wide");

			Assert.Equal("Main view", ini.Read("Window", "Title"));
			Assert.Equal(800, ini.ReadInt("Window", "Width", 0));
			Assert.True(ini.ReadBool("Window", "Maximized", false));
			Assert.Equal("wide", ini.Read("Other", "Width"));
			Assert.Equal("none", ini.Read("Window", "Missing", "none"));
			Assert.Equal(7, ini.ReadInt("Window", "Missing", 7));

			int number;
			bool flag;
			// The out forms return false when the key is missing or its text won't parse, as with
			// "wide" here; the number then holds the default 7, and the flag stays at its default
			// true.
			Assert.False(ini.ReadInt("Window", "Missing", 7, out number));
			Assert.Equal(7, number);
			Assert.False(ini.ReadInt("Other", "Width", 7, out number));
			Assert.False(ini.ReadBool("Window", "Missing", true, out flag));
			Assert.False(ini.ReadBool("Other", "Width", true, out flag));
			Assert.True(flag);
			Assert.True(ini.ReadBool("Window", "Maximized", false, out flag));

			// Sections and keys keep the order they were first written in, and a bool is stored as
			// "True".
			Assert.Equal(new[] { "[Window]", "Title=Main view", "Width=800", "Maximized=True", "[Other]", "Width=wide" },
				File.ReadAllLines(path));
			File.Delete(path);
		}

		[Fact]
		public void AssociatesAnExtension()
		{
			try
			{
				FileAssociation.Associate(".utilitytest", "Utility.TestFile", "Test file", null, "app");
				Assert.True(FileAssociation.IsAssociated(".utilitytest", "Utility.TestFile"));
				RegistryKey command = Registry.ClassesRoot.OpenSubKey(@"Utility.TestFile\Shell\Open\Command");
				Assert.Equal("app \"%1\"", command.GetValue(""));
				Assert.False(FileAssociation.IsAssociated(".utilitytestnone", "Utility.TestFile"));
			}
			finally
			{
				// Passing false lets the cleanup run even if a key was never created.
				Registry.ClassesRoot.DeleteSubKeyTree(".utilitytest", false);
				Registry.ClassesRoot.DeleteSubKeyTree("Utility.TestFile", false);
			}
		}
	}
}
