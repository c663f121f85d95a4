/*
 * Input for a border intersection calculation: the flight, the caller's PPS identity, and switches
 * for all FIRs, country borders or a given list of airspaces.
 */
using System.Collections.Generic;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBorderIntersectionRequest
    {
        bool CalculateAllFIRIntersections { get; set; }
        bool CalculateCountryBorderIntersections { get; set; }
        IEnumerable<IAirspace> FirsToCalculateIntersections { get; set; }
        IFlightSpecification FlightSpecification { get; set; }
        string PPSName { get; set; }
        string PPSUserName { get; set; }
    }
}
