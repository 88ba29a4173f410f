using System.Drawing;

namespace DrariRia.UIElements.Themes.Colors
{
    /// <summary>
    /// The two-tone splitter: a dark line beside a light one gives an etched groove.
    /// </summary>
    public static class UISplitterLineColors
    {
        public static readonly Color SplitterLineDrakColor = Color.FromArgb(28, 31, 37);

        public static readonly Color SplitterLineLightColor = Color.FromArgb(78, 84, 96);
    }
}
