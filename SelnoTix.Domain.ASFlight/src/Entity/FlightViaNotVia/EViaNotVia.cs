using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia
{
    /// <summary>
    /// A via/not-via routing rule of the account (stdvianotvia.csv): the points the routes of the
    /// flights it applies to must pass, and those they must avoid.
    /// </summary>
    public class EViaNotVia : EFlightMatchRule, IEViaNotVia
    {
        public string[] ViaPoints { get; set; } = new string[0];
        public string[] NotViaPoints { get; set; } = new string[0];
    }

    public class EViaNotViaMatcher : EFlightMatchRuleMatcher<EViaNotVia>
    {
        public EViaNotViaMatcher(IEnumerable<EViaNotVia> viaNotVias) : base(viaNotVias) { }
    }
}
