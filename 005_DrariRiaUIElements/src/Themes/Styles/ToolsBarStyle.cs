/*
 * Describes a tool bar's look and turns it into GDI+ objects. It combines the panel painting
 * values (border colors, radius, gradient arrays) with the menu-strip item colors and three font
 * and icon size steps. GetToolsBarStyle returns a fresh default built from the tool bar color set
 * and the shared settings, and Merge overlays another ToolsBarStyle's set values onto it. The
 * brush and path methods read the current values each time they are called, so merging before
 * drawing changes what is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes;
using DrariRia.UIElements.Themes.Colors;

namespace DrariRia.UIElements.Themes.Styles
{
    using DrariRia.UIElements.UISetting;

    using XMLConfigLibrary;

    public class ToolsBarStyle : ConfigItem, IStyle
    {

        public Font Font { get; set; }

        public Size Size { get; set; }

        public Color BorderColor { get; set; }

        public Color BorderColorDark { get; set; }

        public Color BorderColorLight { get; set; }

        public int Radius { get; set; }

        /// <summary>
        /// These are the stops for the background gradient, paired index by index with
        /// linearGradientPosition. The default style leaves both arrays null, so its background
        /// brush is solid unless a merge supplies them.
        /// </summary>
        public Color[] linearGradientBackColor { get; set; }

        public float[] linearGradientPosition { get; set; }

        /// <summary>
        /// This is never set here, so it stays LinearGradientMode.Horizontal unless a caller
        /// assigns it.
        /// </summary>
        public LinearGradientMode LinearGradientMode { get; set; }

        /// <summary>
        /// Returns a new instance per call, so changing it leaves the next default untouched.
        /// </summary>
        public static ToolsBarStyle GetToolsBarStyle()
        {
            return CreateToolsBarStyle();
        }

        public AlignmentStyle Alignment { get; set; }

        public Color MenuBorder { get; set; }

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



        public Size MinSize { get; set; }

        public Size NormalSize { get; set; }

        public Size MaxSize { get; set; }

        public Font MinFont { get; set; }

        public Font NormalFont { get; set; }

        public Font MaxFont { get; set; }

        /// <summary>
        /// Returns a solid fill of BackColor, which is also the fallback of both rectangle-based
        /// brush methods. The caller owns and disposes the brush.
        /// </summary>
        public Brush CreateBackgroundBrush()
        {
            return new SolidBrush(GetBackColor());
        }

        public Color GetBackColor()
        {
            return this.BackColor;
        }

        public Brush CreateBorderBrush()
        {
            return new SolidBrush(BorderColor);
        }

        public Brush CreateBorderBrush(Rectangle rectange)
        {
            try
            {
                // Draws a diagonal light-to-dark border. A rectangle of zero width or height makes
                // the constructor throw, and a solid BackColor brush is returned instead.
                return new LinearGradientBrush(rectange, this.BorderColorLight, this.BorderColorDark, LinearGradientMode.ForwardDiagonal);
            }
            catch
            {
                return this.CreateBackgroundBrush();
            }
        }

        public Brush CreateBackgroundBrush(Rectangle rectange)
        {
            LinearGradientBrush brush = null;
            try
            {
                ColorBlend blend = CreateColorBlend();
                if (blend == null)
                {
                    return CreateBackgroundBrush();
                }
                // Black and White satisfy the constructor and are replaced by the blend; with
                // colors {A, B} at positions {0, 1}, the fill runs from A to B along the
                // LinearGradientMode direction.
                brush = new LinearGradientBrush(rectange, Color.Black, Color.White, this.LinearGradientMode);
                brush.InterpolationColors = blend;
                return brush;
            }
            catch
            {
                // An invalid blend, such as positions that do not start at 0 and end at 1, throws
                // when InterpolationColors is set. The half-built brush is disposed before falling
                // back to the solid one.
                if (brush != null)
                    brush.Dispose();
                return CreateBackgroundBrush();
            }
        }

        private ColorBlend CreateColorBlend()
        {

            // Returns null unless both arrays exist, are non-empty and match in length. The arrays
            // are placed in the blend as they are, not copied.
            if (this.linearGradientBackColor != null && this.linearGradientPosition != null && this.linearGradientBackColor.Length > 0 && this.linearGradientBackColor.Length == this.linearGradientPosition.Length)
            {
                ColorBlend blend = new ColorBlend(this.linearGradientBackColor.Length);
                blend.Colors = this.linearGradientBackColor;
                blend.Positions = this.linearGradientPosition;
                return blend;
            }
            return null;
        }

        /// <summary>
        /// 创建路经
        /// </summary>
        /// <param name="rectangle"></param>
        /// <returns></returns>
        public GraphicsPath CreatePath(Rectangle rectangle)
        {
            // Rounds the outline with Radius through CommonFunction.CreatePath; the default tool
            // bar style uses 2.
            return CommonFunction.CreatePath(rectangle, this.Radius);
        }

        /// <summary>
        /// Overlays the argument's set values, skipping null references, empty sizes, Color.Empty
        /// colors and non-positive radii. A null or non-ToolsBarStyle argument changes nothing.
        /// Left untouched are LinearGradientMode, the button highlight pair, the item back, fore,
        /// selected back, selected border and selected fore colors, and all Min, Normal and Max
        /// sizes and fonts.
        /// </summary>
        public void Merge(IStyle style)
        {
            ToolsBarStyle original = style as ToolsBarStyle;
            if (original == null)
            {
                return;
            }
            if (original.Font != null)
            {
                this.Font = original.Font;
            }
            if (!original.Size.IsEmpty)
            {
                this.Size = original.Size;
            }
            // Unlike the other fields, there is no unset check here: whenever the two differ the
            // argument wins. After Merge, Alignment always equals the argument's, even if that
            // style never set one and holds the enum default.
            if (original.Alignment != this.Alignment)
            {
                this.Alignment = original.Alignment;
            }
            if (!original.BackColor.IsEmpty)
            {
                this.BackColor = original.BackColor;
            }
            if (!original.ForeColor.IsEmpty)
            {
                this.ForeColor = original.ForeColor;
            }
            if (!original.BorderColor.IsEmpty)
            {
                this.BorderColor = original.BorderColor;
            }
            if (!original.BorderColorDark.IsEmpty)
            {
                this.BorderColorDark = original.BorderColorDark;
            }
            if (!original.BorderColorLight.IsEmpty)
            {
                this.BorderColorLight = original.BorderColorLight;
            }
            if (original.Radius > 0)
            {
                this.Radius = original.Radius;
            }
            // The arrays are taken by reference, so later changes to them show in both styles. A
            // colors array whose length differs from the current positions array leaves
            // CreateColorBlend returning null.
            if (original.linearGradientBackColor != null)
            {
                this.linearGradientBackColor = original.linearGradientBackColor;
            }
            if (original.linearGradientPosition != null)
            {
                this.linearGradientPosition = original.linearGradientPosition;
            }



            if (original.Name != null)
            {
                this.Name = original.Name;
            }
            if (original.Text != null)
            {
                this.Text = original.Text;
            }
            if (original.DelegateOption != null)
            {
                this.DelegateOption = original.DelegateOption;
            }

            // The image margin, pressed and selected-item gradient colors, the menu border and the
            // separators are merged stop by stop, so an argument may replace one stop of a
            // gradient and keep the other two.
            if (!original.ImageMarginGradientBegin.IsEmpty)
            {
                this.ImageMarginGradientBegin = original.ImageMarginGradientBegin;

            }
            if (!original.ImageMarginGradientMiddle.IsEmpty)
            {
                this.ImageMarginGradientMiddle = original.ImageMarginGradientMiddle;
            }
            if (!original.ImageMarginGradientEnd.IsEmpty)
            {
                this.ImageMarginGradientEnd = original.ImageMarginGradientEnd;
            }

            if (!original.MainPressedGradientBegin.IsEmpty)
            {
                this.MainPressedGradientBegin = original.MainPressedGradientBegin;
            }
            if (!original.MainPressedGradientMiddle.IsEmpty)
            {
                this.MainPressedGradientMiddle = original.MainPressedGradientMiddle;
            }
            if (!original.MainPressedGradientEnd.IsEmpty)
            {
                this.MainPressedGradientEnd = original.MainPressedGradientEnd;
            }

            if (!original.ItemSelectedGradientBegin.IsEmpty)
            {
                this.ItemSelectedGradientBegin = original.ItemSelectedGradientBegin;
            }
            if (!original.ItemSelectedGradientMiddle.IsEmpty)
            {
                this.ItemSelectedGradientMiddle = original.ItemSelectedGradientMiddle;
            }
            if (!original.ItemSelectedGradientEnd.IsEmpty)
            {
                this.ItemSelectedGradientEnd = original.ItemSelectedGradientEnd;
            }

            if (!original.MenuBorder.IsEmpty)
            {
                this.MenuBorder = original.MenuBorder;
            }
            if (!original.SeparatorDark.IsEmpty)
            {
                this.SeparatorDark = original.SeparatorDark;
            }
            if (!original.SeparatorLight.IsEmpty)
            {
                this.SeparatorLight = original.SeparatorLight;
            }
        }

        private static ToolsBarStyle CreateToolsBarStyle()
        {
            ToolsBarStyle Style = new ToolsBarStyle();
            // Size and Radius are set here and the colors below come from the tool bar color set;
            // the gradient arrays stay null.
            Style.Size = new Size(300, 80);

            Style.Radius = 2;
            Style.BorderColor = Colors.UIToolsBarColors.BorderColor;
            Style.BorderColorLight = Colors.UIToolsBarColors.BorderColorLight;
            Style.BorderColorDark = Colors.UIToolsBarColors.BorderColorDark;

            Style.Alignment = AlignmentStyle.Top;

            Style.BackColor = Colors.UIToolsBarColors.BackColor;
            Style.ForeColor = Colors.UIToolsBarColors.ForeColor;

            Style.MainPressedGradientBegin = Colors.UIToolsBarColors.MainPressedGradientBegin;
            Style.MainPressedGradientMiddle = Colors.UIToolsBarColors.MainPressedGradientMiddle;
            Style.MainPressedGradientEnd = Colors.UIToolsBarColors.MainPressedGradientEnd;

            Style.ImageMarginGradientBegin = Colors.UIToolsBarColors.ImageMarginGradientBegin;
            Style.ImageMarginGradientMiddle = Colors.UIToolsBarColors.ImageMarginGradientMiddle;
            Style.ImageMarginGradientEnd = Colors.UIToolsBarColors.ImageMarginGradientEnd;

            Style.ButtonSelectedHighlight = Colors.UIToolsBarColors.ButtonSelectedHighlight;
            Style.ButtonSelectedHighlightBorder = Colors.UIToolsBarColors.ButtonSelectedHighlightBorder;

            Style.ItemBackColor = Colors.UIToolsBarColors.ItemBackColor;
            Style.ItemForeColor = Colors.UIToolsBarColors.ItemForeColor;

            Style.ItemSelectedBackColor = Colors.UIToolsBarColors.ItemSelectedBackColor;
            Style.ItemSelectedBorderColor = Colors.UIToolsBarColors.ItemSelectedBorderColor;
            Style.ItemSelectedForeColor = Colors.UIToolsBarColors.ItemSelectedForeColor;

            Style.ItemSelectedGradientBegin = Colors.UIToolsBarColors.ItemSelectedGradientBegin;
            Style.ItemSelectedGradientMiddle = Colors.UIToolsBarColors.ItemSelectedGradientMiddle;
            Style.ItemSelectedGradientEnd = Colors.UIToolsBarColors.ItemSelectedGradientEnd;
            Style.MenuBorder = Colors.UIToolsBarColors.MenuBorder;


            Style.SeparatorLight = Colors.UIToolsBarColors.SeparatorLight;
            Style.SeparatorDark = Colors.UIToolsBarColors.SeparatorDark;

            // NormalFont comes from the shared settings, while MinFont and MaxFont are new fonts 2
            // points smaller and larger, so 9 gives 7 and 11. The Font constructor throws if the
            // smaller size is zero or less.
            Style.NormalFont = DefaultSetting.DefaultFont;

            Style.MinFont = new Font(Style.NormalFont.FontFamily, Style.NormalFont.Size - 2, Style.NormalFont.Style);
            Style.MaxFont = new Font(Style.NormalFont.FontFamily, Style.NormalFont.Size + 2, Style.NormalFont.Style);

            Style.NormalSize = DefaultSetting.ToolBarIconSize.Size;
            // Icon sizes step by 12 pixels per side: a 24 by 24 tool bar icon size gives 12 by 12
            // and 36 by 36, and a base under 12 gives a negative MinSize.
            Style.MinSize = new Size(Style.NormalSize.Width - 12, Style.NormalSize.Height - 12);
            Style.MaxSize = new Size(Style.NormalSize.Width + 12, Style.NormalSize.Height + 12);
            return Style;
        }
    }
}
