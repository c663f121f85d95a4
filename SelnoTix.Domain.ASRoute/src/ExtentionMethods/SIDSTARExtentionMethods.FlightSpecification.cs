using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASRoute.ExtentionMethods
{
    public static partial class SIDSTARExtentionMethods
    {
        /// <summary>
        /// The SID/STAR options a leg between the two runways is worked out with: a copy of the
        /// flight's own options (the defaults when it has none), so a caller may set its
        /// transition and missed-approach choices without changing the flight. The options hold
        /// no runway, the procedures are taken for the runways by the caller.
        /// </summary>
        public static ESIDSTARCalculationSpecification GetSidStarCalculationSpecification(this IEFlightSpecification flightSpecification, string departureRunwayIdentifier, string destinationRunwayIdentifier)
        {
            var options = flightSpecification?.SIDSTARCalculationOptions as ESIDSTARCalculationSpecification;
            if (options == null)
            {
                return GetDefaultSIDSTARCalculationSpecification();
            }
            return new ESIDSTARCalculationSpecification
            {
                FullSIDSTARCalculation = options.FullSIDSTARCalculation,
                UseLongestSIDSTAR = options.UseLongestSIDSTAR,
                UseShortestSIDSTAR = options.UseShortestSIDSTAR,
                ForceUseNamedStar = options.ForceUseNamedStar,
                ShouldAddApproachEnrouteTransitionsToSTARList = options.ShouldAddApproachEnrouteTransitionsToSTARList,
                ShouldAlwaysConnectApproachesToStars = options.ShouldAlwaysConnectApproachesToStars,
                ShouldUseMissedApproachForAlternateRoutes = options.ShouldUseMissedApproachForAlternateRoutes,
                DefaultSIDDistance = options.DefaultSIDDistance,
                DefaultSTARDistance = options.DefaultSTARDistance
            };
        }
    }
}
