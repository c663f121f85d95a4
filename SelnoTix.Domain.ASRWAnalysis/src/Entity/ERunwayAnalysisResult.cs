using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASRWAnalysis.Entity
{
    /// <summary>
    /// The provider's analysis of one airport for the request's runways: the take-off and the
    /// landing analysis text as the provider returned them (null for a phase not requested).
    /// </summary>
    public class ERunwayAnalysisResult : IERunwayAnalysisResult
    {
        public ERunwayAnalysisResult(string airportIdentifier, RunwayAnalysisFlightPhase phase, string takeoffAnalysis, string landingAnalysis,
            IList<KeyValuePair<IERunway, IEAircraftFlapsConfiguration>> specifications)
        {
            AirportIdentifier = airportIdentifier;
            Phase = phase;
            TakeoffAnalysis = takeoffAnalysis;
            LandingAnalysis = landingAnalysis;
            Specifications = specifications;
        }

        public string AirportIdentifier { get; }
        public RunwayAnalysisFlightPhase Phase { get; }
        public string TakeoffAnalysis { get; }
        public string LandingAnalysis { get; }
        public IList<KeyValuePair<IERunway, IEAircraftFlapsConfiguration>> Specifications { get; }
    }
}
