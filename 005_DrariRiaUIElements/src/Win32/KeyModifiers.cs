namespace DrariRia.UIElements.Win32
{
    /// <summary>
    /// Bit flags, combined with OR, e.g. Control | Shift = 6. Without [Flags], ToString of a
    /// combination prints the number.
    /// </summary>
    public enum KeyModifiers : int
    {
        /// <summary>
        /// No modifier key
        /// </summary>
        None = 0,

        /// <summary>
        /// The ALT key.
        /// MOD_ALT = 0x0001
        /// </summary>
        Alt = 1,

        /// <summary>
        /// The CTRL key
        /// MOD_CONTROL = 0x0002
        /// </summary>
        Control = 2,

        /// <summary>
        /// The SHIFT key
        /// MOD_SHIFT = 0x0004
        /// </summary>
        Shift = 4,

        /// <summary>
        /// The Windows logo key
        /// MOD_WIN = 0x0008
        /// </summary>
        Windows = 8
    }
}
