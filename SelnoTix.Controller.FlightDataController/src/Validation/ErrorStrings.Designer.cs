namespace SelnoTix.Controller.FlightDataController.Validation
{
    /// <summary>The texts of the pre-calculation validation errors (ErrorStrings.resx).</summary>
    internal class ErrorStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SelnoTix.Controller.FlightDataController.Validation.ErrorStrings", typeof(ErrorStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string FATAL_ERROR_NAV_INVALID_FLIGHT => ResourceManager.GetString("FATAL_ERROR_NAV_INVALID_FLIGHT", Culture);

        internal static string WARNING_ERROR_NAV_INVALID_FLIGHT => ResourceManager.GetString("WARNING_ERROR_NAV_INVALID_FLIGHT", Culture);

        internal static string FATAL_ERROR_NAV_INVALID_AIRCRAFT => ResourceManager.GetString("FATAL_ERROR_NAV_INVALID_AIRCRAFT", Culture);

        internal static string WARNING_ERROR_NAV_INVALID_AIRCRAFT => ResourceManager.GetString("WARNING_ERROR_NAV_INVALID_AIRCRAFT", Culture);
    }
}
