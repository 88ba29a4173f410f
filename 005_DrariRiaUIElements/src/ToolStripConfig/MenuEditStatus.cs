/*
 * Edit states. NULL is 0, and Edit, AddItem, AddSubItem and Delete take implicit values 1 through
 * 4.
 */
using System.Windows.Forms;
using System.Xml.Schema;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace DrariRia.UIElements.ToolStripConfig
{
    /// <summary>
    /// 编辑的状态,用于判断组件的右键菜单权限
    /// </summary>
    public enum MenuEditStatus
    {
        NULL = 0, 
        Edit,
        AddItem,    //添加项
        AddSubItem, //子项
        Delete
    }
}
