/*
 * Wraps ToolStripContainer so that its four edge panels are transparent and get painted with a
 * rounded, themed background and border from a PanelStyle for tool panels. The constructor first
 * loads that style and wires Paint, ControlAdded and ControlRemoved on each panel, then makes the
 * panels accept a transparent back colour. Each panel paint fills behind the panel, clips it to
 * the style's path, fills the inset body and draws up to three nested outlines. Padding follows
 * the panel's contents: Radius + 1 while it holds controls, 0 once it is empty.
 */
namespace DrariRia.UIElements.ToolsBar
{
    using DrariRia.UIElements.Themes.Styles;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Windows.Forms;

    public class toolStripContainer : ToolStripContainer
    {
        /// <summary>
        /// Shared by all four panels; the drawing, the margins and the padding rules all read its
        /// Radius, path and colours.
        /// </summary>
        protected PanelStyle toolsPanelStyle { get; set; }
        readonly Color toolstrippanelBackColor = Color.Transparent;  //设置工具栏容器背景Panel为透明

        public toolStripContainer()
            : base()
        {
            // InitializePanel runs first so the style exists before any panel event can fire.
            InitializePanel();
            Initialize();
        }

        private void Initialize()
        {
            // Windows gives ToolStripPanel the SupportsTransparentBackColor style; Mono does not,
            // and without it refuses the transparent colour below.
            foreach (Control panel in new Control[] { TopToolStripPanel, BottomToolStripPanel, RightToolStripPanel, LeftToolStripPanel })
                typeof(Control).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { ControlStyles.SupportsTransparentBackColor, true });
            // The same transparent colour is used for all four panels.
            TopToolStripPanel.BackColor = toolstrippanelBackColor;
            BottomToolStripPanel.BackColor = toolstrippanelBackColor;
            RightToolStripPanel.BackColor = toolstrippanelBackColor;
            LeftToolStripPanel.BackColor = toolstrippanelBackColor;
        }

        private void InitializePanel()
        {
            // Every other member dereferences this style, so it must be set before any panel is
            // painted.
            toolsPanelStyle = PanelStyle.GetPanelStyle(Panels.PanelType.ToolsPanel);

            TopToolStripPanel.Paint += ToolPanel_Paint;
            BottomToolStripPanel.Paint += ToolPanel_Paint;
            LeftToolStripPanel.Paint += ToolPanel_Paint;
            RightToolStripPanel.Paint += ToolPanel_Paint;

            TopToolStripPanel.ControlAdded += ToolPanel_ControlAdded;
            BottomToolStripPanel.ControlAdded += ToolPanel_ControlAdded;
            LeftToolStripPanel.ControlAdded += ToolPanel_ControlAdded;
            RightToolStripPanel.ControlAdded += ToolPanel_ControlAdded;

            TopToolStripPanel.ControlRemoved += ToolPanel_ControlRemoved;
            BottomToolStripPanel.ControlRemoved += ToolPanel_ControlRemoved;
            LeftToolStripPanel.ControlRemoved += ToolPanel_ControlRemoved;
            RightToolStripPanel.ControlRemoved += ToolPanel_ControlRemoved;

            // With rounded corners, each panel gets a margin equal to the radius; a radius of 0 or
            // less leaves the margins as they were.
            if (toolsPanelStyle.Radius > 0)
            {
                TopToolStripPanel.Margin =
                BottomToolStripPanel.Margin =
                LeftToolStripPanel.Margin =
                RightToolStripPanel.Margin = new Padding(toolsPanelStyle.Radius);
            }
        }

