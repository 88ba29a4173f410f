/*
 * Holds the colors a status bar strip is drawn with. GetDefaultStyle builds a new instance per
 * call, fixes the alignment to Top and copies most colors from the status bar color set. Unlike
 * the menu strip and tool bar styles, it carries no fonts or icon sizes, so callers size text and
 * items from elsewhere.
 */
using DrariRia.UIElements.Common;
using System.Drawing;
using XMLConfigLibrary;

namespace DrariRia.UIElements.Themes.Styles
{
    public class StatusBarStripStyle : IStyle
    {
        /// <summary>
        /// Color is a value type and each call returns a new object, so a caller may change the
        /// colors of its copy without affecting later defaults or the color set.
        /// </summary>
        public static StatusBarStripStyle GetDefaultStyle()
        {
            StatusBarStripStyle Style = new StatusBarStripStyle();
            Style.Alignment = AlignmentStyle.Top;
            Style.BackColor = Colors.UIStatusBarColors.BackColor;
            Style.ForeColor = Colors.UIStatusBarColors.ForeColor;

            Style.MainGradientBegin = Colors.UIStatusBarColors.MainGradientBegin;
            Style.MainGradientMiddle = Colors.UIStatusBarColors.MainGradientMiddle;
            Style.MainGradientEnd = Colors.UIStatusBarColors.MainGradientEnd;

            Style.ButtonSelectedHighlight = Colors.UIStatusBarColors.ButtonSelectedHighlight;
            Style.ButtonSelectedHighlightBorder = Colors.UIStatusBarColors.ButtonSelectedHighlightBorder;

            Style.ItemBackColor = Colors.UIStatusBarColors.ItemBackColor;
            Style.ItemForeColor = Colors.UIStatusBarColors.ItemForeColor;

            Style.ItemSelectedBackColor = Colors.UIStatusBarColors.ItemSelectedBackColor;
            Style.ItemSelectedBorderColor = Colors.UIStatusBarColors.ItemSelectedBorderColor;
            Style.ItemSelectedForeColor = Colors.UIStatusBarColors.ItemSelectedForeColor;

            Style.ItemSelectedGradientBegin = Colors.UIStatusBarColors.ItemSelectedGradientBegin;
            Style.ItemSelectedGradientMiddle = Colors.UIStatusBarColors.ImageMarginGradientMiddle;
            Style.ItemSelectedGradientEnd = Colors.UIStatusBarColors.ItemSelectedGradientEnd;

            Style.MenuBorder = Colors.UIStatusBarColors.MenuBorder;
            Style.SeparatorDark = Colors.UIStatusBarColors.SeparatorDark;
            Style.SeparatorLight = Colors.UIStatusBarColors.SeparatorLight;

            return Style;
        }

        public AlignmentStyle Alignment { get; set; }

        public Color MenuBorder { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string DelegateOption { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        /// <summary>
        /// These are the main gradient's three stops, which GetDefaultStyle fills from the status
        /// bar colors in begin, middle, end order.
        /// </summary>
        public Color MainGradientBegin { get; set; }

        public Color MainGradientMiddle { get; set; }

        public Color MainGradientEnd { get; set; }

        public Color ButtonSelectedHighlight { get; set; }

        public Color ButtonSelectedHighlightBorder { get; set; }

        /// <summary>
        /// GetDefaultStyle does not assign the MainPressed or ImageMargin colors, so they stay
        /// Color.Empty until a caller sets them.
        /// </summary>
        public Color MainPressedGradientBegin { get; set; }

        public Color MainPressedGradientMiddle { get; set; }

        public Color MainPressedGradientEnd { get; set; }

        public Color ImageMarginGradientBegin { get; set; }

        public Color ImageMarginGradientMiddle { get; set; }

        public Color ImageMarginGradientEnd { get; set; }

        public Color ItemBackColor { get; set; }

        public Color ItemForeColor { get; set; }

        public Color ItemSelectedForeColor { get; set; }

        public Color ItemSelectedBorderColor { get; set; }

        public Color ItemSelectedBackColor { get; set; }

        public Color ItemSelectedGradientBegin { get; set; }

        public Color ItemSelectedGradientMiddle { get; set; }

        public Color ItemSelectedGradientEnd { get; set; }

        public Color SeparatorDark { get; set; }

        public Color SeparatorLight { get; set; }

        public void Merge(IStyle style)
        {
        }
    }
}
