/*
 * Runs SpellChecker against the en_us dictionary: single words, whole strings, suggestions, a
 * saved custom word list, and marking words in a RichTextBox.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Utility.Tests
{
	// SpellChecker opens en_us.aff and en_us.dic from the current directory: the tests run from
	// their output folder, where the build copies them.
	public class SpellCheckerTests
	{
		[Fact]
		public void ChecksWordsAndStringsAndSuggests()
		{
			SpellChecker checker = new SpellChecker();
			Assert.True(checker.IsEnabled());
			Assert.True(checker.Check("hello"));
			Assert.False(checker.Check("helo"));
			Assert.True(checker.CheckString("hello world"));
			// A string fails if any one of its words is misspelled.
			Assert.False(checker.CheckString("hello wrld"));
			Assert.Contains("hello", checker.GetSuggestions("helo"));
		}

		[Fact]
		public void KeepsACustomDictionary()
		{
			string path = Path.GetTempFileName();
			SpellChecker checker = new SpellChecker();
			Assert.False(checker.Check("zorblax"));
			checker.AddToDictionary("Zorblax");
			Assert.True(checker.Check("zorblax"));
			// The word added as "Zorblax" is kept in lowercase.
			Assert.Equal(new[] { "zorblax" }, checker.GetCustomDictionary());
			checker.Write(path);

			SpellChecker loaded = new SpellChecker();
			// Read loads the saved custom words into a fresh checker.
			loaded.Read(path);
			File.Delete(path);
			Assert.True(loaded.Check("zorblax"));
			// RemoveFromDictionary takes a list, and the removed word also leaves the custom list.
			loaded.RemoveFromDictionary(new List<string> { "zorblax" });
			Assert.False(loaded.Check("zorblax"));
			Assert.Empty(loaded.GetCustomDictionary());
		}

		[Fact]
		public void MarksMisspelledWordsInARichTextBox()
		{
			RichTextBox box = new RichTextBox();
			box.Text = "hello wrld here";
			box.SelectionStart = 2;
			new SpellChecker().Check(box);
			// Checking the box puts the caret back where it was.
			Assert.Equal(2, box.SelectionStart);
			Assert.Equal(0, box.SelectionLength);

			// Only "wrld", characters 6 to 9, is underlined in dark red, while "hello" and "here"
			// stay plain.
			box.Select(6, 4);
			Assert.True(box.SelectionFont.Underline);
			Assert.Equal(Color.DarkRed.ToArgb(), box.SelectionColor.ToArgb());
			box.Select(0, 5);
			Assert.False(box.SelectionFont.Underline);
			Assert.NotEqual(Color.DarkRed.ToArgb(), box.SelectionColor.ToArgb());
			box.Select(11, 4);
			Assert.False(box.SelectionFont.Underline);
		}
	}
}
