/*
 * A button that loads the ImageButton style by default and never draws a border. Its image and
 * text each get the whole client rectangle instead of the base layout with margins and radius
 * insets.
 */
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Themes;
using DrariRia.UIElements.Themes.Styles;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.Buttons
{
    public class ImageButtonEx:Button
    {
        public ImageButtonEx()
            : base()
        { 
        }

        public ImageButtonEx(ButtonStyle style)
            : base(style)
        {
        }
        
        //初始化变量
        protected override void Initialize()
        {
            Initialize(ButtonStyle.GetButtonStyle(ButtonType.ImageButton));
        }

        //初始化变量
        protected override void Initialize(ButtonStyle style)
        {
            // The style is set before the base Initialize call, which sets the same style again
            // and goes on with the shared setup.
            SetStyle(style);
            base.Initialize(this.GetStyle());
        }

        protected override void DrawBorder(Graphics g)
        {
            //do nothing
        }

        protected override void CalculateRectangle()
        {
            // The base DrawImage stretches the image over the whole client area, shifted by the
            // style offset.
            this.imageRectangle = this.ClientRectangle;
            this.textRectangle = this.ClientRectangle;
        }
    }
}
