using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the skinned form: its title bar, border, client back colour and title text.
    /// The palette is fixed; there is no theme switching.
    /// </summary>
    public static class UIformColors
    {
        /// <summary>
        /// The title bar and the client border strips.
        /// </summary>
        public static readonly Color TopMainColor = Color.FromArgb(40, 44, 52);

        /// <summary>
        /// The outer band of the two-band title gradient.
        /// </summary>
        public static readonly Color TopBackColorLight = Color.FromArgb(62, 68, 80);

        /// <summary>
        /// The inner band of the two-band title gradient.
        /// </summary>
        public static readonly Color TopBackColorDark = Color.FromArgb(40, 44, 52);

        public static readonly Color BorderLineColor = Color.FromArgb(24, 27, 32);

        public static readonly Color BackColor = Color.FromArgb(50, 54, 62);

        /// <summary>
        /// Title text and control glyphs while the form has focus.
        /// </summary>
        public static readonly Color ActiveTextColor = Color.FromArgb(235, 238, 242);

        /// <summary>
        /// Title text and control glyphs while the form is not focused.
        /// </summary>
        public static readonly Color InactiveTextColor = Color.FromArgb(150, 156, 166);

        /// <summary>
        /// A control glyph under the mouse.
        /// </summary>
        public static readonly Color MouseOverColor = Color.FromArgb(110, 170, 230);

        public static readonly Color SplitterLineDrakColor = Color.FromArgb(28, 31, 37);

        public static readonly Color SplitterLineLightColor = Color.FromArgb(78, 84, 96);
    }
}
