/*
 * Turns a WinForms form into a borderless window that draws its own title bar, border and
 * minimize, maximize and close buttons, with the title bar placed on the top, right, bottom or
 * left edge. Initialize copies sizes and colors from a BaseFormStyle, removes the system frame and
 * computes dock padding, the rounded window Region and the hit rectangles. Resizes and alignment
 * changes recompute that geometry through SetDockPadding, SetRegion, CalculateBounds and
 * ClientRectangleChanged, and the paint overrides then draw from those cached rectangles. Mouse
 * handlers test the same rectangles to highlight buttons, change the window state, close the form
 * or start a system move, while two activation flags choose the title colors and trigger
 * activation.
 */
using System;
using System.Windows.Forms;
using Drawing = System.Drawing;
using System.ComponentModel;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Win32;
using DrariRia.UIElements.Extentions;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.Themes.Colors;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.Configs;

namespace DrariRia.UIElements.Forms
{
    /// <summary>
    /// The geometry fields below are derived from Width, Height, TitleAlignment and the sizes
    /// copied from Style, and are recomputed only when a member that calls CalculateBounds,
    /// SetRegion or ClientRectangleChanged runs; assigning a protected size such as TitleHeight on
    /// its own leaves them stale until the next resize.
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// Uses the style from BaseFormStyle.GetDefaultStyle through the virtual Initialize
        /// overload, so a subclass override of Initialize runs during construction, before the
        /// subclass constructor body.
        /// </summary>
        public BaseForm()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Passes the caller's style to Initialize, which reads every size and color from it once;
        /// afterwards only BackColor and ForeColor keep reading through Style.
        /// </summary>
        public BaseForm(BaseFormStyle style)
            : base()
        {
            Initialize(style);
        }

        /// <summary>
        /// Reads and writes go to Style rather than to the Control value, so the form's background
        /// color lives in the style object; the attributes hide the property from the designer grid
        /// and IntelliSense.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Drawing.Color BackColor
        {
            get { return Style.BackColor; }
            set { Style.BackColor = value; }
        }

        /// <summary>
        /// Same routing as BackColor: the foreground color is stored in Style.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Drawing.Color ForeColor
        {
            get { return Style.ForeColor; }
            set { Style.ForeColor = value; }
        }

        /// <summary>
        /// Assigned first thing in Initialize, before any other member reads it; BackColor and
        /// ForeColor dereference it on every access.
        /// </summary>
        public BaseFormStyle Style { get; set; }

        /// <summary>
        /// Content area inside the title bar and border, relative to the client origin; filled by
        /// CalculateBounds and all zero while the form is minimized.
        /// </summary>
        protected Drawing.Rectangle MainRectangle
        {
            get { return _mainRectangle; }
        }

        /// <summary>
        /// Border thickness in pixels, copied from Style; SetDockPadding adds it on the three edges
        /// without the title bar and GetDockPaddingRectangle uses it as the strip thickness.
        /// </summary>
        protected int BorderLineHeight { get; set; }

        /// <summary>
        /// Length reserved for the button group along the title bar; CalculateBounds subtracts it
        /// from the drag area and DrawTitleText from the text length.
        /// </summary>
        protected int controlBoxWidth { get; set; }
        /// <summary>
        /// Thickness of the band of the title bar that holds icon, text and buttons; icon and
        /// buttons are centered across it, and titleSplitHeight is 40 percent of it.
        /// </summary>
        protected int controlBoxHeight { get; set; }
        /// <summary>
        /// Full thickness of the title bar, which may be larger than controlBoxHeight; dock
        /// padding, content area and border strips on the title edge start from it.
        /// </summary>
        protected int TitleHeight { get; set; }

        /// <summary>
        /// 获取或设置一个值，该值指示是否在窗体的标题栏中显示“最大化”按钮。
        /// </summary>
        public bool MaximizeBox
        {
            // 基础值  
            get { return base.MaximizeBox; }
            // 值属性  
            set
            {
                // Writes through only on a change and does not move the button rectangles;
                // CalculateBounds rebuilds them on the next resize, alignment change or window
                // state change.
                if (base.MaximizeBox != value)
                {
                    base.MaximizeBox = value;
                }
            }
        }

        /// <summary>  
        /// 获取或设置一个值，该值指示是否在窗体的标题栏中显示“最小化”按钮。  
        /// </summary>  
        public bool MinimizeBox
        {
            // 基础值  
            get { return base.MinimizeBox; }
            // 值属性  
            set
            {
                // Same rule as MaximizeBox: the minimize rectangle follows only on the next
                // CalculateBounds.
                if (base.MinimizeBox != value)
                {
                    base.MinimizeBox = value;
                }
            }
        }

        /// <summary>  
        /// 获取或设置一个值，该值指示窗体标题栏中是否显示按钮。  
        /// </summary>  
        public bool ControlBox
        {
            // 基础值  
            get { return base.ControlBox; }
            // 值属性  
            set
            {
                // OnMouseDown and DrawControlButton check this flag, so turning it off stops
                // button clicks, button drawing and title dragging, while the button rectangles
                // keep their last values.
                if (base.ControlBox != value)
                {
                    base.ControlBox = value;
                }
            }
        }

        /// <summary>
        /// Moving the title bar to another edge reruns dock padding and bounds, repaints, then
        /// notifies listeners and re-docks MainMenuStrip through TitleAlignmentStyleChange.
        /// SetRegion is not called here, so the rounded corners of the window Region and the cached
        /// Top background halves follow only after the client size changes.
        /// </summary>
        public AlignmentStyle TitleAlignment
        {
            get { return __titleAlignment; }
            set
            {
                if (__titleAlignment != value)
                {
                    __titleAlignment = value;
                    SetDockPadding();
                    CalculateBounds();
                    this.Invalidate();
                    TitleAlignmentStyleChange(__titleAlignment);
                }
            }
        }

        /// <summary>
        /// Hides Form.WindowState so that state changes made through this class also recompute the
        /// title bar geometry and repaint; the getter still reports the base form's real state.
        /// </summary>
        public FormWindowState WindowState
        {
            get { return base.WindowState; }
            set
            {
                // _windowState holds the last requested state; on a change SetWindowState applies
                // it to the base form before CalculateBounds, because CalculateBounds reads
                // WindowState to detect a minimized form.
                if (_windowState != value)
                {
                    _windowState = value;
                    SetWindowState();
                    CalculateBounds();
                    this.Invalidate();
                }

                // Covers a request equal to the cached state while the base form reports another
                // one, for example after the window was restored outside this setter, so the base
                // state is still brought in line.
                if (base.WindowState != value)
                {
                    base.WindowState = value;
                }
            }
        }

