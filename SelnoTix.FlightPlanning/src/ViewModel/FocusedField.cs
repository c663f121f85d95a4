namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Enum of the focusable textfields
    /// </summary>
    public enum FocusedField
    {
        /// <summary>
        /// The field with the ATC-route
        /// </summary>
        ATCRouteString,

        /// <summary>
        /// The field with the flight level
        /// </summary>
        FlightLevel
    }
}
