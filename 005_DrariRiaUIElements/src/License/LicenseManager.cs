using System;

namespace DrariRia.UIElements.License
{
    using DrariRia.UIElements.License.SuperDogs;

    /// <summary>
    /// The licence gate of the menus and toolbars: an option named like a feature of the key
    /// (FeatureIDs) is allowed only when CheckLicense found the key; every other option is allowed.
    /// </summary>
    public static class LicenseManager
    {
        /// <summary>
        /// True when the option may be shown.
        /// </summary>
        public static bool CheckMenuOptionName(string optionName)
        {
            if (!IsFeature(optionName))
            {
                return true;
            }
            return CheckLicense.Instance.isInit;
        }

        /// <summary>
        /// True when the name is a FeatureIDs member, in any case and ignoring surrounding blanks.
        /// </summary>
        private static bool IsFeature(string optionName)
        {
            if (String.IsNullOrEmpty(optionName))
            {
                return false;
            }
            string name = optionName.Trim();
            foreach (string feature in Enum.GetNames(typeof(FeatureIDs)))
            {
                if (String.Equals(feature, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
