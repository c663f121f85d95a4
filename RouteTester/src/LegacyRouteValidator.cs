/*
 * Checks a flight's departure, destination, ATC route and flight level against navigation data,
 * and turns an ATC route string into a route DataSet. The three-argument constructor first stores
 * the nav data set and a fresh route DataSet. It then runs the validating Initialize, which loads
 * the UDWP and user airport lists, normalises the codes and level, and resolves the airports and
 * the first route point. GetRouteFromATCRoute walks the space-separated route tokens and keeps a
 * pending airway and a pending point. It rewrites levels from speed/level suffixes, expands a
 * leading SID and a trailing STAR, and adds one row per point through RouteData.AddToRouteDS. SIDs
 * and STARs it meets are stored in two dictionaries that stay on the instance, and GetSIDFromId
 * and GetSTARFromId consult these before asking the nav helper.
 */
using PPSData.FastroutingData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;

namespace RouteTester
{
    /// <summary>
    /// Every nav lookup goes through NAVDataHelper.Instance with the data set passed to a
    /// constructor, so that field must be set before any other member is used.
    /// </summary>
    public class LegacyRouteValidator
    {
        /// <summary>
        /// Holds SIDs met at the start of a route, keyed by the ID of the SID's last point; entries
        /// are added but never removed, so they persist across calls on one instance.
        /// </summary>
        private readonly Dictionary<string, clsSidData> _departurePoints = new Dictionary<string, clsSidData>();
        /// <summary>
        /// Holds STARs met at the end of a route, keyed by the point chosen as the STAR's entry
        /// (att in GetRouteFromATCRoute); entries persist across calls.
        /// </summary>
        private readonly Dictionary<string, clsStarData> _arrivalPoints = new Dictionary<string, clsStarData>();
        private SelnoTix.Domain.ASInterfaces.EntityInterfaces.INAVDataSet _navDataSet;
        private clsAPT _departureAirport;
        /// <summary>
        /// Distance threshold used by GetUDWP(clsPosition) and passed as the search range to
        /// FindClosestNavWithinRangeFromNAV2; it is in whatever unit GCDistanceTo returns.
        /// </summary>
        private int _navPrecision = 2;

        /// <summary>
        /// Shared output table: GetRouteFromATCRoute clears and refills this same object and
        /// returns it, so a DataSet a caller already holds is emptied by the next call.
        /// </summary>
        private DataSet _routeDataSet;
        private string _departureAirportIcaoCode;
        private string _destinationAirportIcaoCode;
        private string _atcRoute;
        private int _flightLevel;
        /// <summary>
        /// Starts empty and is replaced in Initialize only by a non-empty loaded list, so an empty
        /// list means "not loaded yet".
        /// </summary>
        private List<clsMapItem> _userAptList = new List<clsMapItem>();
        /// <summary>
        /// Loaded once per instance by Initialize and searched by both GetUDWP overloads.
        /// </summary>
        private List<clsMapItem> _udwpList = new List<clsMapItem>();
        /// <summary>
        /// Set from the route item's departure point in Initialize after the first-point check, so
        /// that check sees it only if it was set earlier.
        /// </summary>
        private clsMapItem _depPoint = null;
        private clsStarData _star = null;
        private clsSidData _sid;

        /// <summary>
        /// Sets up only the nav data and an empty route DataSet; no user lists are loaded and no
        /// validation runs.
        /// </summary>
        public LegacyRouteValidator(SelnoTix.Domain.ASInterfaces.EntityInterfaces.INAVDataSet navDataSet)
        {
            this.Initialize(navDataSet);
            
        }

        /// <summary>
        /// Calls the two Initialize overloads in this order because the validating one calls
        /// NAVDataHelper with _navDataSet. A null routeItem throws before any validation runs, and
        /// the returned validation message is not kept.
        /// </summary>
        public LegacyRouteValidator(ASInterfaces.UserInterfaces.IUser user, PPSData.ClsRouteListItem routeItem, SelnoTix.Domain.ASInterfaces.EntityInterfaces.INAVDataSet navDataSet)
        {
            this.Initialize(navDataSet);
            this.Initialize(user, routeItem.Adep, routeItem.Dest, routeItem.Route, routeItem.Flightlevel, routeItem.DepPoint);
        }

