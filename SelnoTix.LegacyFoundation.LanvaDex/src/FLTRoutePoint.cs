namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// One point of a route path in the FLT file; like the rest of the file, values are kept as text.
    /// </summary>
    public class FLTRoutePoint
    {
        public int Id { get; set; }
        public string PointType { get; set; }
        public string CruiseTable { get; set; }
        public string Identifier { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Name { get; set; }
        public string FIR { get; set; }
        public string AirwayIdentifier { get; set; }
        public string ConnectionType { get; set; }
        public string Flightlevel { get; set; }
        public string Course { get; set; }
        public string Distance { get; set; }
        public string AccumulatedDistance { get; set; }
        public string MagneticVariation { get; set; }
        public string MinFlightlevel { get; set; }
        public string MaxFlightlevel { get; set; }
        public string Frequency { get; set; }
        public string IcaoAreaCode { get; set; }
        public string IsBorderCrossing { get; set; }
        public string FlightRules { get; set; }
    }
}
