using System;
using System.Drawing;
using System.Windows.Forms;
using DrariRia.Common.Config.Applications;
using DrariRia.UIElements.Forms;
using DrariRia.UIElements.StatusBars;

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
            // ExtendForm hosts its children as MDI children, so it must be an MDI container.
            var mainForm = new ExtendForm { Text = "DrariRia", IsMdiContainer = true, Size = new Size(1024, 768) };
            // One child window per application of the catalogue, named by its framework instance.
            foreach (CydeToApplications.ApplicationItem application in new[]
            {
                CydeToApplications.Query, CydeToApplications.ImageShow,
                CydeToApplications.MPR, CydeToApplications.Stitch
            })
            {
                mainForm.AddChild(new ChildForm
                {
                    Name = application.FrameworkInstanceName,
                    DisplayName = application.FrameworkInstanceName
                });
            }
            // The status bar docks at the bottom of the main window, below the MDI area.
            var statusBar = new CydeToStatusBarStrip { Dock = DockStyle.Bottom };
            mainForm.Controls.Add(statusBar);
            statusBar.ShowUserInformation(Environment.UserName);
            statusBar.Show(new StatusMessage { ActiveString = "Ready" });
            Application.Run(mainForm);
        }
    }
}
