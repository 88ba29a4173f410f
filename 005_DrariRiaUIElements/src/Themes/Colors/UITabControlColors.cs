using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    public static class UITabControlColors
    {
        /// <summary>
        /// Opaque, because it becomes a control's BackColor.
        /// </summary>
        public static readonly Color TabControlBackColor = Color.FromArgb(45, 49, 56);
    }
}
