/*
 * Delegate carrying a tool strip item and its enabled flag.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.Interfaces
{
    public delegate void EventHanderSetToolStripItemStatus(ToolStripItem item, bool enabled);
}
