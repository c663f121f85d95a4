/*
 * Read-only flags choose full, longest or shortest SID/STAR calculation, while the settable flags
 * adjust STAR and approach handling and the alternate routes.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IESIDSTARCalculationSpecification
    {
        bool FullSIDSTARCalculation { get; }
        bool UseLongestSIDSTAR { get; }
        bool UseShortestSIDSTAR { get; }
        bool ForceUseNamedStar { get; set; }
        bool ShouldAddApproachEnrouteTransitionsToSTARList { get; set; }
        bool ShouldAlwaysConnectApproachesToStars { get; set; }
        bool ShouldUseMissedApproachForAlternateRoutes { get; set; }
    }
}
