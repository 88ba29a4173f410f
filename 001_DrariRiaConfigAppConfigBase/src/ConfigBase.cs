using System.IO;
using System.Windows.Forms;
using DrariRia.UserProFiles.Config;
using DrariRia.UserProFiles.Manager;

namespace DrariRia.Config.AppConfigBase
{
   public abstract class ConfigBase
    {
       private const string  configPath = @"Config\";
        protected string configFileName = "";
        /// <summary>
        /// Static, so one value is shared by every config instance. When empty, Load and Save use
        /// the shared profile path; otherwise they use the per-user path for this ID.
        /// </summary>
        public static string LoginUserID = "";
        protected XMLConfigLibrary.ConfigManager configManager = new XMLConfigLibrary.ConfigManager();
        private string _filename;
        /// <summary>
        /// 配置文件路径
        /// </summary>
        public string FileName
        {
            get
            {
                // The first read with no value set gives "Config\" plus configFileName and caches
                // it. Load, LoadDefault and Save overwrite it with the path from the profiles
                // manager.
                if (_filename == null)
                {
                    _filename = configPath + configFileName;
                }
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }
        public ProfileItem ProfileInfo;
        /// <summary>
        /// The constructor calls SetConfigFileName before SetProfilesInfo, so profile info can use
        /// the file name. Both are virtual calls made while the subclass's constructor body has not
        /// run yet.
        /// </summary>
        protected ConfigBase()
        {
            SetConfigFileName();
            SetProfilesInfo();
        }
        abstract protected void SetConfigFileName();
        abstract protected void SetProfilesInfo();
        abstract protected void InitializeConfigManager();
        private bool _initialized = false;
        protected void Initialize()
        {
            // The manager's root object is made only once per instance; the file is looked up on
            // every call, so the manager follows FileName and finds a file saved since.
            if (_initialized == false)
            {
                InitializeConfigManager();
                _initialized = true;
            }
            // A relative FileName is first tried against the working directory, then against
            // the executable's folder; when neither exists the manager keeps FileName itself.
            if (File.Exists(FileName))
            {
                configManager.FileName = FileName;
            }
            else
            {
                string _Name = Application.StartupPath + "\\" + FileName;
                if (File.Exists(_Name))
                {
                    configManager.FileName = _Name;
                }
                else
                {
                    configManager.FileName = FileName;
                }
            }
        }
        virtual public bool Load()
        {

            // If the profiles manager has no entry for configFileName, ProfileInfo is added and
            // the list is saved before the file path is asked for.
            if (ProfilesManager.Instance.Contain(configFileName) == false)
            {
                ProfilesManager.Instance.Config.Add(ProfileInfo);
                ProfilesManager.Instance.Save();
            }
            FileName = string.IsNullOrEmpty(LoginUserID) ? ProfilesManager.Instance.GetProfilesFilePath(configFileName) : ProfilesManager.Instance.GetProfilesFilePath(LoginUserID, configFileName);
            Initialize();
            // The result is whatever the manager's Load reports for the file chosen by Initialize.
            return configManager.Load();
        }

        /// <summary>
        /// Registers the profile the same way as Load but ignores LoginUserID, so it always reads
        /// the shared copy of this config.
        /// </summary>
        virtual public bool LoadDefault()
        {

            if (ProfilesManager.Instance.Contain(configFileName) == false)
            {
                ProfilesManager.Instance.Config.Add(ProfileInfo);
                ProfilesManager.Instance.Save();
            }
            FileName = ProfilesManager.Instance.GetProfilesFilePath(configFileName);
            Initialize();
            return configManager.Load();
        }
        /// <summary>
        /// 保存模块配置文件
        /// </summary>
        virtual public bool Save()
        {          
            // Unlike Load, Save does not register ProfileInfo. It writes to FileName as resolved
            // here, even when Initialize pointed the manager at the executable-folder copy.
            FileName = string.IsNullOrEmpty(LoginUserID) ? ProfilesManager.Instance.GetProfilesFilePath(configFileName) : ProfilesManager.Instance.GetProfilesFilePath(LoginUserID, configFileName);
            Initialize();
            return configManager.Save(FileName);
        }
    }
}
