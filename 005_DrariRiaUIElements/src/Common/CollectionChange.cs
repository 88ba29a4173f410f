/*
 * Delegates for a collection item changing at an index, and for the collection being cleared.
 */
namespace DrariRia.UIElements.Common
{
    public delegate void CollectionChange(int index, object value);

    public delegate void CollectionClear();
}
