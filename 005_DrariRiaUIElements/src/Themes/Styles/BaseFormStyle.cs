using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Common;

using XMLConfigLibrary;

namespace DrariRia.UIElements.Themes.Styles
{
    /// <summary>
    /// Style of the skinned borderless form: title bar size and edge, dock paddings, control box,
    /// border, corner radius, and the title and border colours. BaseForm copies these values once,
    /// when it is initialised.
    /// </summary>
    public class BaseFormStyle : ConfigItem, IStyle
    {
        /// <summary>
        /// Thickness of the title bar across its edge.
        /// </summary>
        public int titleHeight { get; set; }

        /// <summary>
        /// The edge the title bar stands on: Top, Bottom, Left or Right.
        /// </summary>
        public AlignmentStyle titleAlignment { get; set; }

        public int leftDockPadding { get; set; }

        public int rightDockPadding { get; set; }

        public int topDockPadding { get; set; }

        public int bottomDockPadding { get; set; }

        /// <summary>
        /// Length along the title bar kept for the minimize, maximize and close buttons.
        /// </summary>
        public int controlBoxWidth { get; set; }

        /// <summary>
        /// Depth of the band holding the icon, text and control buttons; the title gradient splits
        /// it at 40%.
        /// </summary>
        public int controlBoxHeight { get; set; }

        /// <summary>
        /// Width of the border on the three edges without the title bar.
        /// </summary>
        public int borderLineHeight { get; set; }

        /// <summary>
        /// Corner radius of the window outline. At least 1, and at most half the shorter side of
        /// the window, or the corner arcs overlap.
        /// </summary>
        public int Radius { get; set; }

        public FormWindowState windowState { get; set; }

        public Size iconSize { get; set; }

        /// <summary>
        /// Size of each control button. The glyphs are about 10 px square and drawn from the top
        /// of the button.
        /// </summary>
        public Size controlButtonSize { get; set; }

        /// <summary>
        /// Control glyphs while the form has focus.
        /// </summary>
        public Color activeTextColor { get; set; }

        /// <summary>
        /// Control glyphs while the form is not focused.
        /// </summary>
        public Color inactiveTextColor { get; set; }

        /// <summary>
        /// A control glyph under the mouse.
        /// </summary>
        public Color mouseOverColor { get; set; }

        public Color borderLineColor { get; set; }

        public Color topBackColorLight { get; set; }

        public Color topBackColorDark { get; set; }

        /// <summary>
        /// Fill of the border strips around the client area.
        /// </summary>
        public Color topMainColor { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string DelegateOption { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        /// <summary>
        /// Merge copies BackColor alone, and only a set one; a style of any other type is ignored.
        /// </summary>
        public void Merge(IStyle style)
        {
            var formStyle = style as BaseFormStyle;
            if (formStyle == null)
            {
                return;
            }

            if (!formStyle.BackColor.IsEmpty)
            {
                BackColor = formStyle.BackColor;
            }
        }

        /// <summary>
        /// Each call returns a new instance, so changes to one default do not reach another. A
        /// 30 px title on top, a 2 px border, corners of radius 4, a 16 px icon and 20 x 14
        /// control buttons in a 100 x 30 control box.
        /// </summary>
        public static BaseFormStyle GetDefaultStyle()
        {
            return new BaseFormStyle
            {
                titleHeight = 30,
                titleAlignment = AlignmentStyle.Top,
                leftDockPadding = 0,
                rightDockPadding = 0,
                topDockPadding = 0,
                bottomDockPadding = 0,
                controlBoxWidth = 100,
                controlBoxHeight = 30,
                borderLineHeight = 2,
                Radius = 4,
                windowState = FormWindowState.Normal,
                iconSize = new Size(16, 16),
                controlButtonSize = new Size(20, 14),
                activeTextColor = Colors.UIformColors.ActiveTextColor,
                inactiveTextColor = Colors.UIformColors.InactiveTextColor,
                mouseOverColor = Colors.UIformColors.MouseOverColor,
                borderLineColor = Colors.UIformColors.BorderLineColor,
                topBackColorLight = Colors.UIformColors.TopBackColorLight,
                topBackColorDark = Colors.UIformColors.TopBackColorDark,
                topMainColor = Colors.UIformColors.TopMainColor,
                BackColor = Colors.UIformColors.BackColor,
                ForeColor = Colors.UIformColors.ActiveTextColor
            };
        }
    }
}