        private void Initialize(SelnoTix.Domain.ASInterfaces.EntityInterfaces.INAVDataSet navDataSet)
        {
            // Any failure is rethrown as a plain Exception whose message is the original's
            // ToString, so callers catching a specific exception type will not see it.
            try
            {
                this._navDataSet = navDataSet;             
                this._routeDataSet = RouteData.CreateRouteDataSet();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Validates one flight. Each failed check returns a message beginning "Error!" and skips
        /// the remaining checks; full success returns an empty string. Unexpected exceptions are
        /// rethrown as a plain Exception carrying the original text.
        /// </summary>
        private string Initialize(ASInterfaces.UserInterfaces.IUser user, string departureIcaoCode, string destinationIcaoCode, string routeString, string flightLevel, clsMapItem departurePoint)
        {
            try
            {
                this._navDataSet = this._navDataSet;                
                this._routeDataSet = RouteData.CreateRouteDataSet();

                // The list is loaded only while it is empty, so repeated calls on one instance
                // reuse the first load.
                if (this._udwpList.Count == 0)
                {
                    try
                    {
                        if (this._udwpList.Count == 0)
                        {
                            this._udwpList = FileData.LoadUDWP(user);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner failure is kept as InnerException, but the outer catch below
                        // flattens it into a message string.
                        throw new Exception("UDWPDataLoader - DoLoadUDWP", ex);
                    }
                }
                if (this._userAptList.Count == 0)
                {
                    try
                    {
                        if (this._userAptList.Count == 0)
                        {
                            var loadedList = new PPSData.clsUserAptFile(user).Load();

                            // A null or empty result keeps the existing empty list, so the next
                            // call will try loading again.
                            if (loadedList != null && loadedList.Count > 0) _userAptList = loadedList;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("PPSData - clsSQLData", ex);
                    }
                }

                // A null or empty code leaves the field unchanged, so the departure field stays
                // null and the airport lookup below is skipped.
                if (!string.IsNullOrEmpty(departureIcaoCode))
                {
                    _departureAirportIcaoCode = departureIcaoCode.ToUpper();
                }

                if (!string.IsNullOrEmpty(destinationIcaoCode))
                {
                    _destinationAirportIcaoCode = destinationIcaoCode.ToUpper();
                }
                
                // The destination is mandatory; it is checked before the route and the level so a
                // missing DEST wins over other errors.
                if (string.IsNullOrEmpty(_destinationAirportIcaoCode))
                {
                    return "Error! DEST is missing";
                }
                
                _atcRoute = routeString;

                if (string.IsNullOrEmpty(_atcRoute))
                {
                    return "Error! Route is missing";
                }
                

                // Normalises the level to a plain number. "F350" becomes "350"; "S" values are
                // converted as below; "VFR" becomes "55"; anything else is passed to the numeric
                // check unchanged. A null level throws here and is rewrapped by the outer catch.
                if (flightLevel.StartsWith("F"))
                {
                    flightLevel = flightLevel.Remove(0, 1);
                }
                else if (flightLevel.StartsWith("S"))
                {
                    flightLevel = flightLevel.Remove(0, 1);

                    if (Microsoft.VisualBasic.Information.IsNumeric(flightLevel))
                    {
                        try
                        {
                            // The value after "S" is divided by 0.3048, by 100, rounded and
                            // multiplied by 10. For example, "S1130" gives 1130 / 0.3048 =
                            // 3707.35, then 37.07, which rounds to 37 and gives "370". Math.Round
                            // rounds exact halves to even.
                            flightLevel = ((Math.Round((Conversions.ToInteger(flightLevel) / 0.3048 / 100), 0)) * 10).ToString();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.ToString());
                        }
                    }
                    else
                    {
                        return "Error! Flight level is not numeric";
                    }
                }
                else if (flightLevel == "VFR")
                {
                    flightLevel = "55";
                }

                // Rejects leftovers such as "A100" or "F35O" that no branch above turned into
                // digits.
                if (!Microsoft.VisualBasic.Information.IsNumeric(flightLevel))
                {
                    return "Error! Flight level is not numeric";
                }

                _flightLevel = Conversions.ToInteger(flightLevel);

                // Zero, for example from "F000", is refused.
                if (_flightLevel == 0)
                {
                    return "Error! Flight level can't be 0";
                }
                // The departure airport is optional here: when given it must resolve, and the
                // result is stored for later checks.
                if (!string.IsNullOrEmpty(_departureAirportIcaoCode))
                {
                    clsAPT _departure = LoadSingleAPTFromSQL(_departureAirportIcaoCode);
                    
                    if (_departure == null)
                    {
                        return "Error! Airport: " + _departureAirportIcaoCode + " not found";
                    }
                    
                    _departureAirport = _departure;
                }
                // With no departure airport, the route's first token must resolve to a nav item, a
                // UDWP or a position, otherwise validation fails.
                if (_departureAirport == null && _depPoint == null && GetFirstRoutePoint() == null)
                {
                    return "Error! departure airport is missing and first point on ATC Route not found";
                }
                // The destination lookup only confirms that the airport exists; the found airport
                // is not stored.
                if (!string.IsNullOrEmpty(_destinationAirportIcaoCode) && LoadSingleAPTFromSQL(_destinationAirportIcaoCode) == null)
                {
                    return "Error! Airport: " + _destinationAirportIcaoCode + " not found";
                }
                // A supplied departure point is first matched by ID against the UDWP list, taking
                // the nearest of any duplicates. Only if none matches is the closest nav map item
                // searched, and failing both returns an error.
                if (departurePoint != null)
                {
                    _depPoint = GetUDWP(departurePoint.Id, departurePoint.Position);

                    if (_depPoint == null)
                    {
                        _depPoint = SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindClosestNavMapItem(departurePoint.Id, departurePoint.Position, true);
                        if (_depPoint == null)
                        {
                            return "Error! Departure point is missing";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return string.Empty;
        }
        

        /// <summary>
        /// Resolves an airport code, giving entries in _userAptList priority over the nav data. A
        /// null code is compared as an empty string.
        /// </summary>
        private clsAPT LoadSingleAPTFromSQL(string text)
        {
            var userAPT = _userAptList.FirstOrDefault(a => (a.Id ?? "") == (text ?? ""));
            clsAPT _så_arpt = null;
            if (userAPT != null)
            {
                // The user entry's Item is cast to clsAPT, and the cast throws if Item holds
                // another type.
                _så_arpt = (clsAPT)userAPT.Item;
            }
            // Also reached when a user entry exists but its Item is null.
            if (_så_arpt == null)
                _så_arpt = SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindApt(text);

            return _så_arpt;
        }

        /// <summary>
        /// The first point on the ATC route
        /// </summary>
        /// <returns>The found point or null</returns>
        private clsMapItem GetFirstRoutePoint()
        {
            string[] route;
            string ordinaryPoint = "";
            string airway = "";
            try
            {
                // Splits on single spaces, so doubled or leading spaces produce empty tokens;
                // route[0] is then an empty string and not the first point.
                route = _atcRoute.Split(new Char[] { ' ' });

                ordinaryPoint = route[0];

                if (route.Length > 1)
                {
                    airway = route[1];
                }

                // A leading "DCT" is skipped and the next two tokens become the point and airway.
                // For "DCT ABC UN123", the point is "ABC" and the airway "UN123". A route that is
                // only "DCT" keeps "DCT" as its point.
                if (ordinaryPoint == "DCT" && route.Length > 1)
                {
                    ordinaryPoint = route[1];
                    if (route.Length > 2)
                    {
                        airway = route[2];
                    }
                }


                // A token in position format is matched against UDWPs within _navPrecision first,
                // and only then against the nav data within the same range.
                if (clsPosition.IsPosition(ordinaryPoint))
                {
                    clsPosition position = clsPosition.GetPositionFromString(ordinaryPoint);
                    var udwpItem = GetUDWP(position);

                    if (udwpItem == null)
                    {
                        return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindClosestNavWithinRangeFromNAV2(position, _navPrecision);
                    }
                    else
                    {
                        return udwpItem;
                    }
                }
                else
                {
                    string navId = ordinaryPoint;

                    // With no airway, a DCT airway or an unknown airway, the first nav item with
                    // that ID is taken; only a recognised airway narrows the search to points on
                    // it.
                    if (string.IsNullOrEmpty(airway))
                    {
                        return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindFirstNavMapItemFromNAV2(navId);
                    }
                    else if (airway == "DCT")
                    {
                        return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindFirstNavMapItemFromNAV2(navId);
                    }
                    else
                    {
                        string airwayId = airway;

                        if (SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsAirway(airwayId))
                        {
                            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindNavMapItemOnAirwayFromNAV2(navId, airwayId);
                        }
                        else
                        {
                            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindFirstNavMapItemFromNAV2(navId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure with a fixed label, keeping the original as InnerException.
                throw new Exception("clsSQLData - GetFirstRoutePoint", ex);
            }
        }

        /// <summary>
        /// Det UDWP i _udwpList som ligger nærmest.
        /// </summary>
        /// <param name="RefPos">clsPosition</param>
        /// <returns>Det fundne UDWP</returns>
        public clsMapItem GetUDWP(clsPosition RefPos)
        {
            // Finds the UDWP nearest RefPos among those strictly closer than _navPrecision,
            // returning null if there are none. With one candidate no distances are compared, and
            // among equal distances the first in list order wins.
            List<clsMapItem> Navlist = new List<clsMapItem>();
            clsMapItem ClosestNav = null;
            double MinDistance = 0;
            try
            {
                foreach (clsMapItem Nav in _udwpList)
                {
                    if (Nav.Position.GCDistanceTo(RefPos) < _navPrecision)
                    {
                        Navlist.Add(Nav);
                    }
                }
                if (Navlist.Count == 1)
                {
                    ClosestNav = (clsMapItem)Navlist[0];
                }
                else if (Navlist.Count > 1)
                {
                    // -1 marks "no candidate yet", so the first candidate is always taken and
                    // later ones replace it only when strictly closer.
                    MinDistance = -1;
                    foreach (clsMapItem Nav in Navlist)
                    {
                        if (MinDistance == -1 || Nav.Position.GCDistanceTo(RefPos) < MinDistance)
                        {
                            MinDistance = Nav.Position.GCDistanceTo(RefPos);
                            ClosestNav = (clsMapItem)Nav;
                        }
                    }
                }
                return ClosestNav;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }
        /// <summary>
        /// Det UDWP i _udwpList basert på input string og klikkpunktet RefPos som ligger nærmest.
        /// </summary>
        /// <param name="Id">the id we are searching for</param>
        /// <param name="RefPos">clsPosition</param>
        /// <returns>Det fundne UDWP</returns>
        private clsMapItem GetUDWP(string Id, clsPosition RefPos)
        {
            // Same selection as the other overload, but candidates are chosen by ID, not by
            // distance, so a match is returned however far it is from RefPos.
            List<clsMapItem> Navlist = new List<clsMapItem>();
            clsMapItem ClosestNav = null;
            double MinDistance = 0;
            try
            {
                foreach (clsMapItem Nav in _udwpList)
                {
                    // An ID with a leading "*" also matches: "*ABC" finds an entry whose Id is
                    // "ABC". Null IDs compare as empty strings.
                    if ((Nav.Id ?? "") == (Id ?? "") || "*" + Nav.Id == (Id ?? ""))
                    {
                        Navlist.Add(Nav);
                    }
                }
                if (Navlist.Count == 1)
                {
                    ClosestNav = (clsMapItem)Navlist[0];
                }
                else if (Navlist.Count > 1)
                {
                    MinDistance = -1;
                    foreach (clsMapItem Nav in Navlist)
                    {
                        if (MinDistance == -1 || Nav.Position.GCDistanceTo(RefPos) < MinDistance)
                        {
                            MinDistance = Nav.Position.GCDistanceTo(RefPos);
                            ClosestNav = (clsMapItem)Nav;
                        }
                    }
                }
                return ClosestNav;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }

        /// <summary>
        /// Create a DataSet for a route on the path of the given ATCRoute
        /// </summary>
        /// <param name="inputDepartureAirport">departure airport</param>
        /// <param name="inputDestinationAirport">arrival airport</param>
        /// <param name="inputAtcRoute">the route to load</param>
        /// <param name="inputFlightLevel">flight level for the route</param>
        /// <param name="inputAtcFlightLevel">atc-flight level</param>
        /// <returns>DataSet with route</returns>
        public DataSet GetRouteFromATCRoute(clsAPT inputDepartureAirport, clsAPT inputDestinationAirport, string inputAtcRoute, int inputFlightLevel, int inputAtcFlightLevel)
        {
            // Parser state: previousAirway is the airway for the next point row and resets to
            // "DCT" after each row. previousOrdinaryPoint is the point waiting to be written,
            // previousPoint is the last point written, and ssr is passed to every row until a
            // suffix changes it.
            string previousAirway = "DCT";
            string previousOrdinaryPoint = "";
            string previousPoint = "";
            bool isFirstRoutePoint = true;
            string att = "";
            string ssr = "";
            try
            {
                // Recreated when null, then always cleared, so the result never mixes with an
                // earlier call's rows.
                if (_routeDataSet == null)
                {
                    _routeDataSet = RouteData.CreateRouteDataSet();
                }

                _routeDataSet.Clear();

                var flightRouteElements = inputAtcRoute.Split(new char[] { ' ' }); //string must be trimmed earlier on.


                // inputFlightLevel and inputAtcFlightLevel are parameters that the loop
                // overwrites, so a level suffix applies to the token that carries it and to all
                // later rows.
                for (int i = 0; i <= flightRouteElements.Length - 1; i++)
                {
                    var flightRouteElement = flightRouteElements[i].ToUpper();
                    bool pointHandled = false;

                    // The while loop lets a token be reprocessed: branches that strip a "/N",
                    // "/M", "/K" or "/F" suffix set the new level and continue, and the remaining
                    // point name goes through the checks again.
                    while (true)
                    {
                        // The first token has its own rules: it may be a SID of the departure
                        // airport, a point with a level suffix, an airway or a point.
                        // inputDepartureAirport is dereferenced here, so it must not be null.
                        if (isFirstRoutePoint)
                        {

                            // A SID expands to one row for its last point, written with the
                            // pending airway "DCT", and the SID is kept in _sid and cached.
                            if (SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsSid(flightRouteElement, inputDepartureAirport.Id))
                            {
                                _sid = GetSIDFromId(inputDepartureAirport.Id, flightRouteElement);

                                // Duplicate keys are ignored, so the first SID cached for a last
                                // point stays.
                                if (!_departurePoints.ContainsKey(_sid.LastPoint().ID))
                                {
                                    _departurePoints.Add(_sid.LastPoint().ID, _sid);
                                }

                                previousOrdinaryPoint = _sid.LastPoint().ID;

                                RouteData.AddToRouteDS(_routeDataSet, previousAirway, previousOrdinaryPoint, inputFlightLevel.ToString(), inputAtcFlightLevel.ToString(), 0, ssr);

                                // Cleared so the generic row-adding step after the loop does not
                                // write the same point again.
                                previousOrdinaryPoint = "";
                            }
                            else if (flightRouteElement.IndexOf("/N", StringComparison.Ordinal) >= 0)
                            {
                                // Only a level marked with "F" after "/N" is read; without it the
                                // branch falls through to break and the first token is dropped
                                // with no row.
                                if (flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/N", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                                {
                                    if (flightRouteElement.IndexOf("VFR", flightRouteElement.IndexOf("/N", StringComparison.Ordinal), StringComparison.Ordinal) < 0)
                                    {
                                        // For "ABC/N0450F350", "/N" is at 3 and "F" at 8, so
                                        // Substring(3) is "/N0450F350" and Substring(8 - 3 + 1 =
                                        // 6) gives "350". For "ABC/N0100VFR", the F of VFR
                                        // satisfies the check above, the VFR test keeps the old
                                        // level, and the token is still cut to "ABC".
                                        inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/N", StringComparison.Ordinal))
                                                                                       .Substring(flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/N", StringComparison.Ordinal), StringComparison.Ordinal) - flightRouteElement.IndexOf("/N", StringComparison.Ordinal) + 1)
                                                                                       .ToUpper().Replace("L", ""));
                                        inputAtcFlightLevel = inputFlightLevel;
                                    }
                                    flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/N", StringComparison.Ordinal));
                                    ssr = "";
                                    continue; // looping

                                }
                            }
                            else if (flightRouteElement.IndexOf("/M", StringComparison.Ordinal) >= 0)
                            {
                                // Same handling as "/N". For "ABC/M082F350", "/M" is at 3 and "F"
                                // at 7, so Substring(5) of "/M082F350" gives "350".
                                if (flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/M", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                                {
                                    if (flightRouteElement.IndexOf("VFR", flightRouteElement.IndexOf("/M", StringComparison.Ordinal), StringComparison.Ordinal) < 0)
                                    {
                                        inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/M", StringComparison.Ordinal))
                                                                                       .Substring(flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/M", StringComparison.Ordinal), StringComparison.Ordinal) - flightRouteElement.IndexOf("/M", StringComparison.Ordinal) + 1)
                                                                                       .ToUpper().Replace("L", ""));
                                        inputAtcFlightLevel = inputFlightLevel;
                                    }
                                    flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/M", StringComparison.Ordinal));
                                    ssr = "";
                                    continue; // looping
                                }

                            }
                            else if (flightRouteElement.IndexOf("/K", StringComparison.Ordinal) >= 0)
                            {
                                // An "S" after "/K" marks a metric level. For "ABC/K0830S1130",
                                // "/K" is at 3 and "S" at 9, so Substring(7) of "/K0830S1130"
                                // gives 1130, which is passed to Common.GetFL; ssr becomes "Z".
                                if (flightRouteElement.IndexOf("S", flightRouteElement.IndexOf("/K", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                                {
                                    if (flightRouteElement.IndexOf("VFR", flightRouteElement.IndexOf("/K", StringComparison.Ordinal), StringComparison.Ordinal) < 0)
                                    {
                                        inputFlightLevel = (Common.GetFL(Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/K", StringComparison.Ordinal))
                                                                                       .Substring(flightRouteElement.IndexOf("S", flightRouteElement.IndexOf("/K", StringComparison.Ordinal), StringComparison.Ordinal) - flightRouteElement.IndexOf("/K", StringComparison.Ordinal) + 1))));
                                        inputAtcFlightLevel = inputFlightLevel;
                                    }
                                    flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/K", StringComparison.Ordinal));
                                    ssr = "Z";
                                    continue; // looping
                                }

                            }
                            else if (SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsAirway(flightRouteElement))
                            {
                                // An airway as the first token writes no row; it becomes the
                                // airway of the next point.
                                previousAirway = flightRouteElement;
                            }
                            else if (flightRouteElement != "DCT")
                            {
                                // A plain first point is written at once with the current airway,
                                // level and ssr; a first "DCT" writes nothing.
                                previousOrdinaryPoint = flightRouteElement;
                                RouteData.AddToRouteDS(_routeDataSet, previousAirway, previousOrdinaryPoint, inputFlightLevel.ToString(), inputAtcFlightLevel.ToString(), 0, ssr);
                                previousOrdinaryPoint = "";
                            }

                            // Ends processing of the first token; the step after the loop then
                            // clears isFirstRoutePoint and moves to the next token.
                            break;
                        }

                        // From here on, tokens are not the first. "DCT" only sets the airway for
                        // the next point.
                        if (flightRouteElement == "DCT")
                        {
                            previousAirway = flightRouteElement;
                            pointHandled = true;
                        }
                        else if (flightRouteElement.StartsWith("/N") && flightRouteElement.Length > 8 && flightRouteElement.Substring(6, 1) == "F")
                        {
                            // A bare level token: "/N0450F350" has length 10 and "F" at index 6,
                            // so Substring(7) gives "350". A trailing "L" is removed before
                            // parsing.
                            inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(7).ToUpper().Replace("L", ""));
                            inputAtcFlightLevel = inputFlightLevel;
                            ssr = "";
                            pointHandled = true;
                        }
                        else if (flightRouteElement.StartsWith("/M") && flightRouteElement.Length > 7 && flightRouteElement.Substring(5, 1) == "F")
                        {
                            // "/M082F350" has length 9 and "F" at index 5, so Substring(6) gives
                            // "350"; no "L" is removed here.
                            inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(6));
                            inputAtcFlightLevel = inputFlightLevel;
                            ssr = "";
                            pointHandled = true;
                        }
                        else if ((i == flightRouteElements.Length - 1) && SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsStar(flightRouteElement, inputDestinationAirport.Id))
                        {
                            // The index test comes first, so inputDestinationAirport is
                            // dereferenced only for the last token. A STAR lookup that returns
                            // null still resets the airway and writes no row.
                            _star = GetSTARFromId(inputDestinationAirport.Id, flightRouteElement);

                            if (_star != null)
                            {
                                // By default the STAR is entered at its first point.
                                att = _star.FirstPoint().ID;

                                bool belongsToStar = true;

                                // belongsToStar is cleared when the token itself is found on
                                // previousAirway and the other lookup returns null; the token is
                                // then written as a plain point instead of a STAR entry.
                                if (SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindNavMapItemOnAirwayFromNAV2(Conversions.ToString(isFirstRoutePoint), previousAirway) == null && SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).FindNavMapItemOnAirwayFromNAV2(flightRouteElement, previousAirway) != null)
                                {
                                    belongsToStar = false;
                                }


                                if (belongsToStar)
                                {
                                    // If the point written just before is one of the STAR's
                                    // ArrPoints, that point becomes the entry, so the row written
                                    // below refers to the point already in the route.
                                    if (_star.ArrPoints.Any(a => (a.ID ?? "") == (previousPoint ?? "")))
                                    {
                                        att = previousPoint;
                                    }

                                    // The STAR is cached under its entry point; an existing key
                                    // keeps its older STAR.
                                    if (!_arrivalPoints.ContainsKey(att))
                                    {
                                        _arrivalPoints.Add(att, _star);
                                    }
                                }
                                else
                                {
                                    // The token itself is used as the point when the STAR is not
                                    // taken as the arrival.
                                    att = flightRouteElement;
                                }

                                previousOrdinaryPoint = att;

                                // An empty table gets no STAR row; otherwise the last row's second
                                // column is compared with att before a row is added.
                                if (_routeDataSet.Tables[0].Rows.Count >= 1)
                                {
                                    if (_routeDataSet.Tables[0].Rows[_routeDataSet.Tables[0].Rows.Count - 1][1] != previousOrdinaryPoint)
                                    {
                                        RouteData.AddToRouteDS(_routeDataSet, previousAirway, previousOrdinaryPoint, inputFlightLevel.ToString(), inputAtcFlightLevel.ToString(), 0, ssr);
                                    }
                                }

                            }

                            // The pending state is cleared so the step after the loop writes
                            // nothing more for this token.
                            previousAirway = "DCT";
                            previousOrdinaryPoint = "";
                            pointHandled = true;
                        }
                        else if (flightRouteElement.IndexOf("/N", StringComparison.Ordinal) >= 0)
                        {
                            // Unlike the first-token branch, VFR is tested before "F". Both cut
                            // the token to the text before "/N" and reprocess it; a "/N" with
                            // neither is dropped as handled, with no row.
                            if (flightRouteElement.IndexOf("VFR", flightRouteElement.IndexOf("/N", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                            {
                                // IF /NVFR/ => inputFlightLevel = 30
                                inputFlightLevel = 30; // FL30
                                inputAtcFlightLevel = inputFlightLevel;
                                flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/N", StringComparison.Ordinal));
                                ssr = "";
                                continue; // looping
                            }
                            else if (flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/N", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                            {
                                // Same slicing as the first-token case: "ABC/N0450F350" gives
                                // "350", and any "L" is removed.
                                inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/N", StringComparison.Ordinal))
                                                                               .Substring(flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/N", StringComparison.Ordinal), StringComparison.Ordinal) - flightRouteElement.IndexOf("/N", StringComparison.Ordinal) + 1)
                                                                               .ToUpper().Replace("L", ""));
                                inputAtcFlightLevel = inputFlightLevel;
                                flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/N", StringComparison.Ordinal));
                                ssr = "";
                                continue; // looping
                            }
                            pointHandled = true;
                        }
                        else if (flightRouteElement.IndexOf("/M", StringComparison.Ordinal) >= 0)
                        {
                            // "ABC/M082F350" gives 350; if no "F" follows "/M", the token is
                            // dropped as handled.
                            if (flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/M", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                            {
                                inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/M", StringComparison.Ordinal))
                                                                               .Substring(flightRouteElement.IndexOf("F", flightRouteElement.IndexOf("/M", StringComparison.Ordinal), StringComparison.Ordinal) - flightRouteElement.IndexOf("/M", StringComparison.Ordinal) + 1));
                                inputAtcFlightLevel = inputFlightLevel;
                                flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/M", StringComparison.Ordinal));
                                ssr = "";
                                continue; // looping
                            }
                            pointHandled = true;
                        }
                        else if (flightRouteElement.IndexOf("/K", StringComparison.Ordinal) >= 0)
                        {
                            if (flightRouteElement.IndexOf("S", flightRouteElement.IndexOf("/K", StringComparison.Ordinal), StringComparison.Ordinal) >= 0)
                            {
                                // As in the first-token case, the digits after "S" go to
                                // Common.GetFL and ssr becomes "Z"; if no "S" follows "/K", the
                                // token is dropped as handled.
                                inputFlightLevel = (Common.GetFL(Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/K", StringComparison.Ordinal))
                                                                               .Substring(flightRouteElement.IndexOf("S", flightRouteElement.IndexOf("/K", StringComparison.Ordinal), StringComparison.Ordinal) - flightRouteElement.IndexOf("/K", StringComparison.Ordinal) + 1))));
                                inputAtcFlightLevel = inputFlightLevel;
                                flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/K", StringComparison.Ordinal));
                                ssr = "Z";
                                continue; // looping
                            }
                            pointHandled = true;
                        }
                        else if (flightRouteElement.IndexOf("/F", StringComparison.Ordinal) >= 0)
                        {
                            // "ABC/F350" gives Substring(3) "/F350", which becomes "350" after
                            // removing "/F" and any "L"; the token is cut to "ABC" and
                            // reprocessed. This branch always continues.
                            inputFlightLevel = Conversions.ToInteger(flightRouteElement.Substring(flightRouteElement.IndexOf("/F", StringComparison.Ordinal)).Replace("/F", "").ToUpper().Replace("L", ""));

                            inputAtcFlightLevel = inputFlightLevel;
                            flightRouteElement = flightRouteElement.Substring(0, flightRouteElement.IndexOf("/F", StringComparison.Ordinal));
                            ssr = "";
                            continue; // looping
                        }

                        // Reached by tokens no branch claimed; they are classified after the loop.
                        break;
                    }

                    // The first token was fully handled inside the loop, so the generic step below
                    // is skipped for it.
                    if (isFirstRoutePoint)
                    {
                        isFirstRoutePoint = false;
                        continue;
                    }

                    if (!pointHandled)
                    {
                        // A recognised airway only becomes the airway of the next point.
                        if (SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsAirway(flightRouteElement))
                        {
                            previousAirway = flightRouteElement;
                        }
                        else
                        {
                            
                            // A token shaped like an airway designator is treated as an airway
                            // unless the nav data knows it as a navaid. The shape is five
                            // characters with a numeric tail from index 2, as "UL123" gives "123",
                            // or four characters numeric from index 1, as "L123" gives "123".
                            // Every other token is a point.
                            if (flightRouteElement.Length == 5 && Microsoft.VisualBasic.Information.IsNumeric(flightRouteElement.Substring(2)) || (flightRouteElement.Length == 4 && Microsoft.VisualBasic.Information.IsNumeric(flightRouteElement.Substring(1))))
                            {
                                if (!SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(_navDataSet).IsNAV(flightRouteElement))
                                {
                                    previousAirway = flightRouteElement;
                                }
                                else
                                {
                                    previousOrdinaryPoint = flightRouteElement;
                                }
                            }
                            else
                            {
                                previousOrdinaryPoint = flightRouteElement;
                            }

                            if (clsPosition.IsPosition(previousOrdinaryPoint))
                            {
                                if (StartData.IsPDPFlight)
                                {
                                    if ((StartData.PDPPointName ?? "") == (previousOrdinaryPoint ?? "") && Math.Abs(StartData.PDPPointLat) > double.Epsilon && Math.Abs(StartData.PDPPointLon) > double.Epsilon)
                                    {
                                        var pos = new clsPosition(StartData.PDPPointLat, StartData.PDPPointLon);
                                    }
                                    else
                                    {
                                        var pos = clsPosition.GetPositionFromString(previousOrdinaryPoint);
                                    }
                                }
                                else
                                {
                                    var pos = clsPosition.GetPositionFromString(previousOrdinaryPoint);
                                }
                            }
                        }
                    }

                    // Writes the pending point with the airway seen since the last point, then
                    // resets the airway to "DCT" so a following point with no airway is joined
                    // directly.
                    if (!string.IsNullOrEmpty(previousOrdinaryPoint))
                    {
                        // Points whose name starts with "STAY" are always joined with "DCT",
                        // whatever airway preceded them.
                        if (previousOrdinaryPoint.ToUpper().StartsWith("STAY"))
                        {
                            previousAirway = "DCT";
                        }

                        RouteData.AddToRouteDS(_routeDataSet, previousAirway, previousOrdinaryPoint, inputFlightLevel.ToString(), inputAtcFlightLevel.ToString(), 0, ssr);
                        // Remembered so a trailing STAR can tell whether this point is one of its
                        // arrival points.
                        previousPoint = previousOrdinaryPoint;
                        previousOrdinaryPoint = "";
                        previousAirway = "DCT";
                    }

                    isFirstRoutePoint = false;
                } // end for each item in flight plan


                // The field's own DataSet is returned, not a copy.
                return _routeDataSet;
            }
            catch (Exception ex)
            {
                // Any parse failure, such as a non-numeric level after a suffix, is wrapped with
                // this label and the original is kept as InnerException.
                throw new Exception("clsSQLData - GetRouteFromATCRoute", ex);
            }
        }

        /// <summary>
        /// Try to find a sid  from the list or in the database
        /// </summary>
        /// <param name="airportId">Id of the departure airport</param>
        /// <param name="sidId">the Id of the sid to find</param>
        /// <returns>the loaded clsSidData</returns>
        private clsSidData GetSIDFromId(string airportId, string sidId)
        {
            // Uses a cached SID only when one is stored under sidId for the same airport; null
            // airport IDs compare as empty strings. Otherwise the nav helper loads it.
            if (_departurePoints.ContainsKey(sidId))
            {
                var result = _departurePoints[sidId];

                if ((result.AptId ?? "") == (airportId ?? "")) return result;
            }

            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).GetSIDDataFromId(sidId, airportId);
        }

        /// <summary>
        /// Try to find a star from the list or in the database
        /// </summary>
        /// <param name="airportId">Id of the arrival airport</param>
        /// <param name="starId">the Id of the star to find</param>
        /// <returns>the loaded clsStarData</returns>
        private clsStarData GetSTARFromId(string airportId, string starId)
        {
            // Uses a cached STAR only when one is stored under starId for the same airport;
            // otherwise the nav helper loads it.
            if (_arrivalPoints.ContainsKey(starId))
            {
                var result = _arrivalPoints[starId];

                if ((result.AptId ?? "") == (airportId ?? "")) return result;
            }  
            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).GetSTARDataFromId(starId, airportId);
        }

        /// <summary>
        /// Try to find a sid from the atc-route and the given airport
        /// </summary>
        /// <param name="departure">airport to search for the sid at</param>
        /// <param name="atcRoute">the route-elements to use for searching</param>
        /// <returns>clsSidData or null</returns>
        public clsSidData GetSIDFromATCRoute(clsAPT departure, string atcRoute)
        {
            clsSidData result = null;

            try
            {
                // Only the first token, upper-cased, is considered; null is returned when it is
                // not a SID of the departure airport, and a null departure throws inside the try.
                var routeElements = atcRoute.Split(new Char[] { ' ' });

                if(routeElements.Length > 0)
                {
                    var sidId = routeElements[0].ToUpper();

                    if(SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsSid(sidId, departure.Id))
                    {
                        result = GetSIDFromId(departure.Id, sidId);
                    }
                }


                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("clsSQLData - GetSIDFromATCRoute", ex);
            }
        }

        /// <summary>
        /// Try to find a star from the atc-route and the given airport
        /// </summary>
        /// <param name="destination">airport to search for the star at</param>
        /// <param name="atcRoute">the route-elements to use for searching</param>
        /// <returns>clsStarData or null</returns>
        public clsStarData GetSTARFromATCRoute(clsAPT destination, string atcRoute)
        {
            clsStarData result = null;

            try
            {
                var routeElements = atcRoute.Split(new Char[] { ' ' });

                // A route needs at least two tokens, so a single-token route never yields a STAR;
                // the last token, upper-cased, is checked against the destination's STARs.
                if (routeElements.Length > 1)
                {
                    var starId = routeElements[routeElements.Length - 1].ToUpper();

                    if (SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(this._navDataSet).IsStar(starId, destination.Id))
                    {
                        result = GetSTARFromId(destination.Id, starId);
                    }
                }


                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("clsSQLData - GetSTARFromATCRoute", ex);
            }
        }
    }
}
