namespace SelnoTix.Utility.AtcRouteResolver.Models
{
    internal enum AtcElementType
    {
        /// <summary>
        /// Unknown type; Might be a typo or a waypoint
        /// </summary>
        Unknown,

        /// <summary>
        /// An empty, unknown string
        /// </summary>
        Empty,

        /// <summary>
        /// A navigational point, i.e., VOR, NDB or airport
        /// </summary>
        Point,

        /// <summary>
        /// An airway between two navigational points
        /// </summary>
        Airway,

        /// <summary>
        /// Direct to next point
        /// </summary>
        DCT,

        /// <summary>
        /// Lat/Lon pair formatted as NAT Track Message 
        /// </summary>
        Track,

        /// <summary>
        /// Standard Instrument Departure Route
        /// </summary>
        SID,

        /// <summary>
        /// Standard Terminal Arrival Route
        /// </summary>
        STAR,

        /// <summary>
        /// VFR or IFR rule
        /// </summary>
        Rule,

        /// <summary>
        /// A stay in holding pattern
        /// </summary>
        Stay,

        /// <summary>
        /// An initial speed / altitude configuration
        /// </summary>
        InitialSpeedAltitude,
    }
}
