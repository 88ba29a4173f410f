using System.Windows.Forms;
using System.Security.Permissions;

namespace DrariRia.UIElements.Menus.PopupMenu
{
    #region Animation

    /// <summary>
    /// Animation enum
    /// </summary>
    public enum Animation
    {
        /// <summary>
        /// Use system settings
        /// </summary>
        System = 0x00100000,

        /// <summary>
        /// Blends the menu into view. The Slide and Center are ignored if this value is used.
        /// </summary>
        Blend = 0x00080000,

        /// <summary>
        /// 从中心滑动窗口。
        /// </summary>
        SlideCenter = 0x00040010,
        
        /// <summary>
        /// Use a left-to-right or right-to-left sliding animation. The Activate value is ignored if this value is used. 
        /// </summary>
        SlideHorVerPositive = 0x00040005,
        /// <summary>
        /// Same slide bit as above, with low bits 0x2 | 0x8 in place of 0x1 | 0x4.
        /// </summary>
        SlideHorVerNegative = 0x0004000A,
        
        /// <summary>
        /// Right->Bottom or Left->Top sliding animation.
        /// </summary>
        SlideHorPosVerNegative = 0x00040009,
        /// <summary>
        /// 0x6 = 0x2 | 0x4, the mirror of 0x9 = 0x1 | 0x8 above. Every Slide value is 0x00040000
        /// combined with low direction bits, and SlideCenter adds 0x10 instead.
        /// </summary>
        SlideHorNegVerPositive = 0x00040006,
    }

    #endregion

    #region Animate

    /// <summary>
    /// 动画
    /// </summary>
    public enum Animate
    {
        /// <summary>
        /// Do not animate the applying of a menu.
        /// </summary>
        No = 0,
        
        /// <summary>
        /// Animate the applying of a menu.
        /// </summary>
        Yes = 1,

        /// <summary>
        /// Animate the applying of a menu based on system setting.
        /// </summary>
        System = 2,
    }

    #endregion

    #region Glyph Fading

    /// <summary>
    /// 字形褪色。
    /// </summary>
    public enum GlyphFading
    {
        /// <summary>
        /// 没有褪色效果
        /// </summary>
        None = 0,

        /// <summary>
        /// 使用默认的褪色值
        /// </summary>
        Default = 1,

        /// <summary>
        /// Draws the glyph into grayscale.
        /// </summary>
        Grayscale = 2,

        /// <summary>
        /// The glyph color is increased by an amount the user normally perceives as the same degree of change (his color sensitivity).
        /// </summary>
        DecreaseColorDepth = 3,
        
        /// <summary>
        /// The glyph color is increased with a lightning value. 
        /// </summary>
        Enlighten = 4,
    }

    #endregion

    #region VisualStyle

    /// <summary>
    /// 枚举的MenuControl组件的样式。
    /// </summary>
    public enum VisualStyle
    {
        /// <summary>
        /// Use the default integrated development environment (IDE) style.
        /// </summary>
        IDE = 0,
        
        /// <summary>
        /// Use a plain style.
        /// </summary>
        Plain = 1,
    }

    #endregion

    #region Direction

    /// <summary>
    /// 枚举的方向菜单项
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// 垂直方向。
        /// </summary>
        Vertical = 0,
        
        /// <summary>
        /// 水平方向的
        /// </summary>
        Horizontal = 1,
    }

    #endregion

    /// <summary>
    /// Duplicates the delegates in DrariRia.UIElements.Common. Code that imports both namespaces
    /// must qualify the name, or the reference is ambiguous and does not compile.
    /// </summary>
    public delegate void CollectionChange(int index, object value);

    public delegate void CollectionClear();

    #region Command Handling

    /// <summary>
    /// 委托处理菜单命令。
    /// </summary>
    public delegate void CommandHandler(MenuCommand item);

    #endregion

    #region Edge

    /// <summary>
    /// 枚举中的附近屏幕边缘的定位菜单控制。
    /// </summary>
    public enum Edge
    {
        /// <summary>
        /// 控制在顶部的屏幕边缘。
        /// </summary>
        Top = 0,

        /// <summary>
        /// 控制左侧的屏幕边缘。
        /// </summary>
        Left = 1,

        /// <summary>
        /// 控制是在底部的屏幕边缘。
        /// </summary>
        Bottom = 2,

        /// <summary>
        /// 控制右侧的屏幕边缘。
        /// </summary>
        Right = 3,

        /// <summary>
        /// 控制是自动裁定由长度，左边或上边屏幕边缘。
        /// </summary>
        None = 4,
    }

    #endregion
}
