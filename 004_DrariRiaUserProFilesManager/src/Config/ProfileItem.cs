using XMLConfigLibrary;

namespace DrariRia.UserProFiles.Config
{
    public enum ProfileType
    {
        CONFIGFILE,
        UserProfile
    }

    /// <summary>
    /// One entry of the profile list: a module's settings file, shared or copied per user.
    /// </summary>
    public class ProfileItem : ConfigItem
    {
        public string Name = "";
        public string FileName = "";
        public ProfileType profileType = ProfileType.CONFIGFILE;
        public int Version;
    }

    public class AppConfig : ConfigItemCollection
    {
        public AppConfig()
            : base(typeof(ProfileItem))
        { }

        public ProfileItem GetProfileItemByFileName(string fileName)
        {
            foreach (ProfileItem item in this)
            {
                if (item.FileName == fileName)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
