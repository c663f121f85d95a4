/*
 * Finds routes for one leg among the account's filed company routes. FiledRoutes creates a flight
 * route controller, resolves each company route's SID, STAR and missed approach through it, and
 * yields only routes that pass every via point and no not-via point. GetCheapestRoute validates
 * these routes, compares the valid ones on the flight calculator when there are two or more, and
 * picks the cheapest. GetFirstStandardAlternateRoute takes the first valid one instead. Both
 * dispose of the calculator they are given, so a caller must not use it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.Exceptions;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Domain.ASRoute.Validation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    public static partial class FlightRouteExtensionMethods
    {
        /// <summary>
        /// Logs the company routes that FiledRoutes leaves out.
        /// </summary>
        private static readonly ASLog s_RouteLog = ASLogManager.Instance.GetLogger(typeof(FlightRouteExtensionMethods));

        /// <summary>
        /// The cheapest filed (company) route of the leg: the account's routes of the type routeTo,
        /// with SID and STAR as the specification chooses them (leaving out the no-use ones) and
        /// passing the via and none of the not-via points, are validated (unless every route may be
        /// uploaded); the valid ones are compared on the calculator, and the lowest cost (aircraft,
        /// fuel and overflight cost), then the lowest fuel, wins. The calculator is closed here.
        /// </summary>
        public static CheapestRouteResult GetCheapestRoute(SpecificRouteType routeTypeFor, TypeOfUseRouteFromSettings routeFromType, bool useSpecifiedATCRoutingForFilingFromRouteSetting,
            EFlightSpecification flightSpec, string routeTo, IAirport departureAirport, IAirport destinationAirport, MRouteManager routeManager, IUserSettings userSettings,
            IFlightCalculator flightCalculator, TypeOfRouteUploadSettings routeUploadType, IESIDSTARCalculationSpecification sidStarCalculationSpecification,
            Dictionary<string, List<string>> noUseSids, Dictionary<string, List<string>> noUseStars, List<IPoint> viaPoints, List<IPoint> notViaPoints)
        {
            // Disposed when the method ends, also when it throws.
            using (flightCalculator)
            {
                var result = new CheapestRouteResult();
                // With filed routes only, DynamicRouteGenerationResult stays unset.
                if (routeFromType != TypeOfUseRouteFromSettings.NoDynamicOnlyFiled)
                {
                    // No route generator is installed: the leg gets the filed routes only.
                    result.DynamicRouteGenerationResult = new DynamicRouteGenerationResult { ErrorText = "No dynamic route generation is available; only filed routes are used" };
                }
                var validRoutes = new List<EFlightRoute>();
                // FiledRoutes is lazy, so each route is resolved just before it is validated.
                foreach (EFlightRoute route in FiledRoutes(routeTypeFor, flightSpec, routeTo, departureAirport, destinationAirport, routeManager, sidStarCalculationSpecification, noUseSids, noUseStars, viaPoints, notViaPoints))
                {
                    // Specified ATC routing is used only when both the setting and the route ask
                    // for it; the upload-type setting goes in as a flag.
                    RouteValidationResult validation = route.ValidateRoute(useSpecifiedATCRoutingForFilingFromRouteSetting && route.UseSpecifiedATCRoutingForFiling, flightSpec,
                        departureAirport, destinationAirport, routeUploadType == TypeOfRouteUploadSettings.AllRouteAllowUpload);
                    // Invalid routes are kept with their validation results, which are returned
                    // for the caller to report.
                    if (validation.IsValid)
                        validRoutes.Add(route);
                    else
                        result.NonValidRouteValidationResults.Add(validation);
                }
                // A single valid route skips the comparison and is returned as it is; no valid
                // route gives a null CheapestRoute.
                if (validRoutes.Count > 1)
                {
                    ASException fault = null;
                    // Destination routes are compared with the advanced calculation and all others
                    // with the simple one.
                    EFlightCalculationType compareType = routeTypeFor == SpecificRouteType.DestinationAirport ? EFlightCalculationType.RouteCompareAdvanced : EFlightCalculationType.RouteCompareSimple;
                    // The callback keeps the last fault, which becomes the inner error of the
                    // exception when the comparison fails.
                    if (!flightCalculator.CompareRoutes(flightSpec, validRoutes, e => fault = e, compareType, null, Guid.NewGuid()))
                        throw new ASFlightErrorCalculationException("The routes to " + destinationAirport.Identifier + " could not be compared", fault);
                    // Routes whose calculation failed are dropped; if all of them failed,
                    // CheapestRoute is null.
                    validRoutes = validRoutes.Where(r => r.RouteCalculationSucceeded).ToList();
                }
                // Null cost parts are skipped and null fuel sorts last. Two routes costing 1000
                // with fuel of 5000 kg and 4800 kg give the second. On a full tie OrderBy is
                // stable, so the earlier filed route wins.
                result.CheapestRoute = validRoutes.OrderBy(RouteCost).ThenBy(r => r.RouteAircraftFuel == null ? double.MaxValue : r.RouteAircraftFuel.In<Kilogram>()).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// The first filed route to a standard alternate (as GetCheapestRoute finds them) that
        /// passes validation; null when none does. The calculator is closed here.
        /// </summary>
        public static EFlightRoute GetFirstStandardAlternateRoute(SpecificRouteType routeTypeFor, bool useSpecifiedATCRoutingForFilingFromRouteSetting, EFlightSpecification flightSpec,
            string routeTo, IAirport departureAirport, IAirport destinationAirport, MRouteManager routeManager, IUserSettings userSettings, IFlightCalculator flightCalculator,
            IESIDSTARCalculationSpecification sidStarCalculationSpecification, Dictionary<string, List<string>> noUseSids, Dictionary<string, List<string>> noUseStars,
            List<IPoint> viaPoints, List<IPoint> notViaPoints)
        {
            using (flightCalculator)
            {
                // FirstOrDefault stops at the first valid route, so later routes are never
                // resolved; validation here never uses the upload-all flag.
                return FiledRoutes(routeTypeFor, flightSpec, routeTo, departureAirport, destinationAirport, routeManager, sidStarCalculationSpecification, noUseSids, noUseStars, viaPoints, notViaPoints)
                    .FirstOrDefault(r => r.ValidateRoute(useSpecifiedATCRoutingForFilingFromRouteSetting && r.UseSpecifiedATCRoutingForFiling, flightSpec, departureAirport, destinationAirport, false).IsValid);
            }
        }

        /// <summary>The company routes of the leg, resolved with their procedures, that keep the via/not-via rules.</summary>
        private static IEnumerable<EFlightRoute> FiledRoutes(SpecificRouteType routeType, EFlightSpecification flightSpec, string routeTo, IAirport departureAirport, IAirport destinationAirport,
            MRouteManager routeManager, IESIDSTARCalculationSpecification sidStarCalculationSpecification, Dictionary<string, List<string>> noUseSids, Dictionary<string, List<string>> noUseStars,
            List<IPoint> viaPoints, List<IPoint> notViaPoints)
        {
            // Creates one controller per call, for the specification's user and departure time and
            // this leg's airports.
            IFlightRouteController controller = FlightRouteControllerFactoryLocator.ControllerFactory.CreateFlightRouteController(flightSpec.User, flightSpec.DepartureTime, departureAirport, destinationAirport);
            if (noUseSids != null)
                controller.SetNoUseSids(new Dictionary<string, Dictionary<string, List<string>>> { { departureAirport.Identifier, noUseSids } });
            if (noUseStars != null)
                controller.SetNoUseStars(new Dictionary<string, Dictionary<string, List<string>>> { { destinationAirport.Identifier, noUseStars } });

            foreach (EFlightRoute route in routeManager.GetCompanyRoutes(flightSpec.Aircraft, flightSpec.DepartureTime, departureAirport, destinationAirport,
                EFlightRule.GetFlightRules(routeType, flightSpec), routeTo, sidStarCalculationSpecification, noUseSids, noUseStars, s_RouteLog))
            {
                // These updates change the route objects the route manager returned, and they stay
                // changed after this method.
                route.SpecificRuteType = routeType;
                controller.UpdateATCRouteItems(route, route.ATCRoute, sidStarCalculationSpecification, true);
                UpdateRouteWithMissedApproach(flightSpec, route, sidStarCalculationSpecification.ShouldUseMissedApproachForAlternateRoutes);
                // The points passed are the identifiers of the full route path plus every token of
                // the ATC route split on spaces and slashes, compared ignoring case: "AAA B1
                // CCC/DDD" adds AAA, B1, CCC and DDD.
                var passed = new HashSet<string>(route.GetCompleteRoutePath().Select(p => p.Identifier)
                    .Concat(route.ATCRoute.Split(new[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries)), StringComparer.OrdinalIgnoreCase);
                // A null via or not-via list sets no condition; every via point must be passed and
                // no not-via point may be.
                if ((viaPoints ?? new List<IPoint>()).All(p => passed.Contains(p.Identifier)) && !(notViaPoints ?? new List<IPoint>()).Any(p => passed.Contains(p.Identifier)))
                    yield return route;
                else
                    s_RouteLog.DebugFormat("Company route {0} ({1}) left out: it does not keep the via/not-via rules", route.RouteName, route.ATCRoute);
            }
        }

        /// <summary>The route's cost as compared: aircraft, fuel and overflight cost (in dollars).</summary>
        private static double RouteCost(EFlightRoute route) =>
            new[] { route.RouteAircraftCost, route.RouteAircraftFuelCost, route.RouteTotalFlightCost }.Where(c => c != null).Sum(c => c.In<Dollar>());
    }
}
