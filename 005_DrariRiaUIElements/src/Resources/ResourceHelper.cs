/*
 * Loads cursors, icons, bitmaps and image lists from manifest resources embedded in the assembly
 * that declares a given type. The public bitmap and strip overloads forward to protected workers
 * and pass a transparency flag. When a pixel position is supplied, the colour found at that pixel
 * is made transparent across the whole bitmap before it is returned or cut into an ImageList.
 * Resource names go straight to GetManifestResourceStream, so they must be full, case-sensitive
 * manifest names.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace DrariRia.UIElements.Resources
{
    /// <summary>
    /// 图像资源加载器
    /// </summary>
    public class ResourceHelper
    {
        /// <summary>
        /// 加载光标
        /// </summary>
        public static Cursor LoadCursor(Type assemblyType, string cursorName)
        {
            Cursor retCursor;

            {
                // Assembly.GetAssembly picks the assembly that declares assemblyType. A name
                // matching no embedded resource makes GetManifestResourceStream return null, which
                // is then handed to the constructor.
                retCursor = new Cursor(Assembly.GetAssembly(assemblyType).GetManifestResourceStream(cursorName));
            }

            return retCursor;
        }
        /// <summary>
        /// 加载图符
        /// </summary>
        public static Icon LoadIcon(Type assemblyType, string iconName)
        {
            Icon retIcon;

            {
                retIcon = new Icon(Assembly.GetAssembly(assemblyType).
                    GetManifestResourceStream(iconName));
            }

            return retIcon;
        }
        /// <summary>
        /// 加载图符
        /// </summary>
        public static Icon LoadIcon(Type assemblyType, string iconName, Size iconSize)
        {
            Icon retIcon;

            {
                // The icon is loaded at its stored size first. The Icon(Icon, Size) constructor
                // then picks the image in that icon closest to iconSize.
                retIcon = new Icon(LoadIcon(assemblyType, iconName),
                    iconSize);
            }

            return retIcon;
        }
        /// <summary>
        /// 加载位图
        /// </summary>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName)
        {
            // makeTransparent is false here, so the point argument is never read.
            return LoadBitmap(assemblyType, imageName, false, new Point(0, 0));
        }
        /// <summary>
        /// 加载位图
        /// </summary>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName, Point transparentPixel)
        {
            // Forwards with makeTransparent set, so the colour found at transparentPixel, for
            // example the corner at (0, 0), becomes transparent.
            return LoadBitmap(assemblyType, imageName, true, transparentPixel);
        }
        /// <summary>
        /// 加载位图条
        /// </summary>
        public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize)
        {
            return LoadBitmapStrip(assemblyType, imageName, imageSize, false, new Point(0, 0));
        }
        /// <summary>
        /// 加载位图条
        /// </summary>
        public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
        {
            return LoadBitmapStrip(assemblyType, imageName, imageSize, true, transparentPixel);
        }

        /// <summary>
        /// 加载位图
        /// </summary>
        protected static Bitmap LoadBitmap(Type assemblyType, string imageName,
            bool makeTransparent, Point transparentPixel)
        {
            Bitmap retBitmap;
            retBitmap = new Bitmap(Assembly.GetAssembly(assemblyType).GetManifestResourceStream(imageName));

            if (makeTransparent == true)
            {
                // GetPixel requires the point to lie inside the bitmap. MakeTransparent then
                // clears every pixel of exactly this colour, not only the sampled one.
                Color transparentColor = retBitmap.GetPixel(transparentPixel.X, transparentPixel.Y);
                retBitmap.MakeTransparent(transparentColor);
            }

            return retBitmap;
        }
        /// <summary>
        /// 加载位图条
        /// </summary>
        protected static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, bool makeTransparent, Point transparentPixel)
        {
            // Get the image list to be returned
            ImageList retImageList = new ImageList();
            // ImageSize must be set before AddStrip, which slices the strip into images of this
            // width; a 64-pixel-wide strip with a 16x16 size yields four images.
            retImageList.ImageSize = imageSize;

            // Load the bitmap strip defined in the imageName parameter
            Bitmap bitMap;
            bitMap = new Bitmap(Assembly.GetAssembly(assemblyType).GetManifestResourceStream(imageName));

            // Check if we need to make a color transparent

            if (makeTransparent == true)
            {
                Color transparentColor = bitMap.GetPixel(transparentPixel.X, transparentPixel.Y);
                bitMap.MakeTransparent(transparentColor);
            }

            // Associate the image list with the loaded bitmap strip
            retImageList.Images.AddStrip(bitMap);

            // Return a reference to the new image list
            return retImageList;
        }

    }
}
