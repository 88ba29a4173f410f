/*
 * Fixed colours of the default button: a back and a text colour for each of the normal, selected,
 * clicked and disabled states, plus a border colour and a light and dark border pair.
 */
using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Solid colours of the default button, one per state.
    /// </summary>
    public static class UIDefaultButtonColors
    {
        public static readonly Color BackColor = Color.FromArgb(58, 63, 72);

        public static readonly Color SelectedBackColor = Color.FromArgb(72, 96, 124);

        public static readonly Color ClickedBackColor = Color.FromArgb(48, 76, 108);

        public static readonly Color DisabledBackColor = Color.FromArgb(50, 54, 60);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color SelectedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color ClickedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color DisabledForeColor = Color.FromArgb(120, 125, 132);

        public static readonly Color BorderColor = Color.FromArgb(30, 33, 38);

        /// <summary>
        /// The light border is brighter than BackColor, and BorderColorDark is darker than
        /// BorderColor, so the pair reads as a raised edge.
        /// </summary>
        public static readonly Color BorderColorLight = Color.FromArgb(88, 94, 106);

        public static readonly Color BorderColorDark = Color.FromArgb(24, 26, 30);
    }
}