        private static void ToolPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            var panel = sender as ToolStripPanel;
            if (panel == null)
                return;
            // Only an empty panel drops its padding; while other strips remain, the padding is
            // kept.
            if (panel.Controls.Count == 0)
                panel.Padding = new Padding(0);
        }

        private void ToolPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            var panel = sender as ToolStripPanel;
            if (panel == null)
                return;
            // Padding is one pixel more than the radius, so a radius of 4 gives 5 pixels on each
            // side and keeps docked strips away from the rounded border.
            if (panel.Controls.Count > 0)
                if (toolsPanelStyle.Radius > 0)
                    panel.Padding = new Padding(toolsPanelStyle.Radius + 1);
        }

        private void ToolPanel_Paint(object sender, PaintEventArgs e)
        {
            var panel = sender as ToolStripPanel;
            if (panel == null)
                return;
            // Same order as in ToolsStrip: fill behind, clip to the path, then body, then border.
            FillPanelBackground(panel, e.Graphics);
            // The old region is released once the new one is set.
            var region = panel.Region;
            panel.Region = CreateRegion(panel.ClientRectangle);
            if (region != null)
                region.Dispose();
            DrawPanelBackground(panel, e.Graphics);
            DrawPanelBorder(panel, e.Graphics);
        }

        //此方法是为了把ToolStrip里面的Toolbar之外的颜色填充为与Side Panel一样的颜色        
        protected virtual void FillPanelBackground(ToolStripPanel panel, Graphics g)
        {
            var bgRect = panel.ClientRectangle;
            // Grown by one pixel so the fill also covers the panel's outer edge.
            bgRect.Inflate(1, 1);

            var parentBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Control));            
            // A panel with controls reads the container's Parent.BackColor, so the container must
            // have a Parent by then; an empty panel stays transparent.
            parentBrush.Color = panel.Controls.Count==0? Color.Transparent:Parent.BackColor;
           
            g.FillRectangle(parentBrush, bgRect);
            parentBrush.Dispose();
        }

        private Region CreateRegion(Rectangle rect)
        {
            using (var path = CreatePath(rect))
                return new Region(path);
        }

        protected GraphicsPath CreatePath(Rectangle rect)
        {
            return toolsPanelStyle.CreatePath(rect);
        }

        protected void DrawPanelBackground(ToolStripPanel panel, Graphics g)
        {
            var bgRect = panel.ClientRectangle;

            // The body is inset one pixel from the clipped edge.
            bgRect.Inflate(-1, -1);
            using (var brush = toolsPanelStyle.CreateBackgroundBrush(bgRect))
            using (var path = toolsPanelStyle.CreatePath(bgRect))
                g.FillPath(brush, path);



        }



        protected void DrawPanelBorder(ToolStripPanel panel, Graphics g)
        {
            //阻止绘制一个空白toolpanel的Border
            if (panel.Controls.Count == 0)
                return;
            // With a 200×30 client rectangle, the base rectangle is (1,1,197,27); the light,
            // normal and dark outlines then land at (2,2,195,25), (3,3,193,23) and (4,4,191,21).
            // An outline with an empty colour is skipped without shrinking the rectangle, so the
            // next one moves out by a pixel.
            var rect = panel.ClientRectangle;
            rect.Inflate(-1, -1);
            rect.Width -= 1;
            rect.Height -= 1;

            if (!toolsPanelStyle.BorderColorLight.IsEmpty)
            {
                using (var pen = new Pen(toolsPanelStyle.BorderColorLight))
                {
                    rect.Inflate(-1, -1);
                    using (var path = toolsPanelStyle.CreatePath(rect))
                        g.DrawPath(pen, path);
                }
            }
            if (!toolsPanelStyle.BorderColor.IsEmpty)
            {
                using (var pen = new Pen(toolsPanelStyle.BorderColor))
                {
                    rect.Inflate(-1, -1);
                    using (var path = toolsPanelStyle.CreatePath(rect))
                        g.DrawPath(pen, path);
                }
            }
            if (!toolsPanelStyle.BorderColorDark.IsEmpty)
            {
                using (var pen = new Pen(toolsPanelStyle.BorderColorDark))
                {
                    rect.Inflate(-1, -1);
                    using (var path = toolsPanelStyle.CreatePath(rect))
                        g.DrawPath(pen, path);
                }
            }
        }

        public Color PanelBorderColor
        {
            // Writes straight into the shared style, so all four panels use the new colour;
            // setting the same colour skips the repaint.
            get => toolsPanelStyle.BorderColor;
            set
            {
                if (toolsPanelStyle.BorderColor == value)
                    return;
                toolsPanelStyle.BorderColor = value;
                Invalidate();
            }
        }

    }
}
