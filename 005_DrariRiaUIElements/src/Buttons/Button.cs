/*
 * A themed WinForms button that keeps its visual state (alignment, hover, press, pushed toggle,
 * image, icon, font, radius, enabled flag, text) in a ButtonStyle object and paints itself from
 * it. Size, focus and radius changes rebuild the cached GDI+ brushes, pens and paths through
 * ClientRectangleChanged. OnPaint fills the parent-coloured margin, recomputes the image and text
 * rectangles, then draws background, border, and image and/or text according to the style's show
 * mode. Mouse and Space key events drive ButtonClickDown and ButtonClickUp, which set the Clicked
 * flag and, when pushing is enabled, toggle Pushed. Style must be assigned in Initialize before
 * any handler or property runs, because most members read it.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DrariRia.UIElements.Themes;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.Common;

namespace DrariRia.UIElements.Buttons
{
    /// <summary>
    /// Subclasses change the look by overriding Initialize, DrawBorder, DrawBackground,
    /// CalculateRectangle and the Create* methods, which the base calls from OnPaint and
    /// ClientRectangleChanged.
    /// </summary>
    public class Button : System.Windows.Forms.Button
    {
        #region 字段
        //图片显示区域
        private Rectangle _imageRectangle;

        //文本显示区域
        private Rectangle _textRectangle;

        //背景画笔
        private Brush _backgroundBrush;
        //背景区域
        private GraphicsPath _backgroundPath;

        //焦点边框区域
        private GraphicsPath _borderFocusPath;
        //焦点边框画笔
        private Pen _borderFocusPen;

        //边框区域
        protected GraphicsPath _borderPath;
        //边框画笔
        protected Pen _borderPen;

        //填充背景画笔
        private SolidBrush _fillBackgroundBrush;
        //填充背景区域
        private Rectangle _fillBackgroundRect;

        //是否获取焦点
        private bool _gotFocus;

        //文本画笔
        protected SolidBrush _textBrush;

        //工具提示
        private ToolTip _tip;

        //文本绘制样式
        System.Drawing.StringFormat _textStringFormat;
        #endregion

        #region 创建实例对象
        /// <summary>
        /// Initialize is virtual, so a subclass override runs here, before that subclass's own
        /// constructor body.
        /// </summary>
        public Button(ButtonStyle style)
        {
            Initialize(style);
        }

        /// <summary>
        /// The parameterless Initialize picks the Default style here, and subclasses override it to
        /// pick their own type's style.
        /// </summary>
        public Button()
        {
            Initialize();
        }
        #endregion

        #region 对外方法及属性

        /// <summary>
        /// SetStyle only assigns this; the string format and cached brushes, pens and paths stay as
        /// built until their own rebuild points run.
        /// </summary>
        protected ButtonStyle Style{get;set;}

        public virtual AlignmentStyle Alignment
        {
            get { return Style.Alignment; }
            // Rebuilding the string format is needed because Left and Right alignment switch the
            // text to vertical drawing.
            set {
                if (Style.Alignment == value)
                    return;
                Style.Alignment = value;
                _textStringFormat=CreateTextStringFormat();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Set on the first mouse move over the control and cleared on mouse leave; FlatButton
        /// draws its border only while this is true.
        /// </summary>
        protected bool Selected
        {
            get { return Style.Selected; }
        }

        /// <summary>
        /// Flipped by ButtonClickUp when PushedEnabled is on; setting it here only repaints and
        /// raises no Click.
        /// </summary>
        public bool Pushed
        {
            get { return Style.Pushed; }
            set {
                if (Style.Pushed == value)
                    return;
                Style.Pushed = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// True from a press (mouse down or Space down) until the matching release or the pointer
        /// leaving the control.
        /// </summary>
        protected bool Clicked
        {
            get { return Style.Clicked; }
        }

        /// <summary>
        /// Reads come from the style, so the text brush and the focus pen take the style's colour
        /// for the current state.
        /// </summary>
        public override Color ForeColor
        {
            get { return Style.GetForeColor(); }
        }

        public Color BorderColor
        {
            get { return Style.BorderColor; }
        }

        /// <summary>
        /// Only a repaint is needed, because CalculateRectangle runs on every paint and picks up
        /// the new image.
        /// </summary>
        public Image Image
        {
            get { return Style.GetImage(); }
            set
            {
                Style.SetImage(value);
                this.Invalidate();
            }
        }

        public Image Icon
        {
            get { return Style.GetIcon(); }
            set
            {
                Style.SetIcon(value);
                this.Invalidate();
            }
        }
        #endregion

        #region 处理Button交互事件
        /// <summary>
        /// The region is clipped to the style's path, so pixels outside that shape are not part of
        /// the control.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            SetRegion();
            base.OnSizeChanged(e);
            Style.Size = this.Size;
        }

        /// <summary>
        /// Inside this class this.Enabled is the Enabled property below (Style.Enabled), so a
        /// style-disabled button raises no Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.Enabled)
                base.OnClick(e);
        }
        /// <summary>
        /// The image returned by the style is disposed only when disposing is true; the cached GDI+
        /// objects are disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Image != null)
                    this.Image.Dispose();
            }

            if (null != _fillBackgroundBrush)
                _fillBackgroundBrush.Dispose();

            if (null != _borderPen)
                _borderPen.Dispose();

            if (null != _borderPath)
                _borderPath.Dispose();

            if (null != _borderFocusPen)
                _borderFocusPen.Dispose();

            if (null != _borderFocusPath)
                _borderFocusPath.Dispose();

            if (null != _backgroundBrush)
                _backgroundBrush.Dispose();

            if (null != _backgroundPath)
                _backgroundPath.Dispose();

            if (null != _textBrush)
                _textBrush.Dispose();

            if (null != _textStringFormat)
                _textStringFormat.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Called for any mouse button, not only the left one.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ButtonClickDown();
        }

        /// <summary>
        /// Only repaints; the Selected flag is set by the first OnMouseMove.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        /// <summary>
        /// Clicked is cleared too, so dragging the pointer out while pressed drops the pressed
        /// look.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            Style.Selected = false;
            Style.Clicked = false;
            this.Invalidate();
        }

        /// <summary>
        /// The guard avoids a repaint on every move once the button is already marked as hovered.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!Style.Selected)
            {
                Style.Selected = true;
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ButtonClickUp();
        }

        /// <summary>
        /// Rebuilds the cached pens, paths and brushes for the new client size; Style.Size is kept
        /// in step here and in OnSizeChanged.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Style.Size = this.Size;
            ClientRectangleChanged();
            this.Invalidate();
        }

        /// <summary>
        /// Space gives keyboard users the same pressed look that a mouse press gives.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space)
            {
                ButtonClickDown();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space)
            {
                ButtonClickUp();
            }
        }

        /// <summary>
        /// Repaints even when Clicked was already set, so repeated key-down events keep the pressed
        /// look.
        /// </summary>
        protected virtual void ButtonClickDown()
        {
            if (!Style.Clicked)
            {
                Style.Clicked = true;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Pushed toggles on every release while pushedEnabled is true, whether or not Clicked was
        /// set; for example, two full presses move Pushed from false to true and back to false.
        /// </summary>
        protected virtual void ButtonClickUp()
        {
            if (Style.Clicked)
            {
                Style.Clicked = false;
            }
            if (Style.pushedEnabled)
            {
                Style.Pushed = !Style.Pushed;
            }
            this.Invalidate();
        }

        /// <summary>
        /// SetRegion uses this for the control's outline; the border, focus and background paths
        /// call Style.CreatePath directly.
        /// </summary>
        protected virtual GraphicsPath CreatePath(Rectangle rect)
        {
            return Style.CreatePath(rect);
        }

        #endregion

        #region 外观绘制
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// The order matters: the parent-coloured fill goes first, then background and border over
        /// it, then image or text on top. Rectangles are recomputed on each paint so image and
        /// show-mode changes need no separate rebuild, and any show mode other than Image or Text
        /// draws both.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            FillBackground(e.Graphics, e.ClipRectangle);

            CalculateRectangle();
            DrawBackground(e.Graphics);
            DrawBorder(e.Graphics);
            switch (Style.ShowModle)
            {
                case ShowModlue.Image:
                    DrawImage(e.Graphics);
                    break;
                case ShowModlue.Text:
                    DrawText(e.Graphics);
                    break;
                default:
                    DrawImage(e.Graphics);
                    DrawText(e.Graphics);
                    break;
            }
        }

        /// <summary>
        /// The old region is disposed only after the new one is assigned, because the control still
        /// refers to it until replaced.
        /// </summary>
        protected virtual void SetRegion()
        {
            Rectangle rect = this.ClientRectangle;
            Region region = this.Region;
            using (GraphicsPath path = this.CreatePath(rect))
                this.Region = new Region(path);
            if (region != null)
                region.Dispose();
        }

        /// <summary>
        /// The clip rectangle passed in is not used; the whole cached rectangle is filled, and
        /// nothing is drawn before the first ClientRectangleChanged has built the brush.
        /// </summary>
        protected virtual void FillBackground(Graphics g, Rectangle rect)
        {
            if (g != null && _fillBackgroundBrush != null)
                g.FillRectangle(_fillBackgroundBrush, _fillBackgroundRect);
        }

        /// <summary>
        /// One pixel larger on every side; for a 100x30 client this gives (-1,-1,102,32).
        /// </summary>
        private Rectangle CreateFillBackgroundRect()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(1, 1);

            return rect;
        }

        /// <summary>
        /// The parent's BackColor is captured when the cached objects are rebuilt, so a later
        /// change to it shows only after the next resize, focus or radius change.
        /// </summary>
        private SolidBrush CreateFillBackgroundBrush()
        {
            if (this.Parent != null)
                return new SolidBrush(this.Parent.BackColor);
            else
                return new SolidBrush( Color.Transparent);
        }

        /// <summary>
        /// The rectangle is shifted by the style's offset, the same shift applied to the border and
        /// background paths. If drawing throws, the error is written to the console, the style
        /// image is reset and the control repaints.
        /// </summary>
        protected virtual void DrawImage(Graphics g)
        {
            if (this.Image == null)
                return;
            Rectangle imgRect = this.imageRectangle;
            imgRect.Offset(this.buttonOffSet, this.buttonOffSet);
            try
            {
                g.DrawImage(this.Image,imgRect);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Style.ResetImage();
                this.Invalidate();
            }
        }

        /// <summary>
        /// The focus outline is drawn only while gotFocus is true, inside the normal border.
        /// </summary>
        protected virtual void DrawBorder(Graphics g)
        {
            if (null != _borderPen && null != _borderPath && g != null)
                g.DrawPath(_borderPen, _borderPath);

            if (gotFocus && g != null && _borderFocusPen != null && _borderFocusPath != null)
                g.DrawPath(_borderFocusPen, _borderFocusPath);
        }

        /// <summary>
        /// For a 100x30 client with offset 0, the rectangle goes to (1,1,98,28) and then to
        /// (5,5,90,20).
        /// </summary>
        private GraphicsPath CreateBorderFocusPath()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            rect.Inflate(-4, -4);

            return Style.CreatePath(rect);
        }

        /// <summary>
        /// A dotted line of 1-unit dashes and 3-unit gaps, scaled by the pen width.
        /// </summary>
        private Pen CreateBorderFocusPen()
        {
            Pen pen = new Pen(this.ForeColor);
            pen.DashStyle = DashStyle.Custom;
            pen.DashPattern = new float[] { 1, 3 };
            return pen;
        }

        /// <summary>
        /// Two pixels inside the client area; for a 100x30 client with offset 0 this is
        /// (2,2,96,26).
        /// </summary>
        private GraphicsPath CreateBorderPath()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            rect.Inflate(-1,-1);
            return Style.CreatePath(rect);
        }

        /// <summary>
        /// The brush is built over the same rectangle as the background, and it is disposed once
        /// the pen is made. Focus widens the pen to 2, which is why the gotFocus setter rebuilds
        /// the cached objects.
        /// </summary>
        protected virtual Pen CreateBorderPen()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            Pen pen;
            using (Brush brush = Style.CreateBorderBrush(rect))
                pen = new Pen(brush);
            if (gotFocus)
                pen.Width = 2;
            return pen;
        }

        /// <summary>
        /// AntiAlias set here stays on the Graphics for the border, image and text drawn after it
        /// in OnPaint.
        /// </summary>
        protected virtual void DrawBackground(Graphics g)
        {
            if (null == g)
                return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The brush is made again for each paint, so the fill follows the state (hover,
            // press, pushed, disabled) and not only the size.
            if (_backgroundBrush != null)
                _backgroundBrush.Dispose();
            _backgroundBrush = CreateBackgroundBrush();
            if (_backgroundBrush != null && _backgroundPath != null)
                g.FillPath(_backgroundBrush, _backgroundPath);
        }

        /// <summary>
        /// One pixel inside the client area and shifted by the style offset, the same rectangle
        /// that CreateBackgroundBrush uses, so a gradient lines up with the filled shape.
        /// </summary>
        protected virtual GraphicsPath CreateBackgroundPath()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            return Style.CreatePath(rect);
        }

        private Brush CreateBackgroundBrush()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Offset(this.buttonOffSet, this.buttonOffSet);
            return Style.CreateBackgroundBrush(rect);
        }

        /// <summary>
        /// Draws into the rectangle from CalculateRectangle, shifted by the style offset, using the
        /// style's font.
        /// </summary>
        protected virtual void DrawText(Graphics g)
        {
            Rectangle textRect = this.textRectangle;
            textRect.Offset(this.buttonOffSet,this.buttonOffSet);
            // A new brush is created on every text draw, so the text follows the state's colour;
            // the previous one is disposed.
            this.CreateTextBrush();
            if (_textBrush != null  && _textStringFormat != null)
                DrawString(g, this.Text, this.Style.Font, _textBrush, textRect, _textStringFormat);
        }
        
        /// <summary>
        /// The field holds the new brush before the old one is disposed.
        /// </summary>
        private void CreateTextBrush()
        {
            SolidBrush textBrush = _textBrush;
            _textBrush = new SolidBrush(this.ForeColor);
            if (null != textBrush)
                textBrush.Dispose();
        }

        /// <summary>
        /// Measures the text, places its bounds inside rect according to TextAlign, clamps the left
        /// and top edges to rect, and limits the size along the layout direction. With '&amp;'
        /// removed when UseMnemonic is on, rect (10,5,80,20) and a measured size of 40x12 under
        /// MiddleCenter give location (30,9). The width is then min(40, 90-30) = 40 and the height
        /// is 12.
        /// </summary>
        protected virtual Rectangle CreateTextRectangle(Graphics graphics, string text, Rectangle rect, Font font, StringFormat stringformat)
        {
            Rectangle textrect = new Rectangle();
            string t = text;
            if (this.UseMnemonic)
                t = Text.Replace("&", "");

            CharacterRange[] cr ={ new CharacterRange(0, t.Length) };
            stringformat.SetMeasurableCharacterRanges(cr);
            // The large layout box keeps the measurement from being cut short for ordinary button
            // text.
            Rectangle Rect = new Rectangle(0, 0, 1000, 1000);

            RectangleF sfRect = graphics.MeasureCharacterRanges(t, font, Rect, stringformat)[0].GetBounds(graphics);

            switch (this.TextAlign)
            {
                case ContentAlignment.BottomCenter:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width) / 2), (int)(rect.Top + rect.Height - sfRect.Height));
                    break;
                case ContentAlignment.BottomLeft:
                    textrect.Location = new Point(rect.Left, (int)(rect.Top + rect.Height - sfRect.Height));
                    break;
                case ContentAlignment.BottomRight:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width)),
                                                  (int)(rect.Top + rect.Height - sfRect.Height));
                    break;
                case ContentAlignment.MiddleCenter:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width) / 2),
                                                  (int)(rect.Top + (rect.Height - sfRect.Height) / 2));
                    break;
                case ContentAlignment.MiddleLeft:
                    textrect.Location = new Point(rect.Left,
                                                  (int)(rect.Top + (rect.Height - sfRect.Height) / 2));
                    break;
                case ContentAlignment.MiddleRight:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width)),
                                                  (int)(rect.Top + (rect.Height - sfRect.Height) / 2));
                    break;
                case ContentAlignment.TopCenter:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width) / 2), rect.Top);
                    break;
                case ContentAlignment.TopLeft:
                    textrect.Location = new Point(rect.Left, rect.Top);
                    break;
                case ContentAlignment.TopRight:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width)), rect.Top);
                    break;
                default:
                    textrect.Location = new Point((int)(rect.Left + (rect.Width - sfRect.Width) / 2),
                                                  (int)(rect.Top + (rect.Height - sfRect.Height) / 2));
                    break;
            }

            // Text wider or taller than rect would get a position before rect's left or top edge,
            // so it is pulled back to that edge.
            if (textrect.Left<rect.Left)
                textrect.X = rect.Left;
            if (textrect.Top<rect.Top)
                textrect.Y = rect.Top;

            // Top and Bottom layouts cap the height at rect's bottom edge; the other layouts cap
            // the width at rect's right edge.
            switch (this.Alignment)
            {
                case AlignmentStyle.Bottom:
                case AlignmentStyle.Top:
                    textrect.Size = new Size((int)sfRect.Size.Width,
                            Math.Min((int)sfRect.Size.Height, (rect.Top + rect.Height) - textrect.Top));
                    break;
                default:
                    textrect.Size = new Size(Math.Min((int)sfRect.Size.Width, (rect.Left + rect.Width) - textrect.Left),
                                         (int)sfRect.Size.Height);
                    break;
            }
            return textrect;
        }

        /// <summary>
        /// Alignment sets the horizontal placement and LineAlignment the vertical placement, so
        /// TopRight gives Near and Far. The caller owns the returned object.
        /// </summary>
        protected virtual StringFormat CreateTextStringFormat()
        {
            StringFormat stringFormat = new StringFormat();
            switch (this.TextAlign)
            {
                case ContentAlignment.BottomCenter:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleRight:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.TopCenter:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
                default:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
            }
            // The text stays on one line and is cut at a character when too long, and an '&'
            // prefix is shown as an underlined hotkey letter.
            stringFormat.Trimming = StringTrimming.Character;
            stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            // Left and Right alignment (a button on a side bar) draw the text vertically; Top and
            // Bottom keep it horizontal, under the image of their column layout.
            switch (Alignment)
            {
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                    break;
            }
            return stringFormat;
        }

        /// <summary>
        /// The container keeps the transform local to this call. For Left alignment outside zh-CN,
        /// translating by (2·Left+Width, 2·Top+Height) and rotating 180° maps each point (x,y) to
        /// (2L+W−x, 2T+H−y), turning the rectangle about its own centre. Rect (10,20,30,100) has
        /// centre (25,70) and translation (50,140).
        /// </summary>
        private void DrawString(Graphics graphics, string text, Font font, Brush brush, Rectangle rectangle, StringFormat stringformat)
        {
            GraphicsContainer gc = graphics.BeginContainer();
            if (DrariRia.UIElements.UISetting.DefaultSetting.CurrentCulture != "zh-CN")
            {
                if (this.Alignment == AlignmentStyle.Left)
                {
                    graphics.TranslateTransform(rectangle.Left * 2 + rectangle.Width, rectangle.Top * 2 + rectangle.Height);
                    graphics.RotateTransform(180);
                }
            }
            graphics.DrawString(text, font, brush, rectangle, stringformat);
            graphics.EndContainer(gc);
        }
        #endregion

        #region 自定义属性
        /// <summary>
        /// Read on each use, so every Create* and Draw* method sees the style's current offset.
        /// </summary>
        protected int buttonOffSet
        {
            get
            {
                return Style.GetButtonOffSet();
            }
        }

        protected Rectangle imageRectangle
        {
            get { return _imageRectangle; }
            set { _imageRectangle = value; }
        }

        protected Rectangle textRectangle
        {
            get { return _textRectangle; }
            set { _textRectangle = value; }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// The default branch covers Left, Right and any other value: the image height is capped at
        /// Height−12 (6 px above and below), and the width is scaled to keep the aspect ratio. A
        /// 32x32 image on a 24-high button becomes 12x12. With Radius 4 and Width 100, it sits at
        /// x=10, and the text starts at x=25 with width 69.
        /// </summary>
        protected virtual void CalculateRectangle()
        {
            Size imageSize=new Size();
            Image img = this.Image;

            switch (Alignment)
            {
                case AlignmentStyle.Left:
                case AlignmentStyle.Right:
                default:
                    switch (Style.ShowModle)
                    {
                        case ShowModlue.Image:
                            imageSize.Height = Math.Min(Style.ImageSize.Height, this.Height - 12);
                            imageSize.Width = (Style.ImageSize.Width * imageSize.Height) / Style.ImageSize.Height;
                            _imageRectangle = new Rectangle((this.Width - imageSize.Width) / 2, (this.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                            _textRectangle = new Rectangle(0, 0, 0, 0);
                            break;
                        case ShowModlue.Text:
                            _imageRectangle = new Rectangle(0, 0, 0, 0);
                            _textRectangle = new Rectangle(3 + this.Style.Radius + 3, 6, this.Width - (3 + this.Style.Radius + 3) * 2, this.Height - 12);
                            break;
                        default:
                            if (null != img)
                            {
                                imageSize.Height = Math.Min(Style.ImageSize.Height, this.Height - 12);
                                imageSize.Width = (Style.ImageSize.Width * imageSize.Height) / Style.ImageSize.Height;
                                _imageRectangle = new Rectangle(3 +this.Style.Radius + 3, (this.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                                _textRectangle = new Rectangle((6 + imageSize.Width + this.Style.Radius + 3), 6, this.Width - (9 + imageSize.Width + this.Style.Radius + 6), this.Height - 12);
                            }
                            else
                            {
                                _imageRectangle = new Rectangle(0, 0, 0, 0);
                                _textRectangle = new Rectangle(3 + this.Style.Radius + 3, 6, this.Width - (3 + this.Style.Radius + 3) * 2, this.Height - 12);
                            }
                            break;
                    }
                    break;
                // Top and Bottom stack the image above the text: the image width is capped at
                // Width−12 and centred horizontally, and the text takes the space below it.
                case AlignmentStyle.Bottom:
                case AlignmentStyle.Top:
                    switch (Style.ShowModle)
                    {
                        case ShowModlue.Image:
                            imageSize.Width = Math.Min(Style.ImageSize.Width, this.Width - 12);
                            imageSize.Height = (Style.ImageSize.Height * imageSize.Width) / Style.ImageSize.Width;
                            _imageRectangle = new Rectangle((this.Width - imageSize.Width) / 2, (this.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                            _textRectangle = new Rectangle(0, 0, 0, 0);
                            break;
                        case ShowModlue.Text:
                            _imageRectangle = new Rectangle(0, 0, 0, 0);
                            _textRectangle = new Rectangle(3 + this.Style.Radius + 3, 6, this.Width - (3 + this.Style.Radius + 3) * 2, this.Height - 12);
                            break;
                        default:
                            if (null != img)
                            {
                                imageSize.Width = Math.Min(Style.ImageSize.Width, this.Width - 12);
                                imageSize.Height = (Style.ImageSize.Height * imageSize.Width) / Style.ImageSize.Width;
                                _imageRectangle = new Rectangle((this.Width - imageSize.Width) / 2, 3 + this.Style.Radius + 3, imageSize.Width, imageSize.Height);
                                _textRectangle = new Rectangle(6, 6 + imageSize.Height + this.Style.Radius + 3, this.Width - 12, this.Height - (9 + imageSize.Height + this.Style.Radius + 6));
                            }
                            else
                            {
                                _imageRectangle = new Rectangle(0, 0, 0, 0);
                                _textRectangle = new Rectangle(3 + this.Style.Radius + 3, 6, this.Width - (3 + this.Style.Radius + 3) * 2, this.Height - 12);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the live style object, so changes made to it show on the next paint.
        /// </summary>
        public ButtonStyle GetStyle()
        {
            return Style;
        }

        public void SetStyle(ButtonStyle style)
        {
            this.Style = style;
        }

        //初始化变量
        protected virtual void Initialize()
        {
            Initialize(ButtonStyle.GetButtonStyle(ButtonType.Default));
        }

        //初始化变量
        protected virtual void Initialize(ButtonStyle style)
        {
            // Style is set first, because the lines below and the resize handlers they trigger
            // read it.
            SetStyle(style);
            base.Text = Style.Text;
            // Changing Size raises the resize events, whose handlers rebuild the region and the
            // cached drawing objects from the style.
            this.Size = Style.Size;

            // UserPaint makes OnPaint draw the whole control, and SupportsTransparentBackColor
            // allows a transparent BackColor.
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.SetStyle(ControlStyles.UserPaint, true);

            // The gotFocus setter calls ClientRectangleChanged, so the cached drawing objects
            // exist even when setting Size raised no resize.
            this.gotFocus = false;

            // Created before any TipText assignment, which registers its text on this tooltip.
            this._tip = new ToolTip();

            this.PushedEnabled = Style.pushedEnabled;
            this.UseMnemonic = Style.UseMnemonic;

            // Built after the style is in place, because Alignment and the text settings read it.
            _textStringFormat = CreateTextStringFormat();

        }

        //初始化画笔、画刷、区域
        protected virtual void ClientRectangleChanged()
        {
            // The objects made for the old size are disposed once their replacements are set.
            IDisposable[] old = { _fillBackgroundBrush, _borderPen, _borderPath, _borderFocusPen, _borderFocusPath, _backgroundBrush, _backgroundPath };
            _fillBackgroundBrush = CreateFillBackgroundBrush();
            _fillBackgroundRect = CreateFillBackgroundRect();

            // The border pen width depends on gotFocus, so the cached objects are rebuilt whenever
            // focus state is set.
            _borderPen = CreateBorderPen();
            _borderPath = CreateBorderPath();

            _borderFocusPen = CreateBorderFocusPen();
            _borderFocusPath = CreateBorderFocusPath();

            // DrawBackground replaces this brush on each paint; the one built here is used until
            // the first paint.
            _backgroundBrush = CreateBackgroundBrush();
            _backgroundPath = CreateBackgroundPath();
            foreach (IDisposable item in old)
                if (item != null)
                    item.Dispose();
        }
        #endregion

        #region MyProperty
        /// <summary>
        /// 获取或设置文本字体
        /// </summary>
        public override System.Drawing.Font Font
        {
            // When the style has no font, it is filled once from the parent's font, or else from
            // the base font; after that, later changes to the parent's font are not followed.
            get 
            {
                if (Style.Font == null)
                {
                    if (this.Parent != null&&this.Parent.Font!=null)
                        Style.Font = this.Parent.Font;
                    else
                        Style.Font = base.Font;
                }
                return Style.Font;
            }
            set 
            {
                // Assigning null gives the same fallback as the getter, so Style.Font is never
                // left null here.
                Style.Font = value;
                if (Style.Font == null)
                {
                    if (this.Parent != null && this.Parent.Font != null)
                        Style.Font = this.Parent.Font;
                    else
                        Style.Font = base.Font;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// Turning this off leaves Pushed at its current value.
        /// </summary>
        public Boolean PushedEnabled
        {
            get { return Style.pushedEnabled; }
            set { Style.pushedEnabled = value; }
        }
        /// <summary>
        /// An unchanged value returns early. The radius also sets the text and image insets in
        /// CalculateRectangle.
        /// </summary>
        public int Radius
        {
            get { return Style.Radius; }
            set 
            {
                if (Style.Radius == value)
                    return;
                Style.Radius = value;
                // The region and the cached paths follow the new corners.
                SetRegion();
                ClientRectangleChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Each assignment rebuilds all cached drawing objects, since the border pen width and the
        /// focus outline depend on it.
        /// </summary>
        protected bool gotFocus 
        {
            get
            {
                return _gotFocus;
            }
            set
            {
                _gotFocus = value;
                ClientRectangleChanged();
            }
        }

        /// <summary>
        /// This hides Control.Enabled and stores only the style flag; OnClick and FlatButton read
        /// this property.
        /// </summary>
        public bool Enabled
        {
            get { return Style.Enabled; }
            set 
            {
                if (Style.Enabled != value)
                {
                    Style.Enabled = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Stores the text in the style and registers it on the ToolTip created in Initialize.
        /// </summary>
        public string TipText
        {
            get { return Style.tipText; }
            set
            {
                Style.tipText = value;
                _tip.SetToolTip(this, Style.tipText);//设置提示信息
            }

        }

        /// <summary>
        /// 获取或设置控件文本
        /// </summary>
        public String Text
        {
            get
            {
                return base.Text;
            }
            // Keeps base.Text and Style.Text equal; Initialize copies Style.Text into base.Text
            // for the initial value.
            set
            {
                base.Text = value;
                Style.Text = value;
                this.Invalidate();
            }
        }
        #endregion
    }
}
