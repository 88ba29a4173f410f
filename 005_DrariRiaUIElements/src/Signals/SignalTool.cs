using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrariRia.UIElements.Signals
{
    /// <summary>
    /// Draws the status lamp shown for a Signal: a 16x16 round lamp in red, yellow or green.
    /// </summary>
    public class SignalTool
    {
        private const int ImageSize = 16;

        /// <summary>
        /// A new image per call, so a caller may dispose its own. The lamp is the same for every
        /// caller type.
        /// </summary>
        public static Image GetSignalImage(Type type, Signal signal)
        {
            Color color;
            switch (signal)
            {
                case Signal.Yellow:
                    color = Color.Gold;
                    break;
                case Signal.Green:
                    color = Color.LimeGreen;
                    break;
                default:
                    color = Color.Red;
                    break;
            }

            Bitmap image = new Bitmap(ImageSize, ImageSize);
            using (Graphics g = Graphics.FromImage(image))
            using (SolidBrush fill = new SolidBrush(color))
            using (Pen rim = new Pen(Darker(color)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                Rectangle lamp = new Rectangle(2, 2, ImageSize - 5, ImageSize - 5);
                g.FillEllipse(fill, lamp);
                g.DrawEllipse(rim, lamp);
            }
            return image;
        }

        private static Color Darker(Color color)
        {
            return Color.FromArgb(color.R * 3 / 5, color.G * 3 / 5, color.B * 3 / 5);
        }
    }
}
