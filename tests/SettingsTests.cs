using Microsoft.Win32;
using Xunit;

namespace Utility.Tests
{
	public class SettingsTests
	{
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
				Registry.ClassesRoot.DeleteSubKeyTree(".utilitytest", false);
				Registry.ClassesRoot.DeleteSubKeyTree("Utility.TestFile", false);
			}
		}
	}
}
