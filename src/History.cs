/*
 * Keeps a most-recently-used list of names, newest first, capped by the capacity given to the
 * constructor. The list loads from and saves to either a text file with one name per line or a
 * single comma-joined INI value. It can also fill a menu's dropdown with one item per name. Add
 * moves a name that is already present, compared case-insensitively, to the front.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Utility
{
    public class History
    {
		private int capacity;
        private List<string> names;

        public History(int maxCapacity)
        {
			capacity = maxCapacity;
            names = new List<string>();
        }

		public void Read(string path)
		{
			FileInfo file = new FileInfo(path);
			if (file.Exists == false)
				return;

			TextReader tr = file.OpenText();
			if (tr == null)
				return;

			// Reading stops at the capacity, at end of file or at the first blank line, so names
			// after a blank line are ignored. Both Read overloads append to the current list.
			for (int i = 0; i < capacity; i++)
			{
				string temp = tr.ReadLine();
				if (temp == null || temp == "")
					break;
				this.names.Add(temp);
			}

			tr.Close();
		}

		public void Read(IniFile ini, string section, string key)
		{
			// Empty entries from doubled commas are skipped. A name that contains a comma comes
			// back as several entries.
			string[] temp = ini.Read(section, key).Split(',');
			foreach (string str in temp)
			{
				if (str != "")
					this.names.Add(str);
				if (this.names.Count == this.capacity)
					break;
			}
		}

		public void Write(string path)
		{
			try
			{
				FileInfo file = new FileInfo(path);
				TextWriter tw = file.CreateText();
				if (tw == null)
					return;

				int count = Math.Min(this.names.Count, capacity);
				for (int i = 0; i < count; i++)
					tw.WriteLine(this.names[i]);

				tw.Flush();
				tw.Close();
			}
			catch (Exception)
			{
			}
		}

		public void Write(IniFile ini, string section, string key)
		{
			string items = "";
			foreach (string str in this.names)
			{
				if (items.Length > 0)
					items = items + ",";
				items = items + str;
			}
			ini.Write(section, key, items);
		}

		public void Add(string name)
        {
			// If the name exists, we'll move it to the top of the list.
			this.Remove(name);
			this.names.Insert(0, name);

			// Remove any items which go out of capacity.
			while (this.names.Count > this.capacity)
				this.names.RemoveAt(this.names.Count - 1);
        }

		public void Remove(string name)
		{
			// Remove all items where the name matches.
			this.names.RemoveAll(item => item.ToLower() == name.ToLower());
		}

		public void Clear()
		{
			this.names.Clear();
		}

        public List<string> GetNames()
        {
            return this.names;
        }

		// Setup a ToolStrip dropdown with the stored list of names.
		public void SetupDropdownMenu(ToolStripMenuItem menuItem, EventHandler onClick)
		{
			menuItem.DropDownItems.Clear();
			if (this.names.Count > 0)
				menuItem.Enabled = true;
			else
				menuItem.Enabled = false;
			// Every item gets the same handler and is created with the name as its text.
			for (int i = 0; i < this.names.Count; i++)
				menuItem.DropDownItems.Add(this.names[i]).Click += onClick;
		}
    }
}
