using System.Globalization;
using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Validation;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Validation;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    public static partial class FlightRouteExtensionMethods
    {
        /// <summary>The runway a route of the type departs from (as EFlightSpecification.SetDepartureRunway sets it).</summary>
        public static ERunway DepartureRunway(EFlightSpecification flightSpec, SpecificRouteType routeType)
        {
            return (EFlightSpecification.IsAlternate1(routeType) || EFlightSpecification.IsAlternate2(routeType) ? flightSpec.DestinationRunway : flightSpec.DepartureRunway) as ERunway;
        }

        /// <summary>The runway a route of the type arrives at (as EFlightSpecification.SetDestinationRunway sets it).</summary>
        public static ERunway DestinationRunway(EFlightSpecification flightSpec, SpecificRouteType routeType)
        {
            if (EFlightSpecification.IsAlternate1(routeType))
                return flightSpec.ALT1Runway as ERunway;
            if (EFlightSpecification.IsAlternate2(routeType))
                return flightSpec.ALT2Runway as ERunway;
            if (routeType == SpecificRouteType.DepartureAlternate || routeType == SpecificRouteType.DALTERNATIVE || routeType == SpecificRouteType.TakeOffAlternate || routeType == SpecificRouteType.TakeOffAlternateRoute)
                return flightSpec.DALTRunway as ERunway;
            return flightSpec.DestinationRunway as ERunway;
        }

        /// <summary>
        /// The ATC route the flight files for the route, checked against the navigation data at the
        /// route's flight level (as the route data controller validates); the route's NAV state is
        /// updated. With allowUploadOfAllRoutes the route counts as valid whatever the check says.
        /// </summary>
        public static RouteValidationResult ValidateRoute(this EFlightRoute route, bool useSpecifiedATCRoutingForFiling, EFlightSpecification flightSpec,
            IAirport departureAirport, IAirport destinationAirport, bool allowUploadOfAllRoutes)
        {
            string atcRoute = MNMFlightValidationManager.Instance().GetATCRoute(flightSpec, route, useSpecifiedATCRoutingForFiling);
            var navResult = new RouteValidator(flightSpec.DepartureTime, flightSpec.User).ValidateRoute(flightSpec.DepartureTime, flightSpec.User,
                route.FlightLevel.ToString(CultureInfo.InvariantCulture), departureAirport.Identifier, destinationAirport.Identifier, atcRoute, true);
            route.ValidationState.SetStates(navResult.IsValid, route.ValidationState.IsRegionValid, navResult.ErrorMessage, route.ValidationState.CFMUValidationMessage);
            return new RouteValidationResult
            {
                Route = route,
                FlightLevel = route.FlightLevel,
                IsValid = allowUploadOfAllRoutes || navResult.IsValid == true,
                NAVValidationResult = new RouteNAVValidationResult { IsValid = navResult.IsValid, AtcRoute = atcRoute, ValidationError = navResult.ErrorMessage }
            };
        }
    }
}
