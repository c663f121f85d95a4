/*
 * Looks up the user-facing texts of the route data controllers in the assembly's resources.
 */
namespace SelnoTix.Controller.RouteDataController
{
    using System.Globalization;
    using System.Resources;

    /// <summary>The texts the route data controllers show the user.</summary>
    internal class Strings
    {
        /// <summary>
        /// Created on first access and reused for every later lookup.
        /// </summary>
        private static ResourceManager s_ResourceManager;

        internal static ResourceManager ResourceManager =>
            s_ResourceManager ?? (s_ResourceManager = new ResourceManager("SelnoTix.Controller.RouteDataController.Strings", typeof(Strings).Assembly));

        /// <summary>
        /// When left null, lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string Flight_RIFAlternate_FriendlyName => ResourceManager.GetString("Flight_RIFAlternate_FriendlyName", Culture);
    }
}
