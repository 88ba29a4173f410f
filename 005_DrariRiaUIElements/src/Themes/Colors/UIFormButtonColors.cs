using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the form buttons on the form bar (one per open child form).
    /// </summary>
    public static class UIFormButtonColors
    {
        public static readonly Color BackColor = Color.FromArgb(52, 57, 66);

        /// <summary>
        /// Two colours, paired with the stops { 0, 1 }. Each read returns a new array.
        /// </summary>
        public static Color[] LinearGradientBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(64, 70, 80),
                    Color.FromArgb(48, 52, 60)
                };
            }
        }

        /// <summary>
        /// Four colours, paired with the stops { 0, 0.5, 0.51, 1 }: a glassy upper half and a
        /// darker lower half. Each read returns a new array.
        /// </summary>
        public static Color[] LinearGradientSelectedBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(104, 140, 180),
                    Color.FromArgb(80, 114, 152),
                    Color.FromArgb(66, 98, 134),
                    Color.FromArgb(76, 110, 148)
                };
            }
        }

        /// <summary>
        /// Four colours, paired with the stops { 0, 0.5, 0.51, 1 }. Each read returns a new array.
        /// </summary>
        public static Color[] LinearGradientClickedBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(84, 120, 160),
                    Color.FromArgb(62, 94, 130),
                    Color.FromArgb(48, 78, 112),
                    Color.FromArgb(58, 90, 126)
                };
            }
        }

        public static readonly Color DisabledBackColor = Color.FromArgb(50, 54, 60);

        public static readonly Color ForeColor = Color.FromArgb(210, 214, 220);

        public static readonly Color SelectedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color ClickedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color DisabledForeColor = Color.FromArgb(120, 125, 132);

        public static readonly Color BorderColor = Color.FromArgb(28, 31, 37);

        /// <summary>
        /// Icon pixels of exactly this colour are recoloured per state (an unnamed colour, so it
        /// matches the pixels read back from a bitmap).
        /// </summary>
        public static readonly Color MaskColor = Color.FromArgb(255, 0, 255);
    }
}
