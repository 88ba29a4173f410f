namespace DrariRia.UIElements.Win32
{
    /// <summary>
    /// WM_MOUSEACTIVATE (0x0021) 的返回值
    /// </summary>
    public enum MouseActivateFlags : int
    {
        /// <summary>
        /// #define MA_ACTIVATE     1
        /// 激活窗口，获得输入。
        /// </summary>
        MA_ACTIVATE = 1,


        /// <summary>
        /// #define MA_ACTIVATEANDEAT     2
        /// 激活窗口，获得输入，停止窗口的消息处理。
        /// </summary>
        MA_ACTIVATEANDEAT = 2,

        /// <summary>
        /// #define MA_NOACTIVATE     3
        /// 不激活窗口，不获得输入。
        /// </summary>
        MA_NOACTIVATE = 3,

        /// <summary>
        /// #define MA_NOACTIVATEANDEAT     4
        /// 不激活窗口，不获得输入，停止窗口的消息处理。
        /// </summary>
        MA_NOACTIVATEANDEAT=4
    }
}
