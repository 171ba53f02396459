/*
 * Packs three or four chars into a uint, with the first char in the lowest byte.
 */
namespace Utility
{
	public class Utils
	{
		public static uint PackMagic(char a, char b, char c)
		{
			return PackMagic(a, b, c, '\0');
		}

		public static uint PackMagic(char a, char b, char c, char d)
		{
			return (uint)a + ((uint)b << 8) + ((uint)c << 16) + ((uint)d << 24);
		}
	}
}
