/*
 * Checks that TextTokenizer splits a file into tokens with zero-based line numbers and returns
 * null at the end or for a missing file.
 */
using System.IO;
using Xunit;

namespace Utility.Tests
{
	public class TextTests
	{
		[Fact]
		public void TokenizerSplitsAFile()
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "(open \"a b\" one\ntwo)");
			TextTokenizer tokenizer = new TextTokenizer(path);
			Assert.Equal("(", tokenizer.GetToken());
			Assert.Equal("open", tokenizer.GetToken());
			// Brackets split off even without spaces, and a quoted token keeps its opening quote
			// but drops the closing one.
			Assert.Equal("\"a b", tokenizer.GetToken());
			Assert.Equal("one", tokenizer.GetToken());
			Assert.Equal(0, tokenizer.GetCurrentLine());
			Assert.Equal("two", tokenizer.GetToken());
			Assert.Equal(1, tokenizer.GetCurrentLine());
			Assert.Equal(")", tokenizer.GetToken());
			Assert.Null(tokenizer.GetToken());
			File.Delete(path);

			Assert.Null(new TextTokenizer(path).GetToken());
		}
	}
}
