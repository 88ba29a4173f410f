using XMLConfigLibrary;

namespace DrariRia.Common.Config.Menus
{
    /// <summary>
    /// A list of MenuItems, the top level of a menu or toolbar or the children of one entry.
    /// </summary>
    public class MenusCollection : ConfigItemCollection
    {
        public MenusCollection() : base(typeof(MenuItem))
        {
        }

        /// <summary>
        /// The first entry with this name, searching children depth first; an empty name finds
        /// nothing.
        /// </summary>
        public IMenuItem GetMenuItem(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (IMenuItem item in this)
            {
                if (item.Name == name)
                {
                    return item;
                }
                IMenuItem found = item.Items.GetMenuItem(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The first entry with this name and option name, searching children depth first; an
        /// empty name finds nothing.
        /// </summary>
        public IMenuItem GetMenuItem(string name, string optionName)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (IMenuItem item in this)
            {
                if (item.Name == name && item.OptionName == optionName)
                {
                    return item;
                }
                IMenuItem found = item.Items.GetMenuItem(name, optionName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The entry whose Items hold this very item, at any depth; null when the item is at the
        /// top level or not in the tree.
        /// </summary>
        public IMenuItem GetParent(IMenuItem item)
        {
            if (item == null)
            {
                return null;
            }
            foreach (IMenuItem parent in this)
            {
                foreach (IMenuItem child in parent.Items)
                {
                    if (ReferenceEquals(child, item))
                    {
                        return parent;
                    }
                }
                IMenuItem found = parent.Items.GetParent(item);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Swaps the item with the one before it; false when it is first or not in this list.
        /// </summary>
        public bool MoveUp(IMenuItem item)
        {
            int index = Position(item);
            if (index <= 0)
            {
                return false;
            }
            Swap(index - 1, index);
            return true;
        }

        /// <summary>
        /// Swaps the item with the one after it; false when it is last or not in this list.
        /// </summary>
        public bool MoveDown(IMenuItem item)
        {
            int index = Position(item);
            if (index < 0 || index >= Count - 1)
            {
                return false;
            }
            Swap(index, index + 1);
            return true;
        }

        private int Position(IMenuItem item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (ReferenceEquals(List[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        private void Swap(int first, int second)
        {
            object item = List[first];
            List[first] = List[second];
            List[second] = item;
        }
    }
}
