/*
 * Loads a whole text file and splits it on demand into tokens: a single parenthesis, a
 * double-quoted string, or a run of characters ended by a space, line break or parenthesis.
 * GetToken returns null once the text is used up. A file that can't be read leaves the text empty.
 */
using System.IO;

namespace Utility
{
	public class TextTokenizer
	{
		private string text;
		private int position;
		private int line;

		public TextTokenizer(string filePath)
		{
			this.text = "";
			this.position = 0;
			// line counts the newlines passed so far, so it is 0 while on the first line.
			this.line = 0;

			// Load entire file.
			FileInfo file = new FileInfo(filePath);
			try
			{
				TextReader tr = file.OpenText();
				if (tr != null)
				{
					this.text = tr.ReadToEnd();
					tr.Close();
				}
			}
			catch
			{
			}
		}

		private bool IsSymbol(char c)
		{
			return (c == '(' || c == ')');
		}

		private bool IsSpace(char c)
		{
			// Tabs are not listed, so they stay inside tokens.
			return (c == ' ' || c == '\r' || c == '\n');
		}

		private bool IsDelimiter(char c)
		{
			return (IsSymbol(c) || IsSpace(c));
		}

		private bool IsAtEnd()
		{
			return (this.position >= this.text.Length);
		}

		private void SkipWhitespace()
		{
			while (IsAtEnd() == false && IsSpace(this.text[this.position]) == true)
			{
				if (this.text[this.position] == '\n')
					this.line++;
				this.position++;
			}
		}

		public string GetToken()
		{
			string temp = null;

			// Look for the start of a new token.
			this.SkipWhitespace();

			if (IsAtEnd() == false)
			{
				// Get the token.
				if (IsSymbol(this.text[this.position]) == true)
				{
					temp = this.text.Substring(this.position, 1);
					this.position++;
				}
				else if (this.text[this.position] == '"')
				{
					int start = this.position;
					this.position++;
					while (IsAtEnd() == false && this.text[this.position] != '"')
						this.position++;
					// The token keeps the opening quote but drops the closing one, so the input
					// "ab" in quotes yields a quote followed by ab. An unclosed quote runs to the
					// end of the text, and newlines inside quotes are not counted.
					temp = this.text.Substring(start, this.position - start);
					this.position++;
				}
				else
				{
					int start = this.position;
					this.position++;
					while (IsAtEnd() == false && IsDelimiter(this.text[this.position]) == false)
						this.position++;
					temp = this.text.Substring(start, this.position - start);
				}
			}

			// Return null if we're at the end of the stream.
			return temp;
		}

		public int GetPosition()
		{
			return this.position;
		}

		public int GetCurrentLine()
		{
			return this.line;
		}

		public string GetText()
		{
			return this.text;
		}
	}
}
