using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Colours of the image button: the image is the face, so only the back and text colours are
    /// set.
    /// </summary>
    public static class UIImageButtonColors
    {
        public static readonly Color BackColor = Color.FromArgb(45, 49, 56);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);

        public static readonly Color SelectedForeColor = Color.FromArgb(110, 170, 230);

        public static readonly Color ClickedForeColor = Color.FromArgb(255, 255, 255);

        public static readonly Color DisabledForeColor = Color.FromArgb(120, 125, 132);
    }
}
