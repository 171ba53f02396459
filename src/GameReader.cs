/*
 * Reads primitives, length-prefixed strings and four-byte magic tags from a binary stream, in the
 * host byte order BitConverter uses. Both constructors store null instead of throwing when the
 * stream can't be read or the file can't be opened, so check IsOpen before reading. Each read
 * advances the shared stream position, so values must be read in the order GameWriter wrote them.
 */
using System;
using System.IO;
using System.Text;

namespace Utility
{
	public class GameReader
	{
		private Stream stream;

		public GameReader(Stream inputStream)
		{
			if (inputStream.CanRead)
				this.stream = inputStream;
			else
				this.stream = null;
		}

		public GameReader(string filePath)
		{
			try
			{
				this.stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			}
			catch
			{
				this.stream = null;
			}
		}

		public void Reset()
		{
			this.stream.Seek(0, SeekOrigin.Begin);
		}

		public void Close()
		{
			this.stream.Close();
		}

		public bool IsOpen()
		{
			return (this.stream != null);
		}

		public int ReadInt32()
		{
			byte[] tempBuffer = new byte[4];
			this.stream.Read(tempBuffer, 0, 4);
			return BitConverter.ToInt32(tempBuffer, 0);
		}

		public byte ReadUInt8()
		{
			return (byte)this.stream.ReadByte();
		}

		public uint ReadUInt32()
		{
			byte[] tempBuffer = new byte[4];
			this.stream.Read(tempBuffer, 0, 4);
			return BitConverter.ToUInt32(tempBuffer, 0);
		}

		public float ReadFloat()
		{
			byte[] tempBuffer = new byte[4];
			this.stream.Read(tempBuffer, 0, 4);
			return BitConverter.ToSingle(tempBuffer, 0);
		}

		public bool ReadBool()
		{
			return (this.ReadUInt8() != 0);
		}

		/// <summary>
		/// The layout is a 32-bit byte count followed by that many UTF-8 bytes. A count of 0
		/// returns an empty string and reads nothing more.
		/// </summary>
		public string ReadString()
		{
			uint strLen = this.ReadUInt32();
			if (strLen == 0)
				return "";

			byte[] strBuf = new byte[strLen];
			this.stream.Read(strBuf, 0, (int)strLen);
			return Encoding.UTF8.GetString(strBuf);
		}

		public string ReadWString()
		{
			uint strLen = this.ReadUInt32();
			if (strLen == 0)
				return "";

			byte[] strBuf = new byte[strLen];
			this.stream.Read(strBuf, 0, (int)strLen);
			return Encoding.UTF8.GetString(strBuf);
		}

		/// <summary>
		/// This prefix counts UTF-16 characters, not bytes, so a prefix of 3 reads 6 bytes.
		/// </summary>
		public string ReadUnicodeString()
		{
			uint strLen = this.ReadUInt32();
			if (strLen == 0)
				return "";

			byte[] strBuf = new byte[strLen * 2];
			this.stream.Read(strBuf, 0, (int)strLen * 2);
			return Encoding.Unicode.GetString(strBuf);
		}

		/// <summary>
		/// Each byte is compared with the char's full code, so only chars up to 255 can match. All
		/// four bytes are consumed whether or not they match.
		/// </summary>
		public bool ReadMagic(char c0, char c1, char c2, char c3)
		{
			byte[] magic = new byte[4];
			this.stream.Read(magic, 0, 4);
			return (magic[0] == c0 && magic[1] == c1 && magic[2] == c2 && magic[3] == c3);
		}
	}
}
