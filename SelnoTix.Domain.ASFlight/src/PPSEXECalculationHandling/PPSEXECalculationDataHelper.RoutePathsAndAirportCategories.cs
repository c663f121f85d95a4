/*
 * Turns flight specifications and ATC routes into flight-log route points, and gathers related
 * values such as ERA airports, waypoint distances, airport categories, custom flight types,
 * SID/STAR distances and crew and catering figures. Route building runs in a fixed order: resolve
 * the ATC route string through the nav lookup, take the resolved path, set each point's nav point
 * type, carry IFR/VFR rules along the path, then convert it with GetFLTRoute. Airport categories
 * are looked up per airport through the additional airport information manager and joined into one
 * JSON-like string. The remaining helpers read the specification and return strings for the output
 * file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Business.Logic.Aviation.Route.Converter;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASInterfaces.NavLookup;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.Domain.ASRoute.Route_entities;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASStringUtility;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.AtcRouteResolver;
using ASInterfaces.ManagerInterfaces;
using ASInterfaces.UserInterfaces;
using ConfigurationUtilities;
using ASLogger = SelnoTix.Utility.ASErrorHandling.ASLogManager;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public partial class PPSEXECalculationDataHelper : IPPSEXECalculationDataHelper
    {
        /// <summary>
        /// Used by GetAirportCategoryForAirport to look up each airport's additional information.
        /// </summary>
        private IMAdditionalAirportInformationManager m_AdditionalAirportInformationManager;

        /// <summary>
        /// Builds the default route as a direct ("DCT") route from the destination route
        /// controller. It runs the same steps as GetCompleteRoutePathFromATCRoute, but always
        /// re-resolves and does not check for a missing resolved route. A null specification gives
        /// an empty list.
        /// </summary>
        private IEnumerable<FLTRoutePoint> GetDefaultRoutePath(EFlightSpecification flightSpec)
        {
            List<FLTRoutePoint> retVal = new List<FLTRoutePoint>();

            if (flightSpec == null)
                return retVal;

            EFlightRoute atcRoute = flightSpec.DestinationFlightRouteController.CreateFlightRoute(flightSpec.FlightRules, "DCT", true);
            // Resolving must come first, because GetCompleteRoutePath reads the path from the
            // resolved route.
            UpdateResolvedATCRoute(atcRoute, flightSpec.DepartureTime, flightSpec.User);
            IEnumerable<ResolvedATCRoutePoint> routePath = atcRoute.GetCompleteRoutePath();
            UpdateNavPointTypesInRoutePath(routePath, flightSpec.DepartureTime, flightSpec.User);
            // Flight rules are set after nav types, on the same point objects that GetFLTRoute
            // then converts.
            UpdateFlightRulesInRoutePath(routePath, atcRoute);
            retVal = GetFLTRoute(routePath, atcRoute, flightSpec.DepartureTime, false).ToList();

            return retVal;
        }

        /// <summary>
        /// Resolves the route only if it has no resolved ATC route yet. It returns an empty list
        /// when the route is null or resolution fails, for example when there is no nav lookup or
        /// the resolver throws.
        /// </summary>
        private IEnumerable<FLTRoutePoint> GetCompleteRoutePathFromATCRoute(EFlightRoute flightRoute, DateTime dateTime, IUser user, bool isDPPlanningRoute = false)
        {
            List<FLTRoutePoint> retVal = new List<FLTRoutePoint>();

            if (flightRoute == null)
                return retVal;

            // Resolution can leave ResolvedAtcRoute null, because UpdateResolvedATCRoute logs and
            // swallows errors, so the check below is needed.
            if (flightRoute.ResolvedAtcRoute == null)
                UpdateResolvedATCRoute(flightRoute, dateTime, user);

            if (flightRoute.ResolvedAtcRoute == null)
                return retVal;

            IEnumerable<ResolvedATCRoutePoint> routePath = flightRoute.GetCompleteRoutePath();
            UpdateNavPointTypesInRoutePath(routePath, dateTime, user);
            UpdateFlightRulesInRoutePath(routePath, flightRoute);

            return GetFLTRoute(routePath, flightRoute, dateTime, isDPPlanningRoute);
        }

        /// <summary>
        /// PDP routes are always resolved again, even when a resolved route already exists, so the
        /// path is built from the original route string. The inner call then sees a resolved route
        /// and skips a second resolution unless this one failed.
        /// </summary>
        private IEnumerable<FLTRoutePoint> GetCompleteRoutePathFromPDPATCRoute(EPDPRoute pdpRoute, DateTime departureTime, IUser user)
        {
            List<FLTRoutePoint> retVal = new List<FLTRoutePoint>();

            if (pdpRoute == null)
                return retVal;

            UpdateResolvedATCRoute(pdpRoute, departureTime, user);

            return GetCompleteRoutePathFromATCRoute(pdpRoute, departureTime, user);
        }


        /// <summary>
        /// Writes "IFR" or "VFR" onto every point. The rule in force starts from the route's flight
        /// rules and only changes at points that carry their own value. Example: a VFR-then-IFR
        /// route with points "", "IFR", "" becomes VFR, IFR, IFR.
        /// </summary>
        private void UpdateFlightRulesInRoutePath(IEnumerable<ResolvedATCRoutePoint> routePath, EFlightRoute flightRoute)
        {
            if (routePath == null || !routePath.Any() || flightRoute == null)
                return;

            IfrVfrRules ifrVrfRules = GetInitialFlightRules(flightRoute);
            foreach (ResolvedATCRoutePoint routePoint in routePath)
            {
                ifrVrfRules = GetIfrVfrChange(routePoint, ifrVrfRules);
                routePoint.FlightRules = ifrVrfRules.ToString();
            }
        }

        /// <summary>
        /// A point with no rules keeps the current rule. Any non-empty value other than "vfr"
        /// (case-insensitive) switches to IFR, including unknown text.
        /// </summary>
        private IfrVfrRules GetIfrVfrChange(ResolvedATCRoutePoint routePoint, IfrVfrRules ifrVfrRules)
        {
            if (routePoint == null || string.IsNullOrEmpty(routePoint.FlightRules))
                return ifrVfrRules;

            if (!(routePoint.FlightRules.ToLowerInvariant() == IfrVfrRules.VFR.ToString().ToLowerInvariant()))
                return IfrVfrRules.IFR;

            return IfrVfrRules.VFR;
        }

        /// <summary>
        /// VFR is the start only for visual rules or VFR-then-IFR rules. A null route, null rules
        /// or any other rule type starts as IFR.
        /// </summary>
        private IfrVfrRules GetInitialFlightRules(EFlightRoute flightRoute)
        {
            if (flightRoute == null || flightRoute.FlightRules == null)
                return IfrVfrRules.IFR;

            if (!(flightRoute.FlightRules is EVisualFlightRules) && !(flightRoute.FlightRules is VFRThenIFRFlightRule))
                return IfrVfrRules.IFR;

            return IfrVfrRules.VFR;
        }

        /// <summary>
        /// Point types are updated only when the nav lookup also implements INavLookupService.
        /// Otherwise the points are left unchanged without any error.
        /// </summary>
        private void UpdateNavPointTypesInRoutePath(IEnumerable<ResolvedATCRoutePoint> routePath, DateTime dateTime, IUser user)
        {
            if (routePath == null || !routePath.Any())
                return;

            INavLookupService navLookupService = GetNavLookup(dateTime, user) as INavLookupService;
            if (navLookupService == null)
                return;

            foreach (ResolvedATCRoutePoint routePoint in routePath)
            {
                ATCRouteConverter.UpdateTypeUsingNavLookupService(routePoint, navLookupService);
            }
        }

        /// <summary>
        /// Resolves the route string with SID and STAR strategies set to None, then stores the
        /// resolved route and its FIR list on the route. Any exception is logged at debug level and
        /// the route keeps its previous resolved state.
        /// </summary>
        private void UpdateResolvedATCRoute(EFlightRoute flightRoute, DateTime dateTime, IUser user)
        {
            if (flightRoute == null)
                return;

            IPPS8NavLookupService navLookup = GetNavLookup(dateTime, user);
            if (navLookup == null)
                return;

            var sidStarInfo = new SidStarInfo();
            sidStarInfo.SidStrategy = SidStarStrategyType.None;
            sidStarInfo.StarStrategy = SidStarStrategyType.None;

            var resolver = new ATCRouteResolverManager(navLookup);
            string routeString = string.Empty;
            try
            {
                // PDP and RCF routes override this string with their original ATC route without
                // SID/STAR.
                routeString = flightRoute.ATCRouteWithoutSIDSTAR;

                if (flightRoute is EPDPRoute)
                {
                    routeString = (flightRoute as EPDPRoute).GetOriginalATCRouteWithoutSIDSTAR();
                }

                if (flightRoute is ERCFRoute)
                {
                    routeString = (flightRoute as ERCFRoute).GetOriginalATCRouteWithoutSIDSTAR();
                }

                // Both endpoints are cast to EAirportRoutePart. A failed cast or a null airport
                // throws and ends in the catch below.
                var atcRouteResolverResult = resolver.ResolveAtcRoute(((EAirportRoutePart)flightRoute.DepartureAirport).Airport.Identifier, ((EAirportRoutePart)flightRoute.DestinationAirport).Airport.Identifier, routeString, flightRoute.FlightLevel, sidStarInfo);
                IEnumerable<EAirspace> firList = resolver.GetFirListFromResolvedRoute(dateTime, atcRouteResolverResult);
                flightRoute.SetResolvedAtcRoute(atcRouteResolverResult.ResolvedRoute, firList);
            }
            catch (Exception ex)
            {
                ASLogger.Instance.GetLogger(GetType()).Debug("ATC route " + routeString + " could not be resolved.", ex);
            }
        }

        /// <summary>
        /// Returns the ERA airport identifier only for ERA flights that have one. Every other case
        /// returns an empty string.
        /// </summary>
        private string GetERAAirport(EFlightSpecification flightSpec)
        {
            if (!GetIsERAFlight(flightSpec))
                return "";

            if (flightSpec.ERAAirport != null && flightSpec.ERAAirport.Identifier != null)
                return flightSpec.ERAAirport.Identifier;

            return "";
        }

        /// <summary>
        /// A flight counts as ERA when it is flagged ERA directly, or when it uses reduced
        /// contingency fuel and its RCF settings mark it as an RCF ERA flight.
        /// </summary>
        private bool GetIsERAFlight(EFlightSpecification flightSpec)
        {
            if (flightSpec == null)
                return false;

            if (flightSpec.IsERAFlight)
                return true;

            if (flightSpec.IsReducedContingencyFuel && flightSpec.RcfSettings != null && flightSpec.RcfSettings.IsRCFERAFlight)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the distance from the named waypoint to the last point, using accumulated
        /// distances rounded to whole numbers. Example: A=10, B=25.4, C=60.6. From "B" the baseline
        /// is 25 and the result is 61-25=36. From an empty name the baseline is A's 10 and the
        /// result is 51. A name that is not found gives 0.
        /// </summary>
        private double GetWaypointListDistanceFromWaypoint(IEnumerable<FLTRoutePoint> waypointList, string fromWaypoint)
        {
            if (waypointList == null || !waypointList.Any())
                return 0.0d;

            bool buildWaypointList = String.IsNullOrEmpty(fromWaypoint);
            int retVal = 0;

            int lastAccumulatedDistance = -1;
            foreach (FLTRoutePoint wayPoint in waypointList)
            {
                // After the first match the flag stays set, so later points with the same
                // identifier do not reset the baseline.
                if (wayPoint.Identifier == fromWaypoint)
                {
                    buildWaypointList = true;
                }

                if (buildWaypointList)
                {
                    // The first counted point sets the baseline. Each later point overwrites the
                    // result, so the last point decides the value.
                    if (lastAccumulatedDistance < 0)
                        lastAccumulatedDistance = (int)Math.Round(wayPoint.AccumulatedDistance.ParseToDouble(0d), 0);
                    retVal = (int)Math.Round(wayPoint.AccumulatedDistance.ParseToDouble(0d), 0) - lastAccumulatedDistance;
                }
            }

            if (!buildWaypointList)
                return 0.0d;

            return retVal;
        }

        /// <summary>
        /// Returns the last point's accumulated distance unrounded, which is the total distance
        /// along the list.
        /// </summary>
        private double GetWaypointListDistance(IEnumerable<FLTRoutePoint> waypointList)
        {
            if (waypointList == null || !waypointList.Any())
                return 0.0d;

            return waypointList.Last().AccumulatedDistance.ParseToDouble(0d);
        }

        /// <summary>
        /// Lists the departure, destination, ALT, ALT2 and TOALT airports in that order, then adds
        /// standard alternates as "ADDAPT". Airports that give no entry, such as null or empty
        /// identifiers, are dropped before the entries are joined.
        /// </summary>
        private string FormatAirportCategories(IUser user, IEFlightSpecification flightSpec)
        {
            if (flightSpec == null)
                return string.Empty;

            List<KeyValuePair<string, IAirport>> airportsByType = new List<KeyValuePair<string, IAirport>>
            {
                new KeyValuePair<string, IAirport>("DEP", flightSpec.DepartureAirport),
                new KeyValuePair<string, IAirport>("DEST", flightSpec.DestinationAirport),
                new KeyValuePair<string, IAirport>("ALT", flightSpec.ALT1),
                new KeyValuePair<string, IAirport>("ALT2", flightSpec.ALT2),
                new KeyValuePair<string, IAirport>("TOALT", flightSpec.DALT)
            };

            if ((flightSpec.StandardAlternateAirportList != null) && (flightSpec.StandardAlternateAirportList.Any()))
            {
                foreach (IEStandardAlternateAirport stdAlt in flightSpec.StandardAlternateAirportList)
                {
                    // A standard alternate is skipped when its identifier matches ALT1, ALT2 or
                    // DALT. Repeats within the standard list itself are all added.
                    if(stdAlt.AlternateAirport.Identifier != flightSpec.ALT1?.Identifier &&
                       stdAlt.AlternateAirport.Identifier != flightSpec.ALT2?.Identifier &&
                       stdAlt.AlternateAirport.Identifier != flightSpec.DALT?.Identifier)

                        airportsByType.Add(new KeyValuePair<string, IAirport>("ADDAPT", stdAlt.AlternateAirport));
                }
            }

            List<string> retVal = new List<string>();

            foreach (KeyValuePair<string, IAirport> item in airportsByType)
            {
                string itemString = FormatAirportCategory(user, item.Key, item.Value, flightSpec.Aircraft);
                if (!string.IsNullOrEmpty(itemString))
                {
                    retVal.Add(itemString);
                }
            }

            return $"{{{{\"AirportCategories\":[{string.Join(",", retVal)}]}}}}";
        }

        /// <summary>
        /// Returns null for a missing airport or a null or empty identifier, so
        /// FormatAirportCategories leaves it out. Otherwise it returns an entry with ICAO, Category
        /// (empty if there is none) and Type.
        /// </summary>
        private string FormatAirportCategory(IUser user, string airportTypeString, IAirport airport, IEAircraft aircraft)
        {
            if (airport == null)
                return null;

            if (airport.Identifier == null)
                return null;

            if (airport.Identifier == null)
                return null;

            if (string.IsNullOrEmpty(airport.Identifier))
                return null;

            string airportCategory = GetAirportCategoryForAirport(user, airport, aircraft);

            return $"{{{{\"ICAO\":\"{airport.Identifier}\",\"Category\":\"{(string.IsNullOrEmpty(airportCategory) ? string.Empty : airportCategory)}\",\"Type\":\"{airportTypeString}\"}}}}";
        }

        private string GetAirportCategoryForAirport(IUser user, IAirport airport, IEAircraft aircraft)
        {
            if (airport == null)
                return string.Empty;

            // When aircraft is null, its type and tail number are passed as null. The lookup is
            // always for the SelnoTix information type.
            IEAdditionalAirportInfo additionalAirportInfo = m_AdditionalAirportInformationManager.GetAdditionalAirportInfoByAirportICAOCode(
                    airport.Identifier, aircraft?.Type.ICAOId, aircraft?.TailNumber,AdditionalAirportInformationType.SelnoTix);

            if (additionalAirportInfo == null)
                return string.Empty;

            // An info record with no category gives an empty string, the same as no record at all.
            return additionalAirportInfo.AirportCategory ?? string.Empty;
        }

        /// <summary>
        /// Maps the ATC type of flight to the account's configured custom code for S, N, G, M or X.
        /// A null type or account, or any other enum value, gives an empty string.
        /// </summary>
        private string FindCustomTypeOfFlight(IEATCTypeOfFlight type, IAccount account)
        {
            if (type == null || account == null)
                return string.Empty;

            switch (type.Type)
            {
                case IEATCTypeOfFlightEnum.Scheduled:
                    return ConfigurationHelper.GetConfiguration(account).Features.CustomTypeOfFlightS;
                case IEATCTypeOfFlightEnum.Non_Scheduled:
                    return ConfigurationHelper.GetConfiguration(account).Features.CustomTypeOfFlightN;
                case IEATCTypeOfFlightEnum.General_Aviation:
                    return ConfigurationHelper.GetConfiguration(account).Features.CustomTypeOfFlightG;
                case IEATCTypeOfFlightEnum.Military:
                    return ConfigurationHelper.GetConfiguration(account).Features.CustomTypeOfFlightM;
                case IEATCTypeOfFlightEnum.Other_not_Specified:
                    return ConfigurationHelper.GetConfiguration(account).Features.CustomTypeOfFlightX;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sets additional SID and STAR distances for the main route and for each alternate (ALT1,
        /// ALT2, DALT) that is set. It returns without changes when the specification, file or
        /// either main airport is null.
        /// </summary>
        private void SetAdditionalSIDSTARDistances(FLTFile retval, IUser user, EFlightSpecification flightSpec)
        {
            if (flightSpec == null || retval == null || flightSpec.DepartureAirport == null || flightSpec.DestinationAirport == null)
                return;

            double? addDist;
            if (flightSpec.DepartureAirport != null)
            {
                addDist = flightSpec.FlightRoute?.SID?.AdditionalDistance;
                retval.AdditionalSIDDistance = GetAdditionalDistance(flightSpec.AdditionalSIDDistance, addDist);
            }

            if (flightSpec.DestinationAirport != null)
            {
                addDist = flightSpec.FlightRoute?.STAR?.AdditionalDistance;
                retval.AdditionalSTARDistance = GetAdditionalDistance(flightSpec.AdditionalSTARDistance, addDist);
            }

            if (flightSpec.ALT1 != null)
            {
                addDist = flightSpec.ALT1Route?.SID?.AdditionalDistance;
                retval.AdditionalDEPALT1Distance = GetAdditionalDistance(flightSpec.AdditionalDEPALT1Distance, addDist);

                addDist = flightSpec.ALT1Route?.STAR?.AdditionalDistance;
                retval.AdditionalSTARALT1Distance = GetAdditionalDistance(flightSpec.AdditionalSTARAlt1Distance, addDist);
            }

            if (flightSpec.ALT2 != null)
            {
                addDist = flightSpec.ALT2Route?.SID?.AdditionalDistance;
                retval.AdditionalDEPALT2Distance = GetAdditionalDistance(flightSpec.AdditionalDEPALT2Distance, addDist);

                addDist = flightSpec.ALT2Route?.STAR?.AdditionalDistance;
                retval.AdditionalSTARALT2Distance = GetAdditionalDistance(flightSpec.AdditionalSTARAlt2Distance, addDist);
            }

            if (flightSpec.DALT != null)
            {
                addDist = flightSpec.DALTRoute?.SID?.AdditionalDistance;
                retval.AdditionalDEPTODistance = GetAdditionalDistance(flightSpec.AdditionalDEPTOALTDistance, addDist);

                addDist = flightSpec.DALTRoute?.STAR?.AdditionalDistance;
                retval.AdditionalSTARTODistance = GetAdditionalDistance(flightSpec.AdditionalSTARTOAltDistance, addDist);
            }
        }

        /// <summary>
        /// Adds the route's SID/STAR extra distance to the specification's distance. Example: 5 and
        /// 2.5 give "7.5"; null and 3 give "3". With no route value the specification value is used
        /// alone, and when both are null the result is null.
        /// </summary>
        private string GetAdditionalDistance(int? flightSpecAdditionalDistance, double? flightRouteAdditionalDistance)
        {
            string retVal = flightSpecAdditionalDistance?.ToString();
            if (flightRouteAdditionalDistance != null)
            {
                retVal = ((double?)(flightSpecAdditionalDistance ?? 0) + flightRouteAdditionalDistance).ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Returns "0" when the selected load type id is 3. Otherwise it returns the crew role's
        /// weight converted to pounds.
        /// </summary>
        private string GetCrewWeight(EFlightSpecification flightSpec, IECrew crew)
        {
            if (flightSpec.SelectedLoadType.TypeId == 3)
                return "0";

            return crew.CrewRole.Weight.In(new Pound(), -1).ToString();
        }

        /// <summary>
        /// Returns the station value of the first crew compartment that holds a crew member with
        /// the given type and role name, in invariant culture. It returns an empty string when
        /// there is no structure, no compartment or no match.
        /// </summary>
        private string GetArmByCrewType(EStructure aircraftStructure, CrewType crewType, string crewRoleName)
        {
            if (aircraftStructure == null || aircraftStructure.CrewCompartmentList == null)
                return string.Empty;

            // The compartment list must be an ECrewCompartmentList; any other implementation gives
            // an empty string.
            ECrewCompartmentList compartmentList = aircraftStructure.CrewCompartmentList as ECrewCompartmentList;
            if (compartmentList == null || !compartmentList.Any())
                return string.Empty;

            foreach (IECrewCompartment crewCompartment in compartmentList)
            {
                if (crewCompartment.GetCrew().Any(c => c.CrewRole.Type == crewType && c.CrewRole.Name == crewRoleName))
                {
                    double retVal = ((ECrewCompartment)crewCompartment).Specification.Station.BaseValue;
                    return retVal.ToString(CultureInfo.InvariantCulture);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same load-type-3 rule as GetCrewWeight, but takes the given role's weight in
        /// pounds, formatted with invariant culture.
        /// </summary>
        private string GetCateringWeight(EFlightSpecification flightSpec, IECrewRole role)
        {
            if (flightSpec.SelectedLoadType.TypeId == 3)
                return "0";

            return role.Weight.In(new Pound(), -1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
