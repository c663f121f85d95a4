/*
 * Contract of the service that turns a leg's ATC route text into EFlightRoute objects and their
 * custom, company, PDP and RCF variants. It also keeps a route's SID, STAR, runways and approach
 * in step with its ATC items. The creation methods start either from flight rules or from an
 * existing route, and several take a flag on whether the route should be resolved. The SID and
 * STAR collections are looked up per airport, and the no-use settings are handed in as nested
 * dictionaries.
 */
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// Builds the routes of one leg of a flight (from its ATC route text, as a custom, company,
    /// PDP or RCF route) and puts SIDs and STARs into a route's ATC items.
    /// </summary>
    public interface IFlightRouteController
    {
        /// <summary>
        /// The overloads differ in what they are given: no route text, route text, a SID/STAR
        /// calculation specification, or a flag for including SID and STAR.
        /// </summary>
        EFlightRoute CreateFlightRoute(IEFlightRules flightRules);
        EFlightRoute CreateFlightRoute(IEFlightRules flightRules, string atcRoute);
        EFlightRoute CreateFlightRoute(IEFlightRules flightRules, string atcRoute, IESIDSTARCalculationSpecification sidStarSpecification);
        EFlightRoute CreateFlightRoute(IEFlightRules flightRules, string atcRoute, bool includeSidStar);
        EFlightRoute CreateCustomFlightRoute(EFlightRoute flightRoute, string atcRoute, bool shouldRouteBeResolved);
        EFlightRoute CreateCustomFlightRoute(IEFlightRules flightRules, string atcRoute, bool shouldRouteBeResolved);
        EFlightRoute CreateCompanyFlightRoute(EFlightRoute flightRoute, string routeId, string routeName, string routeDescription, string routeRemark, bool shouldRouteBeResolved);
        EPDPRoute CreatePDPRoute(IEFlightRules flightRules, string atcRoute, string pdpPoint);
        EPDPRoute CreatePDPRoute(EFlightRoute flightRoute, string pdpPoint);
        ERCFRoute CreateRCFRoute(IEFlightRules flightRules, string atcRoute, string rcfWaypoint);
        /// <summary>
        /// These take the same procedure-and-source pair as EFlightRoute.SetSID and SetSTAR.
        /// </summary>
        void UpdateATCRouteItemsWithDepartureProcedure(EFlightRoute flightRoute, ISidStarWrapper sid, SidStarSource source);
        void UpdateATCRouteItemsWithArrivalProcedure(EFlightRoute flightRoute, ISidStarWrapper star, SidStarSource source);
        void UpdateATCRouteItems(EFlightRoute flightRoute, IRunway departureRunway, IRunway destinationRunway);
        void UpdateATCRouteItems(EFlightRoute flightRoute, string atcRoute, IESIDSTARCalculationSpecification sidStarSpecification, bool shouldRouteBeResolved);
        void UpdateRouteApproach(EFlightRoute flightRoute);
        ESIDCollection GetSidCollection(IAirport airport);
        ESTARCollection GetStarCollection(IAirport airport);
        /// <summary>
        /// Both take two levels of text-keyed dictionaries over lists of procedure names.
        /// GetCompanyRoutes in MRouteManager receives one inner level of this shape.
        /// </summary>
        void SetNoUseSids(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>> noUseSids);
        void SetNoUseStars(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>> noUseStars);
    }
}
