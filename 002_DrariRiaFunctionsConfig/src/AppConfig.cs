/*
 * Groups the menu and toolbar collections for the program's screens into one ConfigItem, which
 * AppConfigMgt hands to a ConfigManager for loading and saving. Each property wraps a backing
 * collection that starts empty and can be replaced as a whole. GetMenuCollection picks a screen's
 * collection by matching an application item's FrameworkInstanceName against five fixed
 * application entries, and returns null when nothing matches.
 */
using XMLConfigLibrary;

namespace DrariRia.Functions.Config
{
    public class AppConfig : ConfigItem
    {
        //<!--编辑菜单项配置-->
        private Common.Config.Menus.MenusCollection _menuEditCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection MenuEditCollection
        {
            get { return _menuEditCollection; }
            // The setter swaps the reference, so anyone holding the old collection keeps the stale
            // object while GetMenuCollection returns the new one.
            set { _menuEditCollection = value; }
        }
        //<!--工具栏编辑项配置-->
        private Common.Config.Menus.MenusCollection _toolbarEditCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection ToolbarEditCollection
        {
            get { return _toolbarEditCollection; }
            set { _toolbarEditCollection = value; }
        }
        //<!--CydeToPlus应用程序菜单项配置-->
        private Common.Config.Menus.MenusCollection _CydeTo3ApplicationCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection CydeTo3ApplicationCollection
        {
            get { return _CydeTo3ApplicationCollection; }
            set { _CydeTo3ApplicationCollection = value; }
        }
        //<!--查询页面菜单项配置-->
        private Common.Config.Menus.MenusCollection _QueryCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection QueryCollection
        {
            get { return _QueryCollection; }
            set { _QueryCollection = value; }
        }
        //<!--切片显示菜单项配置-->
        private Common.Config.Menus.MenusCollection _ImageViewCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection ImageViewCollection
        {
            get { return _ImageViewCollection; }
            set { _ImageViewCollection = value; }
        }
        //<!--MPR菜单项配置-->
        private Common.Config.Menus.MenusCollection _MPRCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection MPRCollection
        {
            get { return _MPRCollection; }
            set { _MPRCollection = value; }
        }
        //<!--多序列菜单项配置-->
        private Common.Config.Menus.MenusCollection _StitchCollection = new Common.Config.Menus.MenusCollection();
        public Common.Config.Menus.MenusCollection StitchCollection
        {
            get { return _StitchCollection; }
            set { _StitchCollection = value; }
        }

        //其他
        public Common.Config.Menus.MenusCollection GetMenuCollection(Common.Config.Applications.CydeToApplications.ApplicationItem applicationItem)
        {
            // A null item gives the same null result as an unmatched one, so callers cannot tell
            // the two cases apart.
            if (applicationItem == null)
            {
                return null;
            }

            // The main frame uses the collection named CydeTo3ApplicationCollection, the CydeToPlus
            // application menu set.
            if (applicationItem.FrameworkInstanceName == Common.Config.Applications.CydeToApplications.MainFramework.FrameworkInstanceName)
            {
                return CydeTo3ApplicationCollection;
            }
            // The checks run in order and the first equal name wins, so if two fixed entries
            // shared a name, the earlier branch would hide the later one.
            if (applicationItem.FrameworkInstanceName == Common.Config.Applications.CydeToApplications.Query.FrameworkInstanceName)
            {
                return QueryCollection;
            }
            if (applicationItem.FrameworkInstanceName == Common.Config.Applications.CydeToApplications.ImageShow.FrameworkInstanceName)
            {
                return ImageViewCollection;
            }
            if (applicationItem.FrameworkInstanceName == Common.Config.Applications.CydeToApplications.MPR.FrameworkInstanceName)
            {
                return MPRCollection;
            }
            if (applicationItem.FrameworkInstanceName == Common.Config.Applications.CydeToApplications.Stitch.FrameworkInstanceName)
            {
                return StitchCollection;
            }

            // MenuEditCollection and ToolbarEditCollection are never returned here, so menu
            // lookups for screens cannot reach those two sets.
            return null;
        }
    }
}
