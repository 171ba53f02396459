/*
 * Checks FNV1 hashes and that RndGen is repeatable and stays in range.
 */
using Xunit;

namespace Utility.Tests
{
	public class NumberTests
	{
		[Fact]
		public void HashesAsciiAndUnicodeBytes()
		{
			// The flag switches between ASCII and Unicode bytes, and the different bytes must hash
			// differently.
			Assert.Equal(0x1a47e90bu, FNV1.Hash("abc", true));
			Assert.NotEqual(FNV1.Hash("abc", true), FNV1.Hash("abc", false));
		}

		[Fact]
		public void RndGenGivesTheMinimalStandardSequence()
		{
			RndGen gen = new RndGen(0);
			Assert.Equal(16807, gen.Next());
			Assert.Equal(282475249, gen.Next());
			Assert.Equal(1622650073, gen.Next());
			// Three calls so far plus 9,996 here make the next call the 10,000th, whose known
			// value for this generator is 1043618065.
			for (int i = 4; i < 10000; i++)
				gen.Next();
			Assert.Equal(1043618065, gen.Next());

			RndGen first = new RndGen(42);
			RndGen second = new RndGen(42);
			for (int i = 0; i < 100; i++)
				Assert.Equal(first.Next(), second.Next());

			for (int i = 0; i < 1000; i++)
				Assert.InRange(first.Int(-2, 2), -2, 2);
		}
	}
}
