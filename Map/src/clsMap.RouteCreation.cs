/*
 * Loads airports, applies the basic settings file to the shared start data, and draws route lines
 * on the map along an airway or along a stored route (SRS) between two points. For an airway
 * route, both end items are turned into IPoint values by GetPoint. An airway holding the target
 * point is found, and its segments are walked from the start point. The walk is retried once in
 * the reverse direction, and the collected items are handed to DrawAirwayRouteItems, which emits
 * one NewRouteLine per leg. For an SRS route, a stored route that passes the start and then the
 * end is chosen, preferring the shortest, and its points between the two are drawn. State is
 * shared through the static FastroutingData lists and StartData. GetMapItem and the core SRS
 * overload force Common.LoadAll to true and restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SelnoTix.Domain.ASNAV;
using SelnoTix.NavigationDataManager;
using PPSData;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Entity;
using ASInterfaces.UserInterfaces;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {
        /// <summary>
        /// The user airport list takes precedence. Only when it has no entry for the code is SQL
        /// queried, and then the first result is returned. A user entry whose Item is not a clsAPT
        /// yields null without falling back to SQL.
        /// </summary>
        private clsAPT LoadSingleAPT(IUser User, string Icao)
        {
            try
            {
                clsMapItem mItem = GetUserApt(User, Icao);
                if (mItem is null)
                {
                    // The code is wrapped in slashes before being passed as the filter; an empty
                    // result list leads to the null at the end.
                    List<clsAPT> LAPT = LoadAPTFromSQL("/" + Icao + "/");
                    if (LAPT.Count > 0)
                    {
                        return LAPT[0];
                    }
                }

                if (mItem is not null && mItem.Item is not null && mItem.Item is clsAPT)
                {
                    return (clsAPT)mItem.Item;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }

            return null;
        }

        /// <summary>
        /// Compares Id against the code with both upper-cased, so the match ignores case; the first
        /// match in list order wins.
        /// </summary>
        public clsMapItem GetUserApt(IUser User, string Icao)
        {
            try
            {
                // The shared list is filled lazily. If the file yields no entries, the list stays
                // empty and the next call tries to load it again.
                if (PPSData.FastroutingData.DataLists.UserAptList.Count == 0)
                {
                    PPSData.FastroutingData.DataLists.UserAptList = LoadUserApts(User);
                }
                foreach (clsMapItem MI in PPSData.FastroutingData.DataLists.UserAptList)
                {
                    if ((MI.Id.ToUpper() ?? "") == (Icao.ToUpper() ?? ""))
                    {
                        return MI;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }

            return null;
        }

        /// <summary>
        /// Replaces the shared list only when the file returns a non-null, non-empty list. It
        /// returns the shared list whether or not a load happened, so callers may receive an empty
        /// list.
        /// </summary>
        public List<clsMapItem> LoadUserApts(IUser User)
        {
            try
            {
                clsUserAptFile UserAptFile = new clsUserAptFile(User);
                if (PPSData.FastroutingData.DataLists.UserAptList.Count == 0)
                {
                    List<clsMapItem> UAL = UserAptFile.Load();
                    if (UAL is not null)
                    {
                        if (UAL.Count > 0)
                        {
                            PPSData.FastroutingData.DataLists.UserAptList = UAL;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }

            return PPSData.FastroutingData.DataLists.UserAptList;
        }

        /// <summary>
        /// Progress is reported through Map_Action both before and after the load, each time with
        /// the text of MapProc.
        /// </summary>
        public void LoadStam()
        {
            const string CLS_NAME = "Map - clsMap";
            MapProcess MapProc = new MapProcess();
            try
            {
                PPSData.clsStamFile StamFile = new PPSData.clsStamFile(m_CurrentUser);
                MapProc.Start("Loading Basic Data");
                Map_Action?.Invoke(MapProc.ToString());
                StamFile.Load();
                // Views are assigned before SetStamData runs, because SetStamData writes DrawFIR
                // onto ViewHandler.CurrentView.
                ViewHandler.Views = ViewLoader.LoadViews();
                SetStamData(StamFile);
                MapProc.Stop("Basic Data loaded.");
                Map_Action?.Invoke(MapProc.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Copies each setting from the loaded file into the static StartData and the view handler;
        /// any failure is rethrown wrapped.
        /// </summary>
        private void SetStamData(PPSData.clsStamFile StamFile)
        {
            try
            {
                ViewHandler.LoadGRIDMora = StamFile.LoadGRIDMora;
                FastroutingData.StartData.AvoidFIR = StamFile.AvoidFIR;
                FastroutingData.StartData.UseHomepath = StamFile.UseHomepath;
                FastroutingData.StartData.CreateInitDep = StamFile.CreateInitDep;
                FastroutingData.StartData.LoadTacanRoutes = StamFile.LoadTacanRoutes;
                FastroutingData.StartData.LoadFIR = StamFile.LoadFIR;
                FastroutingData.StartData.DrawFIR = StamFile.DrawFIR;
                // Runs after StartData.DrawFIR has been set on the line above, so the current view
                // mirrors the value just loaded.
                ViewHandler.CurrentView.DrawFIR = FastroutingData.StartData.DrawFIR;
                FastroutingData.StartData.ShowAirwayLabels = StamFile.ShowAirwayLabels;
                FastroutingData.StartData.ShowWaypointInfo = StamFile.ShowWaypointInfo;
                FastroutingData.StartData.DistCalcMethod = StamFile.DistCalcMethod;
                FastroutingData.StartData.GCRouteDistanceBuffer = StamFile.GCRouteDistanceBuffer;
                FastroutingData.StartData.MaxDepDestAirwayDist = StamFile.MaxDepDestAirwayDist;
                FastroutingData.StartData.LoadNAT = StamFile.LoadNAT;
                FastroutingData.StartData.CDR2Closed = StamFile.CDR2Closed;
                FastroutingData.StartData.AutorouteUseLowerAwysNearDest = StamFile.AutorouteUseLowerAwysNearDest;
                FastroutingData.StartData.AutorouteMaxRouteDistFactor = StamFile.AutorouteMaxRouteDistFactor;
                FastroutingData.StartData.AutorouteMaxCourseDiff = StamFile.AutorouteMaxCourseDiff;
                FastroutingData.StartData.AutorouteStarArrDist = StamFile.AutorouteStarArrDist;
                FastroutingData.StartData.AutorouteArrDist = StamFile.AutorouteArrDist;
                FastroutingData.StartData.NewStoredRoutes = StamFile.NewStoredRoutes;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsStamData", ex);
            }
        }

        /// <summary>
        /// Startup data is loaded only when either airport is missing. The great circle is drawn
        /// only if both airports then exist with non-empty Ids; otherwise nothing is drawn and no
        /// error is raised.
        /// </summary>
        public void CreateStartup()
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                if (FastroutingData.StartData.ADEP is null || FastroutingData.StartData.DEST is null)
                {
                    LoadStartup();
                }

                if (FastroutingData.StartData.ADEP is not null && FastroutingData.StartData.DEST is not null)
                {
                    if (!string.IsNullOrEmpty(FastroutingData.StartData.ADEP.Id) && !string.IsNullOrEmpty(FastroutingData.StartData.DEST.Id))
                    {
                        CreateGreatCircle();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Both placeholder items sit at CurrentPos. Their Ids "Start" and "End" are recognised,
        /// ignoring case, by the main overload as "collect from the first segment" and "run to the
        /// end of the walk".
        /// </summary>
        public void CreateRouteByName(PPSData.clsRouteObjects Objects, string AWYName, string PerformDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                clsMapItem FromMapItem = new clsMapItem(CurrentPos);
                FromMapItem.Id = "Start";

                clsMapItem ToMapItem = new clsMapItem(CurrentPos);
                ToMapItem.Id = "End";

                // Conversions.ToBoolean accepts text such as "True", "False" or a number; other
                // text throws and is rethrown wrapped.
                CreateRouteByName(Objects, AWYName, FromMapItem, ToMapItem, Conversions.ToBoolean(PerformDistanceCalculation));
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        public void CreateRouteByName(PPSData.clsRouteObjects Objects, string AWYName, clsMapItem FromPoint, clsMapItem ToPoint, bool PerformDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                CreateRouteByName(Objects, AWYName, FromPoint, ToPoint, false, PerformDistanceCalculation);
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Makes at most two passes: the first uses the airway found in its normal direction, the
        /// second uses the reverse airway. Example: for segments A,B,C,D, a route from B to D
        /// collects B, C and D and stops at D. A route from C to A finds C, never meets A
        /// afterwards, and so retries on the reverse airway.
        /// </summary>
        public void CreateRouteByName(clsRouteObjects objects, string airwayIdentifier, clsMapItem fromItem, clsMapItem toItem, bool bypassChk, bool performDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";

            bool reverse = false;
            List<clsMapItem> mapItems = new();
            string cruisetable = "";
            try
            {
                while (true)
                {
                    // find Airway:
                    var from = GetPoint(fromItem);
                    // Both ends are resolved again on each pass; a null result from GetPoint is
                    // not guarded before its Identifier is read.
                    var to = GetPoint(toItem);
                    clsAirWay airWay = null;
                    if (reverse)
                    {
                        // The reverse lookup uses StartData.FlightLevel, while the forward lookup
                        // below passes level 0.
                        airWay = FindReverseAWYWithPoint(airwayIdentifier, to, FastroutingData.StartData.LoadTacanRoutes);
                    }
                    else
                    {
                        airWay = FindAWYWithPoint(airwayIdentifier, to, 0, FastroutingData.StartData.LoadTacanRoutes);
                    }

                    // No airway carrying the target point ends the method without drawing
                    // anything.
                    if (airWay == null)
                        break;

                    bool toFound = false;
                    bool fromFound = false;
                    foreach (var airwaySegment in airWay.AwySegments)
                    {
                        clsMapItem newItem = null;

                        // A "Start" origin counts as found on every segment, so collection begins
                        // at the first segment.
                        if (from.Identifier.ToLower() == "start" || (!fromFound && airwaySegment.MatchesPoint(from)))
                        {
                            fromFound = true;
                        }

                        if (fromFound)
                        {
                            newItem = GetRouteItem(airwaySegment);
                            if (newItem != null)
                            {
                                // A segment's non-empty cruise table replaces the running one, and
                                // an empty one inherits it. For example, tables "X", "", "Y"
                                // become "X", "X", "Y".
                                if (!string.IsNullOrEmpty(newItem.CurrentCruiseTable))
                                    cruisetable = newItem.CurrentCruiseTable;
                                newItem.CurrentCruiseTable = cruisetable;
                                mapItems.Add(newItem);
                            }
                        }

                        // With an "End" target, toFound is set but the walk does not break.
                        // Collection continues to the last segment or to a B/X segment.
                        if (to.Identifier.ToLower() == "end")
                        {
                            toFound = true;
                        }
                        else if (fromFound)
                        {
                            // The target is matched by point Id only, ignoring case, and only
                            // after the origin has been found. A target that appears before the
                            // origin is therefore ignored.
                            if ((airwaySegment.PtId.ToLowerInvariant() ?? "") == (to.Identifier.ToLowerInvariant() ?? ""))
                            {
                                toFound = true;
                                // Since we know that the airway leads to the destination, we can break here
                                break;
                            }
                        }

                        // for all same direction airways forget the other points we have already found, because they are not on that airway
                        if (airwaySegment.OneWay == "B" || airwaySegment.OneWay == "X")
                        {
                            // A segment marked B or X ends the walk once the origin has been
                            // found, so items beyond it are not collected.
                            if (fromFound)
                                break;
                            fromFound = false;
                        }
                    }

                    // Drawing happens only when both ends were found on the same pass.
                    if (fromFound && toFound)
                    {
                        DrawAirwayRouteItems(mapItems, toItem, objects, performDistanceCalculation);
                        break;
                    }
                    else if (fromFound && !reverse)
                    {
                        // The origin was found but the target was not, so the forward items are
                        // dropped before the reverse pass.
                        mapItems.Clear();
                        reverse = true;
                        fromFound = false;
                    }
                    else if (fromFound)
                    {
                        // The reverse pass also missed the target, so nothing is drawn. A forward
                        // pass that never found the origin reaches the final break and does not
                        // try the reverse direction.
                        break;

                    }
                    else break;
                }
            }


            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Draws one line per consecutive pair of items, from the previous item's position to the
        /// current item; three items give two lines. Cruise table changes are applied per item
        /// before its line is drawn.
        /// </summary>
        private void DrawAirwayRouteItems(List<clsMapItem> routeItems, clsMapItem toItem, clsRouteObjects objects, bool performDistanceCalculation)
        {
            if (routeItems == null)
                return;

            clsPosition oldPos = null;
            var to = GetPoint(toItem);
            foreach (var rItem in routeItems)
            {
                if (!string.IsNullOrEmpty(rItem.CurrentCruiseTable))
                {
                    // Only an item whose table differs from the handler's current table is
                    // checked. Flight level and handler state change only when DoCheckCruiseTables
                    // leaves ChangeFL set on the item.
                    if ((rItem.CurrentCruiseTable ?? "") != (CruiseTableHandler.CurrentCruiseTable ?? ""))
                    {
                        DoCheckCruiseTables(rItem);    // change the currenct cruise table
                        if (rItem.ChangeFL)
                        {
                            CruiseTableHandler.CruiseTableChanged = true;
                            CruiseTableHandler.CurrentCruiseTable = rItem.CurrentCruiseTable;
                            Map_ChangeFL?.Invoke(rItem.Flightlevel, true, false, false);
                        }
                    }
                }

                if (oldPos is not null)
                {
                    // The final leg is identified by matching the item Id to the target
                    // identifier, and is treated specially only for a crossing-type target.
                    if ((rItem.Id ?? "") == (to.Identifier ?? ""))
                    {
                        if (toItem.Type == MapItemType.NAVAndAirwayCrossing)
                        {
                            // When the positions compare as equal, the leg ends at the original
                            // target item, drawn in the airway route colour with the extra flag
                            // true. Otherwise it ends at the airway item.
                            if (rItem.Position.CompareTo(to.Position))
                            {
                                NewRouteLine(objects, oldPos, toItem, Colors.RouteLineAWYColor, true, performDistanceCalculation);
                            }
                            else
                            {
                                NewRouteLine(objects, oldPos, rItem, performDistanceCalculation);
                            }
                        }
                        else
                        {
                            NewRouteLine(objects, oldPos, rItem, performDistanceCalculation);
                        }
                    }
                    else
                    {
                        NewRouteLine(objects, oldPos, rItem, performDistanceCalculation);
                    }
                }

                // Each item's position becomes the start of the next leg; the first item only sets
                // this and draws nothing.
                oldPos = rItem.Position;
            }
        }

        /// <summary>
        /// Resolves a segment to a map item in this order: NAV by its number, then the closest NAV
        /// by point Id and position, then a bare item at the segment position named by PtId. The
        /// result is never null for a non-null segment.
        /// </summary>
        private clsMapItem GetRouteItem(clsAirWaySegment airwaySegment)
        {
            if (airwaySegment == null)
                return null;

            clsMapItem newItem;

            if (airwaySegment.NAVId > 0)
            {
                newItem = LoadNAVFromSQL(airwaySegment.NAVId, false);
            }
            else
            {
                newItem = FindClosestNAV(airwaySegment.PtId, airwaySegment.Position, false);
            }

            if (newItem == null)
            {
                newItem = new clsMapItem(airwaySegment.Position);
                newItem.Id = airwaySegment.PtId;
            }

            // Every route item is stamped with the current planned and ATC flight levels. The
            // cruise table may be empty here; the caller replaces an empty table with the running
            // one.
            newItem.Flightlevel = FastroutingData.StartData.FlightLevel;
            newItem.ATCFlightlevel = FastroutingData.StartData.ATCFlightLevel;
            newItem.CurrentCruiseTable = airwaySegment.CruiseTable;

            return newItem;
        }

        /// <summary>
        /// A crossing-type item is first resolved through GetMapItem to its first NAV. A positive
        /// Number is looked up in the full waypoint list by PointId. Without a match and with a
        /// position, an EPoint is built from the item's own fields.
        /// </summary>
        private IPoint GetPoint(clsMapItem mapItem)
        {
            if (mapItem == null)
                return null;

            clsMapItem item = (mapItem.Type == MapItemType.NAVAndAirwayCrossing) ? GetMapItem(mapItem) : mapItem;
            if (item == null)
                return null;

            IPoint point = null;

            if (item.Number > 0)
            {
                // The full waypoint list is fetched and scanned linearly on each call.
                point = NAVDataHelperInstance.GetAllWaypoints(true, true, null).FirstOrDefault(w => w.PointId == item.Number);
                if (point != null)
                    return point;
            }

            if (item.Position == null)
            {
                // Here point is always null, because a match above would already have returned.
                return point;
            }

            string fir = string.Empty;
            string icao = string.Empty;
            string variation = string.Empty;
            string frequency = string.Empty;

            if (item.Item is clsNAVItem)
            {
                clsNAVItem navItem = (clsNAVItem)item.Item;
                fir = navItem.FIR;
                // For NAV items the FIR is passed in both the FIR and ICAO arguments; other items
                // get empty strings for all four.
                icao = fir;
                variation = navItem.Var.ToString();
                // The frequency is formatted with the invariant culture, so the decimal separator
                // does not follow the machine settings.
                frequency = navItem.Freq.ToString(CultureInfo.InvariantCulture);
            }

            point = new EPoint(
                item.Number,
                item.Position.Latitude,
                item.Position.Longitude,
                fir,
                icao,
                item.Id,
                item.Icao,
                variation,
                frequency,
                item.Name);

            return point;
        }

        /// <summary>
        /// Looks up the waypoint by number first. A user-defined waypoint is then searched by
        /// Identifier in the current account's list, keyed by its ICAO_ID. Unlike the map item
        /// overload, no EPoint is built, so the result may be null.
        /// </summary>
        private IPoint GetPoint(clsNAVItem navItem)
        {
            if (navItem is null)
                return null;

            IPoint point = null;

            if (navItem.Number > 0)
            {
                point = NavigationDataHelperInstance.GetAllWaypoints(true).FirstOrDefault(w => w.PointId == navItem.Number);
            }

            if (point is null && navItem is clsUDWP
                && NavigationDataHelperInstance.UserdefinedWaypoints.ContainsKey(FastroutingData.StartData.CurrentUser.CurrentAccount.ICAO_ID))
            {
                point = NavigationDataHelperInstance.UserdefinedWaypoints[FastroutingData.StartData.CurrentUser.CurrentAccount.ICAO_ID]
                    .FirstOrDefault(w => w is not null && (w.Identifier ?? "") == (navItem.ID ?? ""));
            }

            return point;
        }

        public clsAirWay FindAirway(string airwayIdentifier, int flightlevel, bool useTacanRoutes)
        {
            return NavigationDataHelperInstance.FindAirway(airwayIdentifier, flightlevel, useTacanRoutes);
        }

        /// <summary>
        /// None found gives null and exactly one is returned directly. With several candidates, the
        /// one with the shortest via distance between the departure and destination airports is
        /// chosen.
        /// </summary>
        public clsAirWay FindAWYWithPoint(string airwayIdentifier, IPoint point, int flightlevel, bool useTacanRoutes)
        {
            List<clsAirWay> airways = NavigationDataHelperInstance.FindAirwaysWithPoint(airwayIdentifier, point, flightlevel, useTacanRoutes);

            if (!airways.Any())
                return null;

            if (airways.Count == 1)
            {
                return airways.First();
            }

            return FindClosestAirway(airways);
        }

        /// <summary>
        /// Without both airports the first candidate is returned. Otherwise the smallest via
        /// distance wins, and the strict comparison keeps the earlier airway on a tie. The -1 start
        /// value marks "no distance yet", since the distances are never negative.
        /// </summary>
        private clsAirWay FindClosestAirway(List<clsAirWay> airways)
        {
            if (airways == null || !airways.Any())
                return null;

            if (FastroutingData.StartData.ADEP == null || FastroutingData.StartData.DEST == null)
                return airways.First();

            double shortestDistance = -1;
            clsAirWay viaAirway = null;

            foreach (clsAirWay airway in airways)
            {
                // An airway with no segments scores 0 and therefore beats every airway that has
                // segments.
                double viaDistance = CalculateAirwayViaDistance(FastroutingData.StartData.ADEP, FastroutingData.StartData.DEST, airway);
                if (shortestDistance < 0 || viaDistance < shortestDistance)
                {
                    viaAirway = airway;
                    shortestDistance = viaDistance;
                }
            }

            return viaAirway;
        }

        /// <summary>
        /// Sums great-circle legs from the departure airport through each segment position in list
        /// order to the destination. Example: legs of 100, 50 and 200 give 350. Null segments or
        /// positions are skipped, and any missing input returns 0.
        /// </summary>
        private double CalculateAirwayViaDistance(clsAPT departureAirport, clsAPT destinationAirport, clsAirWay airway)
        {
            if (departureAirport == null || departureAirport.Position == null || destinationAirport == null || destinationAirport.Position == null || airway == null || airway.AwySegments == null || !airway.AwySegments.Any())
                return 0;

            double distance = 0;
            clsPosition from = departureAirport.Position;

            foreach (var airwaySegment in airway.AwySegments)
            {
                if (airwaySegment == null || airwaySegment.Position == null)
                    continue;

                distance += from.GCDistanceTo(airwaySegment.Position);
                from = airwaySegment.Position;
            }

            distance += from.GCDistanceTo(destinationAirport.Position);

            return distance;
        }

        public clsAirWay FindReverseAWYWithPoint(string airwayIdentifier, IPoint point, bool loadTacanRoutes)
        {
            return NavigationDataHelperInstance.FindReverseAirwayWithPoint(airwayIdentifier, point, FastroutingData.StartData.FlightLevel, loadTacanRoutes);
        }

        /// <summary>
        /// The resolved target, rather than the caller's original item, is passed on as the end.
        /// The core therefore draws to the resolved NAV even for a crossing-type target.
        /// </summary>
        public void CreateRouteBySRS(clsRouteObjects objects, int srsId, clsMapItem fromItem, clsMapItem toItem, bool performDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                clsMapItem item = GetMapItem(toItem);
                clsSRSData srsData = FindSRSInSRSList(srsId);
                CreateRouteBySRS(objects, srsData, fromItem, item, performDistanceCalculation);
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        public void CreateRouteByNamedSRS(clsRouteObjects objects, string srsIdentifier, clsMapItem fromItem, clsMapItem toItem, bool performDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                // An empty identifier draws only the route chosen by from/to alone; the
                // identifier search is not used then.
                if (string.IsNullOrEmpty(srsIdentifier))
                {
                    CreateRouteBySRS(objects, fromItem, toItem, performDistanceCalculation);
                    return;
                }

                // The resolved item is used only for the search; the original target is passed on
                // so that the last leg ends at it.
                clsMapItem item = GetMapItem(toItem);
                clsSRSData srsData = FindSRSInSRSList(srsIdentifier, fromItem, item);
                CreateRouteBySRS(objects, srsData, fromItem, toItem, performDistanceCalculation);
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Searches every stored route that runs from the start item to the resolved target. The
        /// original target is passed on for the last leg.
        /// </summary>
        public void CreateRouteBySRS(clsRouteObjects objects, clsMapItem fromItem, clsMapItem toItem, bool performDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                clsMapItem item = GetMapItem(toItem);
                clsSRSData srsData = FindSRSInSRSList(fromItem, item);
                CreateRouteBySRS(objects, srsData, fromItem, toItem, performDistanceCalculation);
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Draws lines between consecutive SRS points from the point whose ID equals the start Id
        /// up to the point whose ID equals the target Id. LoadAll is forced true for the lookups
        /// and restored in finally, including after the early return.
        /// </summary>
        public void CreateRouteBySRS(clsRouteObjects objects, clsSRSData srsData, clsMapItem fromItem, clsMapItem toItem, bool PerformDistanceCalculation)
        {
            const string CLS_NAME = "Map - clsMap";
            bool LoadALL = FastroutingData.Common.LoadAll;
            try
            {
                FastroutingData.Common.LoadAll = true;
                if (srsData is null || fromItem is null)
                {
                    return;
                }

                clsMapItem mItem = GetMapItem(toItem);

                clsPosition oldPos = null;
                clsPosition newPos = null;
                bool IsInSRS = false;
                foreach (var srsPoint in srsData.SRSPoints)
                {
                    if (srsPoint == null)
                        continue;

                    // first we must find the right Item to start with.
                    if ((srsPoint.ID ?? "") == (fromItem.Id ?? ""))
                    {
                        IsInSRS = true;
                    }

                    if (IsInSRS)
                    {
                        // oldPos takes the previous position only once one exists, so the first
                        // point in range draws nothing.
                        if (newPos is not null) // but only one old one.
                        {
                            oldPos = newPos;
                        }

                        // The position advances even when the point cannot be resolved to an item.
                        // An unresolved point gets no line to it, but it is still where the next
                        // line starts.
                        newPos = srsPoint.Position;
                        clsMapItem newItem = null;

                        if (srsPoint.Point != null && srsPoint.Point.PointId > 0)
                        {
                            newItem = LoadNAVFromSQL(srsPoint.Point.PointId, false);
                        }
                        else
                        {
                            newItem = FindClosestNAV(srsPoint.ID, newPos, false);
                        }

                        // An ID that parses as a position, with no matching NAV, becomes a bare
                        // map item at that parsed position.
                        if (newItem == null && clsPosition.IsPosition(srsPoint.ID))
                        {
                            clsPosition position = clsPosition.GetPositionFromString(srsPoint.ID);
                            if (position != null)
                            {
                                newItem = new clsMapItem(position);
                                newItem.Id = srsPoint.ID;
                            }
                        }

                        if (oldPos is not null && newItem is not null)
                        {
                            // When the Id reaches the target's resolved Id, the caller's target
                            // item is drawn instead, so the route ends on the exact item that was
                            // passed in.
                            if ((newItem.Id ?? "") == (mItem.Id ?? ""))
                                newItem = toItem;
                            NewRouteLine(objects, oldPos, newItem, PerformDistanceCalculation);
                        }

                        GreenSRS = false;
                    }
                    // then we are done if we have used all SRS Points between the from and to. except that the endpoint is also the start point
                    if ((srsPoint.ID ?? "") == (mItem.Id ?? ""))
                    {
                        // This runs after drawing, so the target point still gets its line. If the
                        // start Id appears again later, drawing resumes from the last kept
                        // position, because oldPos and newPos are not reset. When the start and
                        // target share an Id, only that one point is in range and no line is
                        // drawn.
                        IsInSRS = false;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
            finally
            {
                FastroutingData.Common.LoadAll = LoadALL;
            }
        }

        /// <summary>
        /// A crossing-type item is replaced by the NAV at the first point of its star data. The NAV
        /// is found by number, or else as the closest NAV by ID and position. Any other item is
        /// returned unchanged, and null input gives null.
        /// </summary>
        private clsMapItem GetMapItem(clsMapItem mapItem)
        {
            const string CLS_NAME = "Map - clsMap";
            clsMapItem item = null;
            bool loadAll = FastroutingData.Common.LoadAll;
            try
            {
                FastroutingData.Common.LoadAll = true;
                if (mapItem is null)
                {
                    return item;
                }

                if (mapItem.Type == MapItemType.NAVAndAirwayCrossing)
                {
                    // The Item of a crossing-type map item is cast directly to clsStarData; any
                    // other Item type throws and is rethrown wrapped.
                    var SP = ((clsStarData)mapItem.Item).FirstPoint();
                    if (SP.NAVNumber > 0)
                    {
                        item = LoadNAVFromSQL(SP.NAVNumber, false);
                    }
                    else
                    {
                        item = FindClosestNAV(SP.ID, SP.Position, true);
                    }
                }
                else
                {
                    item = mapItem;
                }
                return item;
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
            finally
            {
                FastroutingData.Common.LoadAll = loadAll;
            }
        }

        /// <summary>
        /// If any stored route carries the identifier, only those are searched. An unknown or
        /// unmatched identifier falls back to searching every stored route.
        /// </summary>
        private clsSRSData FindSRSInSRSList(string srsIdentifier, clsMapItem fromItem, clsMapItem toItem)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {
                List<clsSRSData> srsItems = new();

                bool start = false;
                List<clsSRSData> lstSRS;
                if (PPSData.FastroutingData.DataLists.SRSList.Any(s => s is not null && !string.IsNullOrEmpty(s.Identifier) && (s.Identifier ?? "") == (srsIdentifier ?? "")))
                    lstSRS = PPSData.FastroutingData.DataLists.SRSList.Where(s => s is not null && !string.IsNullOrEmpty(s.Identifier) && (s.Identifier ?? "") == (srsIdentifier ?? "")).ToList();
                else
                    lstSRS = PPSData.FastroutingData.DataLists.SRSList;

                foreach (var item in lstSRS)
                {
                    foreach (var srsPoint in item.SRSPoints)
                    {
                        // A route qualifies when a point matches the start and a later point
                        // matches the target without also matching the start. The start flag is
                        // reset after each route.
                        if (CompareItems(srsPoint, fromItem))
                            start = true;

                        if (start && CompareItems(srsPoint, toItem) && !CompareItems(srsPoint, fromItem))
                        {
                            srsItems.Add(item);
                            break;
                        }
                    }
                    start = false;
                }

                return GetSRSDataFromTo(srsItems, fromItem, toItem);
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Measures each candidate from the start point to the target and returns the candidate
        /// with the smallest distance. Ties keep the earlier route, and an empty list gives null.
        /// </summary>
        private clsSRSData GetSRSDataFromTo(List<clsSRSData> srsItems, clsMapItem fromItem, clsMapItem toItem)
        {
            const string CLS_NAME = "Map - clsMap";
            try
            {

                bool foundStart;
                double Dist;
                clsSRSData copyItem = null;

                // This is used to get the shortest distance in all SRS Items.
                foreach (var item in srsItems)
                {
                    Dist = 0d;
                    foundStart = false;
                    clsSRSData.clsSRSPoint lastPoint = null;

                    foreach (var srsPoint in item.SRSPoints)
                    {
                        // The leg into a point is added only after the start has been seen, so the
                        // distance starts at the start point. Example: start P2, then P3 and
                        // target P4, with legs of 30 and 20, gives a UsedDist of 50.
                        if (foundStart && lastPoint is not null)
                            Dist += lastPoint.Position.GCDistanceTo(srsPoint.Position);

                        // Matching here uses Id only, while candidate selection used Id together
                        // with position.
                        if ((srsPoint.ID ?? "") == (fromItem.Id ?? ""))
                            foundStart = true;
                        if (foundStart && (srsPoint.ID ?? "") == (toItem.Id ?? "") && (srsPoint.ID ?? "") != (fromItem.Id ?? ""))
                        {
                            // UsedDist is written onto the shared SRS object. A route on which the
                            // target is not reached keeps whatever UsedDist it held before.
                            item.UsedDist = Dist;
                            break;
                        }

                        lastPoint = srsPoint;
                    }
                    if (copyItem is null)
                        copyItem = item;
                    if (item.UsedDist < copyItem.UsedDist)
                        copyItem = item;
                }

                return copyItem;
            }
            catch (Exception ex)
            {
                throw new Exception(CLS_NAME, ex);
            }
        }

        /// <summary>
        /// Equal Ids match only when the positions are equal too. An SRS ID that is written as a
        /// position matches any item at that same position. Equal Ids with different positions do
        /// not fall through to the position test.
        /// </summary>
        private bool CompareItems(clsSRSData.clsSRSPoint srsPoint, clsMapItem mapItem)
        {
            if (srsPoint == null || mapItem == null)
                return false;

            if ((srsPoint.ID ?? "") == (mapItem.Id ?? ""))
            {
                if(srsPoint.Position.Equals(mapItem.Position))
                    return true;
            }
            else if (clsPosition.IsPosition(srsPoint.ID) && mapItem.Position.Equals(srsPoint.Position))
            {
                return true;
            }

            return false;
        }
    }
}
