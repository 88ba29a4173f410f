using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// Holder of the colour factories. Callers write UIColors.UITabControlColorsFactory.Instance,
    /// so UIColors is a class in this namespace (a nested namespace would not be reached through
    /// the using directive).
    /// </summary>
    public static class UIColors
    {
        /// <summary>
        /// The tab page colours, read through the single shared Instance.
        /// </summary>
        public sealed class UITabControlColorsFactory
        {
            public static readonly UITabControlColorsFactory Instance = new UITabControlColorsFactory();

            private UITabControlColorsFactory()
            {
            }

            public Color TabPageBackColor
            {
                get { return Color.FromArgb(58, 63, 72); }
            }

            public Color TabPageForeColor
            {
                get { return Color.FromArgb(190, 195, 202); }
            }

            public Color TabPageSelectedBackColor
            {
                get { return Color.FromArgb(72, 104, 140); }
            }

            public Color TabPageSelectedForeColor
            {
                get { return Color.FromArgb(255, 255, 255); }
            }
        }
    }
}
