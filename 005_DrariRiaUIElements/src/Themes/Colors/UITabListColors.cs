using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Text colours of a list tab header.
    /// </summary>
    public static class UITabListColors
    {
        public static readonly Color ActiveTextColor = Color.FromArgb(235, 238, 242);

        public static readonly Color InactiveTextColor = Color.FromArgb(160, 166, 176);

        public static readonly Color MouseOverColor = Color.FromArgb(110, 170, 230);
    }
}
