/*
 * Stores an icon's width and height as a configuration item. Its text form is width, X, height,
 * for example 24X24.
 */
using System.Drawing;

using XMLConfigLibrary;

namespace DrariRia.UIElements.UISetting
{
    public class IconSize : ConfigItem
    {
        public Size Size = new Size(0, 0);

        public IconSize()
        {

        }
        public IconSize(Size size)
        {
            this.Size = size;
        }
        public IconSize(int width, int height)
        {
            this.Size.Width = width;
            this.Size.Height = height;
        }
        public IconSize(int width)
        {
            // A single value makes a square size.
            this.Size.Width = width;
            this.Size.Height = width;
        }
        public override string ToString()
        {
            return string.Format("{0}X{1}", Size.Width, Size.Height);
        }
    }
}
