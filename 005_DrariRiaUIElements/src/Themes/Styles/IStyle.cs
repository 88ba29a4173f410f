using System.Drawing;

namespace DrariRia.UIElements.Themes.Styles
{
    /// <summary>
    /// What every style has: a name, a text, the delegate option and the two main colours, and a
    /// Merge that takes over the values another style sets.
    /// </summary>
    public interface IStyle
    {
        string Name { get; set; }

        string Text { get; set; }

        string DelegateOption { get; set; }

        Color BackColor { get; set; }

        Color ForeColor { get; set; }

        /// <summary>
        /// Copies onto this style the values the given style sets. Each implementer decides which
        /// values count and ignores a style of another type.
        /// </summary>
        void Merge(IStyle style);
    }
}
