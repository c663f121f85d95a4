using System;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.Route_entities;
using SelnoTix.Domain.Crew;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Legacy.Navigation;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.TalnoRex;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.Utility.ASGeometry.Coordinates;
using ConfigurationUtilities;
using NavigationDatabase.Route;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASInterfaces.NavLookup;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Utility.ASAviationCodes;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using NavLookup;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// Class with logic for loading a FLT file into a flight specification object
    /// </summary>
    public partial class MFlightFLTLoader
    {
        /// <summary>
        /// Creates a route item if a route item name is passed in otherwise returns null
        /// </summary>
        /// <param name="name">name of the route item to create</param>
        /// <returns>route item or null</returns>
        private static EATCRouteItem CreateRouteItem(string name)
        {
            // A null or empty name yields null rather than an item with an empty name, so callers
            // can pass optional route fields straight through.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return new EATCRouteItem { ItemName = name };
        }

        /// <summary>
        /// Initializes the RCF fuel settings for the <see cref="EFlightSpecification"/> to be considered recalculated
        /// </summary>
        /// <param name="flightSpec">The flight specification</param>
        /// <param name="flt">The FLT file containing the RCF fuel related fields</param>
        private void InitializeRCFFuelSettings(EFlightSpecification flightSpec, FLTFile flt)
        {
            if (flightSpec == null)
            {
                return;
            }

            if (flightSpec.RcfSettings == null)
            {
                flightSpec.RcfSettings = new RcfSettings();
            }

            // These stay 0 when their field is absent, and int.TryParse also resets them to 0 when
            // it fails. So 0 is what the settings hold in both cases.
            int rcfFuelDepartureDest = 0;
            int rcfFuelDepartureRCFDest2 = 0;
            int rcfFuelDepartureDest2IfERAEnabled = 0;
            int rcfFuelDest2ALTN = 0;
            // Set as soon as any of the four fields is non-empty, even if it then fails to parse.
            // That presence decides whether the ERA requirement comes from the file or from the
            // user configuration.
            var hasRCFFuelSettings = false;
            if (!string.IsNullOrEmpty(flt.RCFFuelDPDest))
            {
                hasRCFFuelSettings = true;
                if (!int.TryParse(flt.RCFFuelDPDest, out rcfFuelDepartureDest))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse RCF fuel DP-DEST percentage string: {0}", flt.RCFFuelDPDest);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No RCF fuel DP-DEST percentage specified");
            }

            if (!string.IsNullOrEmpty(flt.RCFFuelDepRCFDest2))
            {
                hasRCFFuelSettings = true;
                if (!int.TryParse(flt.RCFFuelDepRCFDest2, out rcfFuelDepartureRCFDest2))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse RCF fuel DEP-DEST2 percentage string: {0}", flt.RCFFuelDepRCFDest2);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No RCF fuel DEP-DEST2 percentage specified");
            }

            if (!string.IsNullOrEmpty(flt.RCFFuelDepDest2IfERAEnabled))
            {
                hasRCFFuelSettings = true;
                if (!int.TryParse(flt.RCFFuelDepDest2IfERAEnabled, out rcfFuelDepartureDest2IfERAEnabled))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse RCF fuel DEP-DEST2 (if ERA Enabled) percentage string: {0}",
                            flt.RCFFuelDepDest2IfERAEnabled);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No RCF fuel DEP-DEST2 (if ERA Enabled) percentage specified");
            }

            if (!string.IsNullOrEmpty(flt.RCFFuelDEST2ALTN))
            {
                hasRCFFuelSettings = true;
                if (!int.TryParse(flt.RCFFuelDEST2ALTN, out rcfFuelDest2ALTN))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse RCF fuel DEST2-ALTN percentage string: {0}",
                            flt.RCFFuelDEST2ALTN);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No RCF fuel DEST2-ALTN percentage specified");
            }

            flightSpec.RcfSettings.RCFFuelDPDestPercentage = rcfFuelDepartureDest;
            flightSpec.RcfSettings.RCFFuelDepRCFDest2Percentage = rcfFuelDepartureRCFDest2;
            flightSpec.RcfSettings.RCFFuelDepDest2IfERAEnabledPercentage = rcfFuelDepartureDest2IfERAEnabled;
            flightSpec.RcfSettings.RCFFuelDEST2ALTNPercentage = rcfFuelDest2ALTN;
            // If the file has at least one RCF percentage field, the file's ERA flag wins. Only a
            // file with none of them falls back to the user's feature configuration.
            if (hasRCFFuelSettings)
            {
                flightSpec.RcfSettings.IsERAAirportRequired = flt.IsRCFERAAirportRequired;
            }
            else
            {
                flightSpec.RcfSettings.IsERAAirportRequired = ConfigurationHelper.GetConfiguration(flightSpec.@User).Features.IsRCFERAAirportRequiredBool;
            }
            // Taken from the file unconditionally, unlike IsERAAirportRequired, which depends on
            // whether any percentage field was present.
            flightSpec.RcfSettings.IsRCFERAFlight = flt.IsRCFERAFlight;
            flightSpec.RcfSettings.HaveSettingsBeenInitialized = true;
        }

        /// <summary>
        /// Initializes the contingency fuel settings for the <see cref="EFlightSpecification"/> to be considered recalculated
        /// </summary>
        /// <param name="flightSpec">The flight specification</param>
        /// <param name="flt">The FLT file containing the contingency fuel related fields</param>
        private void InitializeContingencyFuelSettings(EFlightSpecification flightSpec, FLTFile flt)
        {
            if (flightSpec == null)
            {
                return;
            }

            if (flightSpec.ContingencyFuelSettings == null)
            {
                flightSpec.ContingencyFuelSettings = new ContingencyFuelSettings();
            }

            int contingencyFuelDepartureDest = 0;
            int contingencyFuelDepartureDestIfERAEnabled = 0;
            int contingencyFuelDestAltPercentage = 0;
            // True once any contingency field is non-empty, parseable or not. For example, a file
            // with only DEST-ALTN "abc" still counts as having settings and stores 0 for it.
            var hasContingencyFuelSettings = false;
            if (!string.IsNullOrEmpty(flt.ContingencyFuelDepDest))
            {
                hasContingencyFuelSettings = true;
                if (!int.TryParse(flt.ContingencyFuelDepDest, out contingencyFuelDepartureDest))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse contingency fuel DEP-DEST percentage string: {0}",
                            flt.ContingencyFuelDepDest);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No contingency fuel DEP-DEST percentage specified");
            }

            if (!string.IsNullOrEmpty(flt.ContingencyFuelDepDestIfERAEnabled))
            {
                hasContingencyFuelSettings = true;
                if (!int.TryParse(flt.ContingencyFuelDepDestIfERAEnabled, out contingencyFuelDepartureDestIfERAEnabled))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse contingency fuel DEP-DEST (if ERA Enabled) percentage string: {0}",
                            flt.ContingencyFuelDepDestIfERAEnabled);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No contingency fuel DEP-DEST (if ERA Enabled) percentage specified");
            }

            if (!string.IsNullOrEmpty(flt.ContingencyFuelDESTALTN))
            {
                hasContingencyFuelSettings = true;
                if (!int.TryParse(flt.ContingencyFuelDESTALTN, out contingencyFuelDestAltPercentage))
                {
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                        .WarningFormat("Unable to parse contingency fuel DEST-ALTN(s) percentage string: {0}",
                            flt.ContingencyFuelDESTALTN);
                }
            }
            else
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader))
                    .Warning("No contingency fuel DEST-ALTN(s) percentage specified");
            }

            flightSpec.ContingencyFuelSettings.ContingencyFuelDepDestPercentage = contingencyFuelDepartureDest;
            flightSpec.ContingencyFuelSettings.ContingencyFuelDepDestIfERAEnabledPercentage =
                contingencyFuelDepartureDestIfERAEnabled;
            flightSpec.ContingencyFuelSettings.ContingencyFuelDestAltPercentage = contingencyFuelDestAltPercentage;
            // A file with any contingency field supplies the ERA flag itself. The configured
            // default is used only when all three fields are empty.
            if (hasContingencyFuelSettings)
            {
                flightSpec.ContingencyFuelSettings.IsERAAirportRequired = flt.IsERAAirportRequired;
            }
            else
            {
                flightSpec.ContingencyFuelSettings.IsERAAirportRequired = ConfigurationHelper.GetConfiguration(flightSpec.User).Features.IsERAAirportRequiredBool;
            }
            flightSpec.ContingencyFuelSettings.HaveSettingsBeenInitialized = true;
        }

        /// <summary>
        /// Determines what the <code>ShouldApproachBeFound</code> variable should be set too 
        /// based on information provided in the FLT file.
        /// </summary>
        /// <param name="destinationAirport">The destination airport</param>
        /// <param name="flightRoute">The flight route</param>
        /// <param name="approachPathIdentifier">The identifier of the path of the approach procedure</param>
        /// <returns>The bool value the <code>ShouldApproachBeFound</code> variable should be set too</returns>
        private bool ShouldApproachBeFoundFromFltApproachId(IAirport destinationAirport, EFlightRoute flightRoute,
            string approachPathIdentifier = "")
        {
            if (destinationAirport == null || flightRoute == null)
            {
                return false;
            }

            // Only reached with a route, so a route that lacks an approach always asks for one to
            // be found.
            if (flightRoute.Approach == null)
            {
                return true;
            }

            // If the path identifier of the approach in the FLT file does not match the path identifier of the STAR constructed from the route take the approach specified in the FLT file
            if (!string.IsNullOrEmpty(approachPathIdentifier))
            {
                if (flightRoute.Approach.Path.Identifier != approachPathIdentifier)
                {
                    return true;
                }
            }

            // If the runway identifier of the approach in the FLT file does not match the runway identifier of the STAR constructed from the route take the approach specified in the FLT file
            if (flightRoute.STAR != null)
            {
                if (flightRoute.Approach.RunwayIdentifier != flightRoute.STAR.RunwayIdentifier)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the <see cref="EATCRouteResolverResult"/> and the list of Firs for the 
        /// <see cref="EFlightRoute"/> in the flight specification
        /// </summary>
        /// <param name="flightSpec">The flight specification</param>
        /// <param name="flightRoute">The flight route</param>
        private void SetResolvedRoute(EFlightSpecification flightSpec, EFlightRoute flightRoute)
        {
            if (flightSpec == null)
            {
                return;
            }

            // The lookup is tied to the departure time and user. A null result leaves the route
            // unresolved without error.
            IPPS8NavLookupService navLookup = GetNavLookup(flightSpec.DepartureTime, flightSpec.User);
            if (flightRoute == null || navLookup == null)
            {
                return;
            }

            // Do not pass through STAR flags or STAR content as the STAR should be complete within the flight route string
            SidStarInfo sidSTARData =
                new SidStarInfo()
                {
                    SidStrategy = SidStarStrategyType.UseStoredSID,
                    StarStrategy = SidStarStrategyType.UseStoredSTAR,
                };

            var atcRouteResolverManager = new ATCRouteResolverManager(navLookup);
            var atcRouteWithoutStarSid = string.Empty;
            // Any failure during resolution, including a missing departure or destination airport
            // on the route, is logged at debug level and swallowed. The route is then left without
            // a resolved ATC route or FIR list.
            try
            {
                atcRouteWithoutStarSid = flightRoute.ATCRouteWithoutSIDSTAR;
                var resolverResult = atcRouteResolverManager.ResolveAtcRoute(flightRoute.DepartureAirport.Airport.Identifier,
                    flightRoute.DestinationAirport.Airport.Identifier, atcRouteWithoutStarSid,
                    flightRoute.FlightLevel, sidSTARData);
                // FIRs are computed for the departure time, not the arrival time.
                var firs = atcRouteResolverManager.GetFirListFromResolvedRoute(flightSpec.DepartureTime, resolverResult);

                // Store the ATC resolver result and the list of firs for the resolved route on the EFlightRoute object
                flightRoute.SetResolvedAtcRoute(resolverResult.ResolvedRoute, firs);
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).Debug($"ATC route {atcRouteWithoutStarSid} could not be resolved.", ex);
            }
        }

        /// <summary>
        /// Gets a new instance of an NavLookupRepository
        /// </summary>
        /// <param name="dateTime">The date to get the NavLookupRepository</param>
        /// <param name="user">The <see cref="IUser"/></param>
        /// <returns>A new instance of an NavLookupRepository</returns>
        private IPPS8NavLookupService GetNavLookup(DateTime dateTime, IUser user)
        {
            return NavLookupService.Instance(dateTime, user);
        }

        /// <summary>
        /// Indicate if the local time is off for the departure, destination, ALT1 or ALT2 airport depending on the flightspecification.
        /// </summary>
        /// <returns>true if the time is not set for any airports that are included in the flight specification</returns>
        private bool SetLocalTimeForAirports(EFlightSpecification flightSpec)
        {
            // Only reads the local time results already on the flight specification. Nothing is
            // assigned here; the return value is the only output.
            bool localTimeOff = false;

            // With the local time feature off, this always returns false, whatever the airports'
            // results are.
            if (ConfigurationHelper.GetConfiguration(flightSpec.User).Features.LocalTimeOnBool)
            {
                // && binds tighter than ||, so an alternate's local time only counts when that
                // alternate is set. Departure and destination always count.
                if (flightSpec.DepartureLocalTime.Succes == false ||
                    flightSpec.DestintationLocalTime.Succes == false ||
                    flightSpec.ALT1 != null && flightSpec.ALT1LocalTime.Succes == false ||
                    flightSpec.ALT2 != null && flightSpec.ALT2LocalTime.Succes == false)
                {
                    localTimeOff = true;
                }
            }

            return localTimeOff;
        }

        /// <summary>
        /// Load PDP parameters from a flt file
        /// E.g.   PDP-ALTN=ENGM                    Alternate airport as per PDP message
        /// E.g.   PDP-POINT=EVA68                  Point use along the route is used as waypoint [optional, either PDPPoint or PDPPointLat, PDPPointLon]
        /// E.g.   PDP-POINTLAT=65.045713           Latitude of the position use as waypoint [optional, either PDPPoint or PDPPointLat, PDPPointLon]
        /// E.g.   PDP-POINTLON=10.986864           Longitude of the position use as waypoint [optional, either PDPPoint or PDPPointLat, PDPPointLon]
        /// E.g.   PDP-ATC-ROUTE=S126L-DCT-OS866L   ATC Route as per PDP message
        /// E.g.   PDP-TRIP-FUEL=18223              Trip fuel as per PDP message
        /// E.g.   PDP-TRIP-TIME=218                Trip time as per PDP message
        /// E.g.   PDP-PLANNING=Y                   If flag is present and Y the flight spec is considered as a pdp planning flight
        /// </summary>
        /// <param name="FLT"></param>
        /// <param name="flightSpec"></param>
        /// <param name="errorResult"></param>
        private void InitializePDPPlanning(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
        {
            // The flag is copied before anything else, so a non-PDP file still clears
            // IsPDPPlanningFlight on the specification.
            flightSpec.IsPDPPlanningFlight = FLT.IsPDPFlight;

            if (!flightSpec.IsPDPPlanningFlight)
            {
                // Not a PDP planning flight or PDP planning is not initialized
                return;
            }

            // An unknown alternate ICAO aborts loading with a critical exception instead of
            // silently dropping the alternate.
            if (!string.IsNullOrEmpty(FLT.PDPAlternate))
            {
                var pdpAlternate = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(FLT.PDPAlternate);
                if (pdpAlternate == null)
                {
                    throw new ASFlightException($"PDP Alternate Airport: {FLT.PDPAlternate} not found", SeverityLevel.Critical);
                }
                flightSpec.PDPEnrouteAlternateAirport = pdpAlternate;
            }

            if (!string.IsNullOrEmpty(FLT.PDPPoint))
            {
                flightSpec.PDPPoint = GetPDPPoint(flightSpec, FLT.PDPPoint, FLT.PDPPointLat, FLT.PDPPointLon, FLT.PDPRoutePointIndex);
            }

            if (!string.IsNullOrEmpty(FLT.PDPATCRoute))
            {
                // The PDP route is created with instrument flight rules regardless of the main
                // route's rules.
                var pdpRoute = flightSpec.PDPFlightRouteController.CreatePDPRoute(new EInstrumentalFlightRules(), FLT.PDPATCRoute, FLT.PDPPoint);

                // The PDP flight level is the specification's current flight level, marked as
                // coming from the file, and the same value is copied onto the PDP route.
                flightSpec.SetFlightLevelPDP(flightSpec.Flightlevel,
                    EFlightLevelSource.FromFile);
                pdpRoute.FlightLevel = flightSpec.Flightlevel;

                if (!string.IsNullOrEmpty(FLT.PDPTripFuel))
                {
                    if (pdpRoute.PDPFuelPackage == null)
                    {
                        pdpRoute.PDPFuelPackage = new EPDPFuelPackage();
                    }
                    // Read as pounds. For example, "18223" becomes 18223 lb. A value that does not
                    // parse falls back to 0 through the default argument.
                    var fuel = PPSNumbers.ParsePPSDouble(FLT.PDPTripFuel, 0);
                    pdpRoute.PDPFuelPackage.TripFuel = ASMass.Create(fuel, new Pound());
                }

                if (!string.IsNullOrEmpty(FLT.PDPTripTime))
                {
                    if (pdpRoute.PDPTimePackage == null)
                    {
                        pdpRoute.PDPTimePackage = new EPDPTimePackage();
                    }
                    var totalMinutes = 0;
                    // The return value is ignored. For example, "218" gives 218 minutes, but
                    // "3:38" fails and stores a trip time of 0 minutes.
                    int.TryParse(FLT.PDPTripTime, out totalMinutes);
                    pdpRoute.PDPTimePackage.TripTime = ASTime.Create(totalMinutes, new Minute());
                }

                // The PDP route is only stored when an ATC route string is present. Trip fuel and
                // time without a route are dropped.
                flightSpec.PDPRoute = pdpRoute;
            }
        }

        /// <summary>
        /// Loads the pdp point to use as waypoint
        /// </summary>
        /// <param name="pdpPoint">String containing a waypoint id or coordinate that should be used at waypoint in the PDP planning route </param>
        /// <param name="pdpPointLat">Sting containing the Latitude of the position to use as waypoint in the PDP planning route </param>
        /// <param name="pdpPointLon">String containing the Longitude of the position to use as waypoint in the PDP planning route </param>
        /// <param name="pdpRoutePointIndex">Integer representing the index of the point in the route after the PDP add point functionality has been used </param>
        /// <returns></returns>
        private PDPPoint GetPDPPoint(EFlightSpecification flightSpec, string pdpPoint, string pdpPointLat, string pdpPointLon,
            string pdpRoutePointIndex)
        {
            ISphericalCoordinate pdpPointLatLon = null;
            // First try to resolve the position from the pdp point lat/lon strings
            if (!string.IsNullOrEmpty(pdpPointLat) && !string.IsNullOrEmpty(pdpPointLon))
            {
                var lat = PPSNumbers.ParsePPSDouble(pdpPointLat, 0);
                var lon = PPSNumbers.ParsePPSDouble(pdpPointLon, 0);

                // assume non-zero values to be valid
                if (Math.Abs(lat) > double.Epsilon && Math.Abs(lon) > double.Epsilon)
                {
                    pdpPointLatLon = new ASSphereCoord2D(lat, lon);
                }
            }

            // First check if the PDP point is a lat/lon string
            if (clsPosition.IsPosition(pdpPoint))
            {
                if (pdpPointLatLon == null)
                {
                    // The PDP point is a lat/lon string so try to parse it
                    var position = clsPosition.GetPositionFromString(pdpPoint);
                    if (position != null
                        && (Math.Abs(position.Latitude) >= double.Epsilon || Math.Abs(position.Longitude) >= double.Epsilon))
                    {
                        pdpPointLatLon = new ASSphereCoord2D(position.Latitude, position.Longitude);
                    }
                }

                if (pdpPointLatLon == null)
                {
                    throw new Exception(
                        $"Error getting PNR Point. Could not parse position from PNR Point: {pdpPoint}");
                }

                // If there is a valid route point index and it is stored that should be used otherwise use 0
                int pdpRouteIndex = 0;
                // An absent or non-numeric index leaves 0.
                if (!string.IsNullOrEmpty(pdpRoutePointIndex))
                {
                    if (int.TryParse(pdpRoutePointIndex, out int flightRouteIndex))
                    {
                        pdpRouteIndex = flightRouteIndex;
                    }
                }

                var position2 = new EPoint(-1, pdpPointLatLon.Latitude,
                    pdpPointLatLon.Longitude, string.Empty, string.Empty, pdpPoint, string.Empty,
                    "0", string.Empty, pdpPoint);

                return new PDPPoint()
                {
                    Point = position2,
                    RoutePointIndex = pdpRouteIndex
                };
            }

            // If we end up here the PDP point is a waypoint identifier
            IPoint pdpWaypoint = null;
            // Without coordinates, the identifier must match exactly one waypoint. Zero matches
            // and duplicates both throw, since there is nothing to pick between.
            if (pdpPointLatLon == null)
            {
                // Find the waypoint identifier in the NAV database
                var nayAidsWithIdentifier = GetNAVDataHelper(flightSpec.DepartureTime).GetAllWaypointsByIdentifier(pdpPoint).ToList();

                if (!nayAidsWithIdentifier.Any())
                {
                    throw new Exception(
                        $"Error getting PNR Point. PNR Point with identifier: {pdpPoint} not found in the NAV database");
                }

                if (nayAidsWithIdentifier.Count() > 1)
                {
                    throw new Exception(
                        $"Error getting PNR Point. Cannot resolve PNR Point with identifier: {pdpPoint} - multiple NAV aids with this identifier found in the NAV database");
                }

                pdpWaypoint = nayAidsWithIdentifier.First();
            }
            else
            {
                // With coordinates, duplicates are allowed and the waypoint nearest to the given
                // position is chosen.
                pdpWaypoint = GetNAVDataHelper(flightSpec.DepartureTime).FindClosestWaypoint(pdpPoint,
                    new clsPosition(pdpPointLatLon.Latitude, pdpPointLatLon.Longitude));
            }

            if (pdpWaypoint == null)
            {
                throw new Exception(
                    $"Error getting PNR Point. PNR Point with identifier: {pdpPoint} and position: {new clsPosition(pdpPointLatLon.Latitude, pdpPointLatLon.Longitude).ToString()} not found in the NAV database");
            }

            // RoutePointIndex is not set for a named waypoint and keeps the PDPPoint default.
            return new PDPPoint()
            {
                Point = pdpWaypoint,
            };
        }

        /// <summary>
        /// Should the SID be included in the ATC route
        /// </summary>
        /// <param name="flightSpec">the flight specification object</param>
        /// <returns>true if the sid should be included in the flight route</returns>
        private bool ShouldIncludeSIDInATCRoute(EFlightSpecification flightSpec)
        {
            // Check if we should include the SID in the ATC route from any additional airport information
            var additionalAirportInformation =
                AdditionalAirportInformationManager.GetAdditionalAirportInfoByAirportICAOCode(flightSpec.DepartureAirport.Identifier,
                    flightSpec.Aircraft?.Type.ICAOId, flightSpec.Aircraft?.TailNumber,
                    AdditionalAirportInformationType.FlightPlannerAtc);

            // Returns true only when information exists for the airport, aircraft type and tail
            // number and it asks for SID/STAR in ATC. A missing aircraft passes null type and
            // tail.
            if (additionalAirportInformation != null)
            {
                if (additionalAirportInformation.ShouldUseSIDSTARInATC)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Should the STAR be included in the ATC route
        /// </summary>
        /// <param name="flightSpec">The flight specification object</param>
        /// <returns>true if the STAR should be included in the flight route otherwise false</returns>
        private bool ShouldIncludeSTARInATCRoute(EFlightSpecification flightSpec)
        {
            // Check if we should include the STAR in the ATC route from any additional airport information
            var additionalAirportInformation =
                AdditionalAirportInformationManager.GetAdditionalAirportInfoByAirportICAOCode(flightSpec.DestinationAirport.Identifier,
                    flightSpec.Aircraft?.Type.ICAOId, flightSpec.Aircraft?.TailNumber,
                    AdditionalAirportInformationType.FlightPlannerAtc);

            if (additionalAirportInformation != null)
            {
                if (additionalAirportInformation.ShouldUseSIDSTARInATC)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Cleans the instance
        /// </summary>
        public void Clean()
        {
            // Either repository may be absent, so each is cleaned only when present.
            if (m_aircraftRepository != null)
            {
                m_aircraftRepository.Clean();
            }
            if (m_CrewRepository != null)
            {
                m_CrewRepository.Clean();
            }
        }

        /// <summary>
        /// Gets the SID for the provided sid id and the departure airport
        /// </summary>
        /// <param name="flightSpec">The flight specification</param>
        /// <param name="sidId">The sid id</param>
        /// <param name="runwayIdentifier">The runway the sid should lead too</param>
        /// <returns>The SID</returns>
        private ISidStarWrapper GetSID(EFlightSpecification flightSpec, string sidId, string runwayIdentifier)
        {
            return GetSID(flightSpec.DepartureAirport, flightSpec.DepartureTime, flightSpec.FlightRoute, sidId,
                runwayIdentifier);
        }

        /// <summary>
        /// Gets the SID for the provided sid id and the departure airport
        /// </summary>
        /// <param name="departureAirport">The departure airport of the flight</param>
        /// <param name="departureTime">The departure time of the flight</param>
        /// <param name="route">The FlightRoute</param>
        /// <param name="sidId">The sid id</param>
        /// <param name="runwayIdentifier">The runway the sid should lead too</param>
        /// <returns>The SID</returns>
        private ISidStarWrapper GetSID(IAirport departureAirport, DateTime departureTime, EFlightRoute route, string sidId,
            string runwayIdentifier)
        {
            ISidStarWrapper sid = null;
            // An empty SID id returns null without querying the airport.
            if (!string.IsNullOrEmpty(sidId))
            {
                sid = departureAirport.GetSID(departureTime, route, sidId, runwayIdentifier);
            }
            return sid;
        }

        private IMissedApproachWrapper GetMissedApproach(IAirport departureAirport, DateTime departureTime, string missedApproachId,
            string runwayIdentifier)
        {
            // Get MissedApproach for airport and runway
            var airportICAO = departureAirport.Identifier;
            // An unset departure time (DateTime.MinValue) falls back to the current UTC time for
            // the navigation data lookup.
            var date = departureTime > DateTime.MinValue ? departureTime : DateTime.UtcNow;

            var airport = NavigationDataManagerAccessor.Instance(date).Repository.Airports.FirstOrDefault(a => a.Identifier == airportICAO);
            IRunway runway = null;
            // Without a runway identifier, the runway passed to the converter stays null.
            if (!string.IsNullOrEmpty(runwayIdentifier))
            {
                runway = airport.Runways.FirstOrDefault(r => r.Identifier == runwayIdentifier);
            }

            // SingleOrDefault throws if more than one missed approach carries the same identifier.
            // No match returns null.
            var missedApproach = Converter.GetMissedApproachListForAirport(airport, date, runway)
                .SingleOrDefault(m => m.Identifier == missedApproachId);
            return missedApproach;
        }

        /// <summary>
        /// Gets the STAR for the provided sid id and the destination airport
        /// </summary>
        /// <param name="flightSpec">The flight specification</param>
        /// <param name="starId">The star id</param>
        /// <param name="runwayIdentifier">The runway the star should lead too</param>
        /// <returns>The STAR</returns>
        private ISidStarWrapper GetSTAR(EFlightSpecification flightSpec, string starId, string runwayIdentifier)
        {
            // When no estimated arrival time is set, the STAR is looked up for the departure time
            // instead.
            var arrivalTime = flightSpec.EstimatedArrivalTime == DateTime.MinValue
                ? flightSpec.DepartureTime
                : flightSpec.EstimatedArrivalTime;
            return GetSTAR(flightSpec.DestinationAirport, arrivalTime, flightSpec.FlightRoute, starId, runwayIdentifier);
        }

        /// <summary>
        /// Gets the STAR for the provided sid id and the destination airport
        /// </summary>
        /// <param name="destinationAirport">The departure airport</param>
        /// <param name="arrivalTime">The arrival time of the flight</param>
        /// <param name="route">The FlightRoute</param>
        /// <param name="starId">The star id</param>
        /// <param name="runwayIdentifier">The runway the star should lead too</param>
        /// <returns>The STAR</returns>
        private ISidStarWrapper GetSTAR(IAirport destinationAirport, DateTime arrivalTime, EFlightRoute route, string starId,
            string runwayIdentifier)
        {
            ISidStarWrapper star = null;
            // An empty STAR id returns null without querying the airport.
            if (!string.IsNullOrEmpty(starId))
            {
                star = destinationAirport.GetSTAR(arrivalTime, route, starId, runwayIdentifier);
            }
            return star;
        }

        /// <summary>
        /// Gets the approach for the provided approach id or longest approach at the landing airport in the given flight specification 
        /// </summary>
        /// <param name="flightSpec">The flight specification</param>
        /// <param name="star">The star procedure for the flight plan</param>
        /// <param name="shouldAlwaysConnectApproachesToStars">Flag if approaches always should have connected stars</param>
        /// <param name="approachId">Id of the wanted approach</param>
        /// <param name="runwayIdentifier">Identifier of the wanted runway (Optional).</param>
        /// <param name="shouldGetLongestApproach">
        /// Flag to determine if the longest approach should be calculated if no approach is found with the provided approachId
        /// </param>
        /// <param name="approachPathIdentifier">
        /// The path identifier. Used to validate that the STAR we are about to connect the approach to actually uses the same path identifier. 
        /// This is relevant in the situations where a STAR does not contain an embedded apch type specific procedure and the <code>approachId</code>
        /// is fed to the algorithm. This way we ensure that the right approach type gets connected to the STAR procedure.
        /// </param>
        /// <returns>An approach</returns>
        private ISidStarWrapper GetApproach(EFlightSpecification flightSpec, ISidStarWrapper star, bool shouldAlwaysConnectApproachesToStars,
            string approachId = "", string runwayIdentifier = "", bool shouldGetLongestApproach = true, string approachPathIdentifier = "")
        {
            // Uses the same fallback as the STAR: an unset estimated arrival time means the
            // departure time is used.
            var arrivalTime = flightSpec.EstimatedArrivalTime == DateTime.MinValue
                ? flightSpec.DepartureTime
                : flightSpec.EstimatedArrivalTime;

            return GetApproach(flightSpec.DestinationAirport, arrivalTime, flightSpec.FlightRoute, star, shouldAlwaysConnectApproachesToStars,
                approachId, runwayIdentifier, shouldGetLongestApproach, approachPathIdentifier);
        }

        /// <summary>
        /// Gets the approach for the provided approach id or longest approach at the landing airport in the given flight specification 
        /// </summary>
        /// <param name="destinationAirport">The destination airport of the flight</param>
        /// <param name="arrivalTime">The arrival time of the flight</param>
        /// <param name="route">The FlightRoute</param>
        /// <param name="star">The star procedure for the flight plan</param>
        /// <param name="shouldAlwaysConnectApproachesToStars">Flag if approaches always should have connected stars</param>
        /// <param name="approachId">Id of the wanted approach</param>
        /// <param name="runwayIdentifier">Identifier of the wanted runway (Optional).</param>
        /// <param name="getLongestApproach">
        /// Flag to determine if the longest approach should be calculated if no approach is found with the provided approachId
        /// </param>
        /// <param name="approachPathIdentifier">
        /// The path identifier. Used to validate that the STAR we are about to connect the approach to actually uses the same path identifier. 
        /// This is relevant in the situations where a STAR does not contain an embedded apch type specific procedure and the <code>approachId</code>
        /// is fed to the algorithm. This way we ensure that the right approach type gets connected to the STAR procedure.
        /// </param>
        /// <returns>An approach</returns>
        private ISidStarWrapper GetApproach(IAirport destinationAirport, DateTime arrivalTime, EFlightRoute route,
            ISidStarWrapper star, bool shouldAlwaysConnectApproachesToStars, string approachId = "", string runwayIdentifier = "",
            bool getLongestApproach = true, string approachPathIdentifier = "")
        {
            return destinationAirport.GetApproach(arrivalTime, route, star, shouldAlwaysConnectApproachesToStars, approachId,
                runwayIdentifier, getLongestApproach, approachPathIdentifier);
        }

        /// <summary>
        /// Initializes the aircraft configuration for the particular flight specification based on the values in the flight plan file.
        /// </summary>
        /// <param name="FLT">Instance of the <see cref="FLTFile"/>.</param>
        /// <param name="flightSpec">Flight specification instance.</param>
        /// <param name="recalcFlight">Instance of the <see cref="IERecalcFlightSpecification"/>.</param>
        /// <param name="errorResult">The <see cref="FlightSpecificationErrorResult"/>.</param>
        private void InitializeAircraftConfiguration(FLTFile FLT, EFlightSpecification flightSpec,
            IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult)
        {
            // Entered when the file names a configuration or a recalculation is given. Only when
            // neither holds is the standard configuration applied.
            if (!string.IsNullOrEmpty(FLT.AircraftConfiguration) || recalcFlight != null)
            {
                int aircraftConfig;
                bool isAircraftConfigurationParsed = true;

                // A value of -1 from the recalculation means none was chosen there, so the file's
                // value is used instead.
                if (recalcFlight != null && recalcFlight.AircraftConfiguration != -1)
                {
                    aircraftConfig = recalcFlight.AircraftConfiguration;
                }
                else if (!int.TryParse(FLT.AircraftConfiguration, out aircraftConfig))
                {
                    isAircraftConfigurationParsed = false;
                }

                if (isAircraftConfigurationParsed)
                {
                    var actualAircraftConfig =
                        (flightSpec.AircraftType as EAircraftType).ConfigurationList
                        .Where(c => c.Id == aircraftConfig)
                        .FirstOrDefault();

                    // A parsed ID that matches no configuration of the aircraft type is logged and
                    // the current configuration is left unchanged. The standard configuration is
                    // not applied in that case.
                    if (actualAircraftConfig != null)
                    {
                        (flightSpec.AircraftState as EAircraftState).CurrentConfiguration = actualAircraftConfig;
                        return;
                    }

                    // Couldn't find the ID, so log it and continue on using the default
                    ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).WarningFormat(
                        "Unable to find aircraft M&B configuration with ID {0}", aircraftConfig);
                }
            }
            else
            {
                var configuration = GetAircraftConfigurationFromStandardAircraftConfiguration(flightSpec);
                // A null standard configuration leaves the current configuration as it was.
                if (configuration != null)
                {
                    flightSpec.AircraftState.CurrentConfiguration = configuration;
                }
            }
        }
    }
}
