/*
 * Command codes are spaced apart rather than consecutive. The report-flow codes run 100, 125, 150,
 * 200, although they are declared out of order. Frame toolbar and menu enable/disable codes step
 * by 10 from 1000.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.Win32
{
    public enum MSGS_WM_MAMMO_MESSAGE_WPARAM : int
    {
        NULL = 0,
        MM_REPORT_FLOW_BACK = 100,
        MM_REPORT_FLOW_NEXT = 150,
        MM_REPORT_FLOW_INVALID = 200,

        MM_IMAGELOADED = 300,

        MM_REPORT_FLOW_CURRENT=125,

        MM_ENABLE_FRAME_TOOLBAR=1000,

        MM_DISABLE_FRAME_TOOLBAR = 1010,

        MM_ENABLE_FRAME_MENU = 1020,

        MM_DISABLE_FRAME_MENU = 1030,

        MM_LOADNEXTPATIENT = 1100,

        MM_LOADPREPATIENT = 1110,

        MM_KEYBOARDMAPPER = 1120,
        
        MM_NAVIGATION = 1130,

        MM_CLEARSCREEN = 1140,
    }
}
