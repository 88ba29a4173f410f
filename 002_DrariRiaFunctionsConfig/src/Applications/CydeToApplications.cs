namespace DrariRia.Common.Config.Applications
{
    /// <summary>
    /// The applications that own a menu collection. The items are created once, so callers may
    /// compare them by reference.
    /// </summary>
    public static class CydeToApplications
    {
        /// <summary>
        /// One application, named by the framework instance that hosts it.
        /// </summary>
        public class ApplicationItem
        {
            internal ApplicationItem(string frameworkInstanceName)
            {
                FrameworkInstanceName = frameworkInstanceName;
            }

            public string FrameworkInstanceName { get; private set; }
        }

        public static readonly ApplicationItem MainFramework = new ApplicationItem("MainFramework");
        public static readonly ApplicationItem Query = new ApplicationItem("Query");
        public static readonly ApplicationItem ImageShow = new ApplicationItem("ImageShow");
        public static readonly ApplicationItem MPR = new ApplicationItem("MPR");
        public static readonly ApplicationItem Stitch = new ApplicationItem("Stitch");
    }
}
