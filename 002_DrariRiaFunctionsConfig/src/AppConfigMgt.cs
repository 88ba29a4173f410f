/*
 * Gives static access to a single shared ConfigManager. The first Load or Save binds a new
 * AppConfig and the current FileName to it, and later calls reuse that binding.
 */
using XMLConfigLibrary;

namespace DrariRia.Functions.Config
{
    public class AppConfigMgt
    {
        private const string _fileNamebase = "CydeTo4.Functions.Config";
        private const string _pathbase = @"Config\";

        private static ConfigManager _cm = new ConfigManager();
        private static string _filename;
        public static string FileName
        {
            get
            {
                if (_filename == null)
                {
                    _filename = @"Config\CydeTo4.Functions.Config.xml";
                }
                return _filename;
            }
            // Setting this has an effect only before the first Load or Save, because Initialize
            // copies the name once.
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
            // Returns null if the manager holds something other than an AppConfig.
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
