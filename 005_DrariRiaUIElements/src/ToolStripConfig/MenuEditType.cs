/*
 * Menu or toolbar target. MenuStrip and MenuEdit share Menu's value 0.
 */
namespace DrariRia.UIElements.ToolStripConfig
{
    /// <summary>
    /// 编辑的对象类型：菜单或工具栏
    /// </summary>
    public enum MenuEditType
    {
        Menu = 0,
        ToolsBar = 1,
        MenuStrip = Menu,
        MenuEdit = Menu
    }
}
