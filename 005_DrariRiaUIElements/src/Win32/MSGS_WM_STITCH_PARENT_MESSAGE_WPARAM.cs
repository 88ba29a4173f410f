/*
 * Stitch status codes: started is 1, completed 2, unknown command 10.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.Win32
{
    public enum MSGS_WM_STITCH_PARENT_MESSAGE_WPARAM : int
    {
        STITCH_STARTED = 1,
        STITCH_COMPLETED = 2,
        STITCH_UNKNOWN_COMMAND = 10,
    }
}
