/*
 * Fixed back and text colours of the default panel: light text on a dark back.
 */
using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    public static class UIDefaultPanelColors
    {
        public static readonly Color BackColor = Color.FromArgb(50, 54, 62);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);
    }
}
