/*
 * Describes how a panel is painted and turns that description into GDI+ objects. GetPanelStyle
 * picks one of four builders by panel type, and each returns a new instance sized 300 by 80 with
 * its own colors. Merge overlays the set values of another PanelStyle onto this one. The brush
 * methods turn the colors into solid or gradient brushes, falling back to a solid BackColor brush
 * when a gradient cannot be made, and CreatePath shapes the outline from Radius.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Panels;
using DrariRia.UIElements.Themes;
using DrariRia.UIElements.Themes.Colors;
using XMLConfigLibrary;

namespace DrariRia.UIElements.Themes.Styles
{
    public class PanelStyle : ConfigItem, IStyle
    {
        public Font Font { get; set; }

        public Size Size { get; set; }

        public Color BorderColor { get; set; }

        public Color BorderColorDark { get; set; }

        public Color BorderColorLight { get; set; }

        public int Radius { get; set; }

        /// <summary>
        /// These are the stops for the background gradient: entry i pairs with entry i of
        /// linearGradientPosition, and the two arrays must have the same length for a gradient to
        /// be drawn.
        /// </summary>
        public Color[] linearGradientBackColor { get; set; }

        public float[] linearGradientPosition { get; set; }

        public LinearGradientMode LinearGradientMode { get; set; }

        public AlignmentStyle Alignment { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string DelegateOption { get; set; }

        /// <summary>
        /// Copies only the values the argument actually carries: null references, empty sizes,
        /// Color.Empty colors and a Radius of 0 or less are skipped, so this style keeps its own
        /// value for them. A null or non-PanelStyle argument changes nothing. Alignment and
        /// LinearGradientMode are never copied, and the gradient arrays are taken by reference, so
        /// later edits to them show in both styles.
        /// </summary>
        public void Merge(IStyle style)
        {
            PanelStyle original = style as PanelStyle;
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
            // Because only positive radii are taken, a merge can give a square style rounded
            // corners but can never bring a rounded one back to 0.
            if (original.Radius > 0)
            {
                this.Radius = original.Radius;
            }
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
        }

        /// <summary>
        /// Each call builds a new instance, so callers may change the result freely; any PanelType
        /// without its own case gets the default panel look.
        /// </summary>
        public static PanelStyle GetPanelStyle(PanelType type)
        {
            switch (type)
            {
                case PanelType.FormPanel:
                    return CreateFormPanelStyle();
                case PanelType.linearPanel:
                    return PanelStyle.CreateLinearPanelStyle();
                case PanelType.ToolsPanel:
                    return PanelStyle.CreateToolsPanelStyle();
                default:
                    return PanelStyle.CreateDefaultPanelStyle();
            }
        }

        private static PanelStyle CreateFormPanelStyle()
        {
            PanelStyle Style = new PanelStyle();
            Style.Size = new Size(300, 80);

            Style.BackColor = Colors.UIFormPanelColors.BackColor;
            Style.ForeColor = Colors.UIFormPanelColors.ForeColor;
            Style.Alignment = AlignmentStyle.Top;
            return Style;
        }
        private static PanelStyle CreateDefaultPanelStyle()
        {
            PanelStyle Style = new PanelStyle();
            Style.Size = new Size(300, 80);

            Style.BackColor = Colors.UIDefaultPanelColors.BackColor;
            Style.ForeColor = Colors.UIDefaultPanelColors.ForeColor;
            Style.Alignment = AlignmentStyle.Top;
            return Style;
        }
        /// <summary>
        /// This is the only builder that fills the gradient arrays, so only linear panels get a
        /// gradient from CreateBackgroundBrush(Rectangle); the others fall back to a solid
        /// BackColor.
        /// </summary>
        private static PanelStyle CreateLinearPanelStyle()
        {
            PanelStyle Style = new PanelStyle();
            Style.Size = new Size(300, 80);

            Style.BackColor = Colors.UILinearPanelColors.BackColor;
            Style.ForeColor = Colors.UILinearPanelColors.ForeColor;
            Style.BorderColor = Colors.UILinearPanelColors.BorderColor;
            Style.BorderColorLight = Colors.UILinearPanelColors.BorderColorLight;
            Style.BorderColorDark = Colors.UILinearPanelColors.BorderColorDark;
            Style.linearGradientBackColor = Colors.UILinearPanelColors.linearGradientBackColor;
            Style.linearGradientPosition = Colors.UILinearPanelColors.linearGradientPosition;
            Style.Alignment = AlignmentStyle.Top;
            return Style;
        }
        private static PanelStyle CreateToolsPanelStyle()
        {
            PanelStyle Style = new PanelStyle();
            Style.Size = new Size(300, 80);

            // Tools panels are the only ones given rounded corners here; the other builders leave
            // Radius at 0.
            Style.Radius = 4;
            Style.BackColor = Colors.UIToolsPanelColors.BackColor;
            Style.ForeColor = Colors.UIToolsPanelColors.ForeColor;
            Style.BorderColor = Colors.UIToolsPanelColors.BorderColor;
            Style.BorderColorLight = Colors.UIToolsPanelColors.BorderColorLight;
            Style.BorderColorDark = Colors.UIToolsPanelColors.BorderColorDark;            
            Style.Alignment = AlignmentStyle.Top;
            return Style;
        }

        /// <summary>
        /// Returns a new brush that the caller owns and must dispose.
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

        /// <summary>
        /// The LinearGradientBrush constructor throws for a rectangle with zero width or height; in
        /// that case a solid BackColor brush is returned instead.
        /// </summary>
        public Brush CreateBorderBrush(Rectangle rectange)
        {
            try
            {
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
                // Black and White only satisfy the constructor, and setting InterpolationColors
                // replaces them with the blend. For example, colors {A, B, C} at positions {0,
                // 0.5, 1} run from A to B over the first half and from B to C over the second.
                brush = new LinearGradientBrush(rectange, Color.Black, Color.White, this.LinearGradientMode);
                brush.InterpolationColors = blend;
                return brush;
            }
            catch
            {
                // GDI+ rejects blends whose positions do not start at 0 and end at 1, and such an
                // exception lands here. A brush already built is disposed before the solid
                // fallback so that its handle is not left open.
                if (brush != null)
                    brush.Dispose();
                return CreateBackgroundBrush();
            }
        }

        private ColorBlend CreateColorBlend()
        {
            // Returns null unless both arrays exist, are non-empty and have equal lengths; three
            // colors with two positions yield null and thus a solid brush.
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
            // Delegates the outline to CommonFunction.CreatePath with this style's Radius, which
            // is 4 for tools panels and 0 from the other builders.
            return CommonFunction.CreatePath(rectangle, this.Radius);
        }
    }
}
