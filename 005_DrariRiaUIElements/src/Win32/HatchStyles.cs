/*
 * Win32 hatch brush patterns, values 0 through 5.
 */
namespace DrariRia.UIElements.Win32
{
    public enum HatchStyles
    {
        HS_HORIZONTAL = 0,
        HS_VERTICAL = 1,
        HS_FDIAGONAL = 2,
        HS_BDIAGONAL = 3,
        HS_CROSS = 4,
        HS_DIAGCROSS = 5
    }
}
