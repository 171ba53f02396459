/*
 * Writes values with GameWriter and reads them back in the same order with GameReader, since
 * nothing in the format marks what comes next; the tests also check positions, byte layout,
 * failing opens and PackMagic's byte order.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Utility.Tests
{
	public class BinaryTests
	{
		[Fact]
		public void WriterSeeksAndTellsAndFailsOnBadPath()
		{
			MemoryStream stream = new MemoryStream();
			GameWriter writer = new GameWriter(stream);
			writer.WriteInt32(1);
			writer.WriteInt32(2);
			// Two 4-byte ints end at 8; after Seek(0) one more write overwrites the first in
			// place, leaving position 4 and the bytes 3 then 2, low byte first.
			Assert.Equal(8u, writer.Tell());
			writer.Seek(0);
			writer.WriteInt32(3);
			Assert.Equal(4u, writer.Tell());
			Assert.Equal(new byte[] { 3, 0, 0, 0, 2, 0, 0, 0 }, stream.ToArray());

			Assert.False(new GameWriter("/no/such/folder/out.bin").IsOpen());
		}

		[Fact]
		public void ReaderReadsBackEveryWrite()
		{
			string path = Path.GetTempFileName();
			// GameWriter has no Close, so the test owns the file stream.
			FileStream stream = new FileStream(path, FileMode.Create);
			GameWriter writer = new GameWriter(stream);
			writer.WriteInt32(-5);
			writer.WriteUInt8(200);
			writer.WriteUInt32(4000000000);
			writer.WriteFloat(1.5f);
			writer.WriteBool(true);
			writer.WriteString("grüße");
			writer.WriteWString("naïve");
			writer.WriteMagic('G', 'A', 'M', 'E');
			// Written twice because it is read twice below; the failed second check must still
			// consume four bytes, or the empty string after it would not line up.
			writer.WriteMagic('G', 'A', 'M', 'E');
			writer.WriteString("");
			// The length 2 counts characters, and the four UTF-16 little-endian bytes of "hé"
			// follow it.
			writer.WriteUInt32(2);
			byte[] unicode = Encoding.Unicode.GetBytes("hé");
			writer.WriteUInt8(unicode[0]);
			writer.WriteUInt8(unicode[1]);
			writer.WriteUInt8(unicode[2]);
			writer.WriteUInt8(unicode[3]);
			stream.Close();

			GameReader reader = new GameReader(path);
			Assert.True(reader.IsOpen());
			Assert.Equal(-5, reader.ReadInt32());
			Assert.Equal(200, reader.ReadUInt8());
			Assert.Equal(4000000000, reader.ReadUInt32());
			Assert.Equal(1.5f, reader.ReadFloat());
			Assert.True(reader.ReadBool());
			Assert.Equal("grüße", reader.ReadString());
			Assert.Equal("naïve", reader.ReadWString());
			Assert.True(reader.ReadMagic('G', 'A', 'M', 'E'));
			Assert.False(reader.ReadMagic('G', 'A', 'M', 'X'));
			Assert.Equal("", reader.ReadString());
			Assert.Equal("hé", reader.ReadUnicodeString());
			reader.Close();
			File.Delete(path);

			// A missing file reports not open instead of throwing.
			Assert.False(new GameReader(path).IsOpen());
		}

		[Fact]
		public void PacksMagicLowByteFirst()
		{
			// 'A' (0x41) lands in the lowest byte, and three letters leave the top byte zero.
			Assert.Equal(0x00434241u, Utils.PackMagic('A', 'B', 'C'));
			Assert.Equal(0x44434241u, Utils.PackMagic('A', 'B', 'C', 'D'));
		}
	}
}
