/*
 * Finds skin pictures and icons by file name under a base folder, which is the Skin folder beside
 * the application unless set. Pictures are decoded once per full path and kept in a static
 * dictionary for later calls. Icons are built anew on each call. Both go through the same path
 * check, so an empty name or a missing file gives null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DrariRia.UIElements.Skin
{
    /// <summary>
    /// The skin's pictures, looked up by file name in the Skin folder under the start folder.
    /// </summary>
    public static class SkinManager
    {
        private static readonly Dictionary<string, Image> _images = new Dictionary<string, Image>();
        private static string _skinBase;

        public static string SkinBase
        {
            get
            {
                // Filled on first read, so setting SkinBase to null brings back the default on the
                // next read.
                if (_skinBase == null)
                {
                    _skinBase = Path.Combine(Application.StartupPath, "Skin");
                }
                return _skinBase;
            }
            set { _skinBase = value; }
        }

        /// <summary>
        /// The skin picture of that name, or null when the skin has none.
        /// </summary>
        public static Image GetSkinImage(string name)
        {
            string path = SkinPath(name);
            if (path == null)
            {
                return null;
            }
            Image image;
            if (!_images.TryGetValue(path, out image))
            {
                // The whole file is read first, so no handle on it stays open after this call.
                using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                {
                    image = new Bitmap(stream);
                }
                // The cache key is the full path, so the same name under a new SkinBase is loaded
                // again.
                _images[path] = image;
            }
            return image;
        }

        public static Icon GetSkinIcon(string name)
        {
            string path = SkinPath(name);
            // Not cached: each call returns a new Icon.
            return path == null ? null : new Icon(path);
        }

        private static string SkinPath(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // A rooted name replaces SkinBase here, as Path.Combine keeps only the last rooted
            // part.
            string path = Path.Combine(SkinBase, name);
            return File.Exists(path) ? path : null;
        }
    }
}
