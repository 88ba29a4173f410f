/*
 * Supplies the colours a WinForms professional tool-strip renderer draws with, taken from an
 * optional ToolsBarStyle. Overridden ProfessionalColorTable properties return the style's colour
 * when it is set and not Color.Empty, and otherwise fall back to the base table's defaults. The
 * extra colour properties and the two ColorBlend builders have no base counterpart, so they return
 * Color.Empty or null instead, and callers must check for that. The table holds no state beyond
 * the Style reference, which every getter reads each time it is called.
 */
using DrariRia.UIElements.Themes.Styles;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrariRia.UIElements.ToolsBar
{
    /// <summary>
    /// 工具色泽块 
    /// </summary>
    public class ToolStripProfessionalColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Stays null after the parameterless constructor or when the supplied style is not a
        /// ToolsBarStyle, so every getter tests it for null before reading a colour.
        /// </summary>
        public ToolsBarStyle Style = null;

        public ToolStripProfessionalColorTable()
        { }

        public ToolStripProfessionalColorTable(IStyle style)
        {
            // The 'as' cast gives null rather than throwing for any other IStyle, so the table
            // then behaves exactly like the default professional colours.
            Style = style as ToolsBarStyle;
        }

        #region 属性

        /// <summary>
        /// 菜单栏背景颜色
        /// </summary>
        public Color MainBackColor
        {
            get
            {
                if (Style != null && !Style.BackColor.IsEmpty)
                    return Style.BackColor;

                // Unlike the overridden colours, this property has no base value to fall back to,
                // so an unset style yields Color.Empty and the caller must test IsEmpty before
                // painting with it.
                return Color.Empty;
            }
        }

        /// <summary>
        /// 菜单栏字体颜色
        /// </summary>
        public Color MainForeColor
        {
            get 
            {
                if (Style != null && !Style.ForeColor.IsEmpty)
                    return Style.ForeColor;

                return Color.Empty;
            }
        }

        /// <summary>
        /// 菜单Item字体颜色
        /// </summary>
        public Color ItemForeColor
        {
            get
            {
                if (Style != null && !Style.ItemForeColor.IsEmpty)
                    return Style.ItemForeColor;

                return Color.Empty;
            }
        }

        /// <summary>
        /// 菜单Item选择是字体颜色
        /// </summary>
        public Color ItemSelectedForeColor
        {
            get
            {
                if (Style != null && !Style.ItemSelectedForeColor.IsEmpty)
                    return Style.ItemSelectedForeColor;

                return Color.Empty;
            }
        }

        /// <summary>
        /// 菜单Item背景颜色
        /// </summary>
        public Color ItemBackColor
        {
            get 
            {
                if (Style != null && !Style.ItemBackColor.IsEmpty)
                    return Style.ItemBackColor;

                return Color.Empty;
            }
        }

        /// <summary>
        /// 菜单栏边框颜色
        /// </summary>
        public override Color MenuBorder
        {
            get
            {
                if (Style != null && !Style.MenuBorder.IsEmpty)
                    return Style.MenuBorder;

                // An empty style colour counts as unset, so the renderer keeps the standard
                // professional border colour.
                return base.MenuBorder;
            }
        }

        /// <summary>
        /// 鼠标经过的区域的背景色
        /// </summary>
        public override Color ButtonSelectedHighlight
        {
            get
            {
                if (Style != null && !Style.ButtonSelectedHighlight.IsEmpty)
                    return Style.ButtonSelectedHighlight;

                return base.ButtonSelectedHighlight;
            }
        }

        /// <summary>
        /// 鼠标经过的区域的边框背景色
        /// </summary>
        public override Color ButtonSelectedHighlightBorder
        {
            get
            {
                if (Style != null && !Style.ButtonSelectedHighlightBorder.IsEmpty)
                    return Style.ButtonSelectedHighlightBorder;

                return base.ButtonSelectedHighlightBorder;
            }
        }

        public override Color ToolStripDropDownBackground
        {
            get
            {
                // Reuses the item background colour, so drop-down panels match their items without
                // a separate style setting.
                if (Style != null && !Style.ItemBackColor.IsEmpty)
                    return Style.ItemBackColor;

                return base.ToolStripDropDownBackground;
            }
        }

        /// <summary>
        /// 将要显示图片的列的开始颜色
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {
                // Takes the first value that is set, in three steps: the dedicated gradient
                // colour, then the plain item background, which gives a flat margin, then the base
                // default.
                if (Style != null && !Style.ImageMarginGradientBegin.IsEmpty)
                    return Style.ImageMarginGradientBegin;
                if (Style != null && !Style.ItemBackColor.IsEmpty)
                    return Style.ItemBackColor;

                return base.ImageMarginGradientBegin;
            }
        }

        /// <summary>
        /// 将要显示图片的列的结束颜色
        /// </summary>
        public override Color ImageMarginGradientEnd
        {
            get 
            {
                if (Style != null && !Style.ImageMarginGradientEnd.IsEmpty)
                    return Style.ImageMarginGradientEnd;
                if (Style != null && !Style.ItemBackColor.IsEmpty)
                    return Style.ItemBackColor;

                return base.ImageMarginGradientEnd;
            }
        }

        /// <summary>
        /// 将要显示图片的列的中间颜色
        /// </summary>
        public override Color ImageMarginGradientMiddle
        {
            get 
            {
                if (Style != null && !Style.ImageMarginGradientMiddle.IsEmpty)
                    return Style.ImageMarginGradientMiddle;
                if (Style != null && !Style.ItemBackColor.IsEmpty)
                    return Style.ItemBackColor;

                return base.ImageMarginGradientMiddle;
            }
        }

        #endregion



        /// <summary>
        /// 生成菜单栏选中Item背景的ColorBlend
        /// </summary>
        /// <returns></returns>
        public ColorBlend CreateMainBackgroundColorBlend()
        {
            // Needs all three pressed-gradient colours; if any one is empty, the method returns
            // null and the caller has to paint without a blend.
            if (Style != null && !Style.MainPressedGradientBegin.IsEmpty && !Style.MainPressedGradientMiddle.IsEmpty &&
                        !Style.MainPressedGradientEnd.IsEmpty)
            {
                ColorBlend blend = new ColorBlend(4);

                // Begin appears twice so that it fills the whole top half of the gradient.
                blend.Colors = new Color[]{Style.MainPressedGradientBegin, Style.MainPressedGradientBegin,
                        Style.MainPressedGradientMiddle, Style.MainPressedGradientEnd};

                // Positions pair with the four colours. Over a 100-pixel span, pixels 0 to 49 stay
                // Begin, the colour switches almost at once to Middle by pixel 51, and it then
                // fades to End at pixel 100.
                blend.Positions = new float[] { 0f, 0.49f, 0.51f, 1f };

                return blend;
            }

            return null;
        }

        /// <summary>
        /// 生成菜单栏子项选中Item背景的ColorBlend
        /// </summary>
        /// <returns></returns>
        public ColorBlend CreateItemBackgroundColorBlend()
        {
            // Same rule as the main blend, using the selected-item colours: if any of the three is
            // empty, the result is null.
            if (Style != null && !Style.ItemSelectedGradientBegin.IsEmpty && !Style.ItemSelectedGradientMiddle.IsEmpty &&
                        !Style.ItemSelectedGradientEnd.IsEmpty)
            {
                ColorBlend blend = new ColorBlend(4);

                blend.Colors = new Color[]{Style.ItemSelectedGradientBegin, Style.ItemSelectedGradientBegin,
                        Style.ItemSelectedGradientMiddle, Style.ItemSelectedGradientEnd};

                // Gives the same sharp split at the middle as the main blend, so selected items
                // and the bar share one look.
                blend.Positions = new float[] { 0f, 0.49f, 0.51f, 1f };

                return blend;
            }

            return null;
        }

        public override Color SeparatorDark
        {
            get
            {
                // Without a style value, separators keep the base table's dark line colour.
                if (Style != null && !Style.SeparatorDark.IsEmpty)
                    return Style.SeparatorDark;

                return base.SeparatorDark;
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                // Falls back to the base table's light line colour, so a style may set one
                // separator colour and leave the other at its default.
                if (Style != null && !Style.SeparatorLight.IsEmpty)
                    return Style.SeparatorLight;

                return base.SeparatorLight;
            }
        }
    }
}
