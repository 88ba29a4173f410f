/*
 * A hand-cursor tile standing for one display. It paints the screen index large in the centre,
 * with the screen's origin and size in two small lines along the bottom. Its colours depend on two
 * flags: selection, set through IsSelected, and hover, tracked by the mouse enter and leave
 * handlers. Every change to either flag runs SetColor, which picks system colours and invalidates
 * the panel so OnPaint redraws with the new ForeColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace DrariRia.UIElements.ScreenSelecter
{
    /// <summary>
    /// 显示器选择单元项
    /// </summary>
    public class ScreenItemPanel : Panel
    {
        /// <summary>
        /// 当前显示器
        /// </summary>
        public Screen CurrentScreen;

        /// <summary>
        /// 显示器索引号
        /// </summary>
        int screenIndex;

        /// <summary>
        /// 是否键选择
        /// </summary>
        bool _isSelected = false;

        /// <summary>
        /// 鼠标是否进入
        /// </summary>
        bool _isMouseEnter = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="index">显示器索引号</param>
        /// <param name="screen">当前显示器</param>
        public ScreenItemPanel(int index, Screen screen)
            : base()
        {
            this.CurrentScreen = screen;
            // The index is only drawn as text and is never used to look up the screen.
            this.screenIndex = index;
            this.Cursor = Cursors.Hand;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Repaints after each layout pass because the font sizes in OnPaint depend on the
            // client height.
            this.Invalidate();
        }

        /// <summary>
        /// 重绘背景
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Fills the whole client area with the current BackColor, which SetColor changes on
            // hover and selection.
            using (SolidBrush brush = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
        }

        /// <summary>
        /// 获取或设置是否选择键
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                SetColor();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _isMouseEnter = true;
            SetColor();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _isMouseEnter = false;
            SetColor();
        }

        /// <summary>
        /// Hovered and selected gives Highlight with HighlightText. Hovered only gives
        /// ControlLight, selected only gives Highlight with ControlText, and neither gives Control.
        /// </summary>
        private void SetColor()
        { 
            if (this._isMouseEnter)
            {
                if (this._isSelected)
                {
                    this.BackColor = SystemColors.Highlight;
                    this.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    this.BackColor = SystemColors.ControlLight;
                    this.ForeColor = SystemColors.ControlText;
                }
            }
            else
            {
                if (this._isSelected)
                {
                    this.BackColor = SystemColors.Highlight;
                    this.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    this.BackColor = SystemColors.Control;
                    this.ForeColor = SystemColors.ControlText;
                }
            }
            this.Invalidate();
        }
         

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Width and height are reduced by one so the right and bottom edges of the border fall
            // inside the client area.
            e.Graphics.DrawRectangle(SystemPens.ControlText, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The index font size is half the client height, for example 40 for an 80-pixel tile.
            // A height of 0 or 1 gives 0, so the control's own font size is used instead.
            int s = this.ClientRectangle.Height / 2;
            if (s <= 0)
            {
                s = (int)(this.Font.Size);
            }
            Font tFont = new Font(this.Font.FontFamily, s, this.Font.Style);
            SolidBrush brush = new SolidBrush(this.ForeColor);
            e.Graphics.DrawString(screenIndex.ToString(), tFont, brush, this.ClientRectangle, format);
            tFont.Dispose();

            // The detail font is an eighth of the height, so an 80-pixel tile gets 10. Heights
            // below 8 fall back to the control font size.
            s = this.ClientRectangle.Height / 8;
            if (s <= 0)
            {
                s = (int)(this.Font.Size);
            }
            tFont = new Font(this.Font.FontFamily, s, this.Font.Style);

            format.Alignment = StringAlignment.Near;

            // Each detail line is font size plus 2 tall, and the lines stack up from the bottom.
            // With size 10, this line starts at Bottom - (10 + 2) * 2 = Bottom - 24, and the size
            // line starts at Bottom - 12.
            Rectangle rect = new Rectangle(this.ClientRectangle.X, (int)(this.ClientRectangle.Bottom - (tFont.Size + 2) * 2), this.ClientRectangle.Width, (int)tFont.Size + 2);
            e.Graphics.DrawString(string.Format("X:{0}; Y:{1}", 
                this.CurrentScreen.Bounds.Location.X ,
                this.CurrentScreen.Bounds.Location.Y),
                tFont, brush, rect, format);


            rect = new Rectangle(this.ClientRectangle.X, (int)(this.ClientRectangle.Bottom - (tFont.Size + 2) * 1), this.ClientRectangle.Width, (int)tFont.Size + 2);
            e.Graphics.DrawString(string.Format("W:{0}; H:{1}", 
                this.CurrentScreen.Bounds.Size.Width ,
                this.CurrentScreen.Bounds.Size.Height),
                tFont, brush, rect, format);
            tFont.Dispose();
            brush.Dispose();
            format.Dispose();
        }
    }
}
