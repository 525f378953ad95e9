/*
 * Keeps an ordered list of MenuOption objects on top of CollectionBase, and the standard designer
 * collection editor can edit it. GetVisibleOptions builds a new collection through the private
 * constructor, holding only the options whose Visible flag is set, in their original order.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace StNotepad
{
	/// <summary>
	/// Represents a collection of MenuOption
	/// </summary>
	[Serializable]
	[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
	public class MenuOptionCollection : CollectionBase
	{
		// Private constructor
		private MenuOptionCollection(MenuOptionCollection source)
		{
			// The same MenuOption objects are shared with the source collection, so a change to an
			// option shows in both.
			foreach(MenuOption mo in source)
				if (mo.Visible)
					this.InnerList.Add(mo);
		}


		// Constructor
		public MenuOptionCollection() { }

		// Adds a new item
		public MenuOption Add()
		{
			MenuOption mo = new MenuOption();
			// Returns the new option so the caller can set it up after it is already in the list.
			this.Add(mo);
			return mo;
		}

		// Adds a new item with the specified MenuOption
		public int Add(MenuOption option)
		{
			return InnerList.Add(option);
		}

		// Adds a range of MenuOptions
		public void AddRange(System.Collections.ICollection c)
		{
			// Every element is checked before any is added, so one null or non-MenuOption element
			// leaves the collection unchanged.
			foreach (object o in c)
				if (o == null || !(o is MenuOption))
					throw new InvalidOperationException();

			InnerList.AddRange(c);
		}

		// Performs an InnerList.Remove
		public void Remove(MenuOption option)
		{
			InnerList.Remove(option);
		}

		// Checks if the specified item is in the Collection
		public bool Contains(MenuOption option)
		{
			return InnerList.Contains(option);
		}

		// Returns the index of the specified option
		public int IndexOf(MenuOption option)
		{
			return InnerList.IndexOf(option);
		}

		// Gets the visible options
		public MenuOptionCollection GetVisibleOptions()
		{
			return new MenuOptionCollection(this);
		}
		
		
		// The Indexer
		public MenuOption this[int index]
		{
			get
			{
				return (MenuOption) InnerList[index];
			}

			set
			{
				if (value == null) throw new ArgumentNullException();
					
				InnerList[index] = value;
			}
		}
	}
}
