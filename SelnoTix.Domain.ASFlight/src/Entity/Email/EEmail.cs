using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.Email
{
    /// <summary>
    /// An e-mail recipient rule of the account (email.csv): the addresses that the flights it
    /// applies to are sent to.
    /// </summary>
    public class EEmail : EFlightMatchRule, IEEmail
    {
        public string[] Recipients { get; set; } = new string[0];
    }

    public class EEmailMatcher : EFlightMatchRuleMatcher<EEmail>
    {
        public EEmailMatcher(IEnumerable<EEmail> emails) : base(emails) { }

        public IEnumerable<IEEmail> GetEmails(EFlightSpecification flightSpec) => GetMatches(flightSpec);
    }
}
