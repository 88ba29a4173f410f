/*
 * Command codes: print filename is 1, show window is 2.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.Win32
{
    public enum MSGS_WM_3D_COMPOSER_MESSAGE_WPARAM : int
    {
        PRINT_FILENAME = 1,

        SHOW_WINDOW = PRINT_FILENAME + 1,
    }
}
