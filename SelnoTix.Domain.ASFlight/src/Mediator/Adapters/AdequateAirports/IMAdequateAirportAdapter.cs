using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightAdequateAirport;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.AdequateAirports
{
    /// <summary>
    /// Returns every adequate airport with no flight-specific filter.
    /// </summary>
    public interface IMAdequateAirportAdapter
    {
        /// <summary>
        /// Returns list of all Adequate airports in the system.
        /// </summary>
        IEnumerable<EAdequateAirport> GetAdequateAirports();

    }
}
