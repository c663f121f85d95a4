namespace RouteTester.My.Resources
{
    /// <summary>The library's resources (RouteTester.Resources): the network status icons.</summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("RouteTester.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon connect
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("connect"); }
        }

        internal static global::System.Drawing.Icon NoConnect
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NoConnect"); }
        }
    }
}
