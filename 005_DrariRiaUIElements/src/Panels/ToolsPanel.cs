/*
 * Draws a panel with a three-ring border (light outside, base colour in the middle, dark inside)
 * over a background inset by one pixel. The base Panel calls PanelStyleChanged on initialisation
 * and on every resize, and it rebuilds the ring paths, background path, pens and brush from
 * ClientRectangle. DrawBorder and DrawBackground then paint from these cached objects during
 * OnPaintBackground. Without a style argument the ToolsPanel style is used.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Panels
{
    public class ToolsPanel : Panel
    {
        private Brush _backgroundBrush;
        private GraphicsPath _backgroundPath;
        private Pen _borderColorInPen;
        private Pen _borderColorMidPen;
        private Pen _borderColorOutPen;
        private GraphicsPath _borderInPath;
        private GraphicsPath _BorderMidPath;
        private GraphicsPath _BorderOutPath;

        /// <summary>
        /// Panel's parameterless constructor calls the virtual Initialize, which resolves to the
        /// override below.
        /// </summary>
        public ToolsPanel()
        {
        }

        public ToolsPanel(IStyle style) : base(style)
        {
        }

        protected override void Initialize()
        {
            Initialize(PanelStyle.GetPanelStyle(PanelType.ToolsPanel));
        }

        protected override void Initialize(IStyle style)
        {
            if (DesignMode)
                return;
            // Same exact-type rule as the base: only a PanelStyle instance, not a derived type, is
            // taken.
            if (style.GetType().ToString() != "DrariRia.UIElements.Themes.Styles.PanelStyle")
                return;

            Style = style as PanelStyle;
            base.Initialize(Style);

            // These pens and the brush were already made by PanelStyleChanged during
            // base.Initialize; they are created again here and the first set is disposed.
            IDisposable[] first = { _borderColorOutPen, _borderColorMidPen, _borderColorInPen, _backgroundBrush };
            _borderColorOutPen = CreateBorderColorOutPen();
            _borderColorMidPen = CreateBorderColorMidPen();
            _borderColorInPen = CreateBorderColorInPen();
            _backgroundBrush = CreateBackgroundBrush();
            foreach (IDisposable item in first)
                if (item != null)
                    item.Dispose();
        }

        public override void PanelStyleChanged()
        {
            // The earlier paths, pens and brush are disposed once their replacements are set.
            IDisposable[] old = { _BorderOutPath, _BorderMidPath, _borderInPath, _backgroundPath, _borderColorOutPen, _borderColorMidPen, _borderColorInPen, _backgroundBrush };
            // The base call rebuilds the region and its own cached objects before the ring
            // geometry here is sized from the same ClientRectangle.
            base.PanelStyleChanged();

            _BorderOutPath = CreateBorderOutPath();
            _BorderMidPath = CreateBorderMidPath();
            _borderInPath = CreateBorderInPath();
            _backgroundPath = CreateBackgroundPath();

            _borderColorOutPen = CreateBorderColorOutPen();
            _borderColorMidPen = CreateBorderColorMidPen();
            _borderColorInPen = CreateBorderColorInPen();

            _backgroundBrush = CreateBackgroundBrush();
            foreach (IDisposable item in old)
                if (item != null)
                    item.Dispose();
        }

        protected override void DrawBorder(Graphics g)
        {
            // Rings are drawn outer to inner, each only when its colour is set. Pens for empty
            // colours still exist but go unused.
            if (!Style.BorderColorLight.IsEmpty)
                g.DrawPath(_borderColorOutPen, _BorderOutPath);

            if (!Style.BorderColor.IsEmpty)
                g.DrawPath(_borderColorMidPen, _BorderMidPath);

            if (!Style.BorderColorDark.IsEmpty)
                g.DrawPath(_borderColorInPen, _borderInPath);
        }

        /// <summary>
        /// For a 100 by 50 client area the outer, middle and inner rings are (1,1,97,47),
        /// (2,2,95,45) and (3,3,93,43), three adjacent one-pixel lines. The extra -1 on width and
        /// height keeps the right and bottom strokes inside the area, since a one-pixel pen draws
        /// at x plus Width.
        /// </summary>
        private GraphicsPath CreateBorderInPath()
        {
            var rect = ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Width -= 1;
            rect.Height -= 1;
            rect.Inflate(-2, -2);

            return Style.CreatePath(rect);
        }

        private Pen CreateBorderColorInPen()
        {
            return new Pen(Style.BorderColorDark);
        }

        private GraphicsPath CreateBorderMidPath()
        {
            var rect = ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Width -= 1;
            rect.Height -= 1;
            rect.Inflate(-1, -1);

            return Style.CreatePath(rect);
        }

        private Pen CreateBorderColorMidPen()
        {
            return new Pen(Style.BorderColor);
        }

        private GraphicsPath CreateBorderOutPath()
        {
            var rect = ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Width -= 1;
            rect.Height -= 1;

            return Style.CreatePath(rect);
        }

        private Pen CreateBorderColorOutPen()
        {
            return new Pen(Style.BorderColorLight);
        }

        /// <summary>
        /// Fills the path rather than the base's region. It runs after FillBackground has painted
        /// the parent colour and before the rings are drawn over its edge.
        /// </summary>
        protected override void DrawBackground(Graphics g)
        {
            if (_backgroundBrush != null && _backgroundPath != null && g != null)
                g.FillPath(_backgroundBrush, _backgroundPath);
        }

        private GraphicsPath CreateBackgroundPath()
        {
            var rect = ClientRectangle;
            // One pixel in from each side, giving (1,1,98,48) for a 100 by 50 area, so the outer
            // ring lies on the background's edge.
            rect.Inflate(-1, -1);

            return Style.CreatePath(rect);
        }

        private Brush CreateBackgroundBrush()
        {
            var rect = ClientRectangle;
            rect.Inflate(-1, -1);

            return Style.CreateBackgroundBrush(rect);
        }

        protected override void Dispose(bool disposing)
        {
            // The base disposes its own objects first; each of these is then released only if it
            // was created.
            base.Dispose(disposing);

            if (_borderColorOutPen != null)
                _borderColorOutPen.Dispose();
            if (_BorderOutPath != null)
                _BorderOutPath.Dispose();

            if (_borderColorMidPen != null)
                _borderColorMidPen.Dispose();
            if (_BorderMidPath != null)
                _BorderMidPath.Dispose();

            if (_borderColorInPen != null)
                _borderColorInPen.Dispose();
            if (_borderInPath != null)
                _borderInPath.Dispose();

            if (_backgroundBrush != null)
                _backgroundBrush.Dispose();
            if (_backgroundPath != null)
                _backgroundPath.Dispose();
        }
    }
}
