/*
 * Holds the layout and color settings for a child form: images, alignment, dock padding, window
 * state, border line, bounds and colors. Merge takes over only the back color from another style,
 * and GetDefaultStyle builds a starting set from the shared form colors and the primary screen.
 */
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Common;

using XMLConfigLibrary;

namespace DrariRia.UIElements.Themes.Styles
{
    public class BaseChildFormStyle : ConfigItem, IStyle
    {
        public Image Image { get; set; }

        public Image SelectedImage { get; set; }

        public AlignmentStyle Alignment { get; set; }

        public int leftDockPadding { get; set; }

        public int rightDockPadding { get; set; }

        public int topDockPadding { get; set; }

        public int bottomDockPadding { get; set; }

        public FormWindowState windowState { get; set; }

        public Color borderLineColor { get; set; }

        public int borderLineHeight { get; set; }

        public Color topMainColor { get; set; }

        public Rectangle Bounds { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string DelegateOption { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public void Merge(IStyle style)
        {
            var messageStyle = style as BaseChildFormStyle;
            // Any style that is not a BaseChildFormStyle leaves this one unchanged.
            if (messageStyle == null)
            {
                return;
            }

            // A default, unset Color is skipped, so it never overwrites the current back color.
            if (!messageStyle.BackColor.IsEmpty)
            {
                BackColor = messageStyle.BackColor;
            }
        }

        /// <summary>
        /// Each call returns a new instance with zero padding and a border height of 2. Bounds are
        /// taken from the primary screen at call time, and Image, Text and ForeColor keep their
        /// default values.
        /// </summary>
        public static BaseChildFormStyle GetDefaultStyle()
        {
            return new BaseChildFormStyle
            {
                Alignment = AlignmentStyle.Top,
                leftDockPadding = 0,
                rightDockPadding = 0 ,
                topDockPadding = 0,
                bottomDockPadding = 0,
                borderLineHeight = 2,
                windowState = FormWindowState.Normal,
                borderLineColor = Colors.UIformColors.BorderLineColor,
                topMainColor =  Colors.UIformColors.TopMainColor,
                BackColor = Colors.UIformColors.BackColor,
                Bounds = Screen.PrimaryScreen.Bounds
            };
        }
    }
}
