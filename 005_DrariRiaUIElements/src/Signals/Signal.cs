/*
 * Three signal states with implicit values 0, 1 and 2.
 */
namespace DrariRia.UIElements.Signals
{
    public enum Signal
    {
        Red,
        Yellow,
        Green
    }
}
