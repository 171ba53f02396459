using System;

namespace Utility
{
	/// <summary>
	/// Park–Miller minimal standard generator. Equal seeds always give equal sequences, and values
	/// fall in 1 to m-1.
	/// </summary>
	public class RndGen
	{
		private const int a = 16807;
		private const int m = 2147483647;
		/// <summary>
		/// q = m / a and r = m % a, which keep both products of Schrage's method inside int range.
		/// </summary>
		private const int q = 127773;
		private const int r = 2836;

		private int previous;

		// Generate the next pseudo-random number.
		private int Generate()
		{
			// Compute (previous * 16807) % 2147483647 but without overflow.
			previous = a * (previous % q) - r * (previous / q);

			// Wrap around to the positive spectrum if negative.
			if (previous <= 0)
				previous += m;

			return previous;
		}

		// Create a new random number generator without seeding it.
		public RndGen()
		{
			this.Seed();
		}

		// Create a new random number generator and seed it.
		public RndGen(uint seed)
		{
			this.Seed(seed);
		}

		// Seed using arbitrary but random data.
		public void Seed()
		{
			previous = Environment.TickCount;
		}

		// Seed the generator.
		public void Seed(uint seed)
		{
			// Maps any seed into 1 to m-1 so the state is never zero. Seed 0 gives 1, and seed
			// 4294967295 gives 4.
			previous = (int)(seed % (m-1)) + 1;
		}

		// Generate an integer from the specified range, inclusive.
		public int Int(int min, int max)
		{
			// Covers min to max inclusive. Int(1, 6) returns 1 + n % 6.
			return (int)(min + (Generate() % ((long)max - min + 1)));
		}

		// Generate an integer where the range is the entire unsigned spectrum.
		public uint UInt()
		{
			float t = ((float)Generate() / m);
			return (uint)(t * uint.MaxValue);
		}

		// Generate an unsigned integer the range specified, inclusive.
		public uint UInt(uint min, uint max)
		{
			// The size is taken as a ulong so that the full range doesn't wrap to zero. Values
			// reach at most min + m - 1, so a range wider than that never gives its top.
			return (uint)(min + ((ulong)Generate() % ((ulong)max - min + 1)));
		}

		// Generate a float in the range 0.0f and 1.0f.
		public float Float()
		{
			// Float rounding can make the largest states return exactly 1.0f.
			return ((float)this.Generate() / m); 
		}

		// Generate a float in the range of values passed in.
		public float Float(float min, float max)
		{
			float t = ((float)Generate() / m);
			return (min + (t * (max - min)));
		}

		// Generate the next value in the range.
		public int Next()
		{
			return Generate();
		}
	}
}
