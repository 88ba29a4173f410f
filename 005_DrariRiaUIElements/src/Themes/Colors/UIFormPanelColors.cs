using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// The form panel is the bar of form buttons under the title, so it takes the title colour.
    /// </summary>
    public static class UIFormPanelColors
    {
        public static readonly Color BackColor = Color.FromArgb(40, 44, 52);

        public static readonly Color ForeColor = Color.FromArgb(225, 228, 232);
    }
}
