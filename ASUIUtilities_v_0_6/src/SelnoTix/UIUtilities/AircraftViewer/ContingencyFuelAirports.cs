namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// Defines the contingency fuel airport setting
    /// </summary>
    public enum ContingencyFuelAirports
    {
        /// <summary>
        /// Setting for destination airport only
        /// </summary>
        DestinationOnly,
        /// <summary>
        /// Setting for destination and alternate airports
        /// </summary>
        DestinationAndAlternate,
    }
}
