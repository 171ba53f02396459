// Stand-in for the NHunspell package, which isn't served here: just the members that SpellChecker
// calls, each handed on to WeCantSpell.Hunspell.
using System;
using System.Collections.Generic;
using WeCantSpell.Hunspell;

namespace NHunspell
{
	public class Hunspell : IDisposable
	{
		private WordList wordList;

		public Hunspell(string affFile, string dictFile)
		{
			this.wordList = WordList.CreateFromFiles(dictFile, affFile);
		}

		public bool Add(string word)
		{
			return this.wordList.Add(word);
		}

		public bool Spell(string word)
		{
			return this.wordList.Check(word);
		}

		public List<string> Suggest(string word)
		{
			return new List<string>(this.wordList.Suggest(word));
		}

		// The word list is managed memory, so there is nothing to release at once.
		public void Dispose()
		{
			this.wordList = null;
		}
	}
}
