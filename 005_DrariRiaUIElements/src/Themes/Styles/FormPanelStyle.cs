/*
 * Holds the look of a form panel. GetDefaultStyle builds a fresh instance on each call. It takes
 * its panel look from the form-panel PanelStyle and its splitter colors from the form color set,
 * then fixes the button sizes and top alignment that callers read back through the properties.
 */
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes;
using DrariRia.UIElements.Themes.Colors;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.Themes.Styles
{
    public class FormPanelStyle : IStyle
    {
        public static FormPanelStyle GetDefaultStyle()
        {
            FormPanelStyle Style = new FormPanelStyle();
            // GetPanelStyle returns a new PanelStyle, so each FormPanelStyle owns its own base
            // with size 300 by 80, form-panel colors and top alignment, and changing it does not
            // touch other instances.
            Style.baseStyle = PanelStyle.GetPanelStyle(Panels.PanelType.FormPanel);
            Style.Name = "formPanel";
            Style.showSystemMenu = true;
            Style.SplitterLineLightColor = Colors.UIformColors.SplitterLineLightColor;
            Style.SplitterLineDrakColor = Colors.UIformColors.SplitterLineDrakColor;
            Style.formButtonWidth = 100;
            Style.formButtonSplit = 8;
            Style.Alignment = AlignmentStyle.Top;
            return Style;
        }

        public AlignmentStyle Alignment { get; set; }

        public int formButtonWidth { get; set; }

        public int formButtonSplit { get; set; }

        public Color SplitterLineLightColor { get; set; }

        public Color SplitterLineDrakColor { get; set; }

        public PanelStyle baseStyle { get; set; }

        public bool showSystemMenu { get; set; }

        public Image logoImage { get; set; }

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
