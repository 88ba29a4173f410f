using System.ComponentModel;

namespace DrariRia.UIElements.License
{
    /// <summary>
    /// Label workstation version, for update in the future
    /// </summary>
    public enum WorkStationVersion
    {
        Standard = 1,

        /// <summary>
        /// Standard and Unknown both have the value 1; Advanced is 0, the default.
        /// </summary>
        Advanced = 0,

        Unknown = 0 + 1
    }
}
