using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrariRia.UIElements.Common
{
    public static class CommonFunction
    {
        public static GraphicsPath CreatePath(Rectangle rect)
        {
            return CreatePath(rect, 0);
        }

        /// <summary>
        /// A rectangle with rounded corners; a radius of 0 gives the plain rectangle.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius)
        {
            return CreatePath(rect, radius, true, true, true, true);
        }

        /// <summary>
        /// An item standing on the given edge of its bar opens its drop-down away from that edge,
        /// so only the corners on the bar's side are rounded and the far side stays square.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, AlignmentStyle alignment)
        {
            switch (alignment)
            {
                case AlignmentStyle.Bottom:
                    return CreatePath(rect, radius, false, false, true, true);
                case AlignmentStyle.Left:
                    return CreatePath(rect, radius, true, false, false, true);
                case AlignmentStyle.Right:
                    return CreatePath(rect, radius, false, true, true, false);
                default:
                    return CreatePath(rect, radius, true, true, false, false);
            }
        }

        private static GraphicsPath CreatePath(Rectangle rect, int radius, bool topLeft, bool topRight, bool bottomRight, bool bottomLeft)
        {
            var path = new GraphicsPath();
            int diameter = radius * 2;
            if (radius <= 0 || diameter > rect.Width || diameter > rect.Height)
            {
                path.AddRectangle(rect);
                return path;
            }

            AddCorner(path, topLeft, rect.Left, rect.Top, diameter, 180);
            AddCorner(path, topRight, rect.Right - diameter, rect.Top, diameter, 270);
            AddCorner(path, bottomRight, rect.Right - diameter, rect.Bottom - diameter, diameter, 0);
            AddCorner(path, bottomLeft, rect.Left, rect.Bottom - diameter, diameter, 90);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, bool rounded, int x, int y, int diameter, float startAngle)
        {
            if (rounded)
            {
                path.AddArc(x, y, diameter, diameter, startAngle, 90);
                return;
            }
            // The square corner is the arc box's outer point.
            int cornerX = startAngle == 180 || startAngle == 90 ? x : x + diameter;
            int cornerY = startAngle == 180 || startAngle == 270 ? y : y + diameter;
            path.AddLine(cornerX, cornerY, cornerX, cornerY);
        }

        /// <summary>
        /// The bounds of the screen that holds the control.
        /// </summary>
        public static Rectangle GetScreenRectOfControl(Control control)
        {
            return Screen.FromControl(control).Bounds;
        }
    }
}
