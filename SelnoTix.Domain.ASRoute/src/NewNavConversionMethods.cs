using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>A flight route as the navigation database's procedure specifier reads it.</summary>
    public static class NewNavConversionMethods
    {
        /// <summary>
        /// The route's ATC route between its SID and STAR, the SID and STAR it names, the SIDSTAR
        /// calculation options and (unless told not to) the SIDs and STARs not to use, by runway.
        /// </summary>
        public static Route ConvertRoute(NavigationManager navigationManager, EFlightRoute route, Dictionary<string, List<string>> noUseSids,
            Dictionary<string, List<string>> noUseStars, IESIDSTARCalculationSpecification sidStarSpecification, bool shouldApplyNoUseProcedures = true)
        {
            return new Route(route?.ATCRouteWithoutSIDSTAR ?? string.Empty)
            {
                SidIdentifier = route?.SID?.Identifier,
                StarIdentifier = route?.STAR?.Identifier,
                NoUseSids = shouldApplyNoUseProcedures && noUseSids != null ? noUseSids : new Dictionary<string, List<string>>(),
                NoUseStars = shouldApplyNoUseProcedures && noUseStars != null ? noUseStars : new Dictionary<string, List<string>>(),
                UseShortestSIDSTAR = sidStarSpecification != null && sidStarSpecification.UseShortestSIDSTAR,
                ForceUseNamedStar = sidStarSpecification != null && sidStarSpecification.ForceUseNamedStar,
            };
        }
    }
}
