using System;
using System.Windows.Forms;
using DrariRia.UIElements.Forms;

namespace DrariRia.Start
{
    /// <summary>
    /// The program's start: it opens the main window of the UI library.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The settings files are named relative to the start folder.
            Environment.CurrentDirectory = Application.StartupPath;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BaseMainForm { Text = "DrariRia" });
        }
    }
}
