using System.Windows.Forms;

namespace DrariRia.Common.Config.Menus
{
    /// <summary>
    /// One entry of a menu or toolbar, with its child entries.
    /// </summary>
    public interface IMenuItem
    {
        string Name { get; set; }
        string OptionName { get; set; }
        string Description { get; set; }
        string DisplayText { get; set; }
        string TipText { get; set; }
        string ImageFileName { get; set; }

        /// <summary>
        /// Delimited list of the values (modalities or item kinds) the entry applies to.
        /// </summary>
        string Filter { get; set; }

        bool Checked { get; set; }
        bool RadioChecked { get; set; }
        bool Visibled { get; set; }
        bool Overflow { get; set; }
        ToolStripItemDisplayStyle DisplayStyle { get; set; }
        MenuType Type { get; set; }
        MenusCollection Items { get; }

        /// <summary>
        /// Moves a child one place up among Items; false when it is first or not a child.
        /// </summary>
        bool MoveUp(IMenuItem item);

        /// <summary>
        /// Moves a child one place down among Items; false when it is last or not a child.
        /// </summary>
        bool MoveDown(IMenuItem item);
    }
}
