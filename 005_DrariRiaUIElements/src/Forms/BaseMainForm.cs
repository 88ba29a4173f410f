/*
 * Extends the bordered base form with a coloured bar, 50 pixels thick by default, laid along one
 * edge of the main rectangle and holding a panel container that derived forms fill.
 * CalculateBounds derives the bar rectangle and the child rectangle, which is the space left after
 * the bar and any main menu strip. SetDockPadding reserves the bar's thickness in the dock padding
 * so docked controls stay clear of it. Changing FormBarAlignment reruns both, repaints, raises an
 * event and redocks the menu strip. WndProc turns a 5-pixel band along the client edges into
 * resize hit-test results, and SetScreenModes snaps the window to a half or quarter of its screen.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes.Colors;

#endregion

namespace DrariRia.UIElements.Forms
{
    public class BaseMainForm : BaseForm
    {
        /// <summary>
        /// Client area left after the bar and any docked main menu strip; CalculateBounds rewrites
        /// it on every run.
        /// </summary>
        private Rectangle _ChildRectangle;
        private AlignmentStyle _formBarAlignment;
        /// <summary>
        /// Read once in the constructor from the theme colour, so a later change to
        /// UIformColors.TopMainColor does not reach an existing form.
        /// </summary>
        private readonly Color _formBarBackColor;
        /// <summary>
        /// Area the bar covers and OnPaintBackground paints; it is empty while formPanelContainer
        /// is null.
        /// </summary>
        private Rectangle _formBarRectangle;
        /// <summary>
        /// CalculateBounds keeps it exactly on the bar rectangle, so controls added to it sit
        /// inside the bar.
        /// </summary>
        protected Panel formPanelContainer;

        public BaseMainForm()
        {
            // Set before SetDockPadding and CalculateBounds below, which both read it; if it were
            // set later, the padding and bar size would use zero.
            FormBarHeight = 50;
            _formBarAlignment = AlignmentStyle.Top;
            _formBarBackColor = UIformColors.TopMainColor;

            // The panel must exist before CalculateBounds runs: while it is null, the bar
            // rectangle is empty and the child area covers the whole main rectangle.
            // CalculateBounds replaces the location set here with the bar's location.
            formPanelContainer = new Panel
            {
                Padding = new Padding(0),
                BackColor = Color.Transparent,
                Location = new Point(BorderLineHeight, TitleHeight)
            };
            Controls.Add(formPanelContainer);

            // Padding first, then bounds; each starts from the base values and adds the bar on the
            // chosen side.
            SetDockPadding();
            CalculateBounds();
        }

        /// <summary>
        /// Bar thickness in pixels: the height for top and bottom bars and the width for left and
        /// right ones. The setter only stores it, so a new value is used the next time
        /// SetDockPadding and CalculateBounds run, such as after an alignment change.
        /// </summary>
        protected int FormBarHeight { get; set; }

        protected AlignmentStyle FormBarAlignment
        {
            get { return _formBarAlignment; }
            set
            {
                // Setting the same value returns early, so no repaint or event occurs.
                if (_formBarAlignment == value)
                {
                    return;
                }
                _formBarAlignment = value;

                SetDockPadding();
                CalculateBounds();
                Invalidate();
                // Runs last because it docks the menu strip and recomputes bounds again; the child
                // rectangle depends on the strip's new Dock value.
                FormBarAlignmentStyleChange(_formBarAlignment);
            }
        }

        public event OnAlignmentStyleChangeEventHandler OnFormBarAlignmentStyleChange;

        /// <summary>
        /// Only forwards the change to subscribers of the inherited title event; nothing is
        /// recomputed here.
        /// </summary>
        protected override void TitleAlignmentStyleChange(AlignmentStyle alignmentStyle)
        {
            if (OnTitleAlignmentStyleChange != null)
            {
                OnTitleAlignmentStyleChange(this, alignmentStyle);
            }
        }

        /// <summary>
        /// Subscribers are notified first. The main menu strip is then docked to the same edge,
        /// with its text turned to run along it, and the bounds are recomputed so the child
        /// rectangle subtracts the strip on its new side.
        /// </summary>
        protected virtual void FormBarAlignmentStyleChange(AlignmentStyle alignmentStyle)
        {
            if (OnFormBarAlignmentStyleChange != null)
            {
                OnFormBarAlignmentStyleChange(this, alignmentStyle);
            }

            if (MainMenuStrip != null)
            {
                switch (alignmentStyle)
                {
                    case AlignmentStyle.Top:
                    // Values other than the four edges, such as the corner styles, dock the strip
                    // at the top.
                    default:
                        MainMenuStrip.Dock = DockStyle.Top;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Horizontal;
                        break;
                    case AlignmentStyle.Bottom:
                        MainMenuStrip.Dock = DockStyle.Bottom;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Horizontal;
                        break;
                    case AlignmentStyle.Left:
                        MainMenuStrip.Dock = DockStyle.Left;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Vertical270;
                        break;
                    case AlignmentStyle.Right:
                        MainMenuStrip.Dock = DockStyle.Right;
                        MainMenuStrip.TextDirection = ToolStripTextDirection.Vertical90;
                        break;
                }
            }


            // Needed again because the earlier CalculateBounds measured the strip at its old dock;
            // Initialize comes from the base form.
            CalculateBounds();
            Initialize();
        }

        /// <summary>
        /// Example: with a main rectangle at (0, 30) sized 800 by 600 and a top bar of 50, the bar
        /// is (0, 30, 800, 50) and the child area is (0, 80, 800, 550). A top-docked menu strip 24
        /// high then moves the child area to (0, 104, 800, 526). A right bar gives a bar of (750,
        /// 30, 50, 600) and a child area of (0, 30, 750, 600).
        /// </summary>
        protected override void CalculateBounds()
        {
            base.CalculateBounds();

            if (formPanelContainer != null)
            {
                switch (FormBarAlignment)
                {
                    case AlignmentStyle.Top:
                    // Corner and other non-edge values lay the bar out along the top, matching the
                    // menu strip default.
                    default:
                        _formBarRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top,
                            MainRectangle.Width, FormBarHeight);
                        break;
                    case AlignmentStyle.Bottom:
                        _formBarRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Bottom - FormBarHeight,
                            MainRectangle.Width, FormBarHeight);
                        break;
                    case AlignmentStyle.Left:
                        _formBarRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top,
                            FormBarHeight, MainRectangle.Height);
                        break;
                    case AlignmentStyle.Right:
                        _formBarRectangle = new Rectangle(MainRectangle.Right - FormBarHeight, MainRectangle.Top,
                            FormBarHeight, MainRectangle.Height);
                        break;
                }
                // Layout is suspended so the move and the resize lay out the panel's children
                // once.
                formPanelContainer.SuspendLayout();
                formPanelContainer.Location = _formBarRectangle.Location;
                formPanelContainer.Size = _formBarRectangle.Size;
                formPanelContainer.ResumeLayout();
            }
            else
            {
                _formBarRectangle = new Rectangle(0, 0, 0, 0);
            }

            // The child area takes whatever the bar leaves; with an empty bar rectangle nothing is
            // subtracted.
            switch (FormBarAlignment)
            {
                case AlignmentStyle.Top:
                default:
                    _ChildRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top + _formBarRectangle.Height,
                        MainRectangle.Width, MainRectangle.Height - _formBarRectangle.Height);
                    break;
                case AlignmentStyle.Bottom:
                    _ChildRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top, MainRectangle.Width,
                        MainRectangle.Height - _formBarRectangle.Height);
                    break;
                case AlignmentStyle.Left:
                    _ChildRectangle = new Rectangle(MainRectangle.Left + _formBarRectangle.Width, MainRectangle.Top,
                        MainRectangle.Width - _formBarRectangle.Width, MainRectangle.Height);
                    break;
                case AlignmentStyle.Right:
                    _ChildRectangle = new Rectangle(MainRectangle.Left, MainRectangle.Top,
                        MainRectangle.Width - _formBarRectangle.Width, MainRectangle.Height);
                    break;
            }

            // Only Top, Bottom, Left and Right docks take space from the child area; None and Fill
            // leave it as is.
            if (MainMenuStrip != null)
            {
                switch (MainMenuStrip.Dock)
                {
                    case DockStyle.Top:
                        _ChildRectangle.Y += MainMenuStrip.Height;
                        _ChildRectangle.Height -= MainMenuStrip.Height;
                        break;
                    case DockStyle.Bottom:
                        _ChildRectangle.Height -= MainMenuStrip.Height;
                        break;
                    case DockStyle.Left:
                        _ChildRectangle.X += MainMenuStrip.Width;
                        _ChildRectangle.Width -= MainMenuStrip.Width;
                        break;
                    case DockStyle.Right:
                        _ChildRectangle.Width -= MainMenuStrip.Width;
                        break;
                }
            }
        }

        /// <summary>
        /// Starts from the padding the base sets and adds the bar thickness on the bar's edge. Only
        /// the four edge values add the bar; corner values leave the base padding unchanged.
        /// </summary>
        protected override void SetDockPadding()
        {
            base.SetDockPadding();
            switch (FormBarAlignment)
            {
                case AlignmentStyle.Top:
                    DockPadding.Top += FormBarHeight;
                    break;
                case AlignmentStyle.Right:
                    DockPadding.Right += FormBarHeight;
                    break;
                case AlignmentStyle.Bottom:
                    DockPadding.Bottom += FormBarHeight;
                    break;
                case AlignmentStyle.Left:
                    DockPadding.Left += FormBarHeight;
                    break;
            }
        }

        /// <summary>
        /// The base background is drawn first, so the bar is painted over it in the colour captured
        /// at construction.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            DrawBackground(e.Graphics, _formBarRectangle, _formBarBackColor);
        }

        protected override void WndProc(ref Message m)
        {
            // Base processing runs first; the cases below only adjust its outcome.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case WindowsMessages.WM_SIZE:
                    // Repaints the whole form on each resize so the bar and borders are redrawn at
                    // the new size.
                    Invalidate();
                    break;
                case WindowsMessages.WM_NCHITTEST:
                    // The low and high words of lParam hold signed screen coordinates, so the cast
                    // to Int16 keeps negative values on monitors left of or above the primary
                    // screen. ToInt64 also reads a 64-bit lParam that does not fit an Int32.
                    int px = (Int16) (m.LParam.ToInt64() & 0xFFFF);
                    int py = (Int16) ((m.LParam.ToInt64() & 0xFFFF0000) >> 16);
                    var ps = new Point(px, py);
                    // Writes the screen and client position of every hit test to the console.
                    Console.Write("Source Point X:" + ps.X + " Y:" + ps.Y);
                    // The edge tests below work in client coordinates.
                    ps = PointToClient(ps);
                    Console.WriteLine("Client Point X:" + ps.X + " Y:" + ps.Y);

                    // A point within 5 pixels of an edge reports that edge, and a point within 5
                    // pixels of two edges reports the corner, so the window can be resized by
                    // dragging there. Example: with a client size of 800 by 600, (3, 598) gives
                    // HTBOTTOMLEFT because 598 is at least 595, and (400, 2) gives HTTOP.
                    if (ps.X <= 5)
                    {
                        if (ps.Y <= 5)
                        {
                            m.Result = (IntPtr) (HitTest.HTTOPLEFT);
                        }
                        else if (ps.Y >= (ClientSize.Height - 5))
                        {
                            m.Result = (IntPtr) (HitTest.HTBOTTOMLEFT);
                        }
                        else
                        {
                            m.Result = (IntPtr) (HitTest.HTLEFT);
                        }
                    }
                    else if (ps.X >= (ClientSize.Width - 5))
                    {
                        if (ps.Y <= 5)
                        {
                            m.Result = (IntPtr) (HitTest.HTTOPRIGHT);
                        }
                        else if (ps.Y >= (ClientSize.Height - 5))
                        {
                            m.Result = (IntPtr) (HitTest.HTBOTTOMRIGHT);
                        }
                        else
                        {
                            m.Result = (IntPtr) (HitTest.HTRIGHT);
                        }
                    }
                    else
                    {
                        // A point more than 5 pixels from every edge sets no result, so the value
                        // from base processing stands.
                        if (ps.Y <= 5)
                        {
                            m.Result = (IntPtr) (HitTest.HTTOP);
                        }
                        else if (ps.Y >= (ClientSize.Height - 5))
                        {
                            m.Result = (IntPtr) (HitTest.HTBOTTOM);
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// Resizes the window to part of the screen that holds it: an edge value takes that half
        /// and a corner value that quarter. Example: on a 1920 by 1080 screen at (0, 0),
        /// BottomRight puts the form at (960, 540) sized 960 by 540. Any other value leaves the
        /// full screen rectangle. Integer division drops odd pixels, so a 1921-wide screen gives a
        /// 960-wide half.
        /// </summary>
        public void SetScreenModes(AlignmentStyle alignmentStyle)
        {
            SuspendLayout();
            var screenRectangle = CommonFunction.GetScreenRectOfControl(this);
            var location = screenRectangle.Location;
            var size = screenRectangle.Size;
            switch (alignmentStyle)
            {
                case AlignmentStyle.Top:
                    size.Height /= 2;
                    break;
                case AlignmentStyle.Bottom:
                    // The offset uses the full height before the next line halves it; swapping the
                    // two lines would shift by a quarter instead.
                    location.Y = location.Y + size.Height/2;
                    size.Height /= 2;
                    break;
                case AlignmentStyle.Left:
                    size.Width /= 2;
                    break;
                case AlignmentStyle.Right:
                    location.X = location.X + size.Width/2;
                    size.Width /= 2;
                    break;
                case AlignmentStyle.TopLeft:
                    size.Height /= 2;
                    size.Width /= 2;
                    break;
                case AlignmentStyle.TopRight:
                    location.X = location.X + size.Width/2;
                    size.Height /= 2;
                    size.Width /= 2;
                    break;
                case AlignmentStyle.BottomLeft:
                    location.Y = location.Y + size.Height/2;
                    size.Height /= 2;
                    size.Width /= 2;
                    break;
                case AlignmentStyle.BottomRight:
                    location.X = location.X + size.Width/2;
                    location.Y = location.Y + size.Height/2;
                    size.Height /= 2;
                    size.Width /= 2;
                    break;
            }
            Location = location;
            Size = size;
            ResumeLayout();
        }
    }
}
