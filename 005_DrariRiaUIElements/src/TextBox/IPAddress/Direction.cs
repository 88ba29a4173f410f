/*
 * Internal forward or reverse direction, with values 0 and 1.
 */
namespace DrariRia.UIElements.TextBox.IPAddress
{
    enum Direction
    {
        Forward,
        Reverse,
    }
}
