/*
 * Integer codes 1 through 4 for the main window and view targets.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.Win32
{
    public enum MSGS_WM_APPLICATION_PARENT_MESSAGE_WPARAM : int
    {
        MainWindow = 1,

        AllView = 2,

        HotView = 3,

        HotImage = 4,
    }
}
