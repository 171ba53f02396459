using System;
using Utility;

namespace Example
{
	// Spell-checks the words given on the command line and prints each unknown one with its
	// suggestions. Run it from its output folder, where en_us.aff and en_us.dic lie.
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("usage: mono Example.exe word [word ...]");
				return 1;
			}

			SpellChecker checker = new SpellChecker();
			if (checker.IsEnabled() == false)
				Console.WriteLine("No en_us.aff and en_us.dic in the current directory: every word passes.");

			foreach (string word in args)
			{
				if (checker.Check(word) == false)
					Console.WriteLine(word + ": " + string.Join(", ", checker.GetSuggestions(word)));
			}
			return 0;
		}
	}
}
