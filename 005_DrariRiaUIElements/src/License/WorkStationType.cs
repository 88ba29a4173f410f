using System.ComponentModel;

namespace DrariRia.UIElements.License
{
    /// <summary>
    /// Label workstation type, for update in the future
    /// </summary>
    public enum WorkStationType
    {
        /// <summary>
        /// Values are not sequential; Unknown is EQUID plus one.
        /// </summary>
        Generic = 0,

        DRCR = 22479,

        VET = 31894,

        EQUID = 12359,

        Unknown = 12360
    }
}
