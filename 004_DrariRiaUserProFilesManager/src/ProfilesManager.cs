/*
 * Resolves full paths of profile files under the application's Config folder and passes
 * configuration loading and saving through to AppConfigMgt. A single lazily created instance,
 * reached through Instance, holds the folder path. For a listed per-user profile, the file is
 * mapped into a subfolder named after the user ID, and on first request the shared file of the
 * same name is copied there as that user's starting copy.
 */
using DrariRia.UserProFiles.Config;
using System.Windows.Forms;
using System.IO;

namespace DrariRia.UserProFiles.Manager
{
    public class ProfilesManager
    {
        private static ProfilesManager _ProfilesManager;
        readonly string ConfigPath = "";

        private ProfilesManager()
        {
            AppConfigMgt.Load();
            // The trailing backslash lets file names and user subpaths be appended directly.
            ConfigPath = Application.StartupPath + "\\Config\\";
        }

        public void Load()
        {
            AppConfigMgt.Load();
        }

        public void Save()
        {
            AppConfigMgt.Save();
        }

        public AppConfig Config
        {
            get
            {
                return AppConfigMgt.Config;
            }
        }

        public static ProfilesManager Instance
        {
            get
            {
                if (_ProfilesManager == null)
                {
                    _ProfilesManager = new ProfilesManager();
                }
                return _ProfilesManager;
            }
        }

        /// <summary>
        /// 获取用户属性文件完整目录
        /// </summary>
        public string GetProfilesFilePath(string profilesFileName)
        {
            // Nothing is checked or created here; the name is simply joined to the Config folder.
            string ret = profilesFileName;

            return ConfigPath + ret;
        }

        public string GetProfilesFilePath(string UserID, string profilesFileName)
        {
            string ret = profilesFileName;
            // A null result leaves ret as the plain name, so an unlisted file resolves to the
            // shared path.
            ProfileItem profileItem = AppConfigMgt.Config.GetProfileItemByFileName(profilesFileName);
            if (profileItem != null)
            {
                ret = GetProfilesFilePath(UserID, profileItem);
            }

            if (ret != profilesFileName && !File.Exists(ConfigPath + ret))
            {
                if (!Directory.Exists(ConfigPath + UserID))
                {
                    Directory.CreateDirectory(ConfigPath + UserID);
                }

                File.Copy(ConfigPath + profilesFileName, ConfigPath + ret);
            }

            return ConfigPath + ret;
        }

        private static string GetProfilesFilePath(string UserID, ProfileItem profileItem)
        {
            switch (profileItem.profileType)
            {
                case ProfileType.UserProfile:
                    // The path stays relative to ConfigPath, which the public overload prepends.
                    return UserID + "\\" + profileItem.FileName;

                default:
                    return profileItem.FileName;
            }
        }

        public bool Contain(string profilesFileName)
        {
            foreach (ProfileItem item in this.Config)
            {
                // This is an exact, case-sensitive string match on the configured file names.
                if (item.FileName == profilesFileName)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
