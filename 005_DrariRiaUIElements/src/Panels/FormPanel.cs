using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes.Styles;
using Button = DrariRia.UIElements.Buttons.Button;

namespace DrariRia.UIElements.Panels
{
    /// <summary>
    /// The bar of ExtendForm, styled by FormPanelStyle: the logo at the start, one form button per
    /// child laid out along the bar, and the system menu glyph at the far end. Enumerating the
    /// panel gives its buttons in the order they were added.
    /// </summary>
    public class FormPanel : Panel, IEnumerable
    {
        /// <summary>
        /// Gap between the logo and the bar edges.
        /// </summary>
        private const int LogoMargin = 4;

        /// <summary>
        /// Side of the square that holds the system menu glyph.
        /// </summary>
        private const int SystemMenuSize = 24;

        private readonly FormPanelStyle _formPanelStyle = FormPanelStyle.GetDefaultStyle();
        private readonly List<Button> _buttons = new List<Button>();
        private Rectangle _logoRectangle;
        private Rectangle _systemMenuRectangle;
        private bool _systemMenuHot;

        /// <summary>
        /// Raised by a click on the system menu glyph with the glyph's screen rectangle.
        /// </summary>
        public event OnSystemMenuClickEventHandler OnSystemMenuClick;

        /// <summary>
        /// The panel drawing comes from the bar style's base panel style.
        /// </summary>
        protected override void Initialize()
        {
            Initialize(_formPanelStyle.baseStyle);
        }

