using System;
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Forms
{
    /// <summary>
    /// A borderless window hosted as a page: an MDI child of ExtendForm or the content of a
    /// FrameTabControl page. Its background, border line and paddings come from a
    /// BaseChildFormStyle. As an MDI child it keeps filling the MDI client area.
    /// </summary>
    public class ChildForm : Form, IchildForm
    {
        private Control _host;

        public ChildForm()
        {
            Initialize(BaseChildFormStyle.GetDefaultStyle());
        }

        public ChildForm(BaseChildFormStyle style)
        {
            Initialize(style);
        }

        public BaseChildFormStyle Style { get; private set; }

        /// <summary>
        /// The caption shown for the window; it is the form's Text.
        /// </summary>
        public string DisplayName
        {
            get { return Text; }
            set { Text = value; }
        }

        public Image Image
        {
            get { return Style.Image; }
        }

        public Image SelectedImage
        {
            get { return Style.SelectedImage; }
        }

        /// <summary>
        /// The window itself, whatever the arguments.
        /// </summary>
        public Control GetControl(object args)
        {
            return this;
        }

        void IchildForm.Enter()
        {
            OnMouseEnter(EventArgs.Empty);
        }

        void IchildForm.Leave()
        {
            OnMouseLeave(EventArgs.Empty);
        }

        void IchildForm.Deactivate()
        {
            OnDeactivate(EventArgs.Empty);
        }

        /// <summary>
        /// False when the window was already disposed.
        /// </summary>
        bool IchildForm.Dispose()
        {
            if (IsDisposed)
            {
                return false;
            }
            Dispose();
            return true;
        }

        protected virtual void Initialize(BaseChildFormStyle style)
        {
            Style = style;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            FormBorderStyle = FormBorderStyle.None;
            if (!Style.BackColor.IsEmpty)
            {
                BackColor = Style.BackColor;
            }
            if (!Style.ForeColor.IsEmpty)
            {
                ForeColor = Style.ForeColor;
            }
            // The border line sits inside the paddings, so docked content keeps clear of both.
            int border = Math.Max(Style.borderLineHeight, 0);
            Padding = new Padding(Style.leftDockPadding + border, Style.topDockPadding + border,
                Style.rightDockPadding + border, Style.bottomDockPadding + border);
            if (!Style.Bounds.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = Style.Bounds;
            }
            WindowState = Style.windowState;
        }

        /// <summary>
        /// The paddings are filled with topMainColor and framed by the border line.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle client = ClientRectangle;
            if (!Style.topMainColor.IsEmpty && Padding != Padding.Empty)
            {
                using (var brush = new SolidBrush(Style.topMainColor))
                using (var frame = new Region(client))
                {
                    frame.Exclude(DisplayRectangle);
                    e.Graphics.FillRegion(brush, frame);
                }
            }
            if (Style.borderLineHeight > 0 && !Style.borderLineColor.IsEmpty)
            {
                int half = Style.borderLineHeight / 2;
                using (var pen = new Pen(Style.borderLineColor, Style.borderLineHeight))
                {
                    e.Graphics.DrawRectangle(pen, half, half,
                        client.Width - Style.borderLineHeight, client.Height - Style.borderLineHeight);
                }
            }
        }

        /// <summary>
        /// An MDI child follows the size of the MDI client area it sits in.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (_host != null)
            {
                _host.Resize -= host_Resize;
            }
            _host = Parent as MdiClient;
            if (_host != null)
            {
                _host.Resize += host_Resize;
                Bounds = _host.ClientRectangle;
            }
        }

        private void host_Resize(object sender, EventArgs e)
        {
            Bounds = _host.ClientRectangle;
        }

        /// <summary>
        /// While it is a normal MDI child, any bounds asked for give the whole client area, so the
        /// host shows no scroll bars.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_host != null && WindowState == FormWindowState.Normal)
            {
                Rectangle area = _host.ClientRectangle;
                base.SetBoundsCore(area.X, area.Y, area.Width, area.Height, BoundsSpecified.All);
                return;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _host != null)
            {
                _host.Resize -= host_Resize;
                _host = null;
            }
            base.Dispose(disposing);
        }
    }
}
