using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightAutoUpload
{
    /// <summary>
    /// An auto-upload rule (autoupload.csv): the flights it applies to are uploaded by themselves.
    /// </summary>
    public class EFlightAutoUpload : EFlightMatchRule, IEFlightAutoUpload
    {
    }

    public class EFlightAutoUploadMatcher : EFlightMatchRuleMatcher<EFlightAutoUpload>
    {
        public EFlightAutoUploadMatcher(IEnumerable<EFlightAutoUpload> autoUploads) : base(autoUploads) { }

        public IEnumerable<IEFlightAutoUpload> GetAutoUploads(EFlightSpecification flightSpec) => GetMatches(flightSpec);
    }
}
