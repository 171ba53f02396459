/*
 * Writes the binary layout GameReader reads: primitives in BitConverter's host byte order, UTF-8
 * strings prefixed by a 32-bit byte count, and four-byte magic tags. Constructors store null
 * instead of throwing when the stream isn't writable or the file can't be created, so check IsOpen
 * first. Seek and Tell move to and report absolute offsets.
 */
using System;
using System.IO;
using System.Text;

namespace Utility
{
	public class GameWriter
	{
		private Stream stream;

		public GameWriter(Stream outputStream)
		{
			if (outputStream.CanWrite)
				this.stream = outputStream;
			else
				this.stream = null;
		}

		/// <summary>
		/// FileMode.Create truncates an existing file, so its old contents are lost as soon as the
		/// writer is built.
		/// </summary>
		public GameWriter(string filePath)
		{
			try
			{
				this.stream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
			}
			catch
			{
				this.stream = null;
			}
		}

		public bool IsOpen()
		{
			return (this.stream != null);
		}

		public void WriteInt32(int value)
		{
			byte[] buf = BitConverter.GetBytes(value);
			this.stream.Write(buf, 0, 4);
		}

		public void WriteUInt8(byte value)
		{
			this.stream.WriteByte(value);
		}

		public void WriteUInt32(uint value)
		{
			byte[] buf = BitConverter.GetBytes(value);
			this.stream.Write(buf, 0, 4);
		}

		public void WriteFloat(float value)
		{
			byte[] buf = BitConverter.GetBytes(value);
			this.stream.Write(buf, 0, 4);
		}

		public void WriteBool(bool value)
		{
			if (value)
				this.stream.WriteByte(1);
			else
				this.stream.WriteByte(0);
		}

		public void WriteString(string str)
		{
			byte[] buf = Encoding.UTF8.GetBytes(str);
			this.WriteUInt32((uint)buf.Length);
			if (buf.Length > 0)
				stream.Write(buf, 0, buf.Length);
		}

		public void WriteWString(string str)
		{
			byte[] buf = Encoding.UTF8.GetBytes(str);
			this.WriteUInt32((uint)buf.Length);
			if (buf.Length > 0)
				this.stream.Write(buf, 0, buf.Length);
		}

		/// <summary>
		/// Casting each char to byte keeps only its low 8 bits, so 'A' writes 0x41.
		/// </summary>
		public void WriteMagic(char c0, char c1, char c2, char c3)
		{
			this.stream.WriteByte((byte)c0);
			this.stream.WriteByte((byte)c1);
			this.stream.WriteByte((byte)c2);
			this.stream.WriteByte((byte)c3);
		}

		public void Seek(uint position)
		{
			this.stream.Position = position;
		}

		public uint Tell()
		{
			return (uint)this.stream.Position;
		}
	}
}
