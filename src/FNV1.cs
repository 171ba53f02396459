/*
 * Computes a 32-bit FNV-1a style hash, XOR-ing each ASCII or UTF-16 little-endian byte into the
 * hash before multiplying by the prime.
 */
using System.Text;

namespace Utility
{
	public static class FNV1
	{
		public static uint Hash(string str, bool hashAsAscii)
		{
			uint FNV_offset_basis = 2166136261;
			uint FNV_prime = 16777619;

			uint hash = FNV_offset_basis;
			byte[] bytes;
			if (hashAsAscii)
				bytes = Encoding.ASCII.GetBytes(str);
			else
				bytes = Encoding.Unicode.GetBytes(str);
			for (uint i = 0; i < bytes.Length; i++)
				hash = (hash ^ bytes[i]) * FNV_prime;

			return hash;
		}
	}
}
