/*
 * Draws a button that reserves a 20 px strip beside its text and fills a small triangle there with
 * the text brush. The strip goes below the text for Top and Bottom alignment and to the right for
 * other alignments. The triangle has side 6, height 6·sin 60° ≈ 5.196 and apex offset 6·cos 60° =
 * 3, and is drawn whenever text is drawn. Its path is cached and rebuilt only when the offset
 * strip rectangle changes.
 */
using System;
using System.Drawing;
using DrariRia.UIElements.Themes.Styles;
using DrariRia.UIElements.Common;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.Buttons {
    /// <summary>
    /// 菜单按钮
    /// </summary>
    public class SystemButton : Button {
        #region 私有常量

        /// <summary>
        /// 角度,直线的斜率
        /// </summary>
        private const int __angle = 60;

        /// <summary>
        /// 边长(距离窗体左侧)
        /// </summary>
        private const int __triangleLeft = 5;

        /// <summary>
        /// 三角形的边长
        /// </summary>
        private const double __triangleLength = 6;

        /// <summary>
        /// 三角形矩形的长度
        /// </summary>
        private const int triangleRectangleLength = 20;

        /// <summary>
        /// 三角形的高
        /// </summary>
        private readonly double __triangleHeight = __triangleLength * Math.Sin(__angle * Math.PI / 180);

        /// <summary>
        /// 三角形中间点距离
        /// </summary>
        private readonly double __triangleMiddle = __triangleLength * Math.Cos(__angle * Math.PI / 180);

        #endregion

        #region 私有字段

        /// <summary>
        /// 三角形形状
        /// </summary>
        private GraphicsPath _trianglePath;

        /// <summary>
        /// 三角形矩形框
        /// </summary>
        private Rectangle _triangleRectangle;

        /// <summary>
        /// 三角矩形
        /// </summary>
        private Rectangle triangleRectangle;

        #endregion

        /// <summary>
        /// 菜单按钮
        /// </summary>
        public SystemButton() { }

        /// <summary>
        /// 菜单按钮
        /// </summary>
        /// <param name="style">按钮样式</param>
        public SystemButton(ButtonStyle style)
            : base(style) { }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize() {
            // Calls the base overload directly with the System style, so the field resets in the
            // overload below do not run on this path.
            base.Initialize(ButtonStyle.GetButtonStyle(ButtonType.System));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="style">样式</param>
        protected override void Initialize(ButtonStyle style) {
            // The triangle cache is cleared before the base setup runs.
            _trianglePath = null;
            _triangleRectangle = new Rectangle();
            base.Initialize(style);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管状态</param>
        protected override void Dispose(bool disposing) {
            // The base class is disposed first, and the triangle path after it.
            base.Dispose(disposing);

            if (_trianglePath != null) {
                _trianglePath.Dispose();
            }
        }

        /// <summary>
        /// 计算矩形
        /// </summary>
        protected override void CalculateRectangle() {
            // The text rectangle is shrunk by 20 px and the freed strip becomes triangleRectangle.
            // For a (0,0,80,30) text area, Top gives text (0,0,80,10) and strip (0,10,80,20),
            // while Right gives text (0,0,60,30) and strip (60,0,20,30).
            base.CalculateRectangle();
            switch (Alignment) {
                case AlignmentStyle.Top:
                case AlignmentStyle.Bottom:
                    textRectangle = new Rectangle(textRectangle.Left, textRectangle.Top, textRectangle.Width, textRectangle.Height - triangleRectangleLength);
                    triangleRectangle = new Rectangle(textRectangle.Left, textRectangle.Bottom, textRectangle.Width, triangleRectangleLength);
                    break;

                case AlignmentStyle.Right:
                case AlignmentStyle.Left:
                default:
                    textRectangle = new Rectangle(textRectangle.Left, textRectangle.Top, textRectangle.Width - triangleRectangleLength, textRectangle.Height);
                    triangleRectangle = new Rectangle(textRectangle.Right, textRectangle.Top, triangleRectangleLength, textRectangle.Height);
                    break;
            }
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="g">Graphics</param>
        protected override void DrawText(Graphics g) {
            // The triangle is painted right after the text, with the same brush.
            base.DrawText(g);
            DrawTriangle(g, triangleRectangle);
        }

        /// <summary>
        /// 绘制三角
        /// </summary>
        /// <param name="g">Graphics</param>
        protected virtual void DrawTriangle(Graphics g, Rectangle rect) {
            // rect is a copy, so the offset does not change triangleRectangle.
            rect.Offset(buttonOffSet, buttonOffSet);
            CreateTrianglePath(rect);

            // _textBrush comes from the base class; nothing is filled while it or the path is
            // null.
            if (_trianglePath != null && _textBrush != null) {
                g.FillPath(_textBrush, _trianglePath);
            }
        }

        /// <summary>
        /// 创建三角形路径
        /// </summary>
        private void CreateTrianglePath(Rectangle rect) {
            // The cache key is the offset rectangle, so a change in offset also rebuilds the path.
            if (_triangleRectangle == rect && _trianglePath != null) {
                return;
            }

            _triangleRectangle = rect;
            if (_trianglePath != null) {
                _trianglePath.Dispose();
            }

            _trianglePath = new GraphicsPath();
            switch (Alignment) {
                case AlignmentStyle.Top:
                default:
                    // Top draws a downward triangle 5 px from the right edge. For strip
                    // (0,10,80,20): (69,17) → (75,17) → apex (72, 10 + (int)12.598 = 22) → back to
                    // the start.
                    _trianglePath.AddLine(rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2), rect.Left + (rect.Width - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2));
                    _trianglePath.AddLine(rect.Left + (rect.Width - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2), rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft + __triangleMiddle), rect.Top + (int)((rect.Height - __triangleHeight) / 2 + __triangleHeight));
                    _trianglePath.AddLine(rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft + __triangleMiddle), rect.Top + (int)((rect.Height - __triangleHeight) / 2 + __triangleHeight), rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2));
                    break;
                case AlignmentStyle.Bottom:
                    // Bottom swaps the rows, so the flat edge is at y 22 and the apex at y 17,
                    // pointing up.
                    _trianglePath.AddLine(rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2 + __triangleHeight), rect.Left + (rect.Width - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2 + __triangleHeight));
                    _trianglePath.AddLine(rect.Left + (rect.Width - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2 + __triangleHeight), rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft + __triangleMiddle), rect.Top + (int)((rect.Height - __triangleHeight) / 2));
                    _trianglePath.AddLine(rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft + __triangleMiddle), rect.Top + (int)((rect.Height - __triangleHeight) / 2), rect.Left + (int)(rect.Width - __triangleLength - __triangleLeft), rect.Top + (int)((rect.Height - __triangleHeight) / 2 + __triangleHeight));
                    break;
                case AlignmentStyle.Right:
                    // Right draws a left-pointing triangle near the bottom of the strip. For
                    // (60,0,20,30): the edge runs x 72 from y 19 to y 25, and the apex is at
                    // (67,22).
                    _trianglePath.AddLine(rect.Left + (int)((rect.Width - __triangleHeight) / 2 + __triangleHeight), rect.Top + (int)(rect.Height - __triangleLength - __triangleLeft), rect.Left + (int)((rect.Width - __triangleHeight) / 2 + __triangleHeight), rect.Top + (rect.Height - __triangleLeft));
                    _trianglePath.AddLine(rect.Left + (int)((rect.Width - __triangleHeight) / 2 + __triangleHeight), rect.Top + (rect.Height - __triangleLeft), rect.Left + (int)((rect.Width - __triangleHeight) / 2), rect.Top + (int)(rect.Height - __triangleLeft - __triangleHeight / 2));
                    _trianglePath.AddLine(rect.Left + (int)((rect.Width - __triangleHeight) / 2), rect.Top + (int)(rect.Height - __triangleLeft - __triangleHeight / 2), rect.Left + (int)((rect.Width - __triangleHeight) / 2 + __triangleHeight), rect.Top + (int)(rect.Height - __triangleLength - __triangleLeft));
                    break;
                case AlignmentStyle.Left:
                    // Left mirrors Right, with the edge at x 67 and the apex at (72,22), pointing
                    // right.
                    _trianglePath.AddLine(rect.Left + (int)((rect.Width - __triangleHeight) / 2), rect.Top + (int)(rect.Height - __triangleLength - __triangleLeft), rect.Left + (int)((rect.Width - __triangleHeight) / 2), rect.Top + (rect.Height - __triangleLeft));
                    _trianglePath.AddLine(rect.Left + (int)((rect.Width - __triangleHeight) / 2), rect.Top + (rect.Height - __triangleLeft), rect.Left + (int)((rect.Width - __triangleHeight) / 2 + __triangleHeight), rect.Top + (int)(rect.Height - __triangleLeft - __triangleHeight / 2));
                    _trianglePath.AddLine(rect.Left + (int)((rect.Width - __triangleHeight) / 2 + __triangleHeight), rect.Top + (int)(rect.Height - __triangleLeft - __triangleHeight / 2), rect.Left + (int)((rect.Width - __triangleHeight) / 2), rect.Top + (int)(rect.Height - __triangleLength - __triangleLeft));
                    break;
            }
        }
    }
}
