/*
 * A no-upload rule adds nothing to the general flight match rule; the matcher, built from the
 * account's rules, returns those that match a given flight specification through the base class's
 * GetMatches.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightNoUpload
{
    /// <summary>
    /// A no-upload rule of the account (NoUpload.csv).
    /// </summary>
    public class EFlightNoUpload : EFlightMatchRule, IEFlightNoUpload
    {
    }

    public class EFlightNoUploadMatcher : EFlightMatchRuleMatcher<EFlightNoUpload>
    {
        public EFlightNoUploadMatcher(IEnumerable<EFlightNoUpload> noUploads) : base(noUploads) { }

        public IEnumerable<IEFlightNoUpload> GetNoUploads(EFlightSpecification flightSpec) => GetMatches(flightSpec);
    }
}
