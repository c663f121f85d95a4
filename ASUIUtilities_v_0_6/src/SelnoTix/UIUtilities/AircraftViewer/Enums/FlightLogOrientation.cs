namespace SelnoTix.UIUtilities.AircraftViewer.Enums
{
    /// <summary>
    /// Defines the flight log orientation
    /// </summary>
    public enum FlightLogOrientation
    {
        /// <summary>
        /// Page is oriented as a portrait with short dimension as width
        /// </summary>
        Portrait,
        /// <summary>
        /// Page is oriented as a landscape with the long dimension as width
        /// </summary>
        Landscape
    }
}
