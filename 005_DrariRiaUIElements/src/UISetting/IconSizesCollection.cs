/*
 * Holds IconSize configuration items and tests membership by size, not by reference.
 */
using XMLConfigLibrary;

namespace DrariRia.UIElements.UISetting
{
    public class IconSizesCollection : ConfigItemCollection
    {
        public IconSizesCollection()
            : base(typeof(IconSize))
        {

        }

        public bool Contains(IconSize iconSize)
        {
            foreach (IconSize size in this)
            {
                // The WxH text is compared, so two objects of equal width and height match. A null
                // argument throws here if the collection holds any item.
                if (size.ToString() == iconSize.ToString())
                    return true;
            }

            return false;
        }
    }
}
