using System.Collections.Generic;
using System.Linq;
using NavigationDatabase.Route;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>The runways and missed approaches the routes of the flight set.</summary>
    public partial class EFlightSpecification
    {
        public bool NeedPDPPlanningReset
        {
            get { return m_NeedPDPPlanningReset; }
            set { SetProperty(ref m_NeedPDPPlanningReset, value, nameof(NeedPDPPlanningReset)); }
        }

        /// <summary>The runway of one of the flight's airports (null when the flight has no such airport or runway).</summary>
        public ERunway GetRunway(string airportIdentifier, string runwayIdentifier)
        {
            var airport = new[] { DepartureAirport, DestinationAirport, ALT1, ALT2, DALT }.FirstOrDefault(a => a != null && a.Identifier == airportIdentifier);
            return airport?.Runways?.FirstOrDefault(r => r.Identifier == runwayIdentifier) as ERunway;
        }

        /// <summary>The runway a route of the type departs from: the flight's departure runway, or the destination's for the alternates.</summary>
        public void SetDepartureRunway(SpecificRouteType routeType, IRunway runway)
        {
            if (IsAlternate1(routeType) || IsAlternate2(routeType))
                DestinationRunway = runway;
            else
                DepartureRunway = runway;
        }

        /// <summary>The runway a route of the type arrives at.</summary>
        public void SetDestinationRunway(SpecificRouteType routeType, IRunway runway)
        {
            if (IsAlternate1(routeType))
                ALT1Runway = runway;
            else if (IsAlternate2(routeType))
                ALT2Runway = runway;
            else if (routeType == SpecificRouteType.DepartureAlternate || routeType == SpecificRouteType.DALTERNATIVE || routeType == SpecificRouteType.TakeOffAlternate || routeType == SpecificRouteType.TakeOffAlternateRoute)
                DALTRunway = runway;
            else
                DestinationRunway = runway;
        }

        /// <summary>The runways of the route's SID and STAR (the approach's without a STAR) become the flight's runways for the route's type.</summary>
        public void UpdateRunwaysFromFlightRoute(EFlightRoute route)
        {
            if (route == null || ShouldRunwayUpdatesBeBlocked)
                return;
            if (route.SID != null)
                SetDepartureRunway(route.SpecificRuteType, GetRunway(route.SID.AirportIdentifier, route.SID.RunwayIdentifier));
            var arrival = route.STAR ?? route.Approach;
            if (arrival != null)
                SetDestinationRunway(route.SpecificRuteType, GetRunway(arrival.AirportIdentifier, arrival.RunwayIdentifier));
        }

        /// <summary>The missed approaches at the route's departure airport (an alternate route leaves from the destination's approach).</summary>
        public IEnumerable<IMissedApproachWrapper> GetAllMissedApproaches(EFlightRoute route)
        {
            return Converter.GetMissedApproachListForAirport(route?.DepartureAirport?.Airport, DepartureTime, null);
        }

        /// <summary>The missed approach of the named approach at the route's departure airport, or null.</summary>
        public IMissedApproachWrapper GetSpecificMissedApproach(EFlightRoute route, string approachIdentifier)
        {
            return GetAllMissedApproaches(route).FirstOrDefault(m => m.Identifier == approachIdentifier);
        }

        internal static bool IsAlternate1(SpecificRouteType t) => t == SpecificRouteType.Alternate1 || t == SpecificRouteType.AlternateRoute1 || t == SpecificRouteType.Alternate1FlightRoute || t == SpecificRouteType.FIRSTALT || t == SpecificRouteType.NONJARALT1;

        internal static bool IsAlternate2(SpecificRouteType t) => t == SpecificRouteType.Alternate2 || t == SpecificRouteType.AlternateRoute2 || t == SpecificRouteType.Alternate2FlightRoute || t == SpecificRouteType.SECONDALT || t == SpecificRouteType.NONJARALT2;
    }
}
