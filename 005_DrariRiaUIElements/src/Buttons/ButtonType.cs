/*
 * Button shape variants as fixed integer codes, 0 through 5.
 */
namespace DrariRia.UIElements.Buttons
{
    /// <summary>
    /// button的形状
    /// </summary>
    public enum ButtonType
    {
        Default = 0,
        Flat = 1,
        Round = 2,
        System = 3,
        FormButton = 4,
        ImageButton = 5,
    }
}
