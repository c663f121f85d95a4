using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightATCRemarks
{
    /// <summary>
    /// An ATC remark rule of the account (rmk18.csv): the item 18 remark and the type of flight it sets;
    /// "ONLY" makes it replace the other remarks of the flight.
    /// </summary>
    public class EATCRemarks : EFlightMatchRule, IEATCRemarks
    {
        public string TypeOfFlight { get; set; }
        public string ATCRemark { get; set; }
        public string Only { get; set; }
    }

    public class EATCRemarksMatcher : EFlightMatchRuleMatcher<EATCRemarks>
    {
        public EATCRemarksMatcher(IEnumerable<EATCRemarks> remarks) : base(remarks) { }

        public IEnumerable<EATCRemarks> GetATCRemarks(EFlightSpecification flightSpec) => GetMatches(flightSpec);
    }
}
