/*
 * Holds the colors, fonts and icon sizes a menu strip is drawn with. GetDefaultStyle builds a new
 * instance on each call and copies every color from the menu strip color set. It then derives
 * smaller and larger variants of the default font and menu icon size from the shared UI settings,
 * so callers get three size steps from one base setting.
 */
using DrariRia.UIElements.Common;
using System.Drawing;

namespace DrariRia.UIElements.Themes.Styles
{
    public class MenuStripStyle : IStyle
    {
        /// <summary>
        /// Order matters in the font and size steps: NormalFont and NormalSize must be assigned
        /// before MinFont, MaxFont, MinSize and MaxSize, because those are computed from them.
        /// </summary>
        public static MenuStripStyle GetDefaultStyle()
        {
            MenuStripStyle Style = new MenuStripStyle();
            Style.Alignment = AlignmentStyle.Top;
            Style.BackColor = Colors.UIMenuStripColors.BackColor;
            Style.ForeColor = Colors.UIMenuStripColors.ForeColor;
            

            Style.MainPressedGradientBegin = Colors.UIMenuStripColors.MainPressedGradientBegin;
            Style.MainPressedGradientMiddle = Colors.UIMenuStripColors.MainPressedGradientMiddle;
            Style.MainPressedGradientEnd = Colors.UIMenuStripColors.MainPressedGradientEnd;

            Style.ImageMarginGradientBegin = Colors.UIMenuStripColors.ImageMarginGradientBegin;
            Style.ImageMarginGradientMiddle = Colors.UIMenuStripColors.ImageMarginGradientMiddle;
            Style.ImageMarginGradientEnd = Colors.UIMenuStripColors.ImageMarginGradientEnd;

            Style.ButtonSelectedHighlight = Colors.UIMenuStripColors.ButtonSelectedHighlight;
            Style.ButtonSelectedHighlightBorder = Colors.UIMenuStripColors.ButtonSelectedHighlightBorder;

            Style.ItemBackColor = Colors.UIMenuStripColors.ItemBackColor;
            Style.ItemForeColor = Colors.UIMenuStripColors.ItemForeColor;

            Style.ItemSelectedBackColor = Colors.UIMenuStripColors.ItemSelectedBackColor;
            Style.ItemSelectedBorderColor = Colors.UIMenuStripColors.ItemSelectedBorderColor;
            Style.ItemSelectedForeColor = Colors.UIMenuStripColors.ItemSelectedForeColor;

            Style.ItemSelectedGradientBegin = Colors.UIMenuStripColors.ItemSelectedGradientBegin;
            Style.ItemSelectedGradientMiddle = Colors.UIMenuStripColors.ItemSelectedGradientMiddle;
            Style.ItemSelectedGradientEnd = Colors.UIMenuStripColors.ItemSelectedGradientEnd;
            Style.MenuBorder = Colors.UIMenuStripColors.MenuBorder;

            Style.SeparatorDark = Colors.UIMenuStripColors.SeparatorDark;
            Style.SeparatorLight = Colors.UIMenuStripColors.SeparatorLight;

            // NormalFont comes straight from the shared settings rather than being built here;
            // only its min and max variants are new Font objects.
            Style.NormalFont = UISetting.DefaultSetting.DefaultFont;

            // The smaller and larger fonts differ from the default by 2 points in the same family
            // and style, so a 9-point default gives 7 and 11. The Font constructor rejects a size
            // of zero or less, so a default font of 2 points or smaller throws here.
            Style.MinFont = new Font(Style.NormalFont.FontFamily, Style.NormalFont.Size - 2, Style.NormalFont.Style);
            Style.MaxFont = new Font(Style.NormalFont.FontFamily, Style.NormalFont.Size + 2, Style.NormalFont.Style);

            Style.NormalSize = UISetting.DefaultSetting.MenuIconSize.Size;
            // Icon sizes step by 12 pixels on each side: a 32 by 32 menu icon size gives 20 by 20
            // and 44 by 44. A base under 12 gives a negative MinSize, which Size does not reject.
            Style.MinSize = new Size(Style.NormalSize.Width - 12, Style.NormalSize.Height - 12);
            Style.MaxSize = new Size(Style.NormalSize.Width + 12, Style.NormalSize.Height + 12);
            return Style;
        }

        public AlignmentStyle Alignment { get; set; }

        public Color MenuBorder { get; set; }

        public Size MinSize { get; set; }

        public Size NormalSize { get; set; }

        public Size MaxSize { get; set; }

        public Font MinFont { get; set; }

        public Font NormalFont { get; set; }

        public Font MaxFont { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string DelegateOption { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }


        public Color ButtonSelectedHighlight { get; set; }

        public Color ButtonSelectedHighlightBorder { get; set; }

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
