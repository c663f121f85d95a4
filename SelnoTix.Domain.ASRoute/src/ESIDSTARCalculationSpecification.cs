using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// How SID and STAR are chosen when a route is calculated.
    /// </summary>
    public class ESIDSTARCalculationSpecification : IESIDSTARCalculationSpecification
    {
        public bool FullSIDSTARCalculation { get; set; }
        public bool UseLongestSIDSTAR { get; set; }
        public bool UseShortestSIDSTAR { get; set; }
        public bool ForceUseNamedStar { get; set; }
        public bool ShouldAddApproachEnrouteTransitionsToSTARList { get; set; }
        public bool ShouldAlwaysConnectApproachesToStars { get; set; }
        public bool ShouldUseMissedApproachForAlternateRoutes { get; set; }
        /// <summary>Distances assumed for a SID and a STAR that the route does not name.</summary>
        public ASLength DefaultSIDDistance { get; set; }
        public ASLength DefaultSTARDistance { get; set; }
    }
}
