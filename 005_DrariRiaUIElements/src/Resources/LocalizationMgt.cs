/*
 * Keeps one shared ResManager instance behind static members. LoadResource, or the first GetString
 * call, copies ResManager.ResourceInstance into a static field. GetString and ReleaseResource
 * forward to that field, and IsValid reports whether it has been filled.
 */
using System.Text;

namespace DrariRia.UIElements.Resources
{
    public class LocalizationMgt
    {
        private static DrariRia.Service.Resource.ResManager mgt = null;

        public static string ResBase
        {
            get
            {
                return DrariRia.Service.Resource.ResManager.ResBase;
            }
            set
            {
                DrariRia.Service.Resource.ResManager.ResBase = value;
            }
        }

        public static bool LoadResource(string culture)
        {
            mgt = DrariRia.Service.Resource.ResManager.ResourceInstance;
            if (LocalizationMgt.mgt == null)
            {
                return false;
            }
            return true;
        }

        public static string GetString(string key)
        {
            // The manager is fetched lazily, so GetString also works when LoadResource was never
            // called.
            if (LocalizationMgt.mgt == null)
            {
                LocalizationMgt.mgt = DrariRia.Service.Resource.ResManager.ResourceInstance;
            }
            return mgt.GetString(key);
        }

        public static void ReleaseResource()
        {
            // ReleaseResource leaves mgt set, so IsValid still returns true after a release.
            if (LocalizationMgt.mgt != null)
            {
                LocalizationMgt.mgt.ReleaseResource();
            }
        }

        public static bool IsValid
        {
            get
            {
                return (mgt != null);
            }
        }
    }
}
