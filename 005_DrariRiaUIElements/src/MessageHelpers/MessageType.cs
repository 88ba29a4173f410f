namespace DrariRia.UIElements.MessageHelpers
{
    /// <summary>
    /// message type
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Information
        /// </summary>
        Information = 0,

        /// <summary>
        /// Warning
        /// </summary>
        Warning = 1,

        /// <summary>
        /// Query
        /// </summary>
        Query = 2,

        /// <summary>
        /// Error
        /// </summary>
        Error = 3
    }
}
