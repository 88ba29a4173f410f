/*
 * Supplies tool-strip colours from a StatusBarStripStyle. Each overridden colour returns the
 * style's value when a style is present and that value is not empty; otherwise it returns the
 * standard ProfessionalColorTable colour. The four non-override colours return Color.Empty
 * instead, so callers must check IsEmpty. The three Create…ColorBlend methods turn three-colour
 * style gradients into four-stop blends, and return null when any colour is missing.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.StatusBars
{
    public class StatusBarStripProfessionalColorTable : ProfessionalColorTable
    {



        /// <summary>
        /// This may be null. Every getter checks it on each read, so assigning a new style later
        /// changes the colours returned from then on.
        /// </summary>
        public DrariRia.UIElements.Themes.Styles.StatusBarStripStyle Style;
        public StatusBarStripProfessionalColorTable()
            : base()
        { }
        /// <summary>
        /// The cast uses as, so a style of another type, or null, leaves Style null and every
        /// colour falls back.
        /// </summary>
        public StatusBarStripProfessionalColorTable(DrariRia.UIElements.Themes.Styles.IStyle style)
            : this()
        {
            Style = style as DrariRia.UIElements.Themes.Styles.StatusBarStripStyle;
        }
        /// <summary>
        /// This is not an override, so there is no base colour to fall back on. When the style
        /// gives nothing, the result is Color.Empty.
        /// </summary>
        public Color MainBackColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.BackColor.IsEmpty)
                    {
                        return Style.BackColor;
                    }
                }
                return Color.Empty;
            }
        }

        public Color MainForeColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ForeColor.IsEmpty)
                    {
                        return Style.ForeColor;
                    }
                }
                return Color.Empty;
            }
        }

        /// <summary>
        /// Same pattern as MainBackColor: the style's colour, otherwise Color.Empty.
        /// </summary>
        public Color ItemForeColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ItemForeColor.IsEmpty)
                    {
                        return Style.ItemForeColor;
                    }
                }
                return Color.Empty;
            }
        }

        public Color ItemBackColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                    {
                        return Style.ItemBackColor;
                    }
                }
                return Color.Empty;
            }
        }
        /// <summary>
        /// The style's border colour if it is set, otherwise the default professional border
        /// colour.
        /// </summary>
        public override Color MenuBorder
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.MenuBorder.IsEmpty)
                    {
                        return Style.MenuBorder;
                    }
                }
                return base.MenuBorder;
            }
        }
        public override Color ButtonSelectedHighlight
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ButtonSelectedHighlight.IsEmpty)
                    {
                        return Style.ButtonSelectedHighlight;
                    }
                }
                return base.ButtonSelectedHighlight;
            }
        }
        public override Color ButtonSelectedHighlightBorder
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ButtonSelectedHighlightBorder.IsEmpty)
                    {
                        return Style.ButtonSelectedHighlightBorder;
                    }
                }
                return base.ButtonSelectedHighlightBorder;
            }
        }
        /// <summary>
        /// The drop-down background reuses the style's ItemBackColor; the style has no separate
        /// field for it.
        /// </summary>
        public override Color ToolStripDropDownBackground
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                    {
                        return Style.ItemBackColor;
                    }
                }
                return base.ToolStripDropDownBackground;
            }
        }
        /// <summary>
        /// Three-step fallback: the style's own margin colour, then the style's ItemBackColor, then
        /// the base colour. For example, an empty ImageMarginGradientBegin with ItemBackColor set
        /// returns ItemBackColor.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ImageMarginGradientBegin.IsEmpty)
                    {
                        return Style.ImageMarginGradientBegin;
                    }
                }
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                    {
                        return Style.ItemBackColor;
                    }
                }
                return base.ImageMarginGradientBegin;
            }
        }
        /// <summary>
        /// Same three-step fallback as ImageMarginGradientBegin, using the end colour.
        /// </summary>
        public override Color ImageMarginGradientEnd
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ImageMarginGradientEnd.IsEmpty)
                    {
                        return Style.ImageMarginGradientEnd;
                    }
                }
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                    {
                        return Style.ItemBackColor;
                    }
                }
                return base.ImageMarginGradientEnd;
            }
        }
        /// <summary>
        /// Same three-step fallback, using the middle colour.
        /// </summary>
        public override Color ImageMarginGradientMiddle
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ImageMarginGradientMiddle.IsEmpty)
                    {
                        return Style.ImageMarginGradientMiddle;
                    }
                }
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                    {
                        return Style.ItemBackColor;
                    }
                }
                return base.ImageMarginGradientMiddle;
            }
        }
        /// <summary>
        /// Both separator colours fall back to the base table on their own, so a style may set just
        /// one of them.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.SeparatorDark.IsEmpty)
                    {
                        return Style.SeparatorDark;
                    }
                }
                return base.SeparatorDark;
            }
        }
        public override Color SeparatorLight
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.SeparatorLight.IsEmpty)
                    {
                        return Style.SeparatorLight;
                    }
                }
                return base.SeparatorLight;
            }
        }
        /// <summary>
        /// Returns a blend only when all three main gradient colours are set, otherwise null. The
        /// caller must handle null, for example by filling with MainBackColor.
        /// </summary>
        public ColorBlend CreateBackgroundColorBlend()
        {
            if (Style != null)
            {
                if (!Style.MainGradientBegin.IsEmpty)
                {
                    if (!Style.MainGradientMiddle.IsEmpty)
                    {
                        if (!Style.MainGradientEnd.IsEmpty)
                        {
                            ColorBlend colors = new ColorBlend(4);
                            colors.Colors = new Color[] { Style.MainGradientBegin, Style.MainGradientBegin, Style.MainGradientMiddle, Style.MainGradientEnd };
                            // The begin colour sits at both 0 and 0.49, so the first half of the
                            // gradient axis is flat. The colour then jumps to the middle colour by
                            // 0.51 and shades to the end colour at 1.0. Colors and Positions must
                            // both have exactly four entries.
                            colors.Positions = new float[] { 0.0f, .49f, .51f, 1.0f };
                            return colors;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same four-stop layout as CreateBackgroundColorBlend, but built from the
        /// MainPressedGradient colours.
        /// </summary>
        public ColorBlend CreateMainBackgroundColorBlend()
        {
            if (Style != null)
            {
                if (!Style.MainPressedGradientBegin.IsEmpty)
                {
                    if (!Style.MainPressedGradientMiddle.IsEmpty)
                    {
                        if (!Style.MainPressedGradientEnd.IsEmpty)
                        {
                            ColorBlend colors = new ColorBlend(4);
                            colors.Colors = new Color[] { Style.MainPressedGradientBegin, Style.MainPressedGradientBegin, Style.MainPressedGradientMiddle, Style.MainPressedGradientEnd };
                            colors.Positions = new float[] { 0.0f, .49f, .51f, 1.0f };
                            return colors;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same layout built from the ItemSelectedGradient colours, with null when any of them is
        /// empty.
        /// </summary>
        public ColorBlend CreateItemBackgroundColorBlend()
        {
            if (Style != null)
            {
                if (!Style.ItemSelectedGradientBegin.IsEmpty)
                {
                    if (!Style.ItemSelectedGradientMiddle.IsEmpty)
                    {
                        if (!Style.ItemSelectedGradientEnd.IsEmpty)
                        {
                            ColorBlend colors = new ColorBlend(4);
                            colors.Colors = new Color[] { Style.ItemSelectedGradientBegin, Style.ItemSelectedGradientBegin, Style.ItemSelectedGradientMiddle, Style.ItemSelectedGradientEnd };
                            colors.Positions = new float[] { 0.0f, .49f, .51f, 1.0f };
                            return colors;
                        }
                    }
                }
            }
            return null;
        }
    }
}
