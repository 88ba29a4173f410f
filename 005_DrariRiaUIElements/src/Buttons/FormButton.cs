/*
 * Draws a button whose highlighted look is a rounded main outline plus a small V-shaped notch on
 * the edge chosen by Alignment. The main area is filled with the style's background brush, and the
 * notch gets a black-and-white gradient. CalculateRectangle splits the client area into a main
 * rectangle and a thin strip that holds the notch. The draw methods build GraphicsPath and brush
 * objects lazily and keep them in fields, rebuilding one only when its rectangle, the Pushed flag
 * or the highlight state changes, and disposing the object it replaces. OnResize clears the
 * size-dependent caches before recomputing the rectangles, and Dispose releases whatever is still
 * held; background and border are drawn only while Selected, Clicked or Pushed.
 */
using System;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.Themes.Colors;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.Buttons {
    /// <summary>
    /// 表单按钮
    /// </summary>
    public class FormButton : Button {

        #region 私有常量

        /// <summary>
        /// 角度,直线的斜率
        /// </summary>
        private const int __angle = 30;

        /// <summary>
        /// 最下方分割线
        /// </summary>
        private const int __bottomSplit = 6;

        /// <summary>
        /// 最左方分割线
        /// </summary>
        private const int __leftSplit = 4;

        /// <summary>
        /// 最右方分割线
        /// </summary>
        private const int __rightSplit = 4;

        /// <summary>
        /// 最上方分割线
        /// </summary>
        private const int __topSplit = 4;        

        /// <summary>
        /// 三角形的边长
        /// </summary>
        private const double __triangleLength = 15;

        /// <summary>
        /// 三角形的高
        /// </summary>
        private readonly double __triangleHeight = __triangleLength * Math.Sin(__angle * Math.PI / 180);

        #endregion

        #region 私有字段

        /// <summary>
        /// 边框笔
        /// </summary>
        private Pen _borderPen;

        /// <summary>
        /// 边框形状
        /// </summary>
        private GraphicsPath _borderPath;

        /// <summary>
        /// 当前矩形框背景色背景刷
        /// </summary>
        private Brush _mainBackgroundBrush;

        /// <summary>
        /// 主边框形状
        /// </summary>
        private GraphicsPath _mainPath;

        /// <summary>
        /// 主边框的边框矩形
        /// </summary>
        private Rectangle _mainRectangle;

        /// <summary>
        /// 主边框是否被按下
        /// </summary>
        private bool _mainPushed;

        /// <summary>
        /// 底部边框矩形
        /// </summary>
        private Rectangle _rectangleBottom;

        /// <summary>
        /// 主边框矩形
        /// </summary>
        private Rectangle _rectangleMain;

        /// <summary>
        /// 底部边框矩形
        /// </summary>
        private Rectangle _borderRectangle;

        /// <summary>
        /// 当前按钮选中状态或点击状态或下压状态缓存
        /// </summary>
        private bool _isButtonSelectedorClickedorPushed;

        /// <summary>
        /// 底部边框是否被按下
        /// </summary>
        private bool _borderPushed;

        /// <summary>
        /// 底部背景线性渐变刷
        /// </summary>
        private LinearGradientBrush _bottomBackgroundLinearGradientBrush;

        #endregion

        #region 构造函数

        /// <summary>
        /// 表单按钮
        /// </summary>
        public FormButton() {

        }

        /// <summary>
        /// 表单按钮
        /// </summary>
        /// <param name="style">按钮样式</param>
        public FormButton(ButtonStyle style)
            : base(style) {
                
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize() {
            // The parameterless setup fetches the shared FormButton style and passes it to the
            // overload below, so both entry points run the same steps.
            Initialize(ButtonStyle.GetButtonStyle(ButtonType.FormButton));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="style">样式</param>
        protected override void Initialize(ButtonStyle style) {
            // The base setup runs first; the border brush used further down is taken from
            // GetStyle() only after it.
            base.Initialize(style);
            // The main and strip rectangles are computed here, so the draw methods have them
            // before the first paint.
            CalculateRectangle();
            // An empty recorded rectangle together with a null path means the first CreateMainPath
            // call cannot hit its cache and always builds a path.
            _mainRectangle = new Rectangle();
            _mainPath = null;
            // The border pen is the one drawing object created eagerly; every path and brush is
            // built on first use during painting.
            _borderPen = new Pen(GetStyle().CreateBorderBrush());
            _borderPath = null;
            // Resetting the recorded strip rectangle and clearing the gradient brush likewise
            // forces the notch path and gradient to be built on first use.
            _borderRectangle = new Rectangle();
            _bottomBackgroundLinearGradientBrush = null;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管状态</param>
        protected override void Dispose(bool disposing) {
            // Each cached GDI+ object is released only if it was built; the null checks are needed
            // because the lazy builders never run for a button that was never highlighted.
            if (_mainBackgroundBrush != null) {
                _mainBackgroundBrush.Dispose();
            }

            if (_mainPath != null) {
                _mainPath.Dispose();
            }

            if (_borderPen != null) {
                _borderPen.Dispose();
            }

            if (_borderPath != null) {
                _borderPath.Dispose();
            }

            if (_bottomBackgroundLinearGradientBrush != null) {
                _bottomBackgroundLinearGradientBrush.Dispose();
            }

            // The base class is disposed last, after this class has released its own objects.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 计算矩形
        /// </summary>
        protected override void CalculateRectangle() {
            // The base rectangles are computed first. This override then sets _rectangleMain, the
            // outline area, and _rectangleBottom, the strip that holds the notch, according to
            // Alignment.
            base.CalculateRectangle();
            switch (Alignment) {
                // Top example, for a 100x40 button: the main rectangle is (4,4,92,30), ending at y
                // 34. The strip is (4,32,92,7): 40 - 7.5 = 32.5 truncates to 32, and 7.5 truncates
                // to 7.
                case AlignmentStyle.Top:
                    _rectangleMain = new Rectangle(
                        __leftSplit,
                        __topSplit,
                        Width - __leftSplit - __rightSplit,
                        Height - __topSplit - __bottomSplit);

                    _rectangleBottom = new Rectangle(
                     __leftSplit,
                     (int)(Height - __triangleHeight),
                     Width - __leftSplit - __rightSplit,
                     (int)__triangleHeight);
                    break;
                // Bottom moves the 6 px margin to the top: for 100x40 the main rectangle is
                // (4,6,92,30), and the strip (4,0,92,7) runs along the top edge.
                case AlignmentStyle.Bottom:
                    _rectangleMain = new Rectangle(
                        __leftSplit,
                        __bottomSplit,
                        Width - __leftSplit - __rightSplit,
                        Height - __topSplit - __bottomSplit);

                    _rectangleBottom = new Rectangle(
                        __leftSplit,
                        0,
                        Width - __leftSplit - __rightSplit,
                        (int)__triangleHeight);
                    break;
                // For Left and Right the 6 px margin lies on the horizontal axis. Left, for
                // 100x40: the main rectangle is (4,4,90,32), and the strip sits at the right edge
                // as ((int)92.5 = 92, 4, 7, 32).
                case AlignmentStyle.Left:
                    _rectangleMain = new Rectangle(
                        __leftSplit,
                        __topSplit,
                        Width - __leftSplit - __bottomSplit,
                        Height - __topSplit - __rightSplit);

                    _rectangleBottom = new Rectangle(
                      (int)(Width - __triangleHeight),
                     __topSplit,
                         (int)__triangleHeight,
                      Height - __topSplit - __rightSplit);
                    break;
                // Right mirrors Left: for 100x40 the main rectangle is (6,4,90,32), and the strip
                // (0,4,7,32) lies along the left edge.
                case AlignmentStyle.Right:
                    _rectangleMain = new Rectangle(
                            __bottomSplit,
                            __topSplit,
                            Width - __leftSplit - __bottomSplit,
                            Height - __topSplit - __rightSplit);

                    _rectangleBottom = new Rectangle(
                       0,
                        __topSplit,
                      (int)__triangleHeight,
                       Height - __topSplit - __rightSplit);
                    break;
                // Any other alignment value gets the same layout as Top.
                default:
                    _rectangleMain = new Rectangle(
                        __leftSplit,
                        __topSplit,
                        Width - __leftSplit - __rightSplit,
                        Height - __topSplit - __bottomSplit);

                    _rectangleBottom = new Rectangle(
                     __leftSplit,
                      (int)(Height - __triangleHeight),
                     Width - __leftSplit - __rightSplit,
                      (int)__triangleHeight);
                    break;
            }
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g">Graphics</param>
        protected override void DrawBorder(Graphics g) {
            // Only highlighted states get an outline. The path comes from the CreateMainPath
            // cache, so a path already built by DrawBackground for the same rectangle and Pushed
            // value is reused here.
            if (Selected || Clicked || Pushed) {
                Rectangle newMainRec = _rectangleMain;
                newMainRec.Offset(buttonOffSet, buttonOffSet);

                CreateMainPath();

                if (_borderPen != null && _mainPath != null) {
                    g.DrawPath(_borderPen, _mainPath);
                }
            }
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="g">Graphics</param>
        protected override void DrawBackground(Graphics g) {
            // The main fill is painted first and the notch gradient second, so the gradient
            // triangle lies on top where the two overlap.
            if (Selected || Clicked || Pushed) {
                DrawMainBackground(g);

                DrawBottomBackground(g);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 绘制主背景
        /// </summary>
        /// <param name="g">Graphics</param>
        private void DrawMainBackground(Graphics g) {
            // AntiAlias is set on the Graphics passed in and is not restored, so anything drawn
            // later with the same Graphics also uses it.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // The brush and the path are refreshed from their caches just before filling; the null
            // check skips the fill if the style returned no brush or path.
            CreateMainBackgroundBrush();
            CreateMainPath();

            if (_mainBackgroundBrush != null && _mainPath != null) {
                g.FillPath(_mainBackgroundBrush, _mainPath);
            }
        }

        /// <summary>
        /// 创建形状
        /// </summary>
        private void CreateMainPath() {
            // The cache key is the main rectangle plus the Pushed flag. The path is rebuilt if
            // either changed, or if OnResize cleared it; otherwise the existing path is kept.
            // _mainRectangle is also written by CreateMainBackgroundBrush, so this check compares
            // against whichever method last recorded it.
            if (_mainRectangle == _rectangleMain && _mainPath != null
                && _mainPushed == Pushed) {
                return;
            }

            _mainRectangle = _rectangleMain;
            _mainPushed = Pushed;
            // The path is built on a copy of the rectangle shifted by buttonOffSet on both axes,
            // so the outline follows the button offset; the recorded key stays the unshifted
            // rectangle.
            Rectangle newMainRec = _rectangleMain;
            newMainRec.Offset(buttonOffSet, buttonOffSet);
            // The old path is held until the new one exists and is disposed only afterwards, so
            // _mainPath never points at a disposed path.
            GraphicsPath mainPath = _mainPath;
            _mainPath = CreateMainPath(newMainRec);
            if (mainPath != null) {
                mainPath.Dispose();
            }
        }

        /// <summary>
        /// 创建主背景背景刷
        /// </summary>
        private void CreateMainBackgroundBrush() {
            // The brush is rebuilt only when the main rectangle differs from the recorded one or
            // no brush exists. Pushed is not part of this key, so the brush survives changes in
            // press state.
            if (_mainRectangle == _rectangleMain && _mainBackgroundBrush != null) {
                return;
            }

            _mainRectangle = _rectangleMain;

            // The style builds the brush for the same offset rectangle that the main path covers,
            // so the fill lines up with the outline.
            Rectangle newMainRec = _rectangleMain;
            newMainRec.Offset(buttonOffSet, buttonOffSet);
            // The same swap-then-dispose order as for the path keeps _mainBackgroundBrush valid at
            // every moment.
            Brush mainBackgroundBrush = _mainBackgroundBrush;
            _mainBackgroundBrush = GetStyle().CreateBackgroundBrush(newMainRec);
            if (mainBackgroundBrush != null) {
                mainBackgroundBrush.Dispose();
            }
        }

        /// <summary>
        /// 绘制底部背景
        /// </summary>
        /// <param name="g">Graphics</param>
        private void DrawBottomBackground(Graphics g) {
            // Fills the notch triangle with the gradient. When the button is not Pushed,
            // CreateBottomPath returns an empty path and this fill paints nothing.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            CreateBottomBackgroundLinearGradientBrush();
            CreateBottomPath();

            if (_bottomBackgroundLinearGradientBrush != null && _borderPath != null) {
                g.FillPath(_bottomBackgroundLinearGradientBrush, _borderPath);
            }
        }

        /// <summary>
        /// 创建底部背景线性渐变刷
        /// </summary>
        private void CreateBottomBackgroundLinearGradientBrush() {
            // The gradient is reused only when the strip rectangle is unchanged, a brush exists,
            // and the highlight state (Selected, Clicked or Pushed) matches the state it was built
            // for.
            if (_borderRectangle == _rectangleBottom && _bottomBackgroundLinearGradientBrush != null) {
                if (_isButtonSelectedorClickedorPushed == (Selected || Clicked || Pushed)) {
                    return;
                }
            }

            // _borderRectangle is shared with CreateBottomPath, which compares against the same
            // recorded value.
            _borderRectangle = _rectangleBottom;
            _isButtonSelectedorClickedorPushed = Selected || Clicked || Pushed;

            // Both colours default to black, so a brush built outside the highlighted states is a
            // plain black fill.
            Color backgroundStartColor = Color.Black;
            Color backgroundEndColor = Color.Black;

            if (Selected || Clicked || Pushed) {
                switch (Alignment) {
                    // Bottom and Right put white at the start and black at the end; Top, Left and
                    // any other value swap them.
                    case AlignmentStyle.Bottom:
                    case AlignmentStyle.Right:
                        backgroundStartColor = Color.FromArgb(255, 255, 255);
                        backgroundEndColor = Color.Black;
                        break;
                    case AlignmentStyle.Top:
                    case AlignmentStyle.Left:
                    default:
                        // Color.FromArgb(0, 0, 0) is opaque black, the same colour as Color.Black.
                        backgroundStartColor = Color.FromArgb(0, 0, 0);
                        backgroundEndColor = Color.White;
                        break;
                }
            }

            // The gradient rectangle is the strip grown by 2 px on every side: for example,
            // (4,32,92,7) becomes (2,30,96,11).
            Rectangle newRec = _rectangleBottom;
            newRec.Inflate(2, 2);
            LinearGradientBrush bottomBackgroundLinearGradientBrush = _bottomBackgroundLinearGradientBrush;
            // The end colour is passed as the first colour, so it sits at the start of the style's
            // gradient direction and the start colour at the far side. For Top this means white
            // fading into black.
            _bottomBackgroundLinearGradientBrush = new LinearGradientBrush(
                newRec,
                backgroundEndColor,
                backgroundStartColor,
                GetStyle().GetLinearGradientMode());
            // The previous brush is disposed only after the replacement is stored.
            if (bottomBackgroundLinearGradientBrush != null) {
                bottomBackgroundLinearGradientBrush.Dispose();
            }
        }

        /// <summary>
        /// 创建底部尖角
        /// </summary>
        private void CreateBottomPath() {
            // Uses the same caching scheme as CreateMainPath, keyed by the strip rectangle and the
            // Pushed flag instead of the main rectangle.
            if (_borderRectangle == _rectangleBottom && _borderPath != null
                && _borderPushed == Pushed) {
                return;
            }

            _borderRectangle = _rectangleBottom;
            _borderPushed = Pushed;
            // Built from the unshifted strip rectangle; no buttonOffSet is applied to the notch.
            GraphicsPath borderPath = _borderPath;
            _borderPath = CreateBottomPath(_rectangleBottom);
            if (borderPath != null) {
                borderPath.Dispose();
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 创建主边框路径
        /// </summary>
        /// <param name="rectangle">矩形</param>
        private GraphicsPath CreateMainPath(Rectangle rectangle) {
            // While Pushed, traces a rounded rectangle clockwise with corner radius Radius, ending
            // where it began. The edge facing the strip gets a V notch 15 wide and 7.5 deep,
            // centred on that edge and pointing into the rectangle. When not Pushed, the style
            // supplies the whole outline.
            GraphicsPath path = new GraphicsPath();
            switch (Alignment) {
                case AlignmentStyle.Top:
                default:
                    if (Pushed) {
                        path.AddLine(rectangle.Left + GetStyle().Radius, rectangle.Top, rectangle.Right - GetStyle().Radius, rectangle.Top);
                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Top, GetStyle().Radius * 2, GetStyle().Radius * 2, 270, 90);

                        path.AddLine(rectangle.Right, rectangle.Top + GetStyle().Radius, rectangle.Right, rectangle.Bottom - GetStyle().Radius);
                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Bottom - 2 * GetStyle().Radius, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 0, 90);

                        // Notch example, for Left 4, Width 92 and Bottom 34: the base points are
                        // at x 4 + 53.5 = 57.5 and x 4 + 38.5 = 42.5 on y 34, and the apex is at
                        // (4 + 92 / 2, 34 - 7.5) = (50, 26.5). Width / 2 is integer division, so
                        // for an odd width the apex x is truncated.
                        path.AddLine(rectangle.Right - GetStyle().Radius, rectangle.Bottom, (float)(rectangle.Left + (rectangle.Width + __triangleLength) / 2), rectangle.Bottom);
                        path.AddLine((float)(rectangle.Left + (rectangle.Width + __triangleLength) / 2), rectangle.Bottom, rectangle.Left + rectangle.Width / 2, (float)(rectangle.Bottom - __triangleHeight));
                        path.AddLine(rectangle.Left + rectangle.Width / 2, (float)(rectangle.Bottom - __triangleHeight), (float)(rectangle.Left + (rectangle.Width - __triangleLength) / 2), rectangle.Bottom);
                        path.AddLine((float)(rectangle.Left + (rectangle.Width - __triangleLength) / 2), rectangle.Bottom, rectangle.Left + GetStyle().Radius, rectangle.Bottom);

                        path.AddArc(rectangle.Left, rectangle.Bottom - 2 * GetStyle().Radius, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 90, 90);
                        path.AddLine(rectangle.Left, rectangle.Bottom - GetStyle().Radius, rectangle.Left, rectangle.Top + GetStyle().Radius);

                        path.AddArc(rectangle.Left, rectangle.Top, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 180, 90);
                    }
                    else {
                        // The empty GraphicsPath created above is disposed and replaced here by
                        // the path that the style returns.
                        path.Dispose();
                        path = GetStyle().CreatePath(rectangle);
                    }
                    break;
                // Bottom mirrors Top. The trace starts on the bottom edge going left, and the
                // notch is cut into the top edge with its apex at Top + 7.5.
                case AlignmentStyle.Bottom:
                    if (Pushed) {
                        path.AddLine(rectangle.Right - GetStyle().Radius, rectangle.Bottom, rectangle.Left + GetStyle().Radius, rectangle.Bottom);
                        path.AddArc(rectangle.Left, rectangle.Bottom - 2 * GetStyle().Radius, GetStyle().Radius * 2, GetStyle().Radius * 2, 90, 90);

                        path.AddLine(rectangle.Left, rectangle.Bottom - GetStyle().Radius, rectangle.Left, rectangle.Top + GetStyle().Radius);
                        path.AddArc(rectangle.Left, rectangle.Top, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 180, 90);

                        path.AddLine(rectangle.Left + GetStyle().Radius, rectangle.Top, (float)(rectangle.Left + (rectangle.Width - __triangleLength) / 2), rectangle.Top);
                        path.AddLine((float)(rectangle.Left + (rectangle.Width - __triangleLength) / 2), rectangle.Top, rectangle.Left + rectangle.Width / 2, (float)(rectangle.Top + __triangleHeight));
                        path.AddLine(rectangle.Left + rectangle.Width / 2, (float)(rectangle.Top + __triangleHeight), (float)(rectangle.Left + (rectangle.Width + __triangleLength) / 2), rectangle.Top);
                        path.AddLine((float)(rectangle.Left + (rectangle.Width + __triangleLength) / 2), rectangle.Top, rectangle.Right - GetStyle().Radius, rectangle.Top);

                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Top, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 270, 90);
                        path.AddLine(rectangle.Right, rectangle.Top + GetStyle().Radius, rectangle.Right, rectangle.Bottom - GetStyle().Radius);

                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Bottom - 2 * GetStyle().Radius, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 0, 90);
                    }
                    else {
                        // As in the Top case, the non-pushed outline comes entirely from the
                        // style's CreatePath.
                        path.Dispose();
                        path = GetStyle().CreatePath(rectangle);
                    }
                    break;
                // Left puts the notch on the right edge, centred vertically, with its apex at
                // Right - 7.5 pointing left.
                case AlignmentStyle.Left:
                    if (Pushed) {
                        path.AddLine(rectangle.Left, rectangle.Bottom - GetStyle().Radius, rectangle.Left, rectangle.Top + GetStyle().Radius);
                        path.AddArc(rectangle.Left, rectangle.Top, GetStyle().Radius * 2, GetStyle().Radius * 2, 180, 90);

                        path.AddLine(rectangle.Left + GetStyle().Radius, rectangle.Top, rectangle.Right - GetStyle().Radius, rectangle.Top);
                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Top, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 270, 90);

                        path.AddLine(rectangle.Right, rectangle.Top + GetStyle().Radius, rectangle.Right, (float)(rectangle.Top + (rectangle.Height - __triangleLength) / 2));
                        path.AddLine(rectangle.Right, (float)(rectangle.Top + (rectangle.Height - __triangleLength) / 2), (float)(rectangle.Right - __triangleHeight), rectangle.Top + rectangle.Height / 2);
                        path.AddLine((float)(rectangle.Right - __triangleHeight), rectangle.Top + rectangle.Height / 2, rectangle.Right, (float)(rectangle.Top + (rectangle.Height + __triangleLength) / 2));
                        path.AddLine(rectangle.Right, (float)(rectangle.Top + (rectangle.Height + __triangleLength) / 2), rectangle.Right, rectangle.Bottom - GetStyle().Radius);

                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Bottom - 2 * GetStyle().Radius, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 0, 90);
                        path.AddLine(rectangle.Right - GetStyle().Radius, rectangle.Bottom, rectangle.Left + GetStyle().Radius, rectangle.Bottom);

                        path.AddArc(rectangle.Left, rectangle.Bottom - 2 * GetStyle().Radius, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 90, 90);
                    }
                    else {
                        path.Dispose();
                        path = GetStyle().CreatePath(rectangle);
                    }
                    break;
                // Right puts the notch on the left edge, with its apex at Left + 7.5 pointing
                // right; the trace starts on the right edge going down.
                case AlignmentStyle.Right:
                    if (Pushed) {
                        path.AddLine(rectangle.Right, rectangle.Top + GetStyle().Radius, rectangle.Right, rectangle.Bottom - GetStyle().Radius);
                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Bottom - 2 * GetStyle().Radius, GetStyle().Radius * 2, GetStyle().Radius * 2, 0, 90);

                        path.AddLine(rectangle.Right - GetStyle().Radius, rectangle.Bottom, rectangle.Left + GetStyle().Radius, rectangle.Bottom);
                        path.AddArc(rectangle.Left, rectangle.Bottom - 2 * GetStyle().Radius, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 90, 90);

                        path.AddLine(rectangle.Left, rectangle.Bottom - GetStyle().Radius, rectangle.Left, (float)(rectangle.Top + (rectangle.Height + __triangleLength) / 2));
                        path.AddLine(rectangle.Left, (float)(rectangle.Top + (rectangle.Height + __triangleLength) / 2), (float)(rectangle.Left + __triangleHeight), rectangle.Top + rectangle.Height / 2);
                        path.AddLine((float)(rectangle.Left + __triangleHeight), rectangle.Top + rectangle.Height / 2, rectangle.Left, (float)(rectangle.Top + (rectangle.Height - __triangleLength) / 2));
                        path.AddLine(rectangle.Left, (float)(rectangle.Top + (rectangle.Height - __triangleLength) / 2), rectangle.Left, rectangle.Top + GetStyle().Radius);

                        path.AddArc(rectangle.Left, rectangle.Top, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 180, 90);
                        path.AddLine(rectangle.Left + GetStyle().Radius, rectangle.Top, rectangle.Right - GetStyle().Radius, rectangle.Top);

                        path.AddArc(rectangle.Right - 2 * GetStyle().Radius, rectangle.Top, 2 * GetStyle().Radius, 2 * GetStyle().Radius, 270, 90);
                    }
                    else {
                        path.Dispose();
                        path = GetStyle().CreatePath(rectangle);
                    }
                    break;
            }
            // The caller owns the returned path; CreateMainPath stores it in _mainPath and
            // disposes it on replacement.
            return path;
        }

        /// <summary>
        /// 绘制底部边框路径
        /// </summary>
        /// <param name="rectangle">矩形</param>
        private GraphicsPath CreateBottomPath(Rectangle rectangle) {
            // While Pushed, returns an open two-segment V inside the strip rectangle, matching the
            // notch cut into the main outline; otherwise the path stays empty. FillPath closes the
            // open figure, so filling it paints the triangle.
            GraphicsPath path = new GraphicsPath();
            switch (Alignment) {
                case AlignmentStyle.Top:
                default:
                    if (Pushed) {
                        // Top example, for strip (4,32,92,7) with Bottom 39: the V runs (57.5,39)
                        // → (50,31.5) → (42.5,39).
                        path.AddLine((float)(rectangle.Left + (rectangle.Width + __triangleLength) / 2), rectangle.Bottom, rectangle.Left + rectangle.Width / 2, (float)(rectangle.Bottom - __triangleHeight));
                        path.AddLine(rectangle.Left + rectangle.Width / 2, (float)(rectangle.Bottom - __triangleHeight), (float)(rectangle.Left + (rectangle.Width - __triangleLength) / 2), rectangle.Bottom);
                    }
                    break;
                case AlignmentStyle.Bottom:
                    if (Pushed) {
                        // Bottom places the V on the strip's top edge, with its apex 7.5 below it.
                        path.AddLine((float)(rectangle.Left + (rectangle.Width + __triangleLength) / 2), rectangle.Top, rectangle.Left + rectangle.Width / 2, (float)(rectangle.Top + __triangleHeight));
                        path.AddLine(rectangle.Left + rectangle.Width / 2, (float)(rectangle.Top + __triangleHeight), (float)(rectangle.Left + (rectangle.Width - __triangleLength) / 2), rectangle.Top);
                    }
                    break;
                case AlignmentStyle.Left:
                    if (Pushed) {
                        // Left places the V on the strip's right edge, centred vertically, with
                        // its apex 7.5 to the left.
                        path.AddLine(rectangle.Right, (float)(rectangle.Top + (rectangle.Height - __triangleLength) / 2), (float)(rectangle.Right - __triangleHeight), rectangle.Top + rectangle.Height / 2);
                        path.AddLine((float)(rectangle.Right - __triangleHeight), rectangle.Top + rectangle.Height / 2, rectangle.Right, (float)(rectangle.Top + (rectangle.Height + __triangleLength) / 2));
                    }
                    break;
                case AlignmentStyle.Right:
                    if (Pushed) {
                        // Right places the V on the strip's left edge, with its apex 7.5 to the
                        // right.
                        path.AddLine(rectangle.Left, (float)(rectangle.Top + (rectangle.Height - __triangleLength) / 2), (float)(rectangle.Left + __triangleHeight), rectangle.Top + rectangle.Height / 2);
                        path.AddLine((float)(rectangle.Left + __triangleHeight), rectangle.Top + rectangle.Height / 2, rectangle.Left, (float)(rectangle.Top + (rectangle.Height + __triangleLength) / 2));
                    }
                    break;
            }
            return path;
        }

        #endregion

        #region 鼠标事件

        /// <summary>
        /// 鼠标点击按钮焦点状态时更改为按下状态
        /// </summary>
        protected override void ButtonClickDown() {
            // While Pushed is true, a mouse press is not forwarded, so the base handling cannot
            // change the state.
            if (!Pushed) {
                base.ButtonClickDown();
            }
        }

        /// <summary>
        /// 松开鼠标、上一次鼠标按下状态为按下状态时更改为保持状态
        /// </summary>
        protected override void ButtonClickUp() {
            // A mouse release is likewise not forwarded while Pushed, which keeps the pushed look
            // in place.
            if (!Pushed) {
                base.ButtonClickUp();
            }
        }


        #endregion
        #region 改变状态

        /// <summary>
        /// 大小改变
        /// </summary>
        protected override void OnResize(EventArgs e) {
            // The base resize handling runs before the caches are cleared.
            base.OnResize(e);

            // Resizing disposes and drops every cached path and brush, so that nothing built for
            // the old size is reused. The pen does not depend on the size; it is made again.
            if (_mainBackgroundBrush != null) {
                _mainBackgroundBrush.Dispose();
                _mainBackgroundBrush = null;
            }

            if (_mainPath != null) {
                _mainPath.Dispose();
                _mainPath = null;
            }

            // The pen is replaced only if one exists. The new pen is created before the old one is
            // disposed.
            if (_borderPen != null) {
                Pen borderPen = _borderPen;
                // The temporary border brush is disposed by the using block once the pen has been
                // made from it.
                using (Brush borderBrush = GetStyle().CreateBorderBrush()) {
                    _borderPen = new Pen(borderBrush);
                }
                borderPen.Dispose();
            }

            if (_borderPath != null) {
                _borderPath.Dispose();
                _borderPath = null;
            }

            if (_bottomBackgroundLinearGradientBrush != null) {
                _bottomBackgroundLinearGradientBrush.Dispose();
                _bottomBackgroundLinearGradientBrush = null;
            }

            // The rectangles are recomputed for the new size and a repaint is requested; the
            // cleared caches are rebuilt lazily during that paint.
            CalculateRectangle();
            Invalidate();
        }
        #endregion


    }
}