        /// <summary>
        /// The picture at the start of the bar; null leaves the space to the buttons.
        /// </summary>
        public Image logoImage
        {
            get { return _formPanelStyle.logoImage; }
            set
            {
                _formPanelStyle.logoImage = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>
        /// The form edge the bar stands on. Top and Bottom lay the buttons out left to right, Left
        /// and Right top to bottom; each button's notch faces away from that edge.
        /// </summary>
        public AlignmentStyle Alignment
        {
            get { return _formPanelStyle.Alignment; }
            set
            {
                if (_formPanelStyle.Alignment == value)
                {
                    return;
                }
                _formPanelStyle.Alignment = value;
                foreach (Button button in _buttons)
                {
                    button.Alignment = value;
                }
                PerformLayout();
                Invalidate();
            }
        }

        private bool Horizontal
        {
            get { return Alignment != AlignmentStyle.Left && Alignment != AlignmentStyle.Right; }
        }

        /// <summary>
        /// Puts the button at the end of the bar.
        /// </summary>
        public void Add(Button button)
        {
            if (button == null || _buttons.Contains(button))
            {
                return;
            }
            button.Alignment = Alignment;
            button.Click += button_Click;
            _buttons.Add(button);
            Controls.Add(button);
            PerformLayout();
        }

        public void Remove(Button button)
        {
            if (button == null || !_buttons.Remove(button))
            {
                return;
            }
            button.Click -= button_Click;
            Controls.Remove(button);
            PerformLayout();
            Invalidate();
        }

        /// <summary>
        /// Pushes the given button and releases the others.
        /// </summary>
        public void Activate(Button button)
        {
            foreach (Button b in _buttons)
            {
                b.Pushed = b == button;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so a caller may remove buttons while going through them.
            return _buttons.ToArray().GetEnumerator();
        }

        private void button_Click(object sender, System.EventArgs e)
        {
            Activate(sender as Button);
        }

        /// <summary>
        /// Logo first, then the buttons spaced by formButtonSplit, each formButtonWidth long and as
        /// thick as the bar; the system menu glyph sits at the far end.
        /// </summary>
        protected override void CalculateBounds()
        {
            base.CalculateBounds();
            int thickness = Horizontal ? ClientSize.Height : ClientSize.Width;
            int length = Horizontal ? ClientSize.Width : ClientSize.Height;

            int logoLength = 0;
            Image logo = logoImage;
            if (logo != null && logo.Height > 0 && thickness > LogoMargin * 2)
            {
                int logoThickness = thickness - LogoMargin * 2;
                // The logo keeps its proportions, fitted to the bar's thickness.
                logoLength = Horizontal
                    ? logo.Width * logoThickness / logo.Height
                    : logo.Height * logoThickness / logo.Width;
                _logoRectangle = Horizontal
                    ? new Rectangle(LogoMargin, LogoMargin, logoLength, logoThickness)
                    : new Rectangle(LogoMargin, LogoMargin, logoThickness, logoLength);
                logoLength += LogoMargin;
            }
            else
            {
                _logoRectangle = Rectangle.Empty;
            }

            if (_formPanelStyle.showSystemMenu)
            {
                int offset = (thickness - SystemMenuSize) / 2;
                int start = length - SystemMenuSize - offset;
                _systemMenuRectangle = Horizontal
                    ? new Rectangle(start, offset, SystemMenuSize, SystemMenuSize)
                    : new Rectangle(offset, start, SystemMenuSize, SystemMenuSize);
            }
            else
            {
                _systemMenuRectangle = Rectangle.Empty;
            }

            int position = logoLength + _formPanelStyle.formButtonSplit;
            foreach (Button button in _buttons)
            {
                button.Bounds = Horizontal
                    ? new Rectangle(position, 0, _formPanelStyle.formButtonWidth, thickness)
                    : new Rectangle(0, position, thickness, _formPanelStyle.formButtonWidth);
                position += _formPanelStyle.formButtonWidth + _formPanelStyle.formButtonSplit;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image logo = logoImage;
            if (logo != null && !_logoRectangle.IsEmpty)
            {
                e.Graphics.DrawImage(logo, _logoRectangle);
            }
            DrawSplitterLines(e.Graphics);
            DrawSystemMenu(e.Graphics);
        }

        /// <summary>
        /// A light and a dark line in the middle of each gap after the logo and between buttons.
        /// </summary>
        private void DrawSplitterLines(Graphics g)
        {
            int split = _formPanelStyle.formButtonSplit;
            if (_buttons.Count == 0 || split < 2)
            {
                return;
            }
            using (var light = new Pen(_formPanelStyle.SplitterLineLightColor))
            using (var dark = new Pen(_formPanelStyle.SplitterLineDrakColor))
            {
                foreach (Button button in _buttons)
                {
                    if (Horizontal)
                    {
                        int x = button.Left - split / 2;
                        g.DrawLine(dark, x - 1, 4, x - 1, Height - 5);
                        g.DrawLine(light, x, 4, x, Height - 5);
                    }
                    else
                    {
                        int y = button.Top - split / 2;
                        g.DrawLine(dark, 4, y - 1, Width - 5, y - 1);
                        g.DrawLine(light, 4, y, Width - 5, y);
                    }
                }
            }
        }

        /// <summary>
        /// Three bars over a downward arrow, lit while the mouse is over them.
        /// </summary>
        private void DrawSystemMenu(Graphics g)
        {
            if (_systemMenuRectangle.IsEmpty)
            {
                return;
            }
            Rectangle r = _systemMenuRectangle;
            if (_systemMenuHot)
            {
                using (var hot = new SolidBrush(_formPanelStyle.SplitterLineLightColor))
                {
                    g.FillRectangle(hot, r);
                }
            }
            using (var pen = new Pen(ForeColor, 2))
            using (var brush = new SolidBrush(ForeColor))
            {
                int left = r.Left + 6;
                int right = r.Right - 6;
                for (int i = 0; i < 3; i++)
                {
                    int y = r.Top + 6 + i * 4;
                    g.DrawLine(pen, left, y, right, y);
                }
                int middle = r.Left + r.Width / 2;
                g.FillPolygon(brush, new[]
                {
                    new Point(middle - 4, r.Bottom - 7),
                    new Point(middle + 4, r.Bottom - 7),
                    new Point(middle, r.Bottom - 3)
                });
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetSystemMenuHot(_systemMenuRectangle.Contains(e.Location));
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            SetSystemMenuHot(false);
        }

        private void SetSystemMenuHot(bool hot)
        {
            if (_systemMenuHot == hot)
            {
                return;
            }
            _systemMenuHot = hot;
            Invalidate(_systemMenuRectangle);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || !_systemMenuRectangle.Contains(e.Location))
            {
                return;
            }
            if (OnSystemMenuClick != null)
            {
                OnSystemMenuClick(this, RectangleToScreen(_systemMenuRectangle));
            }
        }
    }
}