        /// <summary>
        /// Active title color; the three button drawers use it for a focused form, while
        /// DrawTitleText takes its colors from UIformColors instead.
        /// </summary>
        public Drawing.Color TitleBarTextColor
        {
            get { return __activeTextColor; }
            set
            {
                if (__activeTextColor != value)
                {
                    // Repaints the whole form only when the color actually changes.
                    __activeTextColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Each of the four padding setters adds user padding inside the border or title bar; a
        /// change reruns SetDockPadding and CalculateBounds but does not repaint.
        /// </summary>
        public int LeftDockPadding
        {
            get { return __leftDockPadding; }
            set
            {
                if (__leftDockPadding != value)
                {
                    __leftDockPadding = value;
                    SetDockPadding();
                    CalculateBounds();
                }
            }
        }

        public int BottomDockPadding
        {
            get { return __bottomDockPadding; }
            set
            {
                if (__bottomDockPadding != value)
                {
                    __bottomDockPadding = value;
                    SetDockPadding();
                    CalculateBounds();
                }
            }
        }

        public int RightDockPadding
        {
            get { return __rightDockPadding; }
            set
            {
                if (__rightDockPadding != value)
                {
                    __rightDockPadding = value;
                    SetDockPadding();
                    CalculateBounds();
                }
            }
        }

        public int TopDockPadding
        {
            get { return __topDockPadding; }
            set
            {
                if (__topDockPadding != value)
                {
                    __topDockPadding = value;
                    SetDockPadding();
                    CalculateBounds();
                }
            }
        }

        /// <summary>
        /// Default path used by the parameterless constructor.
        /// </summary>
        protected virtual void Initialize()
        {
            Initialize(BaseFormStyle.GetDefaultStyle());
        }

        /// <summary>
        /// Order matters here. TitleHeight is copied before TitleAlignment because the
        /// TitleAlignment setter already calls SetDockPadding and CalculateBounds, yet border
        /// width, icon size and button size are still zero at that point; that is why
        /// SetDockPadding and CalculateBounds run again after every value is copied.
        /// </summary>
        protected virtual void Initialize(BaseFormStyle style)
        {
            this.Style = style;
            /*初始化样式*/
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Created here and disposed by Dispose(bool) when disposing is true.
            components = new System.ComponentModel.Container();
            /*初始化样式*/

            TitleHeight = Style.titleHeight;
            // The setter acts only when the style's alignment differs from the default of the
            // backing field, so its side effects, including the OnTitleAlignmentStyleChange call
            // and MainMenuStrip docking, may not happen during initialization.
            TitleAlignment = Style.titleAlignment;
            // The padding setters also compare against a default of zero, so a style padding of
            // zero triggers no recompute here; the explicit SetDockPadding further down covers
            // both cases.
            LeftDockPadding = Style.leftDockPadding;
            RightDockPadding = Style.rightDockPadding;
            TopDockPadding = Style.topDockPadding;
            BottomDockPadding = Style.bottomDockPadding;

            controlBoxWidth = Style.controlBoxWidth;
            controlBoxHeight = Style.controlBoxHeight;
            BorderLineHeight = Style.borderLineHeight;//边框的宽度
            // Used by CreatePath and DrawTitleBarBackground1 for the two rounded corners on the
            // title edge.
            radius = Style.Radius;

            // Both the cache and the base state are set directly, bypassing the WindowState setter
            // so that SetWindowState, CalculateBounds and Invalidate do not run yet.
            _windowState = Style.windowState;
            base.WindowState = Style.windowState;

            _iconSize = Style.iconSize;
            _controlButtonSize = Style.controlButtonSize;

            // Goes through the setter, which also invalidates; the remaining colors are stored
            // straight into fields.
            TitleBarTextColor = Style.activeTextColor;
            _inactiveTextColor = Style.inactiveTextColor;
            _mouseOverColor = Style.mouseOverColor;
            _borderLineColor = Style.borderLineColor;

            _topBackColorLight = Style.topBackColorLight;
            _topBackColorDark = Style.topBackColorDark;
            _topMainColor = Style.topMainColor;

            // No button starts highlighted; only OnMouseMove sets these flags.
            _selectedMinButton = false;
            _selectedMaxButton = false;
            _selectedCloseButton = false;

            // Without the system frame, the custom title bar, border and Region are the only
            // window chrome; the styles route all painting through OnPaintBackground and OnPaint
            // with double buffering, and UpdateStyles applies them to a handle that already
            // exists.
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // Stays false until OnActivated, so the first paint uses inactive colors for buttons
            // and title text.
            _focused = false;

            // Recomputed now that BorderLineHeight, the icon size and the button size are known;
            // SetRegion builds the rounded Region and records the client rectangle it was built
            // for.
            SetDockPadding();
            SetRegion();
            CalculateBounds();

            // Repaints the title bar whenever an MDI child is activated.
            MdiChildActivate += BaseForm_MdiChildActivate;

            // Integer truncation of 40 percent: a controlBoxHeight of 30 gives 12 and 25 gives 10.
            // The value is computed only here and is not refreshed if controlBoxHeight changes
            // later.
            titleSplitHeight = (int)(controlBoxHeight * 0.4);
            // The Top-alignment halves of the title background are cached here and in
            // OnSizeChanged; both depend on titleSplitHeight, so they must follow the line above.
            titleTopRectUp = GetTitleTopRectangleWhereAlignmentTop();
            titleTopRectDown = GetTitleBottomRectangleWhereAlignmentTop();

            // 声明并分配对象  
            clientBorderBrush = new Drawing.SolidBrush(_topMainColor);
            // The brush above and this pen are built once from the colors just copied and disposed
            // in Dispose(bool); later changes to the color fields do not reach them.
            mainFormBorderPen = new Drawing.Pen(_borderLineColor);
            // The skin icon replaces the form's icon only when SkinManager returns one.
            Drawing.Icon icon = SkinManager.GetSkinIcon("icon.ico");
            if (icon != null)
                this.Icon = icon;
        }

        /// <summary>
        /// Builds the new border outline before disposing the old one, so _borderPath never refers
        /// to a disposed path in between; DrawBorder draws whatever path it holds.
        /// </summary>
        protected virtual void ClientRectangleChanged()
        {
            Drawing.Drawing2D.GraphicsPath borderPath = _borderPath;
            _borderPath = CreateBorderPath();
            if (borderPath != null)
            {
                borderPath.Dispose();
            }
        }

        /// <summary>
        /// Only the title bar rectangle is invalidated, not the whole form.
        /// </summary>
        private void BaseForm_MdiChildActivate(object sender, EventArgs e)
        {
            this.Invalidate(_titleBarRect);
        }

        /// <summary>
        /// Rebuilds title bar, drag area, button and content rectangles from the current size and
        /// alignment. Buttons are laid out from the far end: close first, then maximize and
        /// minimize, each one button plus 3 pixels further in. Example, Top alignment, Width 800,
        /// controlBoxHeight 30 and 24 by 20 buttons: close x = 800 - 24 - 8 = 768 and y = (30 - 20)
        /// / 2 + 1 = 6, maximize x = 741, minimize x = 714.
        /// </summary>
        protected virtual void CalculateBounds()
        {
            // A minimized form gets all-empty rectangles, so the hit tests in OnMouseDown and
            // OnMouseMove find nothing.
            if (WindowState == FormWindowState.Minimized)
            {
                _titleBarRect = _titleBarMoveRect = _closeButtonRect = _maxButtonRect = _minButtonRect = _mainRectangle = new Drawing.Rectangle(
                    0, 0, 0, 0);
                return;
            }
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    {
                        _titleBarRect = new Drawing.Rectangle(0, 0, this.Width, TitleHeight);
                        // The drag area starts 6 pixels after the icon and ends controlBoxWidth
                        // plus 14 pixels before the right edge; it covers only the
                        // controlBoxHeight band, not the whole TitleHeight.
                        _titleBarMoveRect = new Drawing.Rectangle(_iconSize.Width + 6, 0, this.Width - controlBoxWidth - _iconSize.Width - 8 - 6, controlBoxHeight);

                        // Button rectangles are written only for enabled boxes; a disabled box
                        // keeps whatever rectangle an earlier call left.
                        if (ControlBox)
                        {
                            int x = this.Width - _controlButtonSize.Width - 8;
                            int y = (controlBoxHeight - _controlButtonSize.Height) / 2 + 1;
                            _closeButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            if (MaximizeBox)
                            {
                                x -= _controlButtonSize.Width + 3;
                                _maxButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                            if (MinimizeBox)
                            {
                                x -= _controlButtonSize.Width + 3;
                                _minButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                        }
                        // Starts from Left and Top, the form's position, and is moved into client
                        // coordinates by the offset at the end of the method.
                        _mainRectangle = new Drawing.Rectangle(
                            this.Left + BorderLineHeight, this.Top + TitleHeight,
                            this.Width - BorderLineHeight * 2, this.Height - TitleHeight - BorderLineHeight);
                    }
                    break;
                case AlignmentStyle.Right:
                    {
                        // A vertical title bar turns the same layout: the drag area runs down the
                        // strip below the icon, and the buttons stack upward from the bottom edge.
                        _titleBarRect = new Drawing.Rectangle(this.Width - TitleHeight, 0, TitleHeight, this.Height);
                        _titleBarMoveRect = new Drawing.Rectangle(this.Width - controlBoxHeight, _iconSize.Height + 6,
                            controlBoxHeight - 1, this.Height - controlBoxWidth - _iconSize.Height - 8 - 6);

                        if (ControlBox)
                        {
                            // Centers the button across the controlBoxHeight band at the right
                            // edge.
                            int x = this.Width - controlBoxHeight + (controlBoxHeight - _controlButtonSize.Width) / 2 + 1;
                            int y = this.Height - _controlButtonSize.Height - 8;
                            _closeButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            if (MaximizeBox)
                            {
                                // The vertical step uses the button width plus the same 3 pixel
                                // gap.
                                y -= _controlButtonSize.Width + 3;
                                _maxButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                            if (MinimizeBox)
                            {
                                y -= _controlButtonSize.Width + 3;
                                _minButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                        }
                        _mainRectangle = new Drawing.Rectangle(
                            this.Left + BorderLineHeight, this.Top + BorderLineHeight,
                            this.Width - TitleHeight - BorderLineHeight, this.Height - BorderLineHeight * 2);
                    }
                    break;
                // Mirror of Top with the band on the bottom edge, so every y is measured from
                // Height - controlBoxHeight.
                case AlignmentStyle.Bottom:
                    {
                        _titleBarRect = new Drawing.Rectangle(0, this.Height - TitleHeight, this.Width, TitleHeight);
                        _titleBarMoveRect = new Drawing.Rectangle(_iconSize.Width + 6, this.Height - controlBoxHeight,
                            this.Width - controlBoxWidth - _iconSize.Width - 8 - 6, controlBoxHeight);

                        if (ControlBox)
                        {
                            int x = this.Width - _controlButtonSize.Width - 8;
                            int y = this.Height - controlBoxHeight + (controlBoxHeight - _controlButtonSize.Height) / 2 + 1;
                            _closeButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            if (MaximizeBox)
                            {
                                x -= _controlButtonSize.Width + 3;
                                _maxButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                            if (MinimizeBox)
                            {
                                x -= _controlButtonSize.Width + 3;
                                _minButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                        }
                        _mainRectangle = new Drawing.Rectangle(
                            this.Left + BorderLineHeight, this.Top + BorderLineHeight,
                            this.Width - BorderLineHeight * 2, this.Height - TitleHeight - BorderLineHeight);
                    }
                    break;
                // Mirror of Right with the band at x = 0.
                case AlignmentStyle.Left:
                    {
                        _titleBarRect = new Drawing.Rectangle(0, 0, TitleHeight, this.Height);
                        _titleBarMoveRect = new Drawing.Rectangle(0, _iconSize.Height + 6, controlBoxHeight,
                            this.Height - controlBoxWidth - _iconSize.Height - 8 - 6);

                        if (ControlBox)
                        {
                            int x = (controlBoxHeight - _controlButtonSize.Width) / 2 + 1;
                            int y = this.Height - _controlButtonSize.Height - 8;
                            _closeButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            if (MaximizeBox)
                            {
                                y -= _controlButtonSize.Width + 3;
                                _maxButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                            if (MinimizeBox)
                            {
                                y -= _controlButtonSize.Width + 3;
                                _minButtonRect = new Drawing.Rectangle(x, y, _controlButtonSize.Width, _controlButtonSize.Height);
                            }
                        }
                        _mainRectangle = new Drawing.Rectangle(
                            this.Left + TitleHeight, this.Top + BorderLineHeight,
                            this.Width - TitleHeight - BorderLineHeight, this.Height - BorderLineHeight * 2);
                    }
                    break;
            }

            // Subtracts the screen position of the client origin; for a top-level form without a
            // frame this matches Left and Top, leaving _mainRectangle relative to the client area.
            Drawing.Point screenPoint = GetScreenPoint();
            _mainRectangle.Offset(new Drawing.Point(-screenPoint.X, -screenPoint.Y));
        }

        /// <summary>
        /// Screen coordinates of the client area's top-left corner.
        /// </summary>
        private Drawing.Point GetScreenPoint() //获取当前窗体的location
        {
            return PointToScreen(new Drawing.Point(0, 0));
        }

        /// <summary>
        /// Keeps docked children clear of the title bar and border: the title edge gets TitleHeight
        /// plus its user padding, the other three edges get user padding plus BorderLineHeight.
        /// Example, Top alignment with TitleHeight 30, BorderLineHeight 1 and all user padding 0:
        /// Left 1, Top 30, Right 1, Bottom 1.
        /// </summary>
        protected virtual void SetDockPadding()
        {
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    {
                        DockPadding.Left = LeftDockPadding + BorderLineHeight;
                        DockPadding.Top = TitleHeight + TopDockPadding;
                        DockPadding.Bottom = BottomDockPadding + BorderLineHeight;
                        DockPadding.Right = RightDockPadding + BorderLineHeight;
                    }
                    break;
                case AlignmentStyle.Right:
                    {
                        DockPadding.Left = LeftDockPadding + BorderLineHeight;
                        DockPadding.Top = TopDockPadding + BorderLineHeight;
                        DockPadding.Bottom = BottomDockPadding + BorderLineHeight;
                        DockPadding.Right = TitleHeight + RightDockPadding;
                    }
                    break;
                case AlignmentStyle.Bottom:
                    {
                        DockPadding.Left = LeftDockPadding + BorderLineHeight;
                        DockPadding.Top = TopDockPadding + BorderLineHeight;
                        DockPadding.Bottom = TitleHeight + BottomDockPadding;
                        DockPadding.Right = RightDockPadding + BorderLineHeight;
                    }
                    break;
                case AlignmentStyle.Left:
                    {
                        DockPadding.Left = TitleHeight + LeftDockPadding;
                        DockPadding.Top = TopDockPadding + BorderLineHeight;
                        DockPadding.Bottom = BottomDockPadding + BorderLineHeight;
                        DockPadding.Right = RightDockPadding + BorderLineHeight;
                    }
                    break;
            }
        }

        /// <summary>
        /// Refreshes the cached Top background halves and the border strips from the new
        /// ClientRectangle before base.OnSizeChanged raises SizeChanged, so handlers and the next
        /// paint see current rectangles.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            titleTopRectUp = GetTitleTopRectangleWhereAlignmentTop();
            titleTopRectDown = GetTitleBottomRectangleWhereAlignmentTop();
            GetDockPaddingRectangle(BorderLineHeight);
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// The base call comes first; SetRegion then reshapes the window, CalculateBounds moves the
        /// hit rectangles and ClientRectangleChanged rebuilds the outline, all from the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetRegion();
            CalculateBounds();
            ClientRectangleChanged();
            // Repaint at the new size: the title buttons move with the right edge, and under Mono
            // neither the new Region nor a WM_SIZE message repaints the window.
            this.Invalidate();
        }

        /// <summary>
        /// Title background and border are drawn in the background pass, under child controls and
        /// under the text and buttons that OnPaint adds; the anti-aliasing set here stays on the
        /// Graphics for both helpers.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
            DrawTitleBarBackground(e.Graphics);
            DrawBorder(e.Graphics);
        }

        /// <summary>
        /// Text, icon and buttons are drawn over the background painted in OnPaintBackground.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawTitleBar(e.Graphics);
        }

        /// <summary>
        /// The cached rectangle is compared first, so a resize that keeps the client size does not
        /// allocate a new Region or GraphicsPath. The region replaced is disposed.
        /// </summary>
        private void SetRegion()
        {
            // The check relies on CreateRegion recording the rectangle it used; a change of
            // TitleAlignment alone does not get past it.
            if (createRegion_ClientRectangle == this.ClientRectangle)
            {
                return;
            }
            // The old Region is captured before the assignment so it is disposed only after
            // Form.Region holds the new one.
            Drawing.Region region = this.Region;
            this.Region = CreateRegion(this.ClientRectangle);
            if (region != null)
            {
                region.Dispose();
            }
        }

        /// <summary>
        /// Returns the cached Region when asked again for the same rectangle; otherwise builds one
        /// from CreatePath and caches both the rectangle and the Region. The returned object is the
        /// cached instance, so a caller must not dispose it while it is still cached.
        /// </summary>
        protected virtual Drawing.Region CreateRegion(Drawing.Rectangle rectangle)
        {
            if (createRegion_ClientRectangle == rectangle && createRegion_Region != null)
            {
                return createRegion_Region;
            }
            createRegion_ClientRectangle = rectangle;
            // The previous cached Region is not disposed here, as Form.Region still holds it;
            // SetRegion disposes it once Form.Region takes the new one.
            using (Drawing.Drawing2D.GraphicsPath path = CreatePath(createRegion_ClientRectangle))
            {
                createRegion_Region = new Drawing.Region(path);
            }
            return createRegion_Region;
        }

        /// <summary>
        /// Outlines rect with the two corners on the title edge rounded by radius and the other two
        /// square; the caller owns the returned path. GDI+ arc angles run clockwise from the
        /// positive x axis, so start 270 with sweep 90 is the top-right corner and start 180 the
        /// top-left. Each segment joins the previous one and the last arc ends where the first line
        /// starts, closing the outline.
        /// </summary>
        private Drawing.Drawing2D.GraphicsPath CreatePath(Drawing.Rectangle rect)
        {
            Drawing.Drawing2D.GraphicsPath formPath = new Drawing.Drawing2D.GraphicsPath();
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    {
                        // 添加左上角圆角  
                        formPath.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
                        formPath.AddArc(rect.Right - 2 * radius, rect.Top, radius * 2, radius * 2, 270, 90);
                        formPath.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom);
                        formPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                        formPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top + radius);
                        formPath.AddArc(rect.Left, rect.Top, 2 * radius, 2 * radius, 180, 90);
                    }
                    break;
                // Bottom title bar: bottom-right arc from 0 degrees and bottom-left arc from 90.
                case AlignmentStyle.Bottom:
                    {
                        // 添加左下角圆角  
                        formPath.AddLine(rect.Left + radius, rect.Bottom, rect.Right - radius, rect.Bottom);
                        formPath.AddArc(rect.Right - 2 * radius, rect.Bottom - 2 * radius, radius * 2, radius * 2, 0, 90);
                        formPath.AddLine(rect.Right, rect.Bottom - radius, rect.Right, rect.Top);
                        formPath.AddLine(rect.Right, rect.Top, rect.Left, rect.Top);
                        formPath.AddLine(rect.Left, rect.Top, rect.Left, rect.Bottom - radius);
                        formPath.AddArc(rect.Left, rect.Bottom - 2 * radius, 2 * radius, 2 * radius, 90, 90);
                    }
                    break;
                // Right title bar: bottom-right and top-right corners are rounded.
                case AlignmentStyle.Right:
                    {
                        // 添加右上角圆角  
                        formPath.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
                        formPath.AddArc(rect.Right - 2 * radius, rect.Bottom - 2 * radius, radius * 2, radius * 2, 0, 90);
                        formPath.AddLine(rect.Right - radius, rect.Bottom, rect.Left, rect.Bottom);
                        formPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
                        formPath.AddLine(rect.Left, rect.Top, rect.Right - radius, rect.Top);
                        formPath.AddArc(rect.Right - 2 * radius, rect.Top, 2 * radius, 2 * radius, 270, 90);
                    }
                    break;
                // Left title bar: bottom-left and top-left corners are rounded.
                case AlignmentStyle.Left:
                    {
                        // 添加左下角圆角  
                        formPath.AddLine(rect.Left, rect.Top + radius, rect.Left, rect.Bottom - radius);
                        formPath.AddArc(rect.Left, rect.Bottom - 2 * radius, radius * 2, radius * 2, 90, 90);
                        formPath.AddLine(rect.Left + radius, rect.Bottom, rect.Right, rect.Bottom);
                        formPath.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Top);
                        formPath.AddLine(rect.Right, rect.Top, rect.Left + radius, rect.Top);
                        formPath.AddArc(rect.Left, rect.Top, 2 * radius, 2 * radius, 180, 90);
                    }
                    break;
            }
            return formPath;
        }

        /// <summary>
        /// Order is text, icon, then buttons, each drawn over the previous.
        /// </summary>
        protected virtual void DrawTitleBar(Drawing.Graphics g)
        {
            DrawTitleText(g);
            DrawIcon(g);
            DrawControlButton(g);
        }

        /// <summary>
        /// Places the icon 8 pixels in from the start of the title bar and centers it across the
        /// controlBoxHeight band. Example, Top alignment, controlBoxHeight 30 and a 16 by 16 icon:
        /// rectangle (8, 8, 16, 16), since (30 - 16) / 2 + 1 = 8.
        /// </summary>
        protected virtual void DrawIcon(Drawing.Graphics g)
        {
            Drawing.Rectangle iconRectangle = Drawing.Rectangle.Empty;
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    iconRectangle = new Drawing.Rectangle(_titleBarRect.X + 6 + 2, _titleBarRect.Y + (controlBoxHeight - _iconSize.Height) / 2 + 1, _iconSize.Width, _iconSize.Height);
                    break;
                case AlignmentStyle.Bottom:
                    iconRectangle = new Drawing.Rectangle(_titleBarRect.X + 6 + 2, _titleBarRect.Y + TitleHeight - controlBoxHeight + (controlBoxHeight - _iconSize.Height) / 2 + 1, _iconSize.Width, _iconSize.Height);
                    break;
                case AlignmentStyle.Right:
                    iconRectangle = new Drawing.Rectangle(_titleBarRect.X + TitleHeight - controlBoxHeight + (controlBoxHeight - _iconSize.Height) / 2 + 1, _titleBarRect.Y + 6 + 2, _iconSize.Width, _iconSize.Height);
                    break;
                case AlignmentStyle.Left:
                    iconRectangle = new Drawing.Rectangle(_titleBarRect.X + (controlBoxHeight - _iconSize.Height) / 2 + 1, _titleBarRect.Y + 6 + 2, _iconSize.Width, _iconSize.Height);
                    break;
            }
            g.DrawIcon(this.Icon, iconRectangle);
        }

