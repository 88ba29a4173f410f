using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DrariRia.UIElements.Win32
{
    /// <summary>
    /// The user32 calls the forms make. Where user32 is not there (Mono on Linux) nothing throws:
    /// the caption move is done by a managed move loop, and other messages are left unsent.
    /// </summary>
    public static class User32
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool NativeReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int NativeSendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        private static bool _native = Environment.OSVersion.Platform == PlatformID.Win32NT;

        public static bool ReleaseCapture()
        {
            if (_native)
            {
                return NativeReleaseCapture();
            }
            // The move loop below lets go of the capture itself.
            return true;
        }

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (_native)
            {
                return NativeSendMessage(hWnd, msg, wParam, lParam);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return 0;
            }
            if (msg == WM_SYSCOMMAND && (wParam & 0xFFF0) == SC_MOVE)
            {
                MoveWithMouse(control.FindForm() ?? control);
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// The modal move loop of a caption drag: the window follows the mouse until the button is
        /// let go.
        /// </summary>
        private static void MoveWithMouse(Control window)
        {
            window.Capture = false;
            Point start = Control.MousePosition;
            Point origin = window.Location;
            while ((Control.MouseButtons & MouseButtons.Left) != 0 && !window.IsDisposed)
            {
                Point now = Control.MousePosition;
                window.Location = new Point(origin.X + now.X - start.X, origin.Y + now.Y - start.Y);
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
