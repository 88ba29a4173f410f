/*
 * Fixed colours of the status bar, a shade darker than the menu bar (40,44,52 against 45,49,56).
 * Its selected-item and separator colours repeat the UIMenuStripColors values but are written out,
 * not read from there, so changing the menu strip leaves the status bar as it is.
 */
using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the status bar at the foot of the main window.
    /// </summary>
    public static class UIStatusBarColors
    {
        public static readonly Color BackColor = Color.FromArgb(40, 44, 52);

        public static readonly Color ForeColor = Color.FromArgb(200, 205, 212);

        /// <summary>
        /// Each component falls, 52 to 44 to 38, so the bar gradient ends just below BackColor.
        /// </summary>
        public static readonly Color MainGradientBegin = Color.FromArgb(52, 57, 66);

        public static readonly Color MainGradientMiddle = Color.FromArgb(44, 48, 56);

        public static readonly Color MainGradientEnd = Color.FromArgb(38, 42, 49);

        /// <summary>
        /// StatusBarStripStyle reads this as the middle of the selected-item gradient, so it sits
        /// between ItemSelectedGradientBegin and ItemSelectedGradientEnd.
        /// </summary>
        public static readonly Color ImageMarginGradientMiddle = Color.FromArgb(72, 104, 140);

        public static readonly Color ButtonSelectedHighlight = Color.FromArgb(72, 104, 140);

        public static readonly Color ButtonSelectedHighlightBorder = Color.FromArgb(96, 135, 175);

        /// <summary>
        /// ItemBackColor and ItemForeColor equal BackColor and ForeColor, so an unselected item
        /// does not stand out from the bar.
        /// </summary>
        public static readonly Color ItemBackColor = Color.FromArgb(40, 44, 52);

        public static readonly Color ItemForeColor = Color.FromArgb(200, 205, 212);

        public static readonly Color ItemSelectedBackColor = Color.FromArgb(72, 104, 140);

        public static readonly Color ItemSelectedBorderColor = Color.FromArgb(96, 135, 175);

        public static readonly Color ItemSelectedForeColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Begin and End bracket ImageMarginGradientMiddle in every channel, for example red 84 and
        /// 62 around 72.
        /// </summary>
        public static readonly Color ItemSelectedGradientBegin = Color.FromArgb(84, 118, 156);

        public static readonly Color ItemSelectedGradientEnd = Color.FromArgb(62, 92, 126);

        public static readonly Color MenuBorder = Color.FromArgb(28, 31, 37);

        public static readonly Color SeparatorDark = Color.FromArgb(30, 33, 38);

        public static readonly Color SeparatorLight = Color.FromArgb(78, 84, 96);
    }
}
