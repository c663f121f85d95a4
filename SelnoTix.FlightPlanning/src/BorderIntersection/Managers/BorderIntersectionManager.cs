/*
 * Computes where a flight's route crosses country and FIR borders by calling a remote service. The
 * route specification is filled from the flight specification and flight log and placed into the
 * caller's parameters. The service is built by the web service factory from the relative
 * ServicePath. The route's points and the returned crossings are merged into one list sorted by
 * distance from the start. IsLicensed tells whether the user's licence includes the module.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.BorderIntersection.Managers
{
    /// <summary>The border/FIR intersection calculation of a flight's route.</summary>
    public static class BorderIntersectionManager
    {
        /// <summary>
        /// Resolved to a full address by WebServiceFactoryFacade.ServiceUrl when the service is
        /// created.
        /// </summary>
        public const string ServicePath = "BorderIntersectionService.svc";

        /// <summary>Whether the user's licence holds the country border intersection module.</summary>
        public static bool IsLicensed(IUser user)
        {
            var license = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, false);
            // A missing licence or missing module list counts as not licensed.
            return license?.LicensedModules != null && license.LicensedModules.CountryBorderIntersection;
        }

        /// <summary>
        /// Sends the flight (its calculated ATC route, airports, level, aircraft and departure time) with
        /// the parameters to the border intersection service and lists the route's points, the first and
        /// last as the departure and destination airports. Null when the service refuses or fails; a
        /// failure also goes to onException.
        /// </summary>
        public static BorderIntersectionResult CalculateBorderIntersectionsForRoute(User user, EFlightSpecification flightSpec, EFlightLog flightLog,
            BorderIntersectionParameters parameters, Action<Exception> onException)
        {
            try
            {
                // A route specification already in the parameters is reused and changed in place;
                // the fields below always overwrite whatever it held.
                FlightRouteSpecification route = parameters.RouteSpecification ?? new FlightRouteSpecification();
                // A null flight log sends a null ATC route; the aircraft fields likewise become
                // null when their sources are missing.
                route.ATCRoute = flightLog?.CalculatedATCRoute;
                route.AircraftTailNumber = flightSpec.Aircraft?.TailNumber;
                route.ICAOIdent = flightSpec.Aircraft?.ATCInfo?.Ident;
                route.TypeOfAircraft = flightSpec.AircraftType?.ICAOId;
                route.DepartureAirport = flightSpec.DepartureAirport?.Identifier;
                route.DestinationAirport = flightSpec.DestinationAirport?.Identifier;
                route.FlightLevel = flightSpec.Flightlevel;
                route.ScheduledTimeOfDeparture = flightSpec.DepartureTime;
                // The caller's parameters object is changed as well: it keeps this route and the
                // user's PPS names after the call.
                parameters.FlightSpecification = route;
                parameters.PPSName = user.PPSName;
                parameters.PPSUserName = user.PPSUserName;

                var service = new BorderIntersectionServiceFactory(WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(ServicePath)))
                    .GetBorderIntersectionService();
                // Failures of creating or calling the service are caught below and reported
                // through onException.
                var response = service.CalculateBorderIntersection(parameters);
                if (response == null || !response.Success)
                {
                    return null;
                }

                // The points are read from the route specification; when it holds none, the result
                // contains only crossings.
                var points = route.Points ?? new Foundation.BeldeZa.BorderIntersectionServiceReference.FlightRoutePoint[0];
                // The first point counts as the departure airport only if its identifier equals
                // the departure identifier exactly, and the last as the destination likewise. For
                // example, points [EDDF, X, LOWW] for EDDF to LOWW give departure, waypoint,
                // destination. A single point equal to both is the departure, because that test
                // comes first.
                var items = points.Select((point, index) => new BorderIntersectionItem
                {
                    BorderIntersectionItemType = index == 0 && point.Identifier == route.DepartureAirport ? BorderIntersectionItemType.DepartureAirport
                        : index == points.Length - 1 && point.Identifier == route.DestinationAirport ? BorderIntersectionItemType.DestinationAirport
                        : BorderIntersectionItemType.WayPoint,
                    WayPoint = point.Identifier,
                    Position = new ASSphereCoord2D(point.Latitude, point.Longitude),
                    DistanceFromStart = point.AccumulatedDistance,
                    ConnectionToNextItem = point.ConnectionToNext,
                });
                // Both flags give CountryAndFIRIntersection and only the country flag gives
                // CountryIntersection. Anything else, including neither flag, is taken as an FIR
                // crossing.
                var crossings = (response.IntersectionPoints ?? new Foundation.BeldeZa.BorderIntersectionServiceReference.IntersectionPoint[0]).Select(point => new BorderIntersectionItem
                {
                    BorderIntersectionItemType = point.IsCountryIntersection && point.IsFIRIntersection ? BorderIntersectionItemType.CountryAndFIRIntersection
                        : point.IsCountryIntersection ? BorderIntersectionItemType.CountryIntersection
                        : BorderIntersectionItemType.FIRIntersection,
                    Position = new ASSphereCoord2D(point.Latitude, point.Longitude),
                    DistanceFromStart = point.AccumulatedDistance,
                    CountryISO = point.CountryISO,
                    CountryName = point.CountryName,
                    FIRICAOCode = point.FIRICAOCode,
                    FIRName = point.FIRName,
                });
                // OrderBy is stable and the route points come first in the concatenation, so at
                // equal distance a route point stays before a crossing.
                return new BorderIntersectionResult { Items = new ObservableCollection<BorderIntersectionItem>(items.Concat(crossings).OrderBy(i => i.DistanceFromStart)) };
            }
            catch (Exception ex)
            {
                // onException may be null; null is returned either way.
                onException?.Invoke(ex);
                return null;
            }
        }
    }
}
