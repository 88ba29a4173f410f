/*
 * This internal IStyle carries only a name, text, delegate option and back and fore colors, with
 * no defaults of its own, so each value stays null or Color.Empty until set.
 */
using DrariRia.UIElements.Common;
using System.Drawing;

namespace DrariRia.UIElements.Themes.Styles
{
    internal class ToolsPanelStyle : IStyle
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public string DelegateOption { get; set; }
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public void Merge(IStyle style)
        {
        }
    }
}
