/*
 * Solid colours of the tool panels; all five equal the same-named UILinearPanelColors fields but
 * are written out rather than read from there.
 */
using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    public static class UIToolsPanelColors
    {
        public static readonly Color BackColor = Color.FromArgb(54, 59, 68);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color BorderColor = Color.FromArgb(30, 33, 38);

        public static readonly Color BorderColorLight = Color.FromArgb(84, 90, 102);

        public static readonly Color BorderColorDark = Color.FromArgb(24, 26, 30);
    }
}
