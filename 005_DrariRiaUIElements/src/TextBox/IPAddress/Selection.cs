/*
 * Internal selection state, none or all, with values 0 and 1.
 */
namespace DrariRia.UIElements.TextBox.IPAddress
{
    enum Selection
    {
        None,
        All
    }
}
