/*
 * Computes a route between the departure and destination airports held in a clsAutorouteStartData
 * and turns it into an ATC route string. The constructor builds a NAV data helper and calls
 * Initialize, which prepares flight-level lists, a new PathCalculator, the search-area corners and
 * the end point. WebAutoRoute drives a run. SimpleAutoroute re-initializes with the given data and
 * calls Autoroute, which sets a distance limit, picks departure points, loads NAV data, builds
 * segments, then asks the PathCalculator for a network and a solution. An incomplete result
 * triggers one retry, and every outcome is added to Routes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.BusinessLogic.PathCalculator;
using log4net;
using WebAutorouteGenerator;
using FastroutingData = PPSData.FastroutingData;

namespace WebAutoRouteGenerator
{
    /// <summary>
    /// Holds one start-data object and the results of the runs over it. Callers subscribe to the
    /// two events to follow progress and to receive complete routes.
    /// </summary>
    public class WebAutoRouteGenerator
    {
        public PathCalculator PathCalculator; // BusinessLogic.PathCalculator used for finding best path
        /// <summary>
        /// Assigned from Initialize's argument. Initialize, SetMaxDistance and Autoroute write
        /// positions, lists and limits into the object passed in, so the same object carries state
        /// from one call to the next.
        /// </summary>
        public clsAutorouteStartData AutorouteStartData;
        /// <summary>
        /// Set only when a run yields a complete route: the route text with every "ADEP-id,"
        /// removed and coordinate-style tokens possibly rewritten.
        /// </summary>
        public string ATCRoute; //Current route on ATC format
        /// <summary>
        /// Result of the latest WebAutoRoute run. It stays null until a run has happened, which
        /// GetShortestRoute depends on.
        /// </summary>
        private clsRoute Route;
        /// <summary>
        /// Every route WebAutoRoute has produced, failed ones included. It is created on first use
        /// and is not cleared in this class.
        /// </summary>
        private List<clsRoute> Routes;
        /// <summary>
        /// Reset to empty by each Initialize and by the retry in WebAutoRoute. After a failed run
        /// it holds the route's error text.
        /// </summary>
        public string ErrorString;
        protected AutorouteNAVDataHelper AutorouteNAVDataHelperInstance { get; set; }
        public delegate void Autoroute_ActionEventHandler(string strAction);
        /// <summary>
        /// Raised with progress text during a run. Initialize attaches Writelog to it only when
        /// debug is on.
        /// </summary>
        public event Autoroute_ActionEventHandler Autoroute_Action;
        public delegate void Autoroute_RouteFoundEventHandler(clsRoute Route);
        /// <summary>
        /// Raised only with a route whose Complete flag is set.
        /// </summary>
        public event Autoroute_RouteFoundEventHandler Autoroute_RouteFound;

        public WebAutoRouteGenerator(clsAutorouteStartData autorouteStartData)
        {
            // The AutorouteStartData field is not yet assigned here, so DebugOutputToLog yields
            // false. Autoroute sets RaiseActionEvents to true later when debug is enabled.
            AutorouteShared.RaiseActionEvents = DebugOutputToLog;
            AutorouteNAVDataHelperInstance = new AutorouteNAVDataHelper(autorouteStartData.NavDatabaseConnectionString);
            AutorouteNAVDataHelperInstance.AutorouteStartData = autorouteStartData;
            // Removing the handler before adding it keeps it attached exactly once.
            AutorouteNAVDataHelperInstance.Autoroute_Action -= AutorouteNAVDataHelperInstance_Autoroute_Action;
            AutorouteNAVDataHelperInstance.Autoroute_Action += AutorouteNAVDataHelperInstance_Autoroute_Action;

            Writelog("AutorouteGenerator - Initializing");
            Initialize(autorouteStartData);
        }

        private void AutorouteNAVDataHelperInstance_Autoroute_Action(string action)
        {
            Writelog(action);
        }
        /// <summary>
        /// True only when start data has been assigned and its Debug flag is set. Both string
        /// Writelog overloads check it; the object dump overload does not.
        /// </summary>
        private bool DebugOutputToLog
        {
            get { return AutorouteStartData is not null && AutorouteStartData.Debug; }
        }

        private void Writelog(string LogText)
        {
            Writelog(LogText, null);
        }

        /// <summary>
        /// The parameter shadows the field. The Debug check reads the field, while the GUID prefix
        /// comes from the parameter, so a null argument logs the text without a prefix. Any failure
        /// inside logging is swallowed so it cannot interrupt a run.
        /// </summary>
        private void Writelog(string LogText, clsAutorouteStartDataBaseClass AutorouteStartData)
        {
            try
            {
                if (DebugOutputToLog)
                {
                    if (AutorouteStartData is not null)
                    {
                        LogText = AutorouteStartData.GuidString + " - " + LogText;
                    }

                    ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                    log.Debug(LogText);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dumps every public property and field of the start data through DictionaryFromType,
        /// whatever the Debug flag says. An error is logged instead of thrown.
        /// </summary>
        private void Writelog(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                log.Debug("*************************Start AutorouteStartData***********************");
                var members = DictionaryFromType(AutorouteStartData);
                foreach (var member in members)
                    log.DebugFormat("Property name: {0} - value: {1}", member.Key, GetValueAsString(member.Value));

                log.Debug("*************************End AutorouteStartData***********************");
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                log.DebugFormat("Error getting properties for the AutorouteStartData Object: {0} - ", exception);
            }
        }

        /// <summary>
        /// Summarises a value by its runtime type name. Generic lists and dictionaries report
        /// Count, clsAPT-named types report Id, null gives "Nothing", and anything else uses
        /// ToString. The dynamic casts defer the Count and Id lookups to run time.
        /// </summary>
        private string GetValueAsString(object value)
        {
            if (value is null)
            {
                return "Nothing";
            }
            else if (value.GetType().ToString().StartsWith("System.Collections.Generic.List"))
            {
                return "List with: " + ((dynamic)value).Count + " elements";
            }
            else if (value.GetType().ToString().StartsWith("System.Collections.Generic.Dictionary"))
            {
                return "Dictionary with: " + ((dynamic)value).Count + " elements";
            }
            else if (value.GetType().ToString().StartsWith("SelnoTix.Legacy.NavItems.clsAPT"))
            {
                return "Airport: " + ((dynamic)value).Id;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Reads public properties first, then public fields, into a name-to-value map; a null
        /// argument gives an empty map. The error is logged and the entries gathered so far are
        /// returned when a getter throws, an indexer needs arguments, or a field shares a name with
        /// a property, because Add rejects duplicate keys.
        /// </summary>
        public static Dictionary<string, object> DictionaryFromType(object atype)
        {
            var objectMembersVariable = new Dictionary<string, object>();
            try
            {

                if (atype is null)
                    return objectMembersVariable;

                Type t = atype.GetType();
                var publicProps = t.GetProperties();
                foreach (var prop in publicProps)
                {
                    var propValue = prop.GetValue(atype);
                    objectMembersVariable.Add(prop.Name, propValue);
                }

                var publicFields = t.GetFields();
                foreach (var field in publicFields)
                {
                    if (field.IsPublic)
                    {
                        var propValue = field.GetValue(atype);
                        objectMembersVariable.Add(field.Name, propValue);
                    }
                }
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                log.DebugFormat("Error getting properties for an object: {0}{1}{2}", atype, Environment.NewLine, exception);
            }

            return objectMembersVariable;
        }
        /// <summary>
        /// Can run more than once: the constructor calls it, and SimpleAutoroute calls it again
        /// before each search. Errors other than TypeInitializationException come back as a plain
        /// Exception whose message is the full original text, so callers cannot catch them by type.
        /// </summary>
        public void Initialize(clsAutorouteStartData autorouteStartData)
        {
            try
            {
                ErrorString = "";

                // These log through the field, which is assigned further down. On the first call
                // from the constructor they therefore write nothing, and on later calls the Debug
                // flag of the previously stored data decides.
                Writelog("*******************************************************************************************************", autorouteStartData);
                Writelog("WebAutoRouteGenerator created", autorouteStartData);
                ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                log.Debug("Initializing WebAutoRouteGenerator");
                Writelog("Me.AutorouteStartData = AutorouteStartData", autorouteStartData);
                AutorouteStartData = autorouteStartData;

                Writelog("Make FL Lists", autorouteStartData);
                MakeFLLists();
                Writelog("Initializing NAVCycle", autorouteStartData);

                // A null connection string stops initialization before the PathCalculator is
                // created.
                if (autorouteStartData.NavDatabaseConnectionString == null)
                {
                    throw new Exception("NAVDatabase connection string is missing in AutorouteStartData");
                }

                Writelog("Creating PathCalculator Instance", autorouteStartData);
                // Each Initialize replaces any previous PathCalculator with a new one, with both
                // track-forcing flags off.
                PathCalculator = GetPathCalculator(false, false);
                // Reads the ADEP and DEST positions, so both must be set. A null airport fails
                // here and is rethrown as a plain Exception.
                Writelog("ADEP.Position: " + autorouteStartData.ADEP.Position.ToString(), autorouteStartData);
                Writelog("DEST.Position: " + autorouteStartData.DEST.Position.ToString(), autorouteStartData);
                Writelog("Initializing BL/TR Position", autorouteStartData);
                Writelog(autorouteStartData);
                InitializeBLTRPos(autorouteStartData);

                // With no map bounding box, the search area falls back to the original corners
                // computed by InitializeBLTRPos.
                if (autorouteStartData.MapBoundingBox.IsEmpty)
                {
                    autorouteStartData.BottomLeftPosition = autorouteStartData.OrigBLPos;
                    autorouteStartData.TopRightPosition = autorouteStartData.OrigTRPos;
                }

                // Removing first stops repeated Initialize calls from stacking the handler. The
                // method group binds to the one-string Writelog overload.
                Autoroute_Action -= Writelog;
                if (DebugOutputToLog)
                {
                    Autoroute_Action += Writelog;
                }

                // The end point is ToItem when one is given, otherwise the destination airport.
                // SetMaxDistance later measures to EndPosition, so this must run first.
                if (autorouteStartData.ToItem == null)
                {
                    Writelog("Setting EndPointID", autorouteStartData);
                    autorouteStartData.EndPointID = autorouteStartData.DEST.Id;
                    Writelog("Setting EndPointPosition", autorouteStartData);
                    autorouteStartData.EndPosition = autorouteStartData.DEST.Position;
                }
                else
                {
                    Writelog("Setting EndPointID", autorouteStartData);
                    autorouteStartData.EndPointID = autorouteStartData.ToItem.Identifier;
                    Writelog("Setting EndPointPosition", autorouteStartData);
                    autorouteStartData.EndPosition = autorouteStartData.ToItem.Position;
                }
            }
            catch (TypeInitializationException ex)
            {
                // TypeInitializationException keeps its type, so SimpleAutoroute can turn it into
                // an error route.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Finds the corners of the search area. It starts from ADEP and DEST, but if FromItem lies
        /// farther from DEST than ADEP does, the area spans from FromItem instead. For example,
        /// with ADEP 800 and FromItem 900 away from DEST, FromItem is chosen. The two end positions
        /// are then converted, and elements 0 and 1 are read as bottom-left and top-right.
        /// </summary>
        private void InitializeBLTRPos(clsAutorouteStartData autorouteStartData)
        {
            List<clsPosition> positions = FastroutingData.MapData.GetStartEndPos(autorouteStartData.ADEP.Position, autorouteStartData.DEST.Position);
            if (autorouteStartData.FromItem is not null && autorouteStartData.FromItem.Position.GCDistanceTo(autorouteStartData.DEST.Position) > autorouteStartData.ADEP.Position.GCDistanceTo(autorouteStartData.DEST.Position))
            {
                positions = FastroutingData.MapData.GetStartEndPos(autorouteStartData.FromItem.Position, autorouteStartData.DEST.Position);
            }

            positions = FastroutingData.MapData.GetBLTRPositions(positions[0], positions[1]);

            Writelog("AutorouteGenerator - Setting OrigBLPos and OrigTRPos");
            // Corners that already exist are kept, so values from a caller or an earlier
            // Initialize are not overwritten.
            if (autorouteStartData.OrigBLPos == null)
            {
                autorouteStartData.OrigBLPos = positions[0];
            }

            if (autorouteStartData.OrigTRPos == null)
            {
                autorouteStartData.OrigTRPos = positions[1];
            }

        }
        /// <summary>
        /// Wraps any construction failure with the running assembly's location, keeping the
        /// original as the inner exception.
        /// </summary>
        private PathCalculator GetPathCalculator(bool ForceRouteOnAUSOTSTrack, bool ForceRouteOnPACOTSTrack)
        {
            try
            {
                PathCalculator newPathCalculator = new PathCalculator();
                newPathCalculator.Initialize(ForceRouteOnAUSOTSTrack, ForceRouteOnPACOTSTrack); //Initializes the PathCalculator
                return newPathCalculator;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred constructing the PathCalculator." + "\r\n" + "Assembly location: " + Assembly.GetExecutingAssembly().Location, ex);
            }
        }
        private void MakeFLLists() // Sets several FL lists and arrays
        {
            try
            {
                FastroutingData.RouteData.MakeFLLists();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        public clsRoute GetStartRoute() // Returns Start Route from AutorouteStartData
        {
            clsRoute ret = null;
            try
            {
                // A null AutorouteStartData makes this line throw, which surfaces as a plain
                // Exception.
                ret = AutorouteStartData.StartRoute;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Returns the latest run's route. Before WebAutoRoute has run, Route is null and the
        /// ToString call throws NullReferenceException.
        /// </summary>
        public clsRoute GetShortestRoute()
        {
            string strRouteAsString = Route.ToString();
            return Route;
        }

        /// <summary>
        /// Looks the point up by id in the NAV data and appends it as a start-route segment that is
        /// not user-defined. Ids of zero or below are rejected, and every error is rethrown as a
        /// plain Exception carrying the original text.
        /// </summary>
        public void AddStartRouteItem(int PointIdInt, int Flightlevel, int ATCFlightlevel, string Airway, string ConnType)
        {
            try
            {
                if (PointIdInt <= 0)
                {
                    throw new Exception("Point Id must be larger than 0");
                }

                SelnoTix.NavigationDatabase.Interfaces.IPoint Point = AutorouteNAVDataHelperInstance.GetPointFromId(PointIdInt);
                AddStartRouteItem(Point, Flightlevel, ATCFlightlevel, Airway, ConnType, false);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Appends one segment to StartRoute, creating an empty ADEP-to-DEST route on first use.
        /// Segments are chained: the first starts at ADEP turned into a point, and each later one
        /// starts at the previous segment's ToPoint. Calls with A and then B therefore give ADEP to
        /// A and A to B.
        /// </summary>
        public void AddStartRouteItem(SelnoTix.NavigationDatabase.Interfaces.IPoint Point, int Flightlevel, int ATCFlightlevel, string Airway, string ConnType, bool IsUserDefinedPoint)
        {
            try
            {
                // An ATC level of 0 means it was not given, so the flight level is used: (350, 0)
                // becomes (350, 350).
                if (ATCFlightlevel == 0)
                {
                    ATCFlightlevel = Flightlevel;
                }

                if (AutorouteStartData.StartRoute is null)
                {
                    AutorouteStartData.StartRoute = new clsRoute(AutorouteStartData.ADEP, new List<clsAutoRouteSegment>(), AutorouteStartData.DEST);
                }

                SelnoTix.NavigationDatabase.Interfaces.IPoint FromPoint;
                if (AutorouteStartData.StartRoute.RouteSegments.Count == 0)
                {
                    FromPoint = GetAirportPoint(AutorouteStartData.ADEP);
                }
                else
                {
                    FromPoint = AutorouteStartData.StartRoute.RouteSegments[AutorouteStartData.StartRoute.RouteSegments.Count - 1].ToPoint;
                }

                clsAutoRouteSegment ARSeg = new clsAutoRouteSegment(FromPoint, Point, AutorouteStartData.CalcMethod, Flightlevel, ATCFlightlevel, SelnoTix.Legacy.AutorouteClasses.ASType.Unknown);
                // Only "AWY" and "SRS" change the type. Any other value, including "DCT", leaves
                // it Unknown, and the airway name is stored only for AWY.
                if (ConnType == "AWY")
                {
                    ARSeg.Type = SelnoTix.Legacy.AutorouteClasses.ASType.Airway;
                    ARSeg.Airway = Airway;
                }
                else if (ConnType == "SRS")
                {
                    ARSeg.Type = SelnoTix.Legacy.AutorouteClasses.ASType.SRS;
                }

                // The distance is computed with the start data's calculator and the shape is built
                // before the segment is added, so the stored segment carries both.
                var distanceCalculator = AutorouteSegmentsFactory.GetDistanceCalculator(AutorouteStartData);
                distanceCalculator.CalcDist(ARSeg, false);
                ARSeg.Shape = ARSeg.GetSqlGeographyShape();
                AutorouteStartData.StartRoute.AddSegment(ARSeg);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds a point from the airport with point id 0, passing FIR for two arguments. A null
        /// airport gives null.
        /// </summary>
        private SelnoTix.NavigationDatabase.Interfaces.IPoint GetAirportPoint(clsAPT airport)
        {
            SelnoTix.NavigationDatabase.Interfaces.IPoint returnValue = null;
            if (airport is null)
            {
                return returnValue;
            }
            returnValue = new SelnoTix.NavigationDatabase.Entity.EPoint(0, airport.Position.Latitude, airport.Position.Longitude, airport.FIR, airport.FIR, airport.Id, airport.Icao, airport.var.ToString(), "", airport.Name);
            return returnValue;
        }

        /// <summary>
        /// Runs a search and records its outcome in Route, ATCRoute, ErrorString and Routes. The
        /// parameter shadows the field, but SimpleAutoroute's Initialize assigns it to the field
        /// before searching.
        /// </summary>
        public void WebAutoRoute(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                Writelog("AutorouteGenerator - Getting WebAutorouteStartData(AutorouteService.clsWebAutorouteStartData) from AutorouteStartData(clsAutorouteStartData)");
                // Each run gets a new GUID, which Writelog calls that pass the start data use as a
                // prefix.
                AutorouteStartData.GuidString = Guid.NewGuid().ToString();
                // The first attempt runs without the extra departure point.
                AutorouteStartData.ShouldAddAdepDepPoint = false;
                ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                log.Debug("Allow returning pseudo waypoints: " + AutorouteStartData.AllowReturningPseudoWaypoints.ToString() + "");

                Autoroute_Action?.Invoke("Calling SimpleAutoroute");
                Writelog("AutorouteGenerator - Calling WebAutoroute (TrayWebAutoRouteGeneratorApp.TrayWebAutorouteShared.SimpleWebAutoroute(WebAutorouteStartData)) for " + AutorouteStartData.GuidString + "");
                Route = SimpleAutoroute(AutorouteStartData);
                Autoroute_Action?.Invoke("Response received from WebAutoroute");
                Writelog("AutorouteGenerator - Response received from WebAutoroute");
                if (Route is not null && Route.Complete)
                {
                    Writelog("AutorouteGenerator - WebAutoroute.Complete. Getting Route from WebAutoroute");
                    Writelog("AutorouteGenerator - Adding Route to AutorouteShared.Routes");
                    Writelog("AutorouteGenerator - Generating ATCRoute from Route");
                    ATCRoute = Route.ToString();
                    // Drops every "ADEP-id," substring and then trims. For example, with ADEP id
                    // ABCD, each "ABCD," disappears.
                    ATCRoute = ATCRoute.Replace(AutorouteStartData.ADEP.Id + ",", "").Trim();
                    ATCRoute = ReplacePseudoWaypoints(ATCRoute, AutorouteStartData);
                    Writelog("AutorouteGenerator - ATCRoute: " + this.ATCRoute);
                    log.DebugFormat("AutorouteGenerator - ATCRoute: " + ATCRoute);

                    Autoroute_RouteFound?.Invoke(Route);
                }
                else
                {
                    // Retry: both flags are set on the shared start data and stay set after this
                    // method returns.
                    Autoroute_Action?.Invoke("No route found. Add AdepDepPoint and try again");
                    ErrorString = String.Empty;
                    AutorouteStartData.ShouldAddAdepDepPoint = true;
                    AutorouteStartData.ShouldCreateShortDistanceDCTAutorouteSegments = true;
                    Route = SimpleAutoroute(AutorouteStartData);
                    if (Route is not null && Route.Complete)
                    {
                        Writelog("AutorouteGenerator - WebAutoroute.Complete. Getting Route from WebAutoroute");
                        Writelog("AutorouteGenerator - Adding Route to AutorouteShared.Routes");
                        Writelog("AutorouteGenerator - Generating ATCRoute from Route");
                        ATCRoute = Route.ToString();
                        ATCRoute = ATCRoute.Replace(AutorouteStartData.ADEP.Id + ",", "").Trim();
                        ATCRoute = ReplacePseudoWaypoints(ATCRoute, AutorouteStartData);
                        Writelog("AutorouteGenerator - ATCRoute: " + this.ATCRoute);

                        Autoroute_RouteFound?.Invoke(Route);
                    }
                    else
                    {
                        Autoroute_Action?.Invoke("No route found");
                        Writelog("AutorouteGenerator - No Route Found");
                        Writelog("AutorouteGenerator - WebAutoroute NOT Complete");
                        // A null result is replaced by an empty route carrying a message, so
                        // ErrorString and Routes always receive a route object.
                        if (Route is null)
                        {
                            Route = new clsRoute();
                            Route.ErrorString = "No route found";
                        }

                        // ErrorString copies the route's error, for example "No route found" when
                        // the search returned null.
                        ErrorString = Route.ErrorString;
                    }
                }

                // Reached after both success and failure, so Routes also holds failed routes.
                this.AddRouteToRoutes(Route);
                Autoroute_Action?.Invoke("Ready");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Rewrites coordinate-style tokens as the lat/lon text of a matching NAV waypoint, unless
        /// the start data allows pseudo waypoints. Null or empty input returns an empty string.
        /// </summary>
        public string ReplacePseudoWaypoints(string atcRoute, clsAutorouteStartData autorouteStartData)
        {
            if (string.IsNullOrEmpty(atcRoute))
            {
                return string.Empty;
            }
            if (autorouteStartData.AllowReturningPseudoWaypoints)
            {
                return atcRoute;
            }

            ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
            log.Debug("Start replacing pseudo waypoints");

            List<string> pseudoWaypoints = GetAllPseudoWaypoints(atcRoute);
            log.Debug("Pseudo waypoints list: " + pseudoWaypoints.Count.ToString() + "");

            string replacedRoute = atcRoute;
            foreach (string waypoint in pseudoWaypoints)
            {
                log.Debug("Replacing pseudo waypoint: " + waypoint + "");
                string waypointLatLon = GetLatLonStringForPseudoWaypoint(waypoint);
                // string.Replace swaps every occurrence, including those inside longer tokens. A
                // token without a unique waypoint comes back unchanged, so that replacement leaves
                // the text as it was.
                replacedRoute = replacedRoute.Replace(waypoint, waypointLatLon);
            }

            return replacedRoute;
        }

        /// <summary>
        /// Converts only when exactly one waypoint has this identifier; none or several keep the
        /// identifier. The full waypoint list is fetched on every call.
        /// </summary>
        private string GetLatLonStringForPseudoWaypoint(string pseudoWaypointIdentifier)
        {
            var foundPoints = AutorouteNAVDataHelperInstance.NAVRepo.GetAllWaypoints(false).Where(w => (w.Identifier ?? "") == (pseudoWaypointIdentifier ?? "")).ToList();
            if (foundPoints.Count == 1)
            {
                return this.GetLatLonStringForWaypoint(foundPoints.First());
            }

            return pseudoWaypointIdentifier;
        }

        /// <summary>
        /// A null point or position yields an empty string, which removes the token from the route
        /// text in ReplacePseudoWaypoints.
        /// </summary>
        private string GetLatLonStringForWaypoint(SelnoTix.NavigationDatabase.Interfaces.IPoint point)
        {
            if (point is null || point.Position is null)
                return string.Empty;

            return point.Position.ToIcaoString();
        }

        /// <summary>
        /// Collects every substring in one of four shapes: four digits then N, E, W or S; two
        /// digits, a letter, two digits; a letter then four digits; or one digit, a letter, three
        /// digits. Matching ignores case and has no word boundaries, so "AB1234N" yields "1234N".
        /// Duplicates are kept.
        /// </summary>
        private List<string> GetAllPseudoWaypoints(string atcRoute)
        {
            List<string> pseudoWaypoints = new List<string>();

            MatchCollection matches = Regex.Matches(atcRoute, @"(\d{4}[NEWS])|(\d{2}[NEWS]\d{2})|([NEWS]\d{4})|(\d{1}[NEWS]\d{3})", RegexOptions.IgnoreCase);
            if (matches == null || matches.Count == 0)
            {
                return pseudoWaypoints;
            }

            for (int i = 0, lastIndex = matches.Count - 1; i <= lastIndex; i++)
            {
                pseudoWaypoints.Add(matches[i].Value);
            }

            return pseudoWaypoints;
        }

        /// <summary>
        /// The list is created on first use.
        /// </summary>
        private void AddRouteToRoutes(clsRoute Route)
        {
            try
            {
                if (Routes is null)
                {
                    Writelog("AutorouteGenerator - AutorouteShared.Routes Is Nothing - creating a new");
                    Routes = new List<clsRoute>();
                }

                Routes.Add(Route);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Re-initializes the generator with the given data, then searches. A missing file or a
        /// type-initializer failure becomes an empty route carrying the error text instead of an
        /// exception. A FileNotFoundException inside Initialize has already been wrapped there as a
        /// plain Exception, so only one coming from Autoroute is caught here. Anything else is
        /// rethrown and wrapped again by the outer catch.
        /// </summary>
        private clsRoute SimpleAutoroute(clsAutorouteStartData AutorouteStartData)
        {
            clsRoute Route;
            try
            {
                Writelog("WebAutorouteApp - SimpleAutoroute called");
                Autoroute_Action?.Invoke("Creating AutorouteGenerator object");
                try
                {
                    Writelog("WebAutorouteApp - Initializing WebAutoRouteGenerator");
                    Initialize(AutorouteStartData);
                    Writelog("WebAutorouteApp - Calling WebAutoRouteGenerator.WebAutoroute");
                    Route = Autoroute(AutorouteStartData);
                }
                catch (FileNotFoundException ex)
                {
                    Route = new clsRoute();
                    Route.ErrorString = "The file: " + ex.FileName + " is missing";
                }
                catch (TypeInitializationException ex)
                {
                    Route = new clsRoute();
                    Route.ErrorString = ex.ToString();
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                Writelog("Returning Route");
                return Route;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Performs one search on the given data in this order: settings log, distance limit,
        /// departure points, NAV data load, segment build, network build, then solution. If no
        /// departure point is found, it returns an error route without searching.
        /// </summary>
        public clsRoute Autoroute(clsAutorouteStartData AutorouteStartData)
        {
            clsRoute Route;
            try
            {
                WriteSettingsToLog(AutorouteStartData);
                Writelog("WebAutoroute process started. ADEP: " + AutorouteStartData.ADEP.Id + " DEST: " + AutorouteStartData.DEST.Id, AutorouteStartData);
                SetMaxDistance(AutorouteStartData);
                // Without a FromItem or its point, candidate departure points come from the NAV
                // helper, with FindNAVPrecision set to 50 first.
                if ((AutorouteStartData.FromItem) == null || (AutorouteStartData.FromItem.Point) == null)
                {
                    AutorouteStartData.FindNAVPrecision = 50;
                    Writelog("WebAutoroutetype: Route with no dep-point specified", AutorouteStartData);
                    Writelog("Creating FromItemList", AutorouteStartData);
                    AutorouteNAVDataHelperInstance.Autoroute_Action -= this.Writelog;
                    if (DebugOutputToLog)
                    {
                        AutorouteNAVDataHelperInstance.Autoroute_Action += this.Writelog;
                    }

                    AutorouteStartData.FromItemList = AutorouteNAVDataHelperInstance.GetFromItemList(AutorouteStartData);
                    if (AutorouteStartData.FromItemList.Count == 0)
                    {
                        Writelog("No dep-points found. Exiting function", AutorouteStartData);
                        Route = new clsRoute();
                        Route.ErrorString = "No dep-points found. Route cannot be created";
                        return Route;
                    }

                    Writelog(AutorouteStartData.FromItemList.Count.ToString() + " dep-points found.", AutorouteStartData);
                }
                else
                {
                    Writelog("WebAutoroutetype: Route with dep-point specified: " + AutorouteStartData.FromItem.Identifier, AutorouteStartData);
                    Writelog("Clearing FromItemList", AutorouteStartData);
                    // A given departure point replaces any earlier list with just that point,
                    // which also becomes DepItem.
                    AutorouteStartData.FromItemList.Clear();
                    Writelog("Adding dep-point to FromItemList", AutorouteStartData);
                    AutorouteStartData.FromItemList.Add(new AutorouteDeparturePoint(AutorouteStartData.FromItem.Point));
                    Writelog("Setting DepItem", AutorouteStartData);
                    AutorouteStartData.DepItem = AutorouteStartData.FromItem.Point;

                    // With a start route present, the departure point is appended as a DCT segment
                    // after the route's last point.
                    if (AutorouteStartData.StartRoute is not null)
                    {
                        Writelog("Adding StartRouteItem", AutorouteStartData);
                        bool isUserDefinedPoint = AutorouteStartData.FromItem.Point is SelnoTix.NavigationDatabase.Entity.EUserWaypoint;
                        AddStartRouteItem(AutorouteStartData.FromItem.Point, AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel, "", "DCT", isUserDefinedPoint);
                        Writelog("Saving copy of StartRoute as StartRouteGem", AutorouteStartData);
                        AutorouteStartData.StartRoute.Clone();
                    }
                }

                // Passed by ref, so the helper may replace the local reference. The steps below
                // use whatever it holds afterwards.
                AutorouteNAVDataHelperInstance.SetUseNatTracks(ref AutorouteStartData);
                Writelog("Loading Data", AutorouteStartData);
                // Re-attaches helper progress to the log only in debug mode, and only then turns
                // RaiseActionEvents on. Otherwise RaiseActionEvents keeps its earlier value.
                AutorouteNAVDataHelperInstance.Autoroute_Action -= this.Writelog;
                if (DebugOutputToLog)
                {
                    AutorouteShared.RaiseActionEvents = true;
                    AutorouteNAVDataHelperInstance.Autoroute_Action += this.Writelog;
                }

                log4net.LogManager.GetLogger(typeof(WebAutoRouteGenerator)).DebugFormat("AutorouteStartData.CalcMethod: {0}", AutorouteStartData.CalcMethod.ToString());

                // Loads NAV data into the start data. The log line below reads ArrPoints from it,
                // and segment creation follows.
                AutorouteNAVDataHelperInstance.LoadData(AutorouteStartData);
                Writelog("Data loaded", AutorouteStartData);
                Writelog(string.Format("Number of ArrPoints: {0}", AutorouteStartData.ArrPoints.Count), AutorouteStartData);
                Autoroute_Action?.Invoke("Creating autoroutesegments");
                Writelog("Creating autoroutesegments", AutorouteStartData);
                CreateAutoRouteSegments(AutorouteStartData);
                foreach (string key in AutorouteStartData.AutoRouteSegments.Keys)
                {
                    // Logged without start data, so these lines carry no GUID prefix.
                    Writelog(string.Format("Autoroute segment: {0} found", key));
                }

                Writelog("Autoroutesegments created. Number of autoroutesegments: " + AutorouteStartData.AutoRouteSegments.Count.ToString(), AutorouteStartData);
                Autoroute_Action?.Invoke("Number of autoroutesegments: " + AutorouteStartData.AutoRouteSegments.Count.ToString());
                Writelog("Creating RouteOptimizerNetwork", AutorouteStartData);
                Autoroute_Action?.Invoke("Creating Route Optimizer Network");
                Writelog(AutorouteStartData);
                // The network is built before the solution is requested, and both calls use the
                // PathCalculator created by Initialize.
                PathCalculator.CreateRouteOptNetwork(AutorouteStartData);
                Writelog("RouteOptimizerNetwork created", AutorouteStartData);
                Autoroute_Action?.Invoke("Route Optimizer Network created");
                Writelog("Creating RouteOptimizerSolution", AutorouteStartData);
                Autoroute_Action?.Invoke("Creating Route Optimizer Solution");
                Route = PathCalculator.CreateRouteOptSolution(AutorouteStartData);
                Writelog("RouteOptSolution created", AutorouteStartData);
                Autoroute_Action?.Invoke("Route Optimizer Solution created");
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException keeps its type, so SimpleAutoroute can turn it into an
                // error route.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return Route;
        }

        /// <summary>
        /// Logs the main search settings at debug level. Unlike Writelog it ignores the Debug flag,
        /// and it skips null references and empty strings.
        /// </summary>
        private void WriteSettingsToLog(clsAutorouteStartData autorouteStartData)
        {
            if (autorouteStartData is null)
            {
                return;
            }

            ILog log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));

            log.Debug("**************************Autoroute Settings*********************************");
            if (autorouteStartData.ADEP != null)
            {
                log.DebugFormat("ADEP: {0} - {1}", autorouteStartData.ADEP.Id, autorouteStartData.ADEP.FIR);
            }

            if (autorouteStartData.DEST != null)
            {
                log.DebugFormat("DEST: {0} - {1}", autorouteStartData.DEST.Id, autorouteStartData.DEST.FIR);
            }

            if (autorouteStartData.ArrPoints != null)
            {
                log.DebugFormat("ArrPoints: {0}", autorouteStartData.ArrPoints.Count);
            }

            if (autorouteStartData.DepItem != null)
            {
                log.DebugFormat("DepItem: {0} - {1}", autorouteStartData.DepItem.Identifier, autorouteStartData.DepItem.FIR);
            }

            if (!String.IsNullOrEmpty(autorouteStartData.EndPointID))
            {
                log.DebugFormat("EndPointID: {0}", autorouteStartData.EndPointID);
            }

            if (autorouteStartData.EndPosition != null)
            {
                log.DebugFormat("EndPosition: {0}", autorouteStartData.EndPosition.ToString());
            }

            if (autorouteStartData.FromItemList != null)
            {
                log.DebugFormat("FromItemList: {0}", autorouteStartData.FromItemList.Count);
            }

            if (autorouteStartData.ViaItem != null)
            {
                log.DebugFormat("ViaItem: {0} - {1}", autorouteStartData.ViaItem.Identifier, autorouteStartData.ViaItem.FIR);
            }

            if (!String.IsNullOrEmpty(autorouteStartData.ACFTType))
            {
                log.DebugFormat("ACFTType: {0}", autorouteStartData.ACFTType);
            }

            log.DebugFormat("Flightlevel: {0}", autorouteStartData.Flightlevel);
            log.DebugFormat("ATCFlightlevel: {0}", autorouteStartData.ATCFlightlevel);
            log.DebugFormat("ArrDist: {0}", autorouteStartData.ArrDist);
            log.DebugFormat("STARArrDist: {0}", autorouteStartData.StarArrDist);

            if (!String.IsNullOrEmpty(autorouteStartData.AvoidFIR))
            {
                log.DebugFormat("AvoidFIR: {0}", autorouteStartData.AvoidFIR);
            }

            log.DebugFormat("CDR2Closed: {0}", autorouteStartData.CDR2Closed);
            log.DebugFormat("CalcMethod: {0}", autorouteStartData.CalcMethod);
            log.DebugFormat("ForceUsingOTS: {0}", autorouteStartData.ForceUsingOTS);

            if (autorouteStartData.FromItem != null)
            {
                log.DebugFormat("FromItem: {0}", autorouteStartData.FromItem.Identifier);
            }

            log.DebugFormat("LimitSetting: {0}", autorouteStartData.LimitSetting);
            log.DebugFormat("MaxCourseDiff: {0}", autorouteStartData.MaxCourseDiff);
            log.DebugFormat("MaxDistMinBuffer: {0}", autorouteStartData.MaxDistMinBuffer);
            log.DebugFormat("MaxDistance: {0}", autorouteStartData.MaxDistance);
            log.DebugFormat("MaxRouteDistFactor: {0}", autorouteStartData.MaxRouteDistFactor);

            if (autorouteStartData.ViaList != null)
            {
                log.DebugFormat("ViaList: {0}", autorouteStartData.ViaList.Count);
            }

            if (autorouteStartData.NotViaList != null)
            {
                log.DebugFormat("NotViaList: {0}", autorouteStartData.NotViaList.Count);
            }

            if (autorouteStartData.BottomLeftPosition != null)
            {
                log.DebugFormat("BottomLeftPosition: {0}", autorouteStartData.BottomLeftPosition.ToString());
            }

            if (autorouteStartData.TopRightPosition != null)
            {
                log.DebugFormat("TopRightPosition: {0}", autorouteStartData.TopRightPosition.ToString());
            }

            log.DebugFormat("UseLowerAwysNearDest: {0}", autorouteStartData.UseLowerAwysNearDest);
            log.Debug("*****************************************************************************");
        }

        /// <summary>
        /// Sets MaxDistance to the great-circle length from ADEP to EndPosition, or from ADEP via
        /// FromItem to EndPosition when a FromItem exists. A margin of MaxRouteDistFactor percent
        /// is added, but never less than MaxDistMinBuffer. For example, 1000 with factor 20 adds
        /// 200; with a buffer of 300 it adds 300 instead, giving 1300. EndPosition must already be
        /// set by Initialize.
        /// </summary>
        public void SetMaxDistance(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                if (AutorouteStartData.FromItem == null)
                {
                    AutorouteStartData.MaxDistance = AutorouteStartData.ADEP.Position.GCDistanceTo(AutorouteStartData.EndPosition);
                }
                else
                {
                    AutorouteStartData.MaxDistance = AutorouteStartData.ADEP.Position.GCDistanceTo(AutorouteStartData.FromItem.Position) + AutorouteStartData.FromItem.Position.GCDistanceTo(AutorouteStartData.EndPosition);
                }

                double MaxRouteDistFactor = AutorouteStartData.MaxRouteDistFactor;
                double MaxDistAdd;
                MaxDistAdd = AutorouteStartData.MaxDistance * (MaxRouteDistFactor / 100d);
                if (MaxDistAdd < AutorouteStartData.MaxDistMinBuffer)
                {
                    MaxDistAdd = AutorouteStartData.MaxDistMinBuffer;
                }

                AutorouteStartData.MaxDistance = AutorouteStartData.MaxDistance + MaxDistAdd;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Builds segments only when the dictionary is empty or ReloadSegments is set. Otherwise
        /// the existing segments are reused untouched, and the pruning and logging below are
        /// skipped.
        /// </summary>
        private void CreateAutoRouteSegments(clsAutorouteStartData AutorouteStartData)
        {
            bool BuildTxRoutes = false;
            try
            {
                if ((AutorouteStartData.AutoRouteSegments.Count == 0) || AutorouteStartData.ReloadSegments)
                {
                    BuildTxRoutes = true;
                }

                if (BuildTxRoutes)
                {
                    var log = LogManager.GetLogger(typeof(WebAutoRouteGenerator));
                    AutorouteNAVDataHelperInstance.CreateAutoRouteSegments(AutorouteStartData);
                    if (AutorouteStartData != null && AutorouteStartData.AutoRouteSegments != null)
                    {
                        log.Debug("**************************Autoroute Segments*********************************");
                        log.DebugFormat("Number of AutorouteSegments created: {0}", AutorouteStartData.AutoRouteSegments.Count);
                        // Zero-distance segments are counted for the log only.
                        log.DebugFormat("Number of AutorouteSegments with zero distance: {0}", AutorouteStartData.AutoRouteSegments.Values.Where(a => a.Dist == 0).Count());
                        // When arrival routes exist, each non-arrival segment that ends at a point
                        // where some arrival segment also ends is removed, so that point is
                        // reached only by arrival segments. For example, an airway segment ending
                        // at point 42 is dropped if an arrival segment ends at 42.
                        if (AutorouteStartData.ArrivalRoutesExists)
                        {
                            var arrivalRouteSegments = AutorouteStartData.AutoRouteSegments.Values.Where(a => a.IsArrivalRoute).ToList();
                            // Ids are collected first and removed afterwards, because removing
                            // entries while the Values query is being enumerated would throw.
                            // Using a dictionary also drops duplicate ids.
                            Dictionary<string, clsAutoRouteSegment> segmentsToRemove = new Dictionary<string, clsAutoRouteSegment>();
                            foreach (var arrivalSegment in arrivalRouteSegments)
                            {
                                // Only ToPoint.PointId is compared, so segments sharing an end
                                // point id match whatever their start.
                                var matchedSegments = AutorouteStartData.AutoRouteSegments.Values.Where(a => !a.IsArrivalRoute && a.ToPoint.PointId == arrivalSegment.ToPoint.PointId);
                                foreach (var segment in matchedSegments)
                                {
                                    if (!segmentsToRemove.ContainsKey(segment.Id))
                                    {
                                        segmentsToRemove.Add(segment.Id, segment);
                                    }
                                }
                            }

                            foreach (var segmentId in segmentsToRemove.Keys)
                            {
                                if (AutorouteStartData.AutoRouteSegments.ContainsKey(segmentId))
                                {
                                    AutorouteStartData.AutoRouteSegments.Remove(segmentId);
                                }
                            }
                        }

                        // Debug aid: when DebugSegmentIdentifierMatch is set, this counts and
                        // lists the segments whose from or to identifier equals it.
                        if (!String.IsNullOrEmpty(DebugSegmentIdentifierMatch))
                        {
                            var matchingSegments = AutorouteStartData.AutoRouteSegments.Values.Where(a => IsIdentifierMatch(a, DebugSegmentIdentifierMatch)).Count();
                            log.DebugFormat("Number of AutorouteSegments matching: {0}", matchingSegments);
                            if (matchingSegments > 0)
                            {
                                log.Debug("Matching AutorouteSegments:");
                                foreach (var seg in AutorouteStartData.AutoRouteSegments.Values.Where(a => IsIdentifierMatch(a, DebugSegmentIdentifierMatch)))
                                {
                                    if (seg != null)
                                    {
                                        log.DebugFormat("Segment identifier: {0}", seg.Id);
                                    }
                                }
                            }
                        }

                        log.Debug("*****************************************************************************");
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// True when the identifier equals the segment's from or to point identifier, compared
        /// ordinally with null treated as empty. An empty identifier or a null segment gives false.
        /// </summary>
        private bool IsIdentifierMatch(clsAutoRouteSegment segment, string identifier)
        {
            if (string.IsNullOrEmpty(identifier) || segment == null)
            {
                return false;
            }


            if (segment.FromPoint != null)
            {
                if ((segment.FromPoint.Identifier ?? "") == (identifier ?? ""))
                {
                    return true;
                }
            }

            if (segment.ToPoint != null)
            {
                if ((segment.ToPoint.Identifier ?? "") == (identifier ?? ""))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// When left null or empty, CreateAutoRouteSegments skips the matching-segment log.
        /// </summary>
        public string DebugSegmentIdentifierMatch { get; set; }
    }
}
