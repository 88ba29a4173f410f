/*
 * Placement of tabs along a row: left, center or right.
 */
namespace DrariRia.UIElements.Tabs
{
    /// <summary>
    /// tab在每一行的位置方式
    /// </summary>
    public enum TabDockStyle
    {
        Left=0,
        Center=1,
        Right=2,
    }
}
