/*
 * Paints the client area of every control attached through SetControl by handling that control's
 * Paint event. Style selects one of three fills: a solid BackColor, BackColor fading to
 * transparent, or a gradient from BeginColor to EndColor. Align chooses the gradient's direction,
 * and a 2-pixel border can be drawn on top. Setting a colour, the style or the alignment calls
 * Refresh, which invalidates the attached controls so they repaint.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.Tabs
{	
    /// <summary>
    /// 調色器
    /// </summary>
    public class Decorator
    {
        private Color _endColor = Color.White;
        /// <summary>
        /// 色彩
        /// </summary>
        public Color EndColor
        {
            get { return _endColor; }
            set 
            {
                _endColor = value;
                Refresh();
            }
        }

        private Color _beginColor = Color.Black;
        /// <summary>
        /// 色彩
        /// </summary>
        public Color BeginColor
        {
            get { return _beginColor; }
            set 
            {
                _beginColor = value;
                Refresh();
            }
        }

        private Color _backColor = Color.Navy;
        /// <summary>
        /// 色彩
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            set 
            {
                _backColor = value;
                Refresh();
            }
        }

        private ColorStyle _style = ColorStyle.Alpha;
        /// <summary>
        /// 風格
        /// </summary>
        public ColorStyle Style
        {
            get { return _style; }
            set 
            {
                _style = value;
                Refresh();
            }
        }

        /// <summary>
        /// No initializer, so the alignment starts at the enum's default value until Align is set.
        /// </summary>
        private ColorAlignment _align;	
        /// <summary>
        /// 楋x
        /// </summary>
        public ColorAlignment Align
        {
            get { return _align; }
            set 
            {
                _align = value;
                Refresh();
            }
        }

        /// <summary>
        /// Holds the attached controls. Refresh walks this list, and RemoveControl takes entries
        /// out of it.
        /// </summary>
        private ArrayList _controlList = new ArrayList();

        /// <summary>
        /// 楋xク芪攵#G
        /// </summary>
        /// <param name="ctl">癸ゅ</param>
        public void SetControl(Control ctl)
        {
            // Each call adds one entry and one Paint handler. RemoveControl undoes one of each.
            _controlList.Add(ctl);
            ctl.Paint += new PaintEventHandler(OnControlPaint);
        }

        /// <summary>
        /// 郈埃楋x
        /// </summary>
        /// <param name="ctl">癸ゅ</param>
        public void RemoveControl(Control ctl)
        {
            // A new delegate instance can unhook the handler, because delegates compare equal when
            // their target and method match.
            ctl.Paint -= new PaintEventHandler(OnControlPaint);
            _controlList.Remove(ctl);
        }

        /// <summary>
        /// 屐沮sō腹よ
        /// </summary>
        public void Refresh()
        {
            // Only controls whose handle exists are invalidated. Controls without a handle paint
            // with the current values once they are created.
            foreach (Control tmpCtl in _controlList)
            {
                if (tmpCtl.IsHandleCreated)
                    tmpCtl.Invalidate();
            }
        }

        private Color _borderColor = Color.White;
        /// <summary>
        /// Unlike the colour properties, BorderColor and DrawBorder do not call Refresh, so a
        /// change shows on the control's next repaint.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        private bool _drawBorder;
        public bool DrawBorder
        {
            get { return _drawBorder; }
            set { _drawBorder = value; }
        }

        /// <summary>
        /// Set by ListTab. When true, CaseIt leaves the bottom edge open.
        /// </summary>
        internal bool _withoutBottom = false;

        #region J猭ó
        /// <summary>
        /// The fill is drawn first and the border afterwards, so the border lies on top of the
        /// fill.
        /// </summary>
        private void OnControlPaint(Object sender, PaintEventArgs e)
        {
            if (e == null) return;

            Control cur = sender as Control;

            if (cur == null) return;

            Rectangle rec = cur.ClientRectangle;

            // A zero-width or zero-height client area is skipped. The gradient brush needs a
            // rectangle with non-zero size.
            if (rec.Width < 1 || rec.Height < 1) return;

            switch (_style)
            {
                case ColorStyle.Solid:
                    Brush brush = new SolidBrush(_backColor);
                    e.Graphics.FillRectangle(brush, rec);
                    brush.Dispose();
                    break;
                case ColorStyle.Alpha:
                    // The end colour is BackColor with alpha 0. Navy (0,0,128), for example, fades
                    // to ARGB(0,0,0,128), which is fully transparent.
                    Color clrTemp = Color.FromArgb(0, _backColor.R, _backColor.G, _backColor.B);
                    this.BrushIt(e.Graphics, _backColor, clrTemp, rec);
                    break;
                case ColorStyle.Linear:
                    this.BrushIt(e.Graphics, _beginColor, _endColor, rec);
                    break;
            }

            if (_drawBorder)
                this.CaseIt(e.Graphics, _borderColor, rec);
        }
        #endregion

        #region barush&case
        /// <summary>
        /// The mode gives the brush's natural direction: top to bottom, left to right, or diagonal.
        /// Alignments that run the other way swap the two colours so that clrBegin appears at the
        /// named start side. An unmatched value keeps the defaults: vertical, not swapped.
        /// </summary>
        private void BrushIt(Graphics g, Color clrBegin, Color clrEnd, Rectangle rec)
        {
            Color begin = clrBegin;
            Color end = clrEnd;
            LinearGradientMode mode = LinearGradientMode.Vertical;

            switch (_align)
            {
                case ColorAlignment.BottomTop:
                    begin = clrEnd;
                    end = clrBegin;
                    mode = LinearGradientMode.Vertical;
                    break;
                case ColorAlignment.TopBottom:
                    begin = clrBegin;
                    end = clrEnd;
                    mode = LinearGradientMode.Vertical;
                    break;
                case ColorAlignment.LeftRight:
                    begin = clrBegin;
                    end = clrEnd;
                    mode = LinearGradientMode.Horizontal;
                    break;
                case ColorAlignment.RightLeft:
                    begin = clrEnd;
                    end = clrBegin;
                    mode = LinearGradientMode.Horizontal;
                    break;
                case ColorAlignment.BottomLeft2TopRight:
                    begin = clrEnd;
                    end = clrBegin;
                    mode = LinearGradientMode.BackwardDiagonal;
                    break;
                case ColorAlignment.TopRight2BottomLeft:
                    begin = clrBegin;
                    end = clrEnd;
                    mode = LinearGradientMode.BackwardDiagonal;
                    break;
                case ColorAlignment.BottomRight2TopLeft:
                    begin = clrEnd;
                    end = clrBegin;
                    mode = LinearGradientMode.ForwardDiagonal;
                    break;
                case ColorAlignment.TopLeft2BottomRight:
                    begin = clrBegin;
                    end = clrEnd;
                    mode = LinearGradientMode.ForwardDiagonal;
                    break;
            }

            // A new brush is made on each paint and disposed right after use.
            Brush brush = new LinearGradientBrush(rec, begin, end, mode);
            g.FillRectangle(brush, rec);
            brush.Dispose();
        }

        /// <summary>
        /// The border follows rec's edges. A 2-pixel pen is centred on each line, so part of the
        /// border falls outside the client area.
        /// </summary>
        private void CaseIt(Graphics g, Color clrBorder, Rectangle rec)
        {
            Pen _pen = new Pen(clrBorder);
            _pen.Width = 2;

            Rectangle drawRec = rec;
            if (_withoutBottom)
            {
                // Three sides are drawn: up the left edge, across the top and down the right edge.
                // There is no bottom line.
                g.DrawLines(_pen, new Point[]{	new Point(drawRec.X, drawRec.Y+rec.Height),new Point(drawRec.X, drawRec.Y),
												new Point(drawRec.X + drawRec.Width, drawRec.Y),
												new Point(drawRec.X + drawRec.Width, drawRec.Y + drawRec.Height)});
            }
            else
            {
                g.DrawRectangle(_pen, drawRec);
            }
            _pen.Dispose();
        }
        #endregion
    }
}
