/*
 * Colour fill styles as integer codes 0 through 4, solid to exponential.
 */
namespace DrariRia.UIElements.Tabs
{
    public enum ColorStyle
    {
        Solid = 0,
        Alpha = 1,
        Linear = 2,
        Log = 3,
        Exp = 4,
    }
}
