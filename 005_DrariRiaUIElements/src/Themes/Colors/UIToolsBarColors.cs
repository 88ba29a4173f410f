/*
 * Tool bar colours: the three border colours are set here and every other field is read from
 * UIMenuStripColors. The reads run in this class's static initialiser, which first runs the
 * UIMenuStripColors initialiser, so the copied values are already set. Color is a struct, so each
 * field holds its own copy of the value.
 */
using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the tool bars and their buttons; where they match the menu strip they are its
    /// colours.
    /// </summary>
    public static class UIToolsBarColors
    {
        public static readonly Color BackColor = UIMenuStripColors.BackColor;

        public static readonly Color ForeColor = UIMenuStripColors.ForeColor;

        /// <summary>
        /// The border colours are the only ones set here; BorderColor and BorderColorDark equal the
        /// UIToolsPanelColors values, while BorderColorLight is the menu strip's SeparatorLight
        /// value rather than the panel's 84,90,102.
        /// </summary>
        public static readonly Color BorderColor = Color.FromArgb(30, 33, 38);

        public static readonly Color BorderColorLight = Color.FromArgb(78, 84, 96);

        public static readonly Color BorderColorDark = Color.FromArgb(24, 26, 30);

        /// <summary>
        /// A pressed tool bar button takes the same three-stop gradient as a pressed menu item.
        /// </summary>
        public static readonly Color MainPressedGradientBegin = UIMenuStripColors.MainPressedGradientBegin;

        public static readonly Color MainPressedGradientMiddle = UIMenuStripColors.MainPressedGradientMiddle;

        public static readonly Color MainPressedGradientEnd = UIMenuStripColors.MainPressedGradientEnd;

        public static readonly Color ImageMarginGradientBegin = UIMenuStripColors.ImageMarginGradientBegin;

        public static readonly Color ImageMarginGradientMiddle = UIMenuStripColors.ImageMarginGradientMiddle;

        public static readonly Color ImageMarginGradientEnd = UIMenuStripColors.ImageMarginGradientEnd;

        public static readonly Color ButtonSelectedHighlight = UIMenuStripColors.ButtonSelectedHighlight;

        public static readonly Color ButtonSelectedHighlightBorder = UIMenuStripColors.ButtonSelectedHighlightBorder;

        /// <summary>
        /// Items and selected items look the same as on the menu strip.
        /// </summary>
        public static readonly Color ItemBackColor = UIMenuStripColors.ItemBackColor;

        public static readonly Color ItemForeColor = UIMenuStripColors.ItemForeColor;

        public static readonly Color ItemSelectedBackColor = UIMenuStripColors.ItemSelectedBackColor;

        public static readonly Color ItemSelectedBorderColor = UIMenuStripColors.ItemSelectedBorderColor;

        public static readonly Color ItemSelectedForeColor = UIMenuStripColors.ItemSelectedForeColor;

        public static readonly Color ItemSelectedGradientBegin = UIMenuStripColors.ItemSelectedGradientBegin;

        public static readonly Color ItemSelectedGradientMiddle = UIMenuStripColors.ItemSelectedGradientMiddle;

        public static readonly Color ItemSelectedGradientEnd = UIMenuStripColors.ItemSelectedGradientEnd;

        public static readonly Color MenuBorder = UIMenuStripColors.MenuBorder;

        public static readonly Color SeparatorDark = UIMenuStripColors.SeparatorDark;

        public static readonly Color SeparatorLight = UIMenuStripColors.SeparatorLight;
    }
}
