/*
 * Contract for applying a string filter to a whole strip, a single item or an item collection. The
 * single-item overload returns a bool. An event reports item enable-state changes.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.Interfaces
{
    public interface IStripInterface
    {
        void CheckContext(string filter);
        bool CheckContext(ToolStripItem item, string filter);
        void CheckContext(System.Windows.Forms.ToolStripItemCollection items, string filter);


        /// <summary>
        /// 设置tools按钮是否可以显示
        /// </summary>
        event EventHanderSetToolStripItemStatus OnSetToolStripItemStatus;

    }
}
