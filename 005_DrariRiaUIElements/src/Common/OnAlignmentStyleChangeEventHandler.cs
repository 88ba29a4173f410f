/*
 * Event delegates passing the sender plus either an alignment style or a system-menu rectangle.
 */
namespace DrariRia.UIElements.Common
{
    #region Event Handler

    public delegate void OnAlignmentStyleChangeEventHandler(object sender, AlignmentStyle alignmentstyle);

    public delegate void OnSystemMenuClickEventHandler(object sender, System.Drawing.Rectangle rectangle);

    #endregion
}
