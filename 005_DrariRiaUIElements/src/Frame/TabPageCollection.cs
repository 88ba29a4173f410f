/*
 * Keeps Crownwood TabPage objects in a typed wrapper over the base class's List, and each add,
 * insert, remove and lookup goes through that inherited List. Copy builds a second collection that
 * holds the same page objects, not clones.
 */
using System;
using System.Collections.Generic;

namespace DrariRia.UIElements.Frame
{
	public class TabPageCollection : Common.CollectionWithEvents
	{
		public Crownwood.Magic.Controls.TabPage Add(Crownwood.Magic.Controls.TabPage value)
		{
			List.Add(value);
			return value;
		}

		public void AddRange(Crownwood.Magic.Controls.TabPage[] values)
		{
			// Each item goes through Add. A null array throws before anything is added.
			foreach(Crownwood.Magic.Controls.TabPage item in values)
				this.Add(item);
		}

		public void Remove(Crownwood.Magic.Controls.TabPage value)
		{
			List.Remove(value);
		}

		public void Insert(int index, Crownwood.Magic.Controls.TabPage value)
		{
			List.Insert(index, value);
		}

		public bool Contains(Crownwood.Magic.Controls.TabPage value)
		{
			return List.Contains(value);
		}

		public Crownwood.Magic.Controls.TabPage this[int index]
		{
			get
			{
				// This uses as, so an entry that is not a TabPage comes back as null instead of
				// throwing.
				return (List[index]) as Crownwood.Magic.Controls.TabPage;
			}
		}

		public int IndexOf(Crownwood.Magic.Controls.TabPage value)
		{
			return List.IndexOf(value);
		}

		public TabPageCollection Copy()
		{
			TabPageCollection newList = new TabPageCollection();
			foreach (Crownwood.Magic.Controls.TabPage item in this.List)
				newList.Add(item);
			return newList;
		}
	}
}
