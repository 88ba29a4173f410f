using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Panels
{
    /// <summary>
    /// Rounded panel whose shape, border and background come from a PanelStyle. Style is only
    /// assigned when Initialize receives a PanelStyle and the control is not in design mode, so
    /// Radius, BackColor and ForeColor throw when Style is null.
    /// </summary>
    public class Panel : System.Windows.Forms.Panel
    {
        private Brush backgroundBrush;
        private Region backgroundRegion;
        private GraphicsPath borderPath;
        private Pen borderPen;
        private IContainer components;
        private SolidBrush fillBackgroundSolidBrush;

        /// <summary>Parameterless constructor.</summary>
        public Panel()
        {
            // Virtual call from the constructor: a subclass override runs before that subclass's
            // own constructor body has run.
            Initialize();
        }

        public Panel(IStyle style)
        {
            Initialize(style);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected PanelStyle Style { get; set; }

        /// <summary>Get Style.</summary>
        /// <returns>Style</returns>
        public PanelStyle GetStyle()
        {
            return Style;
        }

        /// <summary>Set Style.</summary>
        /// <param name="style">Style.</param>
        public void SetStyle(PanelStyle style)
        {
            Style = style;
        }

        /// <summary>The radius of the rounded corners.</summary>
        public int Radius
        {
            // Reading or setting Radius dereferences Style, so it fails if Initialize returned
            // early.
            get { return Style.Radius; }
            set
            {
                // An unchanged value returns without invalidating, which avoids a needless
                // repaint.
                if (Style.Radius == value)
                    return;

                Style.Radius = value;
                // The region and the cached paths follow the new corners.
                PanelStyleChanged();
                Invalidate();
            }
        }

        /// <summary>Overridden base property.</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            // A non-empty style colour always wins over the assigned value, so callers cannot
            // override a themed back colour.
            set { base.BackColor = !Style.BackColor.IsEmpty ? Style.BackColor : value; }
        }

        /// <summary>Overridden base property.</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = !Style.ForeColor.IsEmpty ? Style.ForeColor : value; }
        }

        /// <summary>Initialization.</summary>
        protected virtual void Initialize()
        {
            Initialize(PanelStyle.GetPanelStyle(PanelType.Default));
        }

        /// <summary>Initialization.</summary>
        protected virtual void Initialize(IStyle style)
        {
            // The designer gets a plain panel: no style, no user paint and no cached drawing
            // objects.
            if (DesignMode)
                return;

            // An exact type-name match, so a subclass of PanelStyle is rejected here even though
            // the cast below would accept it.
            if (style.GetType().ToString() != "DrariRia.UIElements.Themes.Styles.PanelStyle") return;

            Style = style as PanelStyle;

            if (Style == null)
                return;

            components = new System.ComponentModel.Container();

            // UserPaint together with AllPaintingInWmPaint routes all drawing through
            // OnPaintBackground and OnPaint, and double buffering stops the layered drawing from
            // flickering.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // The BackColor setter prefers Style.BackColor, so this assignment falls back to
            // Color.Empty only when the style colour is also empty.
            BackColor = Style.BackColor;
            ForeColor = style.ForeColor;

            // The drawing objects are built from ClientRectangle, so values taken at construction
            // reflect the default size; OnResize rebuilds them.
            PanelStyleChanged();
            CalculateBounds();
        }

        /// <summary>PanelStyle Changed.</summary>
        public virtual void PanelStyleChanged()
        {
            // The earlier region, pen, path, brushes and background region are disposed once
            // their replacements are set.
            IDisposable[] old = { Region, borderPen, borderPath, backgroundBrush, backgroundRegion, fillBackgroundSolidBrush };
            Region = CreateRegion();
            borderPen = CreateBorderPen();
            borderPath = CreateBorderPath();
            backgroundBrush = CreateBackgroundBrush();
            backgroundRegion = CreateBackgroundRegion();
            fillBackgroundSolidBrush = CreateFillBackgroundSolidBrush();
            foreach (IDisposable item in old)
                if (item != null)
                    item.Dispose();
        }

        /// <summary>Calculate Bounds.</summary>
        protected virtual void CalculateBounds()
        {
        }

        /// <summary>Create Region.</summary>
        /// <returns>Region.</returns>
        private Region CreateRegion()
        {
            // Clips the control's window to the style's path, which is what gives the panel
            // rounded corners.
            using (GraphicsPath path = CreatePath(ClientRectangle))
                return new Region(path);
        }

        /// <summary>Create Path.</summary>
        /// <param name="rect">Rectangle.</param>
        /// <returns>Path.</returns>
        protected virtual GraphicsPath CreatePath(Rectangle rect)
        {
            return Style.CreatePath(rect);
        }

        /// <summary>Draw Border.</summary>
        protected virtual void DrawBorder(Graphics g)
        {
            // return if border color is empty.
            if (Style.BorderColor.IsEmpty)
                return;

            // Both objects are null until PanelStyleChanged has run at least once.
            if (borderPen != null && borderPath != null)
                g.DrawPath(borderPen, borderPath);
        }

        /// <summary>Create border Path.</summary>
        /// <returns>GraphicsPath.</returns>
        private GraphicsPath CreateBorderPath()
        {
            var rect = ClientRectangle;

            return Style.CreatePath(rect);
        }

        /// <summary>Create Border Pen.</summary>
        /// <returns>Pen.</returns>
        private Pen CreateBorderPen()
        {
            var rect = ClientRectangle;

            using (Brush brush = Style.CreateBorderBrush(rect))
                return new Pen(brush);
        }

        /// <summary>Draw Background.</summary>
        protected virtual void DrawBackground(Graphics g)
        {
            if (backgroundBrush != null && backgroundRegion != null)
                g.FillRegion(backgroundBrush, backgroundRegion);
        }

        /// <summary>Create Background Region.</summary>
        /// <returns>Region.</returns>
        private Region CreateBackgroundRegion()
        {
            var rect = ClientRectangle;

            using (GraphicsPath path = Style.CreatePath(rect))
                return new Region(path);
        }

        /// <summary>Create Background Brush.</summary>
        /// <returns>Brush.</returns>
        private Brush CreateBackgroundBrush()
        {
            var rect = ClientRectangle;

            return Style.CreateBackgroundBrush(rect);
        }

        /// <summary>
        /// A panel sized before it is added to its parent made its fill brush without one; the
        /// fill takes the parent's colour once there is a parent.
        /// </summary>
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Style != null)
                fillBackgroundSolidBrush = CreateFillBackgroundSolidBrush();
        }

        /// <summary>Method invoked when the Resize event is raised.</summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            // Rebuilt before the base raises Resize, so handlers and the repaint that follows see
            // shapes at the new size.
            PanelStyleChanged();

            base.OnResize(e);
        }

        /// <summary>Advanced drawing routines can here raise the Layout event of a Windows Form. Raises the Layout event of a Windows Form.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            CalculateBounds();
            Invalidate();
        }

        /// <summary>Paint the background of the panel.</summary>
        /// <param name="e">Paint event arguments.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Painting order matters: the parent colour first, then the style background, then the
            // border drawn on top.
            base.OnPaintBackground(e);
            FillBackground(e.Graphics, e.ClipRectangle);
            DrawBackground(e.Graphics);
            DrawBorder(e.Graphics);
        }

        /// <summary>
        /// Fills the specified rectangle with the background color of the parent control.
        /// </summary>
        /// <param name="g">The Graphics used to paint the background color.</param>
        /// <param name="rect">The rectangle to be filled.</param>
        protected virtual void FillBackground(Graphics g, Rectangle rect)
        {
            var rectBackground = rect;
            // Grown by one pixel on each side so that no unfilled edge is left at the border of
            // the clip rectangle.
            rectBackground.Inflate(1, 1);

            if (fillBackgroundSolidBrush != null)
                g.FillRectangle(fillBackgroundSolidBrush, rectBackground);
        }

        private SolidBrush CreateFillBackgroundSolidBrush()
        {
            // The parent's back colour is captured when the brush is created, so it stays the same
            // until the next PanelStyleChanged or change of parent.
            if (Parent != null)
                return new SolidBrush(SystemColors.Control) { Color = Parent.BackColor };
            return new SolidBrush(SystemColors.Control);
        }

        /// <summary>Method invoked to when the Dispose event is raised.</summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The GDI+ objects below are disposed whether or not disposing is true.
            if (disposing && components != null)
                components.Dispose();

            if (borderPen != null)
                borderPen.Dispose();

            if (borderPath != null)
                borderPath.Dispose();

            if (backgroundBrush != null)
                backgroundBrush.Dispose();

            if (backgroundRegion != null)
                backgroundRegion.Dispose();

            if (fillBackgroundSolidBrush != null) fillBackgroundSolidBrush.Dispose();

            base.Dispose(disposing);
        }
    }
}
