using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Entity.EnRouteAlternate
{
    /// <summary>
    /// An en-route alternate rule of the account (eraalt.csv): the airports (ICAO) the flights it
    /// applies to may use as en-route alternates.
    /// </summary>
    public class EEnRouteAlternate : EFlightMatchRule
    {
        public string[] Airports { get; set; } = new string[0];
    }

    public class EEnRouteAlternateMatcher : EFlightMatchRuleMatcher<EEnRouteAlternate>
    {
        public EEnRouteAlternateMatcher(IEnumerable<EEnRouteAlternate> enRouteAlternates) : base(enRouteAlternates) { }
    }
}
