using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrariRia.Common.Config.Applications;
using DrariRia.Common.Config.Menus;
using DrariRia.DICOM.PPACS.DBE;
using DrariRia.Functions.Config;
using DrariRia.UIElements.Forms;
using DrariRia.UIElements.License;
using DrariRia.UIElements.MenuEdits;
using DrariRia.UIElements.StatusBars;
using DrariRia.UIElements.ToolsBar;
using DrariRia.UIElements.ToolStripConfig;
using DrariRia.UIElements.UISetting;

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

            // The hardware key names the workstation's type and version (Unknown and Standard without one).
            DefaultSetting.WorkStationType = CheckLicense.GetWorkStationType();
            DefaultSetting.WorkStationVersion = CheckLicense.GetWorkStationVersion();

            // The DICOM-to-SQL mapping settings, from Config\ (or the archive host's settings folder).
            PPACSDBEMgt.Instance.Load();

            // The function catalogue gives the main window's menu and each application's toolbar.
            AppConfigMgt.Load();
            // ExtendForm hosts its children as MDI children, so it must be an MDI container.
            var mainForm = new ExtendForm { Text = "DrariRia", IsMdiContainer = true, Size = new Size(1100, 700) };
            var menu = DrariRia.UIElements.Menus.MenuStrip.CreateMenuStrip();
            mainForm.MainMenuStrip = menu;
            mainForm.Controls.Add(menu);
            var toolbars = new Dictionary<string, ToolsStrip>();
            // The main menu's edit menu opens only when menu editing is enabled, which it is not by default.
            DefaultSetting.EnabledEditMenu = true;
            BuildMainMenu(mainForm, menu, toolbars);

            // One child window per application of the catalogue, named by its framework instance.
            foreach (CydeToApplications.ApplicationItem application in new[]
            {
                CydeToApplications.Query, CydeToApplications.ImageShow,
                CydeToApplications.MPR, CydeToApplications.Stitch
            })
            {
                var child = new ChildForm
                {
                    Name = application.FrameworkInstanceName,
                    DisplayName = application.FrameworkInstanceName
                };
                var toolbar = ToolsStrip.CreateToolsStrip();
                toolbars[application.FrameworkInstanceName] = toolbar;
                ToolBarConfigHelper.CreateMenuStrip(toolbar, AppConfigMgt.Config.GetMenuCollection(application));
                // Under Mono a docked strip keeps its text height, so the icons' height is given.
                toolbar.AutoSize = false;
                toolbar.Height = DefaultSetting.ToolBarIconSize.Size.Height + 16;
                var container = new toolStripContainer { Dock = DockStyle.Fill };
                container.TopToolStripPanel.Controls.Add(toolbar);
                child.Controls.Add(container);
                mainForm.AddChild(child);
            }

            // The status bar docks at the bottom of the main window, below the MDI area.
            var statusBar = new CydeToStatusBarStrip { Dock = DockStyle.Bottom };
            mainForm.Controls.Add(statusBar);
            statusBar.ShowUserInformation(Environment.UserName);
            statusBar.Show(new StatusMessage { ActiveString = "Ready" });
            Application.Run(mainForm);
        }

        /// <summary>
        /// Builds the main menu from the catalogue and joins its items: File > Exit, Tools > Edit Menu...
        /// and Tools > Edit Toolbars..., which edits the toolbar of the child in front.
        /// </summary>
        private static void BuildMainMenu(Form mainForm, DrariRia.UIElements.Menus.MenuStrip menu, Dictionary<string, ToolsStrip> toolbars)
        {
            menu.Items.Clear();
            ToolBarConfigHelper.CreateMenuStrip(menu, AppConfigMgt.Config.GetMenuCollection(CydeToApplications.MainFramework));
            ToolStripItem exit = ToolBarConfigHelper.GetToolStripItem(menu, "Exit");
            if (exit != null)
            {
                exit.Click += (s, e) => mainForm.Close();
            }
            ToolStripItem editMenu = ToolBarConfigHelper.GetToolStripItem(menu, "EditMenu");
            if (editMenu != null)
            {
                editMenu.Click += (s, e) =>
                {
                    Edit(mainForm, CydeToApplications.MainFramework, MenuEditType.Menu);
                    BuildMainMenu(mainForm, menu, toolbars);
                };
            }
            ToolStripItem editToolbar = ToolBarConfigHelper.GetToolStripItem(menu, "EditToolbar");
            if (editToolbar != null)
            {
                editToolbar.Click += (s, e) => EditToolbar(mainForm, toolbars);
            }
        }

        /// <summary>
        /// Opens MenuEdit on the toolbar of the child in front, then rebuilds that toolbar.
        /// </summary>
        private static void EditToolbar(Form mainForm, Dictionary<string, ToolsStrip> toolbars)
        {
            Form child = mainForm.ActiveMdiChild;
            CydeToApplications.ApplicationItem application = new[]
            {
                CydeToApplications.Query, CydeToApplications.ImageShow, CydeToApplications.MPR, CydeToApplications.Stitch
            }.FirstOrDefault(a => child != null && a.FrameworkInstanceName == child.Name);
            ToolsStrip toolbar;
            if (application == null || !toolbars.TryGetValue(application.FrameworkInstanceName, out toolbar))
            {
                return;
            }
            Edit(mainForm, application, MenuEditType.ToolsBar);
            toolbar.Items.Clear();
            ToolBarConfigHelper.CreateMenuStrip(toolbar, AppConfigMgt.Config.GetMenuCollection(application));
        }

        /// <summary>
        /// Opens MenuEdit on the application's layout; when it closes, the edited layout is saved
        /// into the catalogue.
        /// </summary>
        private static void Edit(Form mainForm, CydeToApplications.ApplicationItem application, MenuEditType type)
        {
            MenusCollection layout = AppConfigMgt.Config.GetMenuCollection(application);
            using (var editor = new Form { Text = "Edit: " + application.FrameworkInstanceName, Size = new Size(800, 200), StartPosition = FormStartPosition.CenterParent })
            {
                var close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                editor.Controls.Add(new MenuEdit(layout, layout, application, type, "", false));
                editor.Controls.Add(close);
                editor.CancelButton = close;
                editor.ShowDialog(mainForm);
            }
            // The edit menu reloads the catalogue when it is built, so the edited layout goes back
            // into the catalogue now loaded before that is saved.
            AppConfig config = AppConfigMgt.Config;
            if (application == CydeToApplications.MainFramework)
            {
                config.CydeTo3ApplicationCollection = layout;
            }
            else if (application == CydeToApplications.Query)
            {
                config.QueryCollection = layout;
            }
            else if (application == CydeToApplications.ImageShow)
            {
                config.ImageViewCollection = layout;
            }
            else if (application == CydeToApplications.MPR)
            {
                config.MPRCollection = layout;
            }
            else
            {
                config.StitchCollection = layout;
            }
            AppConfigMgt.Save();
        }
    }
}
