namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    /// <summary>
    /// Records where a route point came from.
    /// </summary>
    public enum PointSource
    {
        Unknown,

        /// <summary>
        /// Waypoint Type
        /// </summary>
        Waypoint,
        WaypointEx,

        /// <summary>
        /// A point defined for a SID procedure
        /// </summary>
        SIDPoint,

        /// <summary>
        /// A point defined for a STAR Procedure
        /// </summary>
        STARPoint,

        Absolute,

        /// <summary>
        /// A point on an airway
        /// </summary>
        Airway,
        AirwayConnectorPoint,

        Departure,
        Destination,
    }
}
