/*
 * Named Win32 constants for two window messages and the codes a WM_NCHITTEST handler returns for
 * resize edges and corners.
 */
namespace DrariRia.UIElements.Common
{
    public static class WindowsMessages
    {
        /// <summary>
        /// These match the Win32 message numbers, so they can be compared with Message.Msg.
        /// </summary>
        public const int WM_SIZE = 0x0005;
        public const int WM_NCHITTEST = 0x0084;
    }

    /// <summary>
    /// The WM_NCHITTEST answers for the window's edges and corners.
    /// </summary>
    public static class HitTest
    {
        public const int HTLEFT = 10;
        public const int HTRIGHT = 11;
        public const int HTTOP = 12;
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOM = 15;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;
    }
}
