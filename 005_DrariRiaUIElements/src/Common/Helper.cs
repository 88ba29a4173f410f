using System.Drawing;
using System.Windows.Forms;

namespace DrariRia.UIElements.Common
{
    public static class Helper
    {
        /// <summary>
        /// A greyed copy of the image, as a disabled item shows it; null gives null.
        /// </summary>
        public static Image CreateEnabledImage(Image image)
        {
            if (image == null)
            {
                return null;
            }
            var copy = new Bitmap(image.Width, image.Height);
            using (Graphics graphics = Graphics.FromImage(copy))
            {
                ControlPaint.DrawImageDisabled(graphics, image, 0, 0, Color.Transparent);
            }
            return copy;
        }
    }
}
