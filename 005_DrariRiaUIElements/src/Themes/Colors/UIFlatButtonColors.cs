using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the flat button. Its back and border colours are set by the button style
    /// itself; only the text and the hover gradient come from here.
    /// </summary>
    public static class UIFlatButtonColors
    {
        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color SelectedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color ClickedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color DisabledForeColor = Color.FromArgb(120, 125, 132);

        /// <summary>
        /// Three colours, paired with the stops { 0, 0.5, 1 }. Each read returns a new array, so a
        /// style that changes its copy leaves the palette alone.
        /// </summary>
        public static Color[] LinearGradientSelectedBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(96, 135, 175),
                    Color.FromArgb(74, 108, 142),
                    Color.FromArgb(96, 135, 175)
                };
            }
        }
    }
}
