/*
 * Holds one menu or toolbar entry as plain settable properties, so the config base class can read
 * it from and write it to the settings file. Every string setter turns null into an empty string,
 * so a value missing when the file is read back still matches a default entry. Reordering children
 * is handed to the child MenusCollection, which finds the item by reference and swaps it with its
 * neighbour.
 */
using System.Windows.Forms;
using XMLConfigLibrary;

namespace DrariRia.Common.Config.Menus
{
    /// <summary>
    /// A menu or toolbar entry as stored in the functions file. Strings start empty and Items is
    /// never null.
    /// </summary>
    public class MenuItem : ConfigItem, IMenuItem
    {
        /// <summary>
        /// The name starts empty and null is stored as empty, so MenusCollection can compare names
        /// with == and never meets a null name.
        /// </summary>
        private string _name = "";
        public string Name
        {
            get { return _name; }
            set { _name = value ?? ""; }
        }

        private string _optionName = "";
        public string OptionName
        {
            get { return _optionName; }
            set { _optionName = value ?? ""; }
        }

        private string _description = "";
        public string Description
        {
            get { return _description; }
            set { _description = value ?? ""; }
        }

        private string _displayText = "";
        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value ?? ""; }
        }

        private string _tipText = "";
        public string TipText
        {
            get { return _tipText; }
            set { _tipText = value ?? ""; }
        }

        private string _imageFileName = "";
        public string ImageFileName
        {
            get { return _imageFileName; }
            set { _imageFileName = value ?? ""; }
        }

        private string _filter = "";
        public string Filter
        {
            get { return _filter; }
            set { _filter = value ?? ""; }
        }

        public bool Checked { get; set; }

        public bool RadioChecked { get; set; }

        public bool Visibled { get; set; }

        public bool Overflow { get; set; }

        public ToolStripItemDisplayStyle DisplayStyle { get; set; }

        /// <summary>
        /// Starts at 0, which is KeyButton and all of its aliases, until the file sets another
        /// kind.
        /// </summary>
        public MenuType Type { get; set; }

        private MenusCollection _items = new MenusCollection();
        /// <summary>
        /// The child entries. The setter is public so the settings file can be read back; null
        /// gives an empty collection.
        /// </summary>
        public MenusCollection Items
        {
            get { return _items; }
            set { _items = value ?? new MenusCollection(); }
        }

        /// <summary>
        /// Only direct children are searched: an item deeper in the tree, or one outside this
        /// entry, gives false and nothing moves.
        /// </summary>
        public bool MoveUp(IMenuItem item)
        {
            return _items.MoveUp(item);
        }

        public bool MoveDown(IMenuItem item)
        {
            return _items.MoveDown(item);
        }
    }
}
