using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightAdequateAirport
{
    /// <summary>
    /// An adequate-airport rule of the account (adequate.csv): the airports it names, and whether they serve as drift-down airports.
    /// </summary>
    public class EAdequateAirport : EFlightMatchRule
    {
        public IEnumerable<IAirport> AdequateAirports { get; set; }
        public bool IsDriftdown { get; set; }
    }

    public class EAdequateAirportMatcher : EFlightMatchRuleMatcher<EAdequateAirport>
    {
        public EAdequateAirportMatcher(IEnumerable<EAdequateAirport> adequateAirports) : base(adequateAirports) { }
    }
}
