/*
 * Gradient directions in opposite pairs: vertical 0/1, horizontal 2/3, and the two diagonals 4/5
 * and 6/7.
 */
namespace DrariRia.UIElements.Tabs
{
    /// <summary>
    /// 渐变色的组合方式
    /// </summary>
    public enum ColorAlignment
    {
        BottomTop = 0,
        TopBottom = 1,
        
        LeftRight = 2,
        RightLeft = 3,
        
        BottomLeft2TopRight = 4,
        TopRight2BottomLeft = 5,

        BottomRight2TopLeft = 6,
        TopLeft2BottomRight = 7
    }
}
