/*
 * Draws a borderless button showing an icon, text, or both, depending on the style's ShowModle.
 * Both paint passes recompute the rectangles first. The background pass fills the background and
 * draws it, while the border step is empty. The foreground pass draws the image and then the icon
 * and/or text. A failed icon draw is caught, logged to the console, and followed by a style image
 * reset and a repaint.
 */
using System;
using System.Drawing;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Buttons {
    /// <summary>
    /// 图像按钮
    /// </summary>
    public class ImageButton : Button {

        /// <summary>
        /// 图标矩形
        /// </summary>
        private Rectangle _iconRectangle;

        /// <summary>
        /// 图像按钮
        /// </summary>
        public ImageButton() { }

        /// <summary>
        /// 图像按钮
        /// </summary>
        public ImageButton(ButtonStyle style): base(style) { }
        /// <summary>
        /// The parameterless setup uses the ImageButton style and goes through the overload below.
        /// </summary>
        protected override void Initialize() {
            Initialize(ButtonStyle.GetButtonStyle(ButtonType.ImageButton));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="style">样式</param>
        protected override void Initialize(ButtonStyle style) {
            // The style is stored with SetStyle first, and the base setup then receives it back
            // through GetStyle().
            SetStyle(style);
            base.Initialize(GetStyle());
        }
        /// <summary>
        /// Empty override: this button draws no border.
        /// </summary>
        protected override void DrawBorder(System.Drawing.Graphics g) {
        }
        protected Rectangle iconRectangle {
            get {
                return _iconRectangle;
            }
            set {
                _iconRectangle = value;
            }
        }
        /// <summary>
        /// iconRectangle takes imageRectangle as base.CalculateRectangle left it; only afterwards
        /// is imageRectangle overwritten.
        /// </summary>
        protected override void CalculateRectangle() {
            base.CalculateRectangle();
            switch (Style.ShowModle) {
                // In Image mode with an icon, the text area is zeroed. Without an icon, the text
                // takes the whole client area.
                case ShowModlue.Image:
                    if (Style.GetIcon() != null) {
                        iconRectangle = imageRectangle;
                        textRectangle = new Rectangle(0, 0, 0, 0);
                    }
                    else {
                        iconRectangle = new Rectangle(0, 0, 0, 0);
                        textRectangle = new Rectangle(0, 0, Width, Height);
                    }
                    break;
                // With an icon, textRectangle is left as the base computed it, so both parts share
                // the layout.
                case ShowModlue.ImageAndText:
                    if (Style.GetIcon() != null) {
                        iconRectangle = imageRectangle;
                    }
                    else {
                        iconRectangle = new Rectangle(0, 0, 0, 0);
                        textRectangle = new Rectangle(0, 0, Width, Height);
                    }
                    break;
                case ShowModlue.Text:
                    iconRectangle = new Rectangle(0, 0, 0, 0);
                    textRectangle = new Rectangle(0, 0, Width, Height);
                    break;
            }
            // Example: Radius 3 on a 40x30 button gives (3,3,34,24), the client area inset by the
            // radius.
            imageRectangle = new Rectangle(Style.Radius, Style.Radius, Width - Style.Radius * 2, Height - Style.Radius * 2);
        }

        /// <summary>
        /// 绘制图像
        /// </summary>
        /// <param name="g">Graphics</param>
        protected virtual void DrawIcon(Graphics g) {
            Image icon = Icon;

            // Nothing is drawn without an icon or with an empty icon area.
            if (icon == null || iconRectangle.IsEmpty) {
                return;
            }

            Rectangle newRect = iconRectangle;
            newRect.Offset(buttonOffSet, buttonOffSet);

            // 重置图像
            try {
                g.DrawImage(icon, newRect);
            }
            catch (Exception ex) {
                // The exception is written to the console, not rethrown; the style's image is
                // reset and a repaint is requested.
                Console.WriteLine(ex.ToString());
                Style.ResetImage();
                Invalidate();
            }
        }
        /// <summary>
        /// The background is filled before the rectangles are computed and the background and
        /// border are drawn.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaintBackground(e);
            FillBackground(e.Graphics, e.ClipRectangle);
            CalculateRectangle();
            DrawBackground(e.Graphics);
            DrawBorder(e.Graphics);
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            CalculateRectangle();
            DrawImage(e.Graphics);
            // Any mode other than Image or Text draws both the icon and the text.
            switch (Style.ShowModle) {
                case ShowModlue.Image:
                    DrawIcon(e.Graphics);
                    break;
                case ShowModlue.Text:
                    DrawText(e.Graphics);
                    break;
                case ShowModlue.ImageAndText:
                default:
                    DrawIcon(e.Graphics);
                    DrawText(e.Graphics);
                    break;
            }
        }
    }
}
