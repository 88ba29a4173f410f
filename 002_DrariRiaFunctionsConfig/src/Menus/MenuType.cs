namespace DrariRia.Common.Config.Menus
{
    /// <summary>
    /// The kind of a menu or toolbar item. The parts name the same kind with different words, so
    /// those words are aliases of one value; ToString may give any alias of a kind.
    /// </summary>
    public enum MenuType
    {
        KeyButton = 0,
        Button = KeyButton,
        ButtonItem = KeyButton,
        Function = KeyButton,

        KeyDropDownButton = 1,
        DropDownButton = KeyDropDownButton,
        Dropdown = KeyDropDownButton,
        MenuGroup = KeyDropDownButton,
        Macro = KeyDropDownButton,

        KeySeparator = 2,
        Separator = KeySeparator,
        Seperator = KeySeparator,
        Space = KeySeparator,

        KeyMenuItem = 3,
        MenuItem = KeyMenuItem,
        Menu = KeyMenuItem,
        MenuList = KeyMenuItem,
        Combination = KeyMenuItem,

        KeySeparateBtnCombox = 4,
        SplitButton = KeySeparateBtnCombox,
        Split = KeySeparateBtnCombox,
        SpliteButton = KeySeparateBtnCombox,
        MenuSplit = KeySeparateBtnCombox,
        Lighting = KeySeparateBtnCombox,

        KeyBoxCombox = 5,
        ComboBox = KeyBoxCombox,
        File = KeyBoxCombox,

        KeySeparateLabel = 6,
        KeyTrackBar = 7,
        DropDown = 8,
        MenuEnd = 9,
        Inherent = 10,
        BingSearchBox = 11,
    }
}
