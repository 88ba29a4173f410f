/*
 * Win32 region combine modes, the RGN_ constants 1 through 5.
 */
namespace DrariRia.UIElements.Win32
{
    public enum CombineFlags
    {
        RGN_AND = 1,
        RGN_OR = 2,
        RGN_XOR = 3,
        RGN_DIFF = 4,
        RGN_COPY = 5
    }
}