        // 调整标题文本的起点
        protected virtual void DrawTitleText(Drawing.Graphics g)
        {
            // Colors come from the shared UIformColors, not from this form's TitleBarTextColor or
            // the inactive color copied from Style; _focused picks between them.
            Drawing.Color color = UIformColors.InactiveTextColor;//2015年4月20日改
            if (_focused)
                color = UIformColors.ActiveTextColor;//2015年4月20日改
            // Near alignment, centering on the cross axis and NoWrap keep a long title on one
            // line, clipped at the end of the layout rectangle.
            Drawing.StringFormat stringFormat = new Drawing.StringFormat()
            {
                LineAlignment = Drawing.StringAlignment.Center,
                Alignment = Drawing.StringAlignment.Near
            };
            stringFormat.FormatFlags |= Drawing.StringFormatFlags.NoWrap;
            // The form's font is used as is when already bold; otherwise a bold copy is created
            // here and disposed at the end.
            Drawing.Font font = this.Font.Bold
                ? this.Font
                : new Drawing.Font(this.Font, Drawing.FontStyle.Bold);
            Drawing.Rectangle textRectangle = Drawing.Rectangle.Empty;
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    // Starts 8 pixels after the icon and centers a Font.Height line in an 18 pixel
                    // band 4 pixels below the top. Example, Font.Height 12: y = 4 + (18 - 12) / 2
                    // = 7. The length is the title bar width less controlBoxWidth and TitleHeight.
                    textRectangle = new Drawing.Rectangle(_titleBarRect.X + _iconSize.Width + 8,
                        _titleBarRect.Y + 4 + (18 - this.Font.Height) / 2, _titleBarRect.Width - controlBoxWidth - TitleHeight,
                        this.Font.Height);
                    break;
                case AlignmentStyle.Bottom:
                    textRectangle = new Drawing.Rectangle(_titleBarRect.X + _iconSize.Width + 8,
                        _titleBarRect.Y + TitleHeight - controlBoxHeight + 4 + (18 - this.Font.Height) / 2, _titleBarRect.Width - controlBoxWidth - TitleHeight,
                        this.Font.Height);
                    break;
                case AlignmentStyle.Right:
                    // Vertical title bars use a column Font.Height wide, centered across the band
                    // and starting below the icon, with DirectionVertical set on the format.
                    textRectangle = new Drawing.Rectangle(_titleBarRect.X + TitleHeight - controlBoxHeight + (controlBoxHeight - this.Font.Height) / 2 + 1,
                        _titleBarRect.Y + _iconSize.Height + 8, this.Font.Height, _titleBarRect.Height - controlBoxWidth);
                    stringFormat.FormatFlags |= Drawing.StringFormatFlags.DirectionVertical;
                    break;
                case AlignmentStyle.Left:
                    textRectangle = new Drawing.Rectangle(_titleBarRect.X + (controlBoxHeight - this.Font.Height) / 2 + 1, _titleBarRect.Y + _iconSize.Height + 8,
                        this.Font.Height, _titleBarRect.Height - controlBoxWidth);
                    stringFormat.FormatFlags |= Drawing.StringFormatFlags.DirectionVertical;
                    break;
            }
            using (var brush = new Drawing.SolidBrush(color))
            {
                // 绘制标题  
                g.DrawString(this.Text, font, brush, textRectangle, stringFormat);
            }
            // Reference comparison: only the bold copy created above differs from this.Font.
            if (font != this.Font)
                font.Dispose();
            stringFormat.Dispose();
        }

        /// <summary>
        /// _focused drives title and button colors and triggers a title repaint only on a real
        /// change; formActived is always updated because WndProc reads it.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!_focused)
            {
                _focused = true;
                this.Invalidate(_titleBarRect);
            }
            formActived = true;
        }

        /// <summary>
        /// Mirror of OnActivated: switches to inactive colors and clears the flag WndProc checks.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (_focused)
            {
                _focused = false;
                this.Invalidate(_titleBarRect);
            }
            formActived = false;
        }

        /// <summary>
        /// Fills rect with one color through a four-line path; brush and path are released before
        /// returning.
        /// </summary>
        protected virtual void DrawBackground(Drawing.Graphics g,
            Drawing.Rectangle rect, Drawing.Color color)
        {
            // 计算路径  
            Drawing.Drawing2D.GraphicsPath rectPath = new Drawing.Drawing2D.GraphicsPath();
            rectPath.AddLine(rect.Left, rect.Top, rect.Right, rect.Top);
            rectPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom);
            rectPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
            rectPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
            // 设置高质量压缩模式  
            g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // 声明画刷  
            using (var brush = new Drawing.SolidBrush(color))
            {
                // 绘制路径区域  
                g.FillPath(brush, rectPath);
            }
            // 释放资源  
            rectPath.Dispose();
        }

        // 两个矩形不相重叠时的绘制标题栏背景
        protected virtual void DrawTitleBarBackground2(Drawing.Graphics g,
            Drawing.Rectangle rect, Drawing.Color color1, Drawing.Color color2)
        {
            // 计算路径  
            Drawing.Drawing2D.GraphicsPath rectPath = new Drawing.Drawing2D.GraphicsPath();
            // Used by DrawTitleBarBackground for the title strip without rounded corners; fills
            // rect with a diagonal gradient from color2 to color1, BackwardDiagonal for Top and
            // Left and ForwardDiagonal for Right and Bottom.
            rectPath.AddLine(rect.Left, rect.Top, rect.Right, rect.Top);
            rectPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom);
            rectPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
            rectPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
            // 设置高质量压缩模式  
            g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // 声明画刷  
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    {
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color2, color1, Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
                case AlignmentStyle.Right:
                    {
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color2, color1, Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
                case AlignmentStyle.Bottom:
                    {
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color2, color1, Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
                case AlignmentStyle.Left:
                    {
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color2, color1, Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
            }

            // 释放资源  
            rectPath.Dispose();
        }


        /// <summary>
        /// Fills the outer title strip, rounding the same two corners as CreatePath so it matches
        /// the window Region; the gradient runs from color1 to color2, horizontally for Top and
        /// Bottom and vertically for Left and Right.
        /// </summary>
        protected virtual void DrawTitleBarBackground1(Drawing.Graphics g,
            Drawing.Rectangle rect, Drawing.Color color1, Drawing.Color color2)
        {
            // 计算路径  
            Drawing.Drawing2D.GraphicsPath rectPath = new Drawing.Drawing2D.GraphicsPath();
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    {
                        // 添加左上角圆角  
                        rectPath.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
                        rectPath.AddArc(rect.Right - 2 * radius, rect.Top, radius * 2, radius * 2, 270, 90);
                        rectPath.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom);
                        rectPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                        rectPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top + radius);
                        rectPath.AddArc(rect.Left, rect.Top, 2 * radius, 2 * radius, 180, 90);
                        // 设置高质量压缩模式  
                        g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color1, color2, Drawing.Drawing2D.LinearGradientMode.Horizontal))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
                case AlignmentStyle.Bottom:
                    {
                        // 添加左下角圆角  
                        rectPath.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
                        rectPath.AddArc(rect.Left, rect.Bottom - 2 * radius, radius * 2, radius * 2, 90, 90);
                        rectPath.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top);
                        rectPath.AddLine(rect.Left, rect.Top, rect.Right, rect.Top);
                        rectPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom - radius);
                        rectPath.AddArc(rect.Right - 2 * radius, rect.Bottom - 2 * radius, 2 * radius, 2 * radius, 0, 90);
                        // 设置高质量压缩模式  
                        g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color1, color2, Drawing.Drawing2D.LinearGradientMode.Horizontal))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
                case AlignmentStyle.Right:
                    {
                        // 添加右上角圆角  
                        rectPath.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
                        rectPath.AddArc(rect.Right - 2 * radius, rect.Bottom - 2 * radius, radius * 2, radius * 2, 0, 90);
                        rectPath.AddLine(rect.Right - radius, rect.Bottom, rect.Left, rect.Bottom);
                        rectPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
                        rectPath.AddLine(rect.Left, rect.Top, rect.Right - radius, rect.Top);
                        rectPath.AddArc(rect.Right - 2 * radius, rect.Top, 2 * radius, 2 * radius, 270, 90);
                        // 设置高质量压缩模式  
                        g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color1, color2, Drawing.Drawing2D.LinearGradientMode.Vertical))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
                case AlignmentStyle.Left:
                    {
                        // 添加左下角圆角  
                        rectPath.AddLine(rect.Left, rect.Top + radius, rect.Left, rect.Bottom - radius);
                        rectPath.AddArc(rect.Left, rect.Bottom - 2 * radius, radius * 2, radius * 2, 90, 90);
                        rectPath.AddLine(rect.Left + radius, rect.Bottom, rect.Right, rect.Bottom);
                        rectPath.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Top);
                        rectPath.AddLine(rect.Right, rect.Top, rect.Left + radius, rect.Top);
                        rectPath.AddArc(rect.Left, rect.Top, 2 * radius, 2 * radius, 180, 90);
                        // 设置高质量压缩模式  
                        g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        // 创建渐变画刷  
                        using (var brush = new Drawing.Drawing2D.LinearGradientBrush(
                            rect, color1, color2, Drawing.Drawing2D.LinearGradientMode.Vertical))
                        {
                            // 绘制路径区域  
                            g.FillPath(brush, rectPath);
                        }
                    }
                    break;
            }

            // 释放资源  
            rectPath.Dispose();
        }

        // 标题栏的渐变背景
        protected virtual void DrawTitleBarBackground(Drawing.Graphics g)
        {
            // Splits the controlBoxHeight band into an outer strip of titleSplitHeight drawn
            // rounded by DrawTitleBarBackground1 and an inner strip of the rest drawn by
            // DrawTitleBarBackground2. Example, controlBoxHeight 30: Top paints rows 0 to 11, then
            // 18 rows from y = 11, overlapping one row. Only Top uses rectangles cached in
            // OnSizeChanged; the other edges compute theirs on each paint.
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    DrawTitleBarBackground1(g, titleTopRectUp, _topBackColorLight, _topBackColorDark);
                    DrawTitleBarBackground2(g, titleTopRectDown, _topBackColorLight, _topBackColorDark);
                    break;
                case AlignmentStyle.Right:
                    DrawTitleBarBackground1(g, GetTitleRightRectangleWhereAlignmentRight(), _topBackColorLight, _topBackColorDark);
                    // For Right, Bottom and Left the inner strip's colors are passed in the
                    // opposite order from Top.
                    DrawTitleBarBackground2(g, GetTitleLeftRectangleWhereAlignmentRight(), _topBackColorDark, _topBackColorLight);
                    break;
                case AlignmentStyle.Bottom:
                    DrawTitleBarBackground1(g, GetTitleBottomRectangleWhereAlignmentBottom(), _topBackColorLight, _topBackColorDark);
                    DrawTitleBarBackground2(g, GetTitleTopRectangleWhereAlignmentBottom(), _topBackColorDark, _topBackColorLight);
                    break;
                case AlignmentStyle.Left:
                    DrawTitleBarBackground1(g, GetTitleLeftRectangleWhereAlignmentLeft(), _topBackColorLight, _topBackColorDark);
                    DrawTitleBarBackground2(g, GetTitleRightRectangleWhereAlignmentLeft(), _topBackColorDark, _topBackColorLight);
                    break;
            }
        }

        /// <summary>
        /// Left title bar, inner strip: from x = titleSplitHeight to controlBoxHeight, full form
        /// height.
        /// </summary>
        private Drawing.Rectangle GetTitleRightRectangleWhereAlignmentLeft()
        {
            return new Drawing.Rectangle(titleSplitHeight, 0, controlBoxHeight - titleSplitHeight, this.Height);
        }

        /// <summary>
        /// Left title bar, outer strip along the left edge.
        /// </summary>
        private Drawing.Rectangle GetTitleLeftRectangleWhereAlignmentLeft()
        {
            return new Drawing.Rectangle(0, 0, titleSplitHeight, this.Height);
        }

        /// <summary>
        /// Bottom title bar, inner strip: starts controlBoxHeight above the client bottom and ends
        /// where the outer strip begins.
        /// </summary>
        private Drawing.Rectangle GetTitleTopRectangleWhereAlignmentBottom()
        {
            var clientRectangle = this.ClientRectangle;
            return new Drawing.Rectangle(clientRectangle.X, clientRectangle.Bottom - controlBoxHeight, this.Width,
                controlBoxHeight - titleSplitHeight);
        }

        /// <summary>
        /// Bottom title bar, outer strip along the bottom edge.
        /// </summary>
        private Drawing.Rectangle GetTitleBottomRectangleWhereAlignmentBottom()
        {
            var clientRectangle = this.ClientRectangle;
            return new Drawing.Rectangle(clientRectangle.X, clientRectangle.Bottom - titleSplitHeight, this.Width,
                titleSplitHeight);
        }

        /// <summary>
        /// Right title bar, inner strip, beginning controlBoxHeight in from the right edge.
        /// </summary>
        private Drawing.Rectangle GetTitleLeftRectangleWhereAlignmentRight()
        {
            var clientRectangle = this.ClientRectangle;
            return new Drawing.Rectangle(clientRectangle.Right - controlBoxHeight, clientRectangle.Y,
                controlBoxHeight - titleSplitHeight, this.Height);
        }

        /// <summary>
        /// Right title bar, outer strip along the right edge.
        /// </summary>
        private Drawing.Rectangle GetTitleRightRectangleWhereAlignmentRight()
        {
            var clientRectangle = this.ClientRectangle;
            return new Drawing.Rectangle(clientRectangle.Right - titleSplitHeight, clientRectangle.Top, titleSplitHeight,
                this.Height);
        }

        /// <summary>
        /// Top title bar, inner strip; the -1 makes it overlap the outer strip by one row.
        /// </summary>
        private Drawing.Rectangle GetTitleBottomRectangleWhereAlignmentTop()
        {
            var clientRectangle = this.ClientRectangle;
            return new Drawing.Rectangle(clientRectangle.X, clientRectangle.Y + titleSplitHeight - 1, this.Width,
            controlBoxHeight - titleSplitHeight);
        }

        /// <summary>
        /// Top title bar, outer strip along the top edge.
        /// </summary>
        private Drawing.Rectangle GetTitleTopRectangleWhereAlignmentTop()
        {
            var clientRectangle = this.ClientRectangle;
            return new Drawing.Rectangle(clientRectangle.X, clientRectangle.Y, this.Width,
                titleSplitHeight);
        }

        /// <summary>
        /// Draws only with ControlBox set, and each optional button only when its box is enabled,
        /// matching the rectangles laid out by CalculateBounds.
        /// </summary>
        protected virtual void DrawControlButton(Drawing.Graphics g)
        {
            if (ControlBox)
            {
                if (MaximizeBox)
                {
                    DrawMaxButton(g);
                }
                if (MinimizeBox)
                {
                    DrawMinButton(g);
                }
                DrawCloseButton(g);
            }
        }

        /// <summary>
        /// Color priority is hover color, then the active title color for a focused form, otherwise
        /// the inactive color. In Normal state the glyph is a 9 by 9 square with a three-pixel top
        /// edge; in any other state it is two overlapping boxes. For a 24 pixel wide button the
        /// glyph starts (24 - 9) / 2 = 7 pixels in.
        /// </summary>
        protected void DrawMaxButton(Drawing.Graphics g)
        {
            Drawing.Color color = _inactiveTextColor;
            if (_selectedMaxButton)
            {
                color = _mouseOverColor;
            }
            else if (_focused)
            {
                color = TitleBarTextColor;//2015年4月20日的改动
            }

            Drawing.Point p = new Drawing.Point(_maxButtonRect.X + (_controlButtonSize.Width - 9) / 2, _maxButtonRect.Y + 1);
            using (var pen = new Drawing.Pen(color))
            {
                if (WindowState == FormWindowState.Normal)
                {
                    g.DrawLine(pen, p, new Drawing.Point(p.X + 9, p.Y));
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 1), new Drawing.Point(p.X + 9, p.Y + 1));
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 2), new Drawing.Point(p.X + 9, p.Y + 2));
                    g.DrawLine(pen, p, new Drawing.Point(p.X, p.Y + 9));
                    g.DrawLine(pen, new Drawing.Point(p.X + 9, p.Y), new Drawing.Point(p.X + 9, p.Y + 9));
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 9), new Drawing.Point(p.X + 9, p.Y + 9));
                }
                else
                {
                    // Moved one pixel left because the two-box glyph spans 12 pixels, from p.X to
                    // p.X + 11.
                    p.X = p.X - 1;
                    // Back box: two-pixel top edge, with its right side running down to p.Y + 6.
                    g.DrawLine(pen, new Drawing.Point(p.X + 4, p.Y), new Drawing.Point(p.X + 11, p.Y));
                    g.DrawLine(pen, new Drawing.Point(p.X + 4, p.Y + 1), new Drawing.Point(p.X + 11, p.Y + 1));
                    g.DrawLine(pen, new Drawing.Point(p.X + 4, p.Y), new Drawing.Point(p.X + 4, p.Y + 2));

                    g.DrawLine(pen, new Drawing.Point(p.X + 11, p.Y), new Drawing.Point(p.X + 11, p.Y + 6));
                    g.DrawLine(pen, new Drawing.Point(p.X + 9, p.Y + 6), new Drawing.Point(p.X + 11, p.Y + 6));

                    // Front box, overlapping the back box, from p.Y + 3 down to p.Y + 9, with a
                    // two-pixel top edge.
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 3), new Drawing.Point(p.X + 8, p.Y + 3));
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 4), new Drawing.Point(p.X + 8, p.Y + 4));
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 3), new Drawing.Point(p.X, p.Y + 9));

                    g.DrawLine(pen, new Drawing.Point(p.X + 8, p.Y + 3), new Drawing.Point(p.X + 8, p.Y + 9));
                    g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 9), new Drawing.Point(p.X + 8, p.Y + 9));
                }
            }
        }

        /// <summary>
        /// Same color rules as DrawMaxButton; the glyph is a two-pixel bar 8 pixels long on rows 8
        /// and 9 below the point.
        /// </summary>
        private void DrawMinButton(Drawing.Graphics g)
        {
            Drawing.Color color = _inactiveTextColor;
            if (_selectedMinButton)
            {
                color = _mouseOverColor;
            }
            else if (_focused)
            {
                color = TitleBarTextColor;//2015年4月20日的改动
            }
            Drawing.Point p = new Drawing.Point(_minButtonRect.X + (_controlButtonSize.Width - 8) / 2, _minButtonRect.Y + 1);
            using (var pen = new Drawing.Pen(color))
            {
                g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 8), new Drawing.Point(p.X + 8, p.Y + 8));
                g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 9), new Drawing.Point(p.X + 8, p.Y + 9));
            }
        }

        /// <summary>
        /// Same color rules; draws an 8 by 8 cross whose two diagonals are each thickened by
        /// parallel lines one pixel to either side.
        /// </summary>
        private void DrawCloseButton(Drawing.Graphics g)
        {
            Drawing.Color color = _inactiveTextColor;
            if (_selectedCloseButton)
            {
                color = _mouseOverColor;
            }
            else if (_focused)
            {
                color = TitleBarTextColor;//2015年4月20日的改动
            }
            Drawing.Point p = new Drawing.Point(_closeButtonRect.X + (_controlButtonSize.Width - 8) / 2, _closeButtonRect.Y + 2);
            using (var pen = new Drawing.Pen(color))
            {
                g.DrawLine(pen, new Drawing.Point(p.X, p.Y), new Drawing.Point(p.X + 7, p.Y + 7));
                g.DrawLine(pen, new Drawing.Point(p.X, p.Y + 1), new Drawing.Point(p.X + 6, p.Y + 6 + 1));
                g.DrawLine(pen, new Drawing.Point(p.X + 1, p.Y), new Drawing.Point(p.X + 6 + 1, p.Y + 6));
                g.DrawLine(pen, new Drawing.Point(p.X + 7, p.Y), new Drawing.Point(p.X, p.Y + 7));
                g.DrawLine(pen, new Drawing.Point(p.X + 7 - 1, p.Y), new Drawing.Point(p.X, p.Y + 7 - 1));
                g.DrawLine(pen, new Drawing.Point(p.X + 7, p.Y + 1), new Drawing.Point(p.X + 1, p.Y + 7));
            }
        }

        /// <summary>
        /// Fills the four border strips from GetDockPaddingRectangle with the title's main color,
        /// then outlines _borderPath with the border pen. The fill happens only when all four
        /// strips are non-empty, so a BorderLineHeight of 0, or strips not yet computed by
        /// OnSizeChanged, skip it.
        /// </summary>
        protected void DrawBorder(Drawing.Graphics g)
        {
            if (g == null)
                return;

            try
            {
                if (!clientBorderTopRect.IsEmpty &&
                    !clientBorderRightRect.IsEmpty &&
                    !clientBorderLeftRect.IsEmpty &&
                    !clientBorderBottomRect.IsEmpty)
                {
                    Drawing.Rectangle[] clientBorderRectangels = { clientBorderTopRect, clientBorderRightRect, clientBorderLeftRect, clientBorderBottomRect };
                    if (clientBorderBrush != null)
                    {
                        g.FillRectangles(clientBorderBrush, clientBorderRectangels);
                    }
                }
                if (mainFormBorderPen != null && _borderPath != null)
                {
                    g.DrawPath(mainFormBorderPen, _borderPath);
                }
            }
            catch (Exception e)
            {
                // A drawing exception is written to the console and not rethrown, so the paint
                // pass continues.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Shrinks the client rectangle by one pixel in each direction because a one-pixel stroke
        /// at Right or Bottom would fall outside the window; an 800 by 600 client gives an outline
        /// from 0 to 799 and 0 to 599.
        /// </summary>
        private Drawing.Drawing2D.GraphicsPath CreateBorderPath()
        {
            Drawing.Rectangle rectangle = this.ClientRectangle;
            rectangle.Width -= 1;
            rectangle.Height -= 1;
            Drawing.Drawing2D.GraphicsPath path = CreatePath(rectangle);
            path.FillMode = Drawing.Drawing2D.FillMode.Winding;
            return path;
        }

        /// <summary>
        /// Builds four strips of thickness __Padding around the content area, leaving out the title
        /// bar. Example, Top alignment, client 800 by 600, TitleHeight 30, padding 1: (0, 30, 1,
        /// 570), (799, 30, 1, 570), (0, 599, 800, 1) and (1, 30, 798, 1).
        /// </summary>
        private void GetDockPaddingRectangle(int __Padding)
        {
            Drawing.Rectangle rectangle = this.ClientRectangle;
            switch (TitleAlignment)
            {
                case AlignmentStyle.Top:
                    {
                        //左边框 
                        clientBorderTopRect = new Drawing.Rectangle(rectangle.X, rectangle.Y + TitleHeight,
                            __Padding, rectangle.Height - TitleHeight);
                        //右边款
                        clientBorderRightRect = new Drawing.Rectangle(rectangle.Right - __Padding, rectangle.Y + TitleHeight,
                            __Padding, rectangle.Height - TitleHeight);
                        //底边框
                        clientBorderLeftRect = new Drawing.Rectangle(rectangle.Left, rectangle.Bottom - __Padding,
                            rectangle.Width, __Padding);
                        //顶边框
                        clientBorderBottomRect = new Drawing.Rectangle(rectangle.X + __Padding,
                            rectangle.Y + TitleHeight, rectangle.Width - __Padding * 2, __Padding);
                    }
                    break;
                case AlignmentStyle.Bottom:
                    {
                        //左边框 
                        clientBorderTopRect = new Drawing.Rectangle(rectangle.X, rectangle.Y,
                            __Padding, rectangle.Height - TitleHeight);
                        //右边款
                        clientBorderRightRect = new Drawing.Rectangle(rectangle.Right - __Padding, rectangle.Y,
                            __Padding, rectangle.Height - TitleHeight);
                        //底边框
                        clientBorderLeftRect = new Drawing.Rectangle(rectangle.Left, rectangle.Top,
                            rectangle.Width, __Padding);
                        //顶边框
                        clientBorderBottomRect = new Drawing.Rectangle(rectangle.X + __Padding,
                            rectangle.Bottom - TitleHeight - __Padding, rectangle.Width - __Padding * 2, __Padding);
                    }
                    break;
                // For side title bars the strips use the form's Width and Height; the strip next
                // to the title bar sits TitleHeight in from that edge.
                case AlignmentStyle.Right:
                    {
                        //左边框 
                        clientBorderTopRect = new Drawing.Rectangle(rectangle.X, rectangle.Y + __Padding,
                            __Padding, this.Height - __Padding * 2);
                        //右边款
                        clientBorderRightRect = new Drawing.Rectangle(rectangle.X, rectangle.Y,
                            this.Width - TitleHeight, __Padding);
                        //底边框
                        clientBorderLeftRect = new Drawing.Rectangle(rectangle.X, rectangle.Bottom - __Padding,
                            this.Width - TitleHeight, __Padding);
                        //顶边框
                        clientBorderBottomRect = new Drawing.Rectangle(rectangle.Right - TitleHeight - __Padding, rectangle.Top + __Padding,
                            __Padding, rectangle.Height - __Padding * 2);
                    }
                    break;
                case AlignmentStyle.Left:
                    {
                        //左边框 
                        clientBorderTopRect = new Drawing.Rectangle(rectangle.Width - __Padding, rectangle.Y + __Padding,
                        __Padding, this.Height - __Padding * 2);
                        //右边款
                        clientBorderRightRect = new Drawing.Rectangle(rectangle.X + TitleHeight, rectangle.Y,
                            this.Width - TitleHeight, __Padding);
                        //底边框
                        clientBorderLeftRect = new Drawing.Rectangle(rectangle.X + TitleHeight, rectangle.Bottom - __Padding,
                            this.Width - TitleHeight, __Padding);
                        //顶边框
                        clientBorderBottomRect = new Drawing.Rectangle(TitleHeight, rectangle.Top + __Padding,
                            __Padding, rectangle.Height - __Padding * 2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Acts on mouse down, not on click. Buttons are tested before the drag area, and with
        /// ControlBox off nothing happens, which also disables dragging.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!ControlBox)//不显示按钮
            {
                return;
            }

            if (_minButtonRect.Contains(e.X, e.Y) && MinimizeBox)
            {
                // Goes through the WindowState setter, so bounds are recomputed and, once
                // minimized, every rectangle becomes empty.
                WindowState = FormWindowState.Minimized;
                return;
            }
            if (_maxButtonRect.Contains(e.X, e.Y) && MaximizeBox)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Maximized;
                    this.Invalidate();
                }
                else if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                    this.Invalidate();
                }
                // The hover flag is cleared because the button has moved with the new window size.
                _selectedMaxButton = false;
                return;
            }
            if (_closeButtonRect.Contains(e.X, e.Y))
            {
                // Close raises the closing events once; a handler that cancels keeps the form open.
                this.Close();
                _selectedCloseButton = false;
                return;
            }
            // Releasing capture and sending WM_SYSCOMMAND with SC_MOVE + HT_CAPTION (0xF012) hands
            // the drag to the system move loop, which follows the mouse until the button is
            // released.
            if (_titleBarMoveRect.Contains(e.X, e.Y))//在框体上可以拖动窗体
            {
                User32.ReleaseCapture();
                User32.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Hover flags are cleared without invalidating, so the next paint draws the buttons
        /// unhighlighted.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            _selectedMinButton = false;
            _selectedMaxButton = false;
            _selectedCloseButton = false;
        }

        /// <summary>
        /// Toggles between Maximized and Normal on any double click that reaches the form, without
        /// testing the title bar, and only when both MinimizeBox and MaximizeBox are enabled.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (!ControlBox)//不支持最大最小化
            {
                return;
            }

            if (MinimizeBox && MaximizeBox)
            {
                if (WindowState != FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Maximized;
                    return;
                }
                WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Tracks which button is under the cursor: entering sets its flag and repaints only that
        /// button, leaving clears it. The first hit returns at once, so later tests run only when
        /// the cursor is over none of the earlier buttons.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_minButtonRect.Contains(e.X, e.Y))
            {
                if (!_selectedMinButton)
                {
                    _selectedMinButton = true;
                    this.Invalidate(_minButtonRect);
                }
                return;
            }
            else if (_selectedMinButton)
            {
                _selectedMinButton = false;
                this.Invalidate(_minButtonRect);
            }
            if (_maxButtonRect.Contains(e.X, e.Y))
            {
                if (!_selectedMaxButton)
                {
                    _selectedMaxButton = true;
                    this.Invalidate(_maxButtonRect);
                }
                return;
            }
            else if (_selectedMaxButton)
            {
                _selectedMaxButton = false;
                this.Invalidate(_maxButtonRect);
            }
            if (_closeButtonRect.Contains(e.X, e.Y))
            {
                if (!_selectedCloseButton)
                {
                    _selectedCloseButton = true;
                    this.Invalidate(_closeButtonRect);
                }
                return;
            }
            else if (_selectedCloseButton)
            {
                _selectedCloseButton = false;
                this.Invalidate(_closeButtonRect);
            }
            if (_titleBarRect.Contains(e.X, e.Y))
            {
                if (_selectedCloseButton)
                {
                    _selectedCloseButton = false;
                    this.Invalidate(_closeButtonRect);
                }
                if (_selectedMinButton)
                {
                    _selectedMinButton = false;
                    this.Invalidate(_minButtonRect);
                }
                if (_selectedMaxButton)
                {
                    _selectedMaxButton = false;
                    this.Invalidate(_maxButtonRect);
                }
            }
        }

        /// <summary>
        /// Notifies OnTitleAlignmentStyleChange first, then docks MainMenuStrip to the same edge as
        /// the title bar, turning its text on the left and right edges. Without a MainMenuStrip
        /// only the notification happens.
        /// </summary>
        protected virtual void TitleAlignmentStyleChange(AlignmentStyle alignmentStyle)
        {
            if (OnTitleAlignmentStyleChange != null)
            {
                OnTitleAlignmentStyleChange(this, alignmentStyle);
            }
            switch (alignmentStyle)
            {
                case AlignmentStyle.Top:
                    {
                        if (MainMenuStrip != null)
                        {
                            MainMenuStrip.Dock = DockStyle.Top;
                            MainMenuStrip.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
                        }
                    }
                    break;
                case AlignmentStyle.Bottom:
                    {
                        if (MainMenuStrip != null)
                        {
                            MainMenuStrip.Dock = DockStyle.Bottom;
                            MainMenuStrip.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
                        }
                    }
                    break;
                case AlignmentStyle.Left:
                    {
                        if (MainMenuStrip != null)
                        {
                            MainMenuStrip.Dock = DockStyle.Left;
                            MainMenuStrip.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
                        }
                    }
                    break;
                case AlignmentStyle.Right:
                    {
                        if (MainMenuStrip != null)
                        {
                            MainMenuStrip.Dock = DockStyle.Right;
                            MainMenuStrip.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// components are disposed only when disposing is true; the brush, pen, cached Region and
        /// border path are released on every call, and the fields are nulled so a repeated call
        /// skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (clientBorderBrush != null)
            {
                clientBorderBrush.Dispose();
                clientBorderBrush = null;
            }
            if (mainFormBorderPen != null)
            {
                mainFormBorderPen.Dispose();
                mainFormBorderPen = null;
            }

            if (createRegion_Region != null)
            {
                createRegion_Region.Dispose();
                createRegion_Region = null;
            }
            if (_borderPath != null)
            {
                _borderPath.Dispose();
                _borderPath = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the title bar, where the text is drawn, is repainted.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate(_titleBarRect);
        }

        /// <summary>
        /// Virtual hook between the WindowState setter and the base form; an override decides how
        /// the cached state is applied.
        /// </summary>
        protected virtual void SetWindowState()
        {
            base.WindowState = _windowState;
        }

        /// <summary>
        /// While the form is not active, each WM_SETCURSOR, which arrives as the cursor moves over
        /// the window, makes the form send itself WM_ACTIVATE with wParam 1 (WA_ACTIVE) before
        /// normal handling; formActived, set in OnActivated, stops this once the form is active.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SETCURSOR && !formActived)
            {
                User32.SendMessage(Handle, WM_ACTIVATE, 1, 0);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// With the global AutoFontModule setting on and font scaling, picks a font for each screen
        /// containing the form's location and centers the form there, clamping negative coordinates
        /// to 0. Example, a 1920 by 1080 screen at the origin and an 800 by 600 form: x = 560, y =
        /// 240. A location on no screen leaves font and position unchanged.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            //大分辨率下的窗体字大小自动调整功能
            if (UISetting.DefaultSetting.AutoFontModule)
            {
                if (this.AutoScaleMode == AutoScaleMode.Font)
                {
                    foreach (Screen s in Screen.AllScreens)
                    {
                        if (s.Bounds.Contains(this.Location))
                        {
                            this.Font = FontSizeHelper.GetFormFont(new Drawing.Size(s.Bounds.Width, s.Bounds.Height));
                            this.OnFontChanged(new EventArgs());
                            //设置位置
                            int x = s.Bounds.Left + (s.Bounds.Width - this.Width) / 2;
                            int y = s.Bounds.Top + (s.Bounds.Height - this.Height) / 2;
                            if (x < 0)
                                x = 0;
                            if (y < 0)
                                y = 0;
                            this.Location = new System.Drawing.Point(x, y);
                        }
                    }
                }
            }
        }

        #region 变量

        /// <summary>
        /// Standard Win32 message and command values used by WndProc and OnMouseDown; SC_MOVE +
        /// HT_CAPTION gives the 0xF012 command.
        /// </summary>
        private const int WM_ACTIVATE = 0x0006;
        private const int WM_SETCURSOR = 0x0020;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;
        private const int HT_CAPTION = 0x0002;

        // 当前窗口是否获取焦点
        private bool _focused;

        // 标题栏区域
        private Drawing.Rectangle _titleBarRect;
        /// <summary>
        /// Drag area inside the title bar, excluding icon and buttons; pressing here starts a
        /// system move.
        /// </summary>
        private Drawing.Rectangle _titleBarMoveRect;

        // 关闭按钮区域
        private Drawing.Rectangle _closeButtonRect;

        // 最大化按钮区域
        private Drawing.Rectangle _maxButtonRect;

        // 最小化按钮区域
        private Drawing.Rectangle _minButtonRect;

        // 鼠标是否位于最大化按钮位置
        private bool _selectedMaxButton;

        // 鼠标是否位于最小化按钮位置
        private bool _selectedMinButton;

        // 鼠标是否位于关闭按钮位置
        private bool _selectedCloseButton;

        // 当鼠标置于按钮处时的颜色
        private Drawing.Color _mouseOverColor;

        // 非激活状态下图标和文本的颜色
        private Drawing.Color _inactiveTextColor;

        // 标题栏四边框的颜色
        private Drawing.Color _borderLineColor;

        // 标题栏渐变背景的颜色
        private Drawing.Color _topBackColorLight;
        private Drawing.Color _topBackColorDark;
        /// <summary>
        /// Also colors the border strips through clientBorderBrush.
        /// </summary>
        private Drawing.Color _topMainColor;

        // 窗体图标大小
        private Drawing.Size _iconSize;

        // 右上角按钮区域大小
        private Drawing.Size _controlButtonSize;

        /// <summary>
        /// 创建区域_客户端矩形
        /// </summary>
        private Drawing.Rectangle createRegion_ClientRectangle;
        /// <summary>
        /// 创建区域_区域
        /// </summary>
        private Drawing.Region createRegion_Region;


        /// <summary>
        /// The four border strips from GetDockPaddingRectangle, filled by DrawBorder.
        /// </summary>
        private Drawing.Rectangle clientBorderTopRect;

        private Drawing.Rectangle clientBorderRightRect;

        private Drawing.Rectangle clientBorderLeftRect;

        private Drawing.Rectangle clientBorderBottomRect;

        /// <summary>
        /// Outer and inner halves of the Top title background, cached by Initialize and
        /// OnSizeChanged.
        /// </summary>
        private Drawing.Rectangle titleTopRectUp;
        private Drawing.Rectangle titleTopRectDown;

        /// <summary>
        /// Filled with _topMainColor and created once in Initialize.
        /// </summary>
        private Drawing.SolidBrush clientBorderBrush;

        private Drawing.Rectangle _mainRectangle;

        /// <summary>
        /// Window outline one pixel inside the client area, rebuilt by ClientRectangleChanged on
        /// each resize.
        /// </summary>
        private Drawing.Drawing2D.GraphicsPath _borderPath;

        private Drawing.Pen mainFormBorderPen;
        /// <summary>
        /// True between OnActivated and OnDeactivate; read by WndProc.
        /// </summary>
        private bool formActived;
        /// <summary>
        /// Backing field of TitleBarTextColor.
        /// </summary>
        private Drawing.Color __activeTextColor;
        private int __bottomDockPadding;
        private int __leftDockPadding;
        private int __rightDockPadding;
        /// <summary>
        /// Backing field of TitleAlignment; its default value decides whether the first assignment
        /// in Initialize runs the setter.
        /// </summary>
        private AlignmentStyle __titleAlignment;
        private int __topDockPadding;
        /// <summary>
        /// Last state requested through WindowState, compared before SetWindowState runs.
        /// </summary>
        private FormWindowState _windowState;
        /// <summary>
        /// Invoked with the form and the new alignment by TitleAlignmentStyleChange; skipped while
        /// null.
        /// </summary>
        protected OnAlignmentStyleChangeEventHandler OnTitleAlignmentStyleChange;
        /// <summary>
        /// Radius in pixels of the two rounded corners on the title edge.
        /// </summary>
        private int radius;
        /// <summary>
        /// Thickness of the outer title background strip, set once in Initialize.
        /// </summary>
        private int titleSplitHeight;
        /// <summary>  
        /// 描述组件的容器。  
        /// </summary>  
        private Container components = null;
        protected internal Drawing.Point _mouseOffset = Drawing.Point.Empty;
        #endregion
    }
}
