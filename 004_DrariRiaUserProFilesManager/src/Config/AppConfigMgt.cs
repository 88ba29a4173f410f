/*
 * Keeps one ConfigManager for the whole process over an AppConfig profile list. Load and Save both
 * run Initialize first, so the first call of either gives the manager its config object and file
 * name.
 */
using System.Windows.Forms;
using XMLConfigLibrary;

namespace DrariRia.UserProFiles.Config
{
    /// <summary>
    /// The profile list, kept in Config\ under the start folder.
    /// </summary>
    public class AppConfigMgt
    {
        private static ConfigManager _cm = new ConfigManager();
        private static string _filename;
        public static string FileName
        {
            get
            {
                // The name is built lazily from the start folder, so setting FileName before the
                // first Load or Save changes the file used. After that, the manager keeps the name
                // it already has.
                if (_filename == null)
                {
                    _filename = Application.StartupPath + @"\Config\DrariRia.UserProFiles.Config.xml";
                }
                return _filename;
            }
            set { _filename = value; }
        }

        private static bool _initialized = false;
        private static void Initialize()
        {
            if (!_initialized)
            {
                _cm.Config = new AppConfig();
                _cm.FileName = FileName;
                _initialized = true;
            }
        }

        public static AppConfig Config
        {
            get { return _cm.Config as AppConfig; }
        }

        public static bool Load()
        {
            Initialize();
            return _cm.Load();
        }

        public static bool Save()
        {
            Initialize();
            return _cm.Save();
        }
    }
}
