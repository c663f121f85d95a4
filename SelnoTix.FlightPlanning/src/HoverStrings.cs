/*
 * Gives typed access to the localized hover texts of the flight data labels. Each property looks
 * up its key in the assembly's "SelnoTix.FlightPlanning.HoverStrings" resources, using Culture.
 * The ResourceManager is created on first use.
 */
namespace SelnoTix.FlightPlanning
{
    /// <summary>
    /// The hover texts of the flight data labels (HoverStrings.resx).
    /// </summary>
    internal class HoverStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created once on first use and then reused by every property.
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SelnoTix.FlightPlanning.HoverStrings", typeof(HoverStrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// While null, ResourceManager uses the current UI culture.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is found in no culture's resources.
        /// </summary>
        internal static string FieldIsLockedDueToFlightDispatchedLabelHoverText => ResourceManager.GetString("FieldIsLockedDueToFlightDispatchedLabelHoverText", Culture);

        internal static string FieldIsLockedLabelHoverTextCreateCopyHint => ResourceManager.GetString("FieldIsLockedLabelHoverTextCreateCopyHint", Culture);

        internal static string FlightViewModel_ADEPLabelContent_Hover => ResourceManager.GetString("FlightViewModel_ADEPLabelContent_Hover", Culture);

        internal static string FlightViewModel_DESTLabelContent_Hover => ResourceManager.GetString("FlightViewModel_DESTLabelContent_Hover", Culture);

        internal static string FlightViewModel_DOFLabelContent_Hover => ResourceManager.GetString("FlightViewModel_DOFLabelContent_Hover", Culture);

        internal static string FlightViewModel_FltNumberLabelContent_Hover => ResourceManager.GetString("FlightViewModel_FltNumberLabelContent_Hover", Culture);

        internal static string FlightViewModel_STDLabelContent_Hover => ResourceManager.GetString("FlightViewModel_STDLabelContent_Hover", Culture);
    }
}
