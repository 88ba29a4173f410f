/*
 * Byte-sized alpha blend flags: source-over is 0, source-alpha is 1.
 */
namespace DrariRia.UIElements.Win32
{
    public enum AlphaFlags : byte
    {
        AC_SRC_OVER = 0,
        AC_SRC_ALPHA = 1
    }
}
