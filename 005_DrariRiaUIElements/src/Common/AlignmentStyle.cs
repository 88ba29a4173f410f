namespace DrariRia.UIElements.Common
{
    /// <summary>
    /// The edge or corner a bar, title or item stands on.
    /// </summary>
    public enum AlignmentStyle
    {
        Top = 0,
        Bottom,
        Left,
        Right,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Topedge,
        Middle
    }
}
