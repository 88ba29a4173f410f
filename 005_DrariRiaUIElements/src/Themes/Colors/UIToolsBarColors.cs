using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the tool bars and their buttons.
    /// </summary>
    public static class UIToolsBarColors
    {
        public static readonly Color BackColor = Color.FromArgb(45, 49, 56);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color BorderColor = Color.FromArgb(30, 33, 38);

        public static readonly Color BorderColorLight = Color.FromArgb(78, 84, 96);

        public static readonly Color BorderColorDark = Color.FromArgb(24, 26, 30);

        public static readonly Color MainPressedGradientBegin = Color.FromArgb(64, 70, 80);

        public static readonly Color MainPressedGradientMiddle = Color.FromArgb(56, 61, 70);

        public static readonly Color MainPressedGradientEnd = Color.FromArgb(50, 54, 62);

        public static readonly Color ImageMarginGradientBegin = Color.FromArgb(54, 59, 68);

        public static readonly Color ImageMarginGradientMiddle = Color.FromArgb(50, 54, 62);

        public static readonly Color ImageMarginGradientEnd = Color.FromArgb(46, 50, 57);

        public static readonly Color ButtonSelectedHighlight = Color.FromArgb(72, 104, 140);

        public static readonly Color ButtonSelectedHighlightBorder = Color.FromArgb(96, 135, 175);

        public static readonly Color ItemBackColor = Color.FromArgb(50, 54, 62);

        public static readonly Color ItemForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color ItemSelectedBackColor = Color.FromArgb(72, 104, 140);

        public static readonly Color ItemSelectedBorderColor = Color.FromArgb(96, 135, 175);

        public static readonly Color ItemSelectedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color ItemSelectedGradientBegin = Color.FromArgb(84, 118, 156);

        public static readonly Color ItemSelectedGradientMiddle = Color.FromArgb(72, 104, 140);

        public static readonly Color ItemSelectedGradientEnd = Color.FromArgb(62, 92, 126);

        public static readonly Color MenuBorder = Color.FromArgb(28, 31, 37);

        public static readonly Color SeparatorDark = Color.FromArgb(30, 33, 38);

        public static readonly Color SeparatorLight = Color.FromArgb(78, 84, 96);
    }
}
