using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>
    /// What a route factory sees of the route data controller it works for: the leg it makes
    /// routes for, and the callbacks through which it reports its generation.
    /// </summary>
    public interface ICRouteDataController
    {
        IEFlightSpecification FlightSpecification { get; }
        DateTime DepartureTime { get; }
        int Flightlevel { get; }
        int MelMaxFlightlevel { get; }
        bool ShowAllRouteTypes { get; }
        IAirport DepartureAirport { get; }
        IAirport DestinationAirport { get; }
        IRunway DepartureRunway { get; }
        IRunway DestinationRunway { get; }

        IEFlightRules GetFlightRules();

        /// <summary>Removes the SID and STAR the user may not use from a route a factory made.</summary>
        void RemoveInappropriateSidStarForRoute(EFlightRoute route);

        /// <summary>A factory starts a new generation (its routes were cleared).</summary>
        void OnUpdatingRoutes(RouteFactory factory);

        /// <summary>A factory has made one more route.</summary>
        void OnRouteAdded(RouteFactory factory, EFlightRoute route);

        /// <summary>A factory has finished its generation.</summary>
        void OnRoutesUpdated(RouteFactory factory);

        void OnRouteGenerationException(RouteFactory factory, ASException exception);
    }
}
