/*
 * Supplies colours to the WinForms professional renderer from a MenuStripStyle. Each overridden
 * colour returns the style's value when it is not empty and otherwise the ProfessionalColorTable
 * default, so an unset style colour keeps the stock look. The extra Main and Item colours have no
 * base counterpart and return Color.Empty instead, so callers must test IsEmpty. The two Create
 * methods turn the style's three-stop pressed and selected gradients into four-stop ColorBlend
 * objects, or return null when any stop is unset.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Menus
{
    using System.Windows.Forms;

    public class MenuStripProfessionalColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Public and writable, so the table can be pointed at another style after construction.
        /// Null makes every property fall back.
        /// </summary>
        public MenuStripStyle Style;

        /// <summary>
        /// Without a style, every colour comes from the base table or is empty.
        /// </summary>
        public MenuStripProfessionalColorTable()
        {
        }

        public MenuStripProfessionalColorTable(IStyle style)
        {
            // A style of any other type leaves Style null.
            Style = style as MenuStripStyle;
        }

        /// <summary>
        /// Empty when there is no style or no BackColor in it, since there is no base value to fall
        /// back on.
        /// </summary>
        public Color MainBackColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.BackColor.IsEmpty)
                        return Style.BackColor;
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
                        return Style.ForeColor;
                }
                return Color.Empty;
            }
        }

        public Color ItemForeColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ItemForeColor.IsEmpty)
                        return Style.ItemForeColor;
                }
                return Color.Empty;
            }
        }

        public Color ItemSelectedForeColor
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ItemSelectedForeColor.IsEmpty)
                        return Style.ItemSelectedForeColor;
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
                        return Style.ItemBackColor;
                }
                return Color.Empty;
            }
        }

        public override Color MenuBorder
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.MenuBorder.IsEmpty)
                        return Style.MenuBorder;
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
                        return Style.ButtonSelectedHighlight;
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
                        return Style.ButtonSelectedHighlightBorder;
                }
            return base.ButtonSelectedHighlightBorder;
            }
        }

        /// <summary>
        /// Drop-down menus use the item back colour rather than a style entry of their own.
        /// </summary>
        public override Color ToolStripDropDownBackground
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                        return Style.ItemBackColor;
                }
                return base.ToolStripDropDownBackground;
            }
        }

        /// <summary>
        /// Falls back first to ItemBackColor, so the image margin matches the drop-down background,
        /// and only then to the base gradient.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ImageMarginGradientBegin.IsEmpty)
                        return Style.ImageMarginGradientBegin;
                }
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                        return Style.ItemBackColor;
                }
                return base.ImageMarginGradientBegin;
            }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ImageMarginGradientEnd.IsEmpty)
                        return Style.ImageMarginGradientEnd;
                }
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                        return Style.ItemBackColor;
                }
                return base.ImageMarginGradientEnd;
            }
        }

        public override Color ImageMarginGradientMiddle
        {
            get
            {
                if (Style != null)
                {
                    if (!Style.ImageMarginGradientMiddle.IsEmpty)
                        return Style.ImageMarginGradientMiddle;
                }
                if (Style != null)
                {
                    if (!Style.ItemBackColor.IsEmpty)
                        return Style.ItemBackColor;
                }
            return base.ImageMarginGradientMiddle;
            }
        }

        /// <summary>
        /// Separator colours come only from their own style entries, with no fallback to
        /// ItemBackColor.
        /// </summary>
        public override Color SeparatorDark
        {
            get {
                if (Style != null)
                {
                    if (!Style.SeparatorDark.IsEmpty)
                        return Style.SeparatorDark;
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
                        return Style.SeparatorLight;
                }
                return base.SeparatorLight;
            }
        }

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
                            // Built only when all three stops are set. ColorBlend(4) sizes the
                            // arrays for four entries, which the assignments below replace.
                            var colorBlend = new ColorBlend(4);

                            // Begin is listed twice so the first half is a flat Begin band.
                            colorBlend.Colors = new[] 
                            { 
                            Style.MainPressedGradientBegin, 
                            Style.MainPressedGradientBegin, 
                            Style.MainPressedGradientMiddle, 
                            Style.MainPressedGradientEnd
                        };

                            // On a 100 px tall fill, rows 0 to 49 are flat Begin, Begin turns into
                            // Middle between 49 and 51, and Middle fades to End from 51 to 100.
                            // The positions must rise from 0 to 1 and match the four colours in
                            // count.
                            colorBlend.Positions = new float[] { 0.0f, 0.49f, 0.51f, 1.0f };

                            return colorBlend;
                        }
                    }
                }
            }

            // Null tells the caller that no complete gradient is configured.
            return null;
        }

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
                            // Same four-stop layout as the main blend, applied to the
                            // selected-item gradient.
                            var colorBlend = new ColorBlend(4);

                            colorBlend.Colors = new[] 
                            { 
                            Style.ItemSelectedGradientBegin, 
                            Style.ItemSelectedGradientBegin, 
                            Style.ItemSelectedGradientMiddle, 
                            Style.ItemSelectedGradientEnd
                        };

                            colorBlend.Positions = new float[] { 0.0f, 0.49f, 0.51f, 1.0f };

                            return colorBlend;
                        }
                    }
                }
            }
            return null;
        }
    }
}
