namespace DrariRia.UIElements.Win32
{
    /// <summary>
    /// The list of all hot keys used by CYDETO
    /// </summary>
    public enum HotKey_DrariRia : int
    {
        /// <summary>
        /// Consecutive IDs 100 to 104; inserting a member shifts every later value.
        /// </summary>
        ShowCydeToPlus = 100,
        ShowFilmPrinter = ShowCydeToPlus + 1,
        ShowMammoFilmPrinter = ShowFilmPrinter + 1,
        ShowLightBox = ShowMammoFilmPrinter + 1,
        ShowImageSelector = ShowLightBox + 1,
    }
}
