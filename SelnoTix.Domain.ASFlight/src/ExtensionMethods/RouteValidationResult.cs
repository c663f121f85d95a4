using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;

namespace SelnoTix.Domain.ASRoute.Validation
{
    /// <summary>
    /// A route checked before upload at its flight level: against the navigation data (NAV) and,
    /// where checked, by the Network Manager (NM).
    /// </summary>
    public class RouteValidationResult
    {
        public EFlightRoute Route { get; set; }
        public bool IsValid { get; set; }
        public int FlightLevel { get; set; }
        public RouteNAVValidationResult NAVValidationResult { get; set; }
        public EFlightValidationResult NMValidationResult { get; set; }
    }

    /// <summary>The ATC route checked against the navigation data, with the resolver's error when not valid.</summary>
    public class RouteNAVValidationResult
    {
        public bool? IsValid { get; set; }
        public string AtcRoute { get; set; }
        public string ValidationError { get; set; }
    }
}
