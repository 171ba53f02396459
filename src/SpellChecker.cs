/*
 * Checks English spelling through Hunspell, loaded from en_us.aff and en_us.dic, plus a custom
 * word list saved as a text file with one word per line. If Hunspell fails to load, checker stays
 * null: every word passes and suggestions are null. Added words go both into the custom list and
 * into the live Hunspell instance. Removing words rebuilds the instance from the dictionary files
 * plus the remaining custom words.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using NHunspell;

namespace Utility
{
	public class SpellChecker
	{
		private Hunspell checker;
		private List<string> customDictionary;

		// Wrapper method for adding a word to the dictionary.
		private void StoreAndAddWord(string word)
		{
			this.customDictionary.Add(word);

			if (checker != null)
			{
				checker.Add(word);
			}
		}

		// A word is known if there's null spell checker or it's a word in the dictionary.
		private bool IsKnownWord(string word)
		{
			return (checker == null || checker.Spell(word));
		}

		public SpellChecker()
		{
			try
			{
				this.checker = new Hunspell("en_us.aff", "en_us.dic");
			}
			catch
			{
				this.checker = null;
			}

			this.customDictionary = new List<string>();
		}

		public void Read(string path)
		{
			FileInfo file = new FileInfo(path);
			// Each line becomes one word. AddToDictionary drops lines that Hunspell already
			// accepts instead of storing them.
			TextReader tr = file.OpenText();
			if (tr != null)
			{
				List<string> tempWords = new List<string>();
				string tempLine;
				while ((tempLine = tr.ReadLine()) != null)
					tempWords.Add(tempLine);
				tr.Close();

				this.AddToDictionary(tempWords);
			}
		}

		public void Write(string path)
		{
			try
			{
				FileInfo file = new FileInfo(path);
				TextWriter tw = file.CreateText();
				if (tw != null)
				{
					for (int i = 0; i < this.customDictionary.Count; i++)
						tw.WriteLine(this.customDictionary[i]);

					tw.Flush();
					tw.Close();
				}
			}
			catch (Exception)
			{
			}
		}

		public bool Check(string word)
		{
			return (this.checker == null || this.checker.Spell(word));
		}

		public bool CheckString(string str)
		{
			// Splits only on spaces, so punctuation stays attached to words. The first unknown
			// word ends the loop.
			string[] words = str.Split(' ');
			bool allWordsSpelt = true;

			for (int i = 0; i < words.Length; i++)
			{
				if (this.Check(words[i]) == false)
				{
					allWordsSpelt = false;
					break;
				}
			}

			return allWordsSpelt;
		}

		public List<string> GetSuggestions(string word)
		{
			if (this.checker != null)
				return this.checker.Suggest(word);
			return null;
		}

		public void AddToDictionary(List<string> words)
		{
			for (int i = 0; i < words.Count; i++)
			{
				if (this.IsKnownWord(words[i]) == true)
					continue;

				StoreAndAddWord(words[i]);
			}
		}

		public void AddToDictionary(string word)
		{
			// Unlike the list overload, this lower-cases the word before checking and storing it,
			// so "Foo" is stored as "foo".
			string temp = word.ToLower();

			if (this.IsKnownWord(temp) == true)
				return;

			StoreAndAddWord(temp);
		}

		public void RemoveFromDictionary(List<string> words)
		{
			// Removes only the first exact, case-sensitive match of each word.
			for (int i = 0; i < words.Count; i++)
				customDictionary.Remove(words[i]);

			// Recreate the Hunspell dictionary, releasing the old one.
			try
			{
				if (this.checker != null)
					this.checker.Dispose();
				this.checker = new Hunspell("en_us.aff", "en_us.dic");
				for (int i = 0; i < customDictionary.Count; i++)
					checker.Add(customDictionary[i]);
			}
			catch
			{
				this.checker = null;
			}
		}

		public IList<string> GetCustomDictionary()
		{
			return customDictionary.AsReadOnly();
		}

		public void Check(RichTextBox control)
		{
			// Nothing to do if we're not attached to Hunspell.
			if (this.checker == null)
				return;

			// Reassigning Text drops earlier underline and colour formatting, so only the current
			// errors stay marked. The caret position is saved first because the reset moves it.
			int selectionPos = control.SelectionStart;
			string text = control.Text;
			control.Text = "";
			control.Text = text;

			int i = 0;
			int wordStart = -1;
			// The loop runs one step past the end so that a word at the end of the text is still
			// checked. Words are runs of ASCII letters only, so "don't" is checked as "don" and
			// "t".
			for(; i <= text.Length; i++)
			{
				// Indicates when we have found a whole word.
				bool wordFound = false;

				if(i == text.Length)
				{
					if(wordStart != -1)
						wordFound = true;
				}
				else if((text[i] >= 'a' && text[i] <= 'z') || (text[i] >= 'A' && text[i] <= 'Z'))
				{
					if(wordStart == -1)
						wordStart = i;
				}
				else if(wordStart != -1)
				{
					wordFound = true;
				}

				if(wordFound == true)
				{
					if(i > wordStart)
					{
						int wordLength = i - wordStart;
						string word = text.Substring(wordStart, wordLength);
						if(this.Check(word) == false)
						{
							control.SelectionStart = wordStart;
							control.SelectionLength = wordLength;
							control.SelectionFont = new Font(control.Font, FontStyle.Underline);
							control.SelectionColor = Color.DarkRed;
						}
					}
					wordStart = -1;
				}
			}

			// Restores the saved caret with no selection.
			control.SelectionStart = selectionPos; 
			control.SelectionLength = 0;
		}

		public bool IsEnabled()
		{
			return (this.checker != null);
		}
	}
}
