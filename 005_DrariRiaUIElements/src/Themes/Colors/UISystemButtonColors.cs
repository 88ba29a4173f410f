using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the system button: a vertical three-stop gradient per state.
    /// </summary>
    public static class UISystemButtonColors
    {
        public static readonly Color BackColor = Color.FromArgb(66, 72, 82);

        /// <summary>
        /// Three colours, paired with the stops { 0, 0.5, 1 }. Each read returns a new array.
        /// </summary>
        public static Color[] LinearGradientBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(84, 90, 102),
                    Color.FromArgb(66, 72, 82),
                    Color.FromArgb(56, 61, 70)
                };
            }
        }

        /// <summary>
        /// Three colours, paired with the stops { 0, 0.5, 1 }. Each read returns a new array.
        /// </summary>
        public static Color[] LinearGradientSelectedBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(96, 130, 168),
                    Color.FromArgb(72, 104, 140),
                    Color.FromArgb(60, 90, 124)
                };
            }
        }

        /// <summary>
        /// Three colours, paired with the stops { 0, 0.5, 1 }; darker at the top to look pressed.
        /// Each read returns a new array.
        /// </summary>
        public static Color[] LinearGradientClickedBackColor
        {
            get
            {
                return new Color[]
                {
                    Color.FromArgb(46, 72, 102),
                    Color.FromArgb(56, 86, 120),
                    Color.FromArgb(68, 100, 136)
                };
            }
        }

        public static readonly Color DisabledBackColor = Color.FromArgb(52, 56, 62);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color SelectedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color ClickedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color DisabledForeColor = Color.FromArgb(120, 125, 132);

        public static readonly Color BorderColor = Color.FromArgb(30, 33, 38);

        public static readonly Color BorderColorLight = Color.FromArgb(96, 102, 114);

        public static readonly Color BorderColorDark = Color.FromArgb(22, 24, 28);

        /// <summary>
        /// Icon pixels of exactly this colour are recoloured per state. Built with FromArgb, not
        /// Color.Magenta, because the pixels read back from a bitmap are unnamed colours and only
        /// compare equal to an unnamed one.
        /// </summary>
        public static readonly Color MaskColor = Color.FromArgb(255, 0, 255);
    }
}
