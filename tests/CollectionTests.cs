/*
 * Exercises History, a newest-first name list bounded by its capacity that round-trips through
 * text files and INI values and fills a menu, and UndoList with its two independent stacks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Utility.Tests
{
	public class CollectionTests
	{
		[Fact]
		public void HistoryKeepsNewestFirstWithinCapacity()
		{
			History history = new History(3);
			history.Add("a");
			history.Add("b");
			history.Add("c");
			// A fourth name in a capacity of 3 drops the oldest, so "a" is gone and "A" leads.
			history.Add("A");
			Assert.Equal(new[] { "A", "c", "b" }, history.GetNames());
			history.Add("d");
			Assert.Equal(new[] { "d", "A", "c" }, history.GetNames());
			// Remove matches regardless of case, so "C" takes out "c".
			history.Remove("C");
			Assert.Equal(new[] { "d", "A" }, history.GetNames());
			history.Clear();
			Assert.Empty(history.GetNames());
		}

		[Fact]
		public void HistoryRoundTripsThroughATextFile()
		{
			string path = Path.GetTempFileName();
			History history = new History(5);
			history.Add("one.txt");
			history.Add("two.txt");
			history.Write(path);

			History loaded = new History(5);
			loaded.Read(path);
			Assert.Equal(new[] { "two.txt", "one.txt" }, loaded.GetNames());

			File.Delete(path);
			// Reading a deleted file leaves the loaded names as they were, without throwing or
			// clearing them.
			loaded.Read(path);
			Assert.Equal(new[] { "two.txt", "one.txt" }, loaded.GetNames());
		}

		[Fact]
		public void HistoryRoundTripsThroughAnIniValue()
		{
			string path = Path.GetTempFileName();
			History history = new History(5);
			history.Add("one.txt");
			history.Add("two.txt");
			history.Add("three.txt");
			history.Write(new IniFile(path), "Files", "Recent");

			History loaded = new History(5);
			loaded.Read(new IniFile(path), "Files", "Recent");
			Assert.Equal(new[] { "three.txt", "two.txt", "one.txt" }, loaded.GetNames());

			// Names joined past 255 characters come back whole.
			History full = new History(10);
			// Each name is 38 characters, so ten of them joined run well past 255.
			for (int i = 0; i < 10; i++)
				full.Add(@"C:\Users\someone\Documents\report" + i + ".txt");
			full.Write(new IniFile(path), "Files", "Full");
			loaded = new History(10);
			loaded.Read(new IniFile(path), "Files", "Full");
			File.Delete(path);
			Assert.Equal(full.GetNames(), loaded.GetNames());
		}

		[Fact]
		public void HistoryFillsADropdownMenu()
		{
			ToolStripMenuItem menu = new ToolStripMenuItem("Recent");
			History history = new History(5);
			// With no names the menu is disabled and empty, and a null handler is accepted.
			history.SetupDropdownMenu(menu, null);
			Assert.False(menu.Enabled);
			Assert.Empty(menu.DropDownItems);

			history.Add("one.txt");
			history.Add("two.txt");
			object clicked = null;
			history.SetupDropdownMenu(menu, (sender, e) => clicked = sender);
			Assert.True(menu.Enabled);
			Assert.Equal(2, menu.DropDownItems.Count);
			Assert.Equal("two.txt", menu.DropDownItems[0].Text);
			// The handler receives the clicked item itself as sender.
			menu.DropDownItems[1].PerformClick();
			Assert.Same(menu.DropDownItems[1], clicked);
		}

		[Fact]
		public void UndoListKeepsTwoStacks()
		{
			UndoList<int> list = new UndoList<int>();
			Assert.False(list.CanUndo());
			list.PushUndo(1);
			list.PushUndo(2);
			// Pushing a redo leaves the undo stack alone, and each stack pops last in, first out.
			list.PushRedo(3);
			Assert.True(list.CanUndo());
			Assert.True(list.CanRedo());
			Assert.Equal(2, list.PopUndo());
			Assert.Equal(1, list.PopUndo());
			Assert.Equal(3, list.PopRedo());
			list.PushUndo(4);
			list.PushRedo(5);
			list.Clear();
			Assert.False(list.CanUndo());
			Assert.False(list.CanRedo());
			// Popping an empty stack throws rather than returning a default.
			Assert.Throws<InvalidOperationException>(() => list.PopUndo());
		}
	}
}
