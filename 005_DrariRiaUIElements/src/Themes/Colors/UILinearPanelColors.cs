using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// The linear panel draws a gradient background; linearGradientBackColor and
    /// linearGradientPosition are paired by index and have the same length.
    /// </summary>
    public static class UILinearPanelColors
    {
        public static readonly Color BackColor = Color.FromArgb(54, 59, 68);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color BorderColor = Color.FromArgb(30, 33, 38);

        public static readonly Color BorderColorLight = Color.FromArgb(84, 90, 102);

        public static readonly Color BorderColorDark = Color.FromArgb(24, 26, 30);

        /// <summary>
        /// Three colours for the three stops of linearGradientPosition. Each read returns a new
        /// array.
        /// </summary>
        public static Color[] linearGradientBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(66, 72, 82),
                    Color.FromArgb(54, 59, 68),
                    Color.FromArgb(44, 48, 56)
                };
            }
        }

        /// <summary>
        /// Stops from 0 to 1, as a colour blend needs. Each read returns a new array.
        /// </summary>
        public static float[] linearGradientPosition
        {
            get { return new float[] { 0f, 0.5f, 1f }; }
        }
    }
}
