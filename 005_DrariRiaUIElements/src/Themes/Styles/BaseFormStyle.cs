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
        /// Copies the values the given style sets: strings that are not null, colours that are
        /// not empty, sizes that are not empty and numbers above zero (a Radius only from 1).
        /// Alignment and window state are always taken, since no value of theirs means unset. A
        /// style of any other type is ignored.
        /// </summary>
        public void Merge(IStyle style)
        {
            var formStyle = style as BaseFormStyle;
            if (formStyle == null)
            {
                return;
            }

            if (formStyle.Name != null)
            {
                Name = formStyle.Name;
            }
            if (formStyle.Text != null)
            {
                Text = formStyle.Text;
            }
            if (formStyle.DelegateOption != null)
            {
                DelegateOption = formStyle.DelegateOption;
            }

            if (formStyle.titleHeight > 0)
            {
                titleHeight = formStyle.titleHeight;
            }
            titleAlignment = formStyle.titleAlignment;

            if (formStyle.leftDockPadding > 0)
            {
                leftDockPadding = formStyle.leftDockPadding;
            }
            if (formStyle.rightDockPadding > 0)
            {
                rightDockPadding = formStyle.rightDockPadding;
            }
            if (formStyle.topDockPadding > 0)
            {
                topDockPadding = formStyle.topDockPadding;
            }
            if (formStyle.bottomDockPadding > 0)
            {
                bottomDockPadding = formStyle.bottomDockPadding;
            }

            if (formStyle.controlBoxWidth > 0)
            {
                controlBoxWidth = formStyle.controlBoxWidth;
            }
            if (formStyle.controlBoxHeight > 0)
            {
                controlBoxHeight = formStyle.controlBoxHeight;
            }
            if (formStyle.borderLineHeight > 0)
            {
                borderLineHeight = formStyle.borderLineHeight;
            }
            if (formStyle.Radius >= 1)
            {
                Radius = formStyle.Radius;
            }

            windowState = formStyle.windowState;

            if (!formStyle.iconSize.IsEmpty)
            {
                iconSize = formStyle.iconSize;
            }
            if (!formStyle.controlButtonSize.IsEmpty)
            {
                controlButtonSize = formStyle.controlButtonSize;
            }

            if (!formStyle.activeTextColor.IsEmpty)
            {
                activeTextColor = formStyle.activeTextColor;
            }
            if (!formStyle.inactiveTextColor.IsEmpty)
            {
                inactiveTextColor = formStyle.inactiveTextColor;
            }
            if (!formStyle.mouseOverColor.IsEmpty)
            {
                mouseOverColor = formStyle.mouseOverColor;
            }
            if (!formStyle.borderLineColor.IsEmpty)
            {
                borderLineColor = formStyle.borderLineColor;
            }
            if (!formStyle.topBackColorLight.IsEmpty)
            {
                topBackColorLight = formStyle.topBackColorLight;
            }
            if (!formStyle.topBackColorDark.IsEmpty)
            {
                topBackColorDark = formStyle.topBackColorDark;
            }
            if (!formStyle.topMainColor.IsEmpty)
            {
                topMainColor = formStyle.topMainColor;
            }
            if (!formStyle.BackColor.IsEmpty)
            {
                BackColor = formStyle.BackColor;
            }
            if (!formStyle.ForeColor.IsEmpty)
            {
                ForeColor = formStyle.ForeColor;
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
