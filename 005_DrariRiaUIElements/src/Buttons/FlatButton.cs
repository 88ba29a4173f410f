/*
 * A button variant that stays plain until used: the border is drawn only while the pointer is over
 * it and it is enabled, and the background only while it is pressed. Without a given style it
 * loads the Flat style, and its border pen keeps the default width even with focus.
 */
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.Themes;
using System.Drawing.Drawing2D;
using DrariRia.UIElements.Common;

namespace DrariRia.UIElements.Buttons
{
    public class FlatButton : Button
    {
        public FlatButton()
            : base()
        { 
        }

        public FlatButton(ButtonStyle style)
            : base(style)
        {
        }    

        protected override void Initialize()
        {
            base.Initialize(ButtonStyle.GetButtonStyle(ButtonType.Flat));
        }

        /// <summary>
        /// Selected is cleared on mouse leave, so the border disappears when the pointer leaves.
        /// </summary>
        protected override void DrawBorder(Graphics g)
        {
            if (Selected && this.Enabled && null != _borderPen && null != _borderPath && null != g)
                g.DrawPath(_borderPen, _borderPath);
        }

        /// <summary>
        /// Clicked is set by a mouse or Space press, so the background shows only during a press.
        /// </summary>
        protected override void DrawBackground(Graphics g)
        {
            if (Clicked&&Enabled)
                base.DrawBackground(g);
        }

        protected override GraphicsPath CreateBackgroundPath()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            return Style.CreatePath(rect);
        }

        /// <summary>
        /// Unlike the base pen, the width is never raised to 2 for focus.
        /// </summary>
        protected override Pen CreateBorderPen()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            using (Brush brush = Style.CreateBorderBrush(rect))
                return new Pen(brush);
        }
    }
}
