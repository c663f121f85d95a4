/*
 * Decides which airway links two consecutive navigation points, and draws the map overlays: FIR
 * boundaries and avoided FIRs, passenger-info labels, wind barbs, user graphics, grid lines,
 * great-circle lines and bullseye markers. OnSameAwy takes the airway lists of both points from
 * GetAwysFromNavItem and keeps the ones they share. Unless told to skip the check, it vets each
 * shared airway through the IsAirwayOpen chain, then caches the answer in _SameAwyBuffer until
 * ResetSameAwyBuffer clears it. The drawing methods project positions with MapData.NewMapPoint and
 * paint onto the shared graphics g, or wg for wind symbols, mostly using flight settings from
 * FastroutingData.StartData. Most methods wrap any failure in a new Exception whose inner
 * exception is the original.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SelnoTix.Legacy.Navigation;
using System.Drawing.Imaging;
using System.Linq;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using SelnoTix.Domain.ASNAV;
using Grb2Fastrouting;
using SelnoTix.NavigationDataManager;
using SelnoTix.NavigationDatabase.Interfaces;


using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap
    {

        /// <summary>
        /// Returns the "/"-separated airway list for a point, looked up by its numeric Number. Fix,
        /// VOR, NDB, published RVSM, TACAN and airway-fix items are handled; any other type leaves
        /// Id at 0 and yields an empty string without calling the helper.
        /// </summary>
        public string GetAwysFromNavItem(clsMapItem Item)
        {
            int Id = 0;
            try
            {
                switch (Item.Type)
                {
                    // Both the FixPoint and the AWYFix cases expect Item.Item to be a clsAWYFix,
                    // so an item of either type holding another class fails the cast and is
                    // rethrown wrapped.
                    case MapItemType.FixPoint:
                        {
                            Id = ((clsAWYFix)Item.Item).Number;
                            break;
                        }

                    case MapItemType.VOR:
                        {
                            Id = ((clsVOR)Item.Item).Number;
                            break;
                        }

                    case MapItemType.NDB:
                        {
                            Id = ((clsNDB)Item.Item).Number;
                            break;
                        }

                    case MapItemType.PublishedRVSMPoint:
                        {
                            Id = ((clsRVSM)Item.Item).Number;
                            break;
                        }

                    case MapItemType.TACAN:
                        {
                            Id = ((clsTACAN)Item.Item).Number;
                            break;
                        }

                    case MapItemType.AWYFix:
                        {
                            Id = ((clsAWYFix)Item.Item).Number;
                            break;
                        }
                }


                // Zero means no case above matched, so the lookup is skipped.
                if (Id == 0)
                {
                    return string.Empty;
                }

                return NAVDataHelperInstance.GetAirwaysFromPointId(Id);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Empties the OnSameAwy result cache so the next calls look airways up again instead of
        /// reusing earlier answers.
        /// </summary>
        public void ResetSameAwyBuffer()
        {
            try
            {
                _SameAwyBuffer.Clear();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Runs the full check, so every shared airway must pass IsAirwayOpen before it can be
        /// returned.
        /// </summary>
        public string OnSameAwy(clsMapItem PrevItem, clsMapItem Item, string PreferredAWY)
        {
            try
            {
                return OnSameAwy(PrevItem, Item, PreferredAWY, false);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Returns the airway id shared by PrevItem and Item, or an empty string if they share
        /// none. If PreferredAWY is among the qualifying shared airways it wins; otherwise the last
        /// candidate collected is returned. With BypassChk true, shared airways are accepted
        /// without the IsAirwayOpen check. Results go into _SameAwyBuffer, so repeated calls for
        /// the same pair are answered from the cache.
        /// </summary>
        public string OnSameAwy(clsMapItem PrevItem, clsMapItem Item, string PreferredAWY, bool BypassChk)
        {
            string PrevItemAwy = "";
            string ItemAwy = "";
            string[] PrevSplit = null;
            string[] ItemSplit = null;
            var ret = new List<string>();
            string PrevId = "";
            string Id = "";
            string BufferID = "";
            try
            {

                // will check if there is an AWY in the buffer
                if (PrevItem != null & Item != null)
                {
                    // The key combines both item ids, the current flight level, the preferred
                    // airway and the bypass flag, so a change to any of these gives a separate
                    // cache entry. The STD date and the TACAN setting are not part of the key, so
                    // entries made under earlier values stay in use until ResetSameAwyBuffer runs.
                    BufferID = PrevItem.Id + "-" + Item.Id + "-" + PPSData.FastroutingData.StartData.FlightLevel + "-" + PreferredAWY + "-" + BypassChk;
                }
                if (_SameAwyBuffer.Contains(BufferID))
                {
                    Id = Conversions.ToString(_SameAwyBuffer[BufferID]);
                }
                else
                {
                    if (PrevItem != null)
                    {
                        PrevItemAwy = GetAwysFromNavItem(PrevItem);
                        if (PrevItemAwy != null && !string.IsNullOrEmpty(PrevItemAwy))
                        {
                            PrevSplit = PrevItemAwy.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        }
                    }
                    if (Item != null)
                    {
                        ItemAwy = GetAwysFromNavItem(Item);
                        if (ItemAwy != null && !string.IsNullOrEmpty(ItemAwy))
                        {
                            ItemSplit = ItemAwy.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        }
                    }

                    // If either point has no airways, the method returns the empty Id and stores
                    // nothing in the cache.
                    if (PrevSplit == null || ItemSplit == null)
                    {
                        return Id;
                    }

                    // Swapping makes PrevSplit the shorter list, so the outer loop walks fewer
                    // entries. PrevItem and Item are still passed to IsAirwayOpen in their
                    // original from/to order.
                    if (PrevSplit.Length > ItemSplit.Length)
                    {
                        string[] swap = (string[])ItemSplit.Clone();
                        ItemSplit = (string[])PrevSplit.Clone();
                        PrevSplit = (string[])swap.Clone();
                    }
                    // The shorter list is walked from its end, so ret collects matches in reverse
                    // order. Example: Prev "A1/B2/C3" and Item "B2/C3/D4" are the same length, so
                    // there is no swap; the walk visits C3, B2, A1, and ret becomes [C3, B2].
                    foreach (string item in Enumerable.Reverse(PrevSplit))
                    {
                        PrevId = item;
                        PrevId = PrevId.Trim();
                        // When TACAN routes are not loaded, ids the helper reports as TACAN routes
                        // are skipped; when they are loaded, every id is considered.
                        if (PPSData.FastroutingData.StartData.LoadTacanRoutes == false && NAVDataHelperInstance.IsTacanRoute(PrevId) == false ||
                            PPSData.FastroutingData.StartData.LoadTacanRoutes == true)
                        {
                            if (Array.IndexOf(ItemSplit, PrevId) >= 0)
                            {
                                // Bypassing accepts any shared airway straight away; otherwise the
                                // airway must be found, open and free of a CDR closure for the
                                // current STD and flight level.
                                if (BypassChk)
                                {
                                    if (!ret.Contains(PrevId))
                                    {
                                        ret.Add(PrevId);
                                    }
                                }
                                else if (IsAirwayOpen(PrevId, PPSData.FastroutingData.StartData.STDDate, PrevItem, Item, PPSData.FastroutingData.StartData.FlightLevel, PPSData.FastroutingData.StartData.LoadTacanRoutes))
                                {
                                    if (!ret.Contains(PrevId))
                                    {
                                        ret.Add(PrevId);
                                    }
                                }
                            }
                        }

                    }
                    // Id takes each candidate in turn and stops early on the preferred one. With
                    // ret [C3, B2], a preferred "C3" returns C3, while an empty or unmatched
                    // preference leaves Id at the last entry, B2.
                    foreach (string item in ret)
                    {
                        PrevId = item;

                        Id = PrevId;
                        if ((PrevId ?? "") == (PreferredAWY ?? ""))
                        {
                            break;
                        }

                    }

                    // Add to Buffer
                    if (!_SameAwyBuffer.Contains(BufferID))
                    {
                        // An empty result is cached too, so a pair with no usable common airway is
                        // not recomputed until the buffer is reset.
                        _SameAwyBuffer.Add(BufferID, Id);
                    }
                }

                return Id;
            }
            catch (Exception ex)
            {

                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Returns false when either map item, or its wrapped item, is missing. Otherwise it
        /// unwraps both items and hands them down the overload chain.
        /// </summary>
        private bool IsAirwayOpen(string airwayId, DateTime std, clsMapItem fromItem, clsMapItem toItem, int flightLevel, bool loadTacanRoutes)
        {
            // Make Sure
            if (fromItem == null || toItem == null || fromItem.Item == null || toItem.Item == null)
            {
                return false;
            }

            // Cast to clasNAVItems
            clsNAVItem fromNavItem = fromItem.Item as clsNAVItem;
            clsNAVItem toNavItem = toItem.Item as clsNAVItem;

            // Make Sure that cast is not null
            if (fromNavItem == null || toNavItem == null)
            {
                // Items that are not clsNAVItem, such as other map objects, cannot be resolved to
                // points and count as closed.
                return false;
            }

            return IsAirwayOpen(airwayId, std, fromNavItem, toNavItem, flightLevel, loadTacanRoutes);
        }

        /// <summary>
        /// Turns both navigation items into IPoint values with GetPoint so the airway can be
        /// matched by point identifiers.
        /// </summary>
        private bool IsAirwayOpen(string airwayId, DateTime std, clsNAVItem fromItem, clsNAVItem toItem, int flightLevel, bool loadTacanRoutes)
        {
            IPoint fromPoint = GetPoint(fromItem);
            IPoint toPoint = GetPoint(toItem);
            return IsAirwayOpen(airwayId, std, fromPoint, toPoint, flightLevel, loadTacanRoutes);
        }

        /// <summary>
        /// An airway is open only if it is found between the two point identifiers at this flight
        /// level and the navigation helper reports it open for the departure and destination. In
        /// addition, no consecutive segment pair along it may be CDR-closed.
        /// </summary>
        private bool IsAirwayOpen(string airwayId, DateTime std, IPoint fromPoint, IPoint toPoint, int flightLevel, bool loadTacanRoutes)
        {
            clsAirWay airway = NavigationDataHelperInstance.FindAirway(airwayId, fromPoint.Identifier, toPoint.Identifier, flightLevel, loadTacanRoutes);
            if (airway == null)
            {
                return false;
            }

            // The ADEP and DEST from the start data are passed along with the segment end points,
            // so the result depends on the current flight's airports as well.
            if (!NavigationDataHelperInstance.IsAirwayOpen(airway, fromPoint, toPoint, flightLevel, PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST))
            {
                return false;
            }

            // CDR-Closure
            clsAirWaySegment certFix = null;
            // Walks every consecutive segment pair of the whole airway, not just the part between
            // fromPoint and toPoint. certFix holds the previous segment and wy.PtId the current
            // point. Traced through the flags: the method returns false as soon as one pair makes
            // CDRClosure return -1 and rewrite the point id passed by ref. A pair that does not
            // trigger leaves TriggMin false, so SegnumMin stays 0 and the walk goes on.
            int SegnumMin = 0;
            bool TriggMin = false;
            foreach (clsAirWaySegment wy in airway.AwySegments)
            {
                if (certFix != null)
                {
                    string PrevFix = wy.PtId;
                    string PrevFix1 = PrevFix;
                    // The non-short-circuit & means CDRClosure runs for every pair. The comparison
                    // uses a copy, PrevFix1, so the rewritten value can be checked against the
                    // original id.
                    if (CDRClosure(PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST, PPSData.FastroutingData.StartData.STDDate, certFix, ref PrevFix1, PPSData.FastroutingData.StartData.FlightLevel,
                    PPSData.FastroutingData.StartData.StartUpMode, loadTacanRoutes, PPSData.FastroutingData.StartData.OrigBLPos, PPSData.FastroutingData.StartData.OrigTRPos, PPSData.FastroutingData.StartData.DrawWeekendRoutes,
                    PPSData.FastroutingData.StartData.Speed, PPSData.FastroutingData.StartData.CDR2Closed) == -1 & (PrevFix1 ?? "") != (PrevFix ?? ""))
                    {
                        TriggMin = true;
                    }
                    if (TriggMin)
                    {
                        SegnumMin = -1;
                    }

                    if (TriggMin & (PrevFix1 ?? "") == (PrevFix ?? ""))
                    {
                        TriggMin = false;
                    }
                    if (SegnumMin == -1)
                    {
                        return false;
                    }
                }
                // The first segment only seeds certFix, so a single-segment airway is never
                // checked for closure and counts as open.
                certFix = wy;
            }
            return true;
        }

        /// <summary>
        /// Draws every FIR/UIR outline from the navigation data. It then hatches the FIRs named in
        /// StartData.AvoidFIR, so avoided regions sit on top of the outlines.
        /// </summary>
        public void DrawFIRFromSQL()
        {
            try
            {
                var list = NAVDataHelperInstance.GetFIRUIRList();

                foreach (var firShape in list)
                {
                    // With false, a shape is drawn only while ViewHandler.DrawFIR is on.
                    DrawFIRShape(firShape, false);
                }


                // Draw FIR-Avoid
                if (!string.IsNullOrEmpty(PPSData.FastroutingData.StartData.AvoidFIR))
                {
                    // Spaces and commas become "/" and the whole string is wrapped in slashes, so
                    // each code can be matched as a delimited token. Example: "ED, LF" becomes
                    // "ED//LF", then "ED/LF", then "/ED/LF/". Leftover empty tokens such as "//"
                    // do not affect the matching.
                    var strAvoidFIR = PPSData.FastroutingData.StartData.AvoidFIR.Replace(" ", "/");
                    strAvoidFIR = strAvoidFIR.Replace(",", "/");
                    strAvoidFIR = strAvoidFIR.Replace("//", "/");
                    strAvoidFIR = "/" + strAvoidFIR + "/";

                    // Every FIR code is assumed to be at least three characters long, since
                    // CheckAvoidFIR takes substrings of lengths 3, 2 and 1. A shorter code throws
                    // while this sequence is enumerated, and the error comes out wrapped from this
                    // method.
                    var avoidFirShapes = list.Where(f => CheckAvoidFIR(f, strAvoidFIR));

                    foreach (var firShape in avoidFirShapes)
                    {
                        DrawFIRShape(firShape, true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        /// <summary>
        /// A FIR counts as avoided when the avoid list contains its full ICAO code or its first
        /// three, two or one characters as a whole token. Example: FIR "EDGG" matches a list
        /// holding "EDGG", "EDG", "ED" or "E", but not "EDGGX".
        /// </summary>
        private bool CheckAvoidFIR(clsFIRShape firShape, string avoidFirString)
        {
            if (avoidFirString.IndexOf("/" + firShape.FIRIcao + "/", StringComparison.Ordinal) >= 0 ||
                avoidFirString.IndexOf("/" + firShape.FIRIcao.Substring(0, 3) + "/", StringComparison.Ordinal) >= 0 ||
                avoidFirString.IndexOf("/" + firShape.FIRIcao.Substring(0, 2) + "/", StringComparison.Ordinal) >= 0 ||
                avoidFirString.IndexOf("/" + firShape.FIRIcao.Substring(0, 1) + "/", StringComparison.Ordinal) >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unwraps a map item that must hold a clsFIRShape; any other content fails the cast and is
        /// rethrown wrapped.
        /// </summary>
        private bool DrawFIRShape(clsMapItem MapItem, bool AvoidFIR)
        {
            try
            {
                clsFIRShape FIRShape = (clsFIRShape)MapItem.Item;

                return DrawFIRShape(FIRShape, AvoidFIR);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Converts the FIR to a map shape and draws it only when it falls inside the visible map
        /// area. Avoided FIRs get a red 50% hatch fill; other FIRs get an outline in the shape's
        /// line colour. The return value is always false.
        /// </summary>
        private bool DrawFIRShape(clsFIRShape FIRShape, bool AvoidFIR)
        {
            try
            {
                // Avoided FIRs are drawn even when the FIR layer is switched off.
                if (ViewHandler.DrawFIR | AvoidFIR)
                {
                    var sFIR = PPSData.FastroutingData.FIRData.GetFIRMapShape(FIRShape);
                    if (PPSData.FastroutingData.MapData.InsideMapArea(sFIR))
                    {
                        if (AvoidFIR)
                        {
                            var fillRegion = GetRegion(sFIR);
                            // Transparent background with red foreground keeps the map underneath
                            // visible through the hatch.
                            FillRegionHatchBrush(fillRegion, HatchStyle.Percent50, Color.Transparent, Color.Red);
                        }
                        else
                        {
                            Point[] Points;
                            // Shapes crossing the date line are converted with the alternate
                            // point-list mode so the polygon does not stretch across the whole
                            // map.
                            if (MapShapeCrossingDateLine(sFIR))
                            {
                                Points = GetPointList(sFIR, 1);
                            }
                            else
                            {
                                Points = GetPointList(sFIR);
                            }

                            g.DrawPolygon(new Pen(sFIR.LineColor), Points);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Hands PAX-info drawing to the loader instance obtained for the current NAV data set.
        /// </summary>
        public void DrawPAXInfoFromSQL()
        {
            try
            {
                PaxInfoDataLoader.Instance(PPSData.FastroutingData.StartData.NAVDataSet).DoDrawPAXInfoFromSQL();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws one passenger-info item by its Type: "City" gets a two-line label with a marker,
        /// "Ocean" gets a coloured name label. Any other type draws nothing, yet still returns
        /// true.
        /// </summary>
        private bool DrawPaxInfo(clsPaxInfo PaxInfo)
        {
            try
            {
                string label;
                if (PaxInfo.Type == "City")
                {
                    // Text2 is printed above Text1, and the label is offset 10 px right and 10 px
                    // up from the marker.
                    label = PaxInfo.Text2 + "\r\n" + PaxInfo.Text1;
                    var pos = PPSData.FastroutingData.MapData.NewMapPoint(PaxInfo.Position);
                    DrawLabel(new Point(pos.x, pos.y), label, LabelSize, new Point(10, -10));
                    // Fills a 10 x 10 px square centred on the projected city position.
                    g.FillRectangle(Brushes.Firebrick, pos.x - 5, pos.y - 5, 10, 10);
                }

                if (PaxInfo.Type == "Ocean")
                {
                    label = PaxInfo.Text1;
                    var pos = PPSData.FastroutingData.MapData.NewMapPoint(PaxInfo.Position);
                    int fontSize = 12;
                    // Names containing "ocean" (any case) use size 20, names containing "strait"
                    // use 10, and all others use 12. "ocean" is tested first, so a name containing
                    // both words uses 20.
                    if (PaxInfo.Text1.ToLower().IndexOf("ocean") >= 0)
                    {
                        fontSize = 20;
                    }
                    else if (PaxInfo.Text1.ToLower().IndexOf("strait") >= 0)
                    {
                        fontSize = 10;
                    }

                    DrawLabel(new Point(pos.x, pos.y), label, fontSize, false, false, new Point(0, 0), Color.BlueViolet);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// When the wind layer is on, checks with tjekWindData that wind data exists for the
        /// flight. It then asks the GRIB controller for wind at each entry of WindPositions and
        /// draws one symbol per returned point. Progress messages go out through Map_Action before
        /// and after loading.
        /// </summary>
        public void DrawWind()
        {
            Grb2Fastrouting.Grb2FstController Grb2FstController;
            ArrayList MetPositions = new ArrayList();
            Grb2Fastrouting.MetPoint item;
            double Lat;
            double Lon;
            int FlightLevel;
            DateTime Std;
            DateTime Eta;

            MapProcess mp = new MapProcess();
            try
            {
                if (ViewHandler.DrawWind)
                {
                    // The controller is built from the met directory with a trailing backslash
                    // added if it is missing.
                    string Path = SelnoTix.Legacy.PPS2CBSettings.MetDir;
                    if (!Path.EndsWith("\\"))
                    {
                        Path += "\\";
                    }

                    Grb2FstController = new Grb2Fastrouting.Grb2FstController(Path);
                    mp.Start("Loading Wind data");
                    Map_Action?.Invoke(mp.ToString());

                    // When data is missing, the user is told once and the wind layer is switched
                    // off, so later redraws do not ask again. This early return skips mp.Stop and
                    // the second progress message.
                    if (!tjekWindData())
                    {
                        Interaction.MsgBox("No wind-data available at the time of the flight", MsgBoxStyle.OkOnly);
                        ViewHandler.DrawWind = false;
                        return;
                    }

                    Std = PPSData.FastroutingData.StartData.STDDate;
                    FlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
                    foreach (var P in WindPositions)
                    {
                        // Positions are rounded to whole degrees with Math.Round's default to-even
                        // rule, so 2.5 gives 2 and 3.5 gives 4. A latitude of exactly 0 is nudged
                        // to 0.1.
                        Lat = (int)Math.Round(P.Latitude);
                        if (Lat == 0d)
                        {
                            Lat = Lat + 0.1;
                        }

                        Lon = (int)Math.Round(P.Longitude);
                        // The time for each point is the STD plus the great-circle time from ADEP
                        // to that point at the planned speed, added as minutes. Example: a point
                        // 90 minutes out at an 08:00 STD is queried for 09:30.
                        Eta = Std.AddMinutes(PPSData.FastroutingData.StartData.ADEP.Position.GCTimeToPos(P, PPSData.FastroutingData.StartData.Speed));
                        item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                        MetPositions.Add(item);
                    }

                    // The controller returns the list with wind filled in, replacing the request
                    // list.
                    MetPositions = Grb2FstController.GetMetData_Array(MetPositions);
                    foreach (object o in MetPositions)
                    {
                        item = (Grb2Fastrouting.MetPoint)o;

                        // Returned coordinates are rounded again to whole degrees for placement,
                        // so a nudged 0.1 latitude is drawn at 0.
                        DrawWindPoint((int)Math.Round(item.LAT), (int)Math.Round(item.LON), item.WindDirection, item.WindSpeed);
                    }
                    mp.Stop("Wind data loaded.");
                    Map_Action?.Invoke(mp.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Returns false if the met data has no wind for any of six probe points: departure at STD,
        /// destination at its great-circle ETA, and the four corners of the original map box. Each
        /// corner is given the great-circle time from ADEP to it. A point whose direction and speed
        /// both come back as 999 counts as missing.
        /// </summary>
        public bool tjekWindData()
        {
            // This local list shadows the WindPositions member read by DrawWind, so the probe
            // points never change the points drawn.
            ArrayList WindPositions = new ArrayList();
            Grb2Fastrouting.MetPoint item;
            var retur = true;
            double Lat;
            double Lon;
            int FlightLevel;
            DateTime Std;
            DateTime Eta;

            try
            {
                string Path = SelnoTix.Legacy.PPS2CBSettings.MetDir;
                if (!Path.EndsWith("\\"))
                {
                    Path += "\\";
                }

                var Grb2FstController = new Grb2Fastrouting.Grb2FstController(Path);

                Std = PPSData.FastroutingData.StartData.STDDate;
                FlightLevel = PPSData.FastroutingData.StartData.FlightLevel;
                {
                    Lat = (int)Math.Round(PPSData.FastroutingData.StartData.ADEP.Position.Latitude);
                    // After rounding, latitudes of 0 and -90 are moved to 0.1 and -89.9, and 90 to
                    // 89.9, before the request is sent.
                    if (Lat == 0 || Lat == -90)
                    {
                        Lat = Lat + 0.1;
                    }
                    else if (Lat == 90)
                    {
                        Lat = Lat - 0.1;
                    }

                    Lon = (int)Math.Round(PPSData.FastroutingData.StartData.ADEP.Position.Longitude);
                    Eta = Std;
                    item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                    WindPositions.Add(item);
                }

                {
                    Lat = (int)Math.Round(PPSData.FastroutingData.StartData.DEST.Position.Latitude);
                    if (Lat == 0 || Lat == -90)
                    {
                        Lat = Lat + 0.1;
                    }
                    else if (Lat == 90)
                    {
                        Lat = Lat - 0.1;
                    }

                    Lon = (int)Math.Round(PPSData.FastroutingData.StartData.DEST.Position.Longitude);
                    // The destination is probed at STD plus the great-circle time from ADEP at
                    // StartData.Speed, as in DrawWind.
                    Eta = Std.AddMinutes(PPSData.FastroutingData.StartData.ADEP.Position.GCTimeToPos(PPSData.FastroutingData.StartData.DEST.Position, PPSData.FastroutingData.StartData.Speed));
                    item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                    WindPositions.Add(item);
                }

                {
                    // The bottom-left and top-right positions of the original map box supply the
                    // four corners: BL, (TR latitude, BL longitude), TR, and (BL latitude, TR
                    // longitude).
                    Lat = (int)Math.Round(PPSData.FastroutingData.StartData.OrigBLPos.Latitude);
                    if (Lat == 0 || Lat == -90)
                    {
                        Lat = Lat + 0.1;
                    }
                    else if (Lat == 90)
                    {
                        Lat = Lat - 0.1;
                    }

                    Lon = (int)Math.Round(PPSData.FastroutingData.StartData.OrigBLPos.Longitude);
                    Eta = Std.AddMinutes(PPSData.FastroutingData.StartData.ADEP.Position.GCTimeToPos(PPSData.FastroutingData.StartData.OrigBLPos, PPSData.FastroutingData.StartData.Speed));
                    item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                    WindPositions.Add(item);
                }
                {
                    Lat = (int)Math.Round(PPSData.FastroutingData.StartData.OrigTRPos.Latitude);
                    if (Lat == 0 || Lat == -90)
                    {
                        Lat = Lat + 0.1;
                    }
                    else if (Lat == 90)
                    {
                        Lat = Lat - 0.1;
                    }

                    // This corner pairs the top latitude with the left longitude, so its time is
                    // computed from a position built from both.
                    Lon = (int)Math.Round(PPSData.FastroutingData.StartData.OrigBLPos.Longitude);
                    Eta = Std.AddMinutes(PPSData.FastroutingData.StartData.ADEP.Position.GCTimeToPos(new clsPosition(PPSData.FastroutingData.StartData.OrigTRPos.Latitude, PPSData.FastroutingData.StartData.OrigBLPos.Longitude), PPSData.FastroutingData.StartData.Speed));
                    item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                    WindPositions.Add(item);
                }

                {
                    Lat = (int)Math.Round(PPSData.FastroutingData.StartData.OrigTRPos.Latitude);
                    if (Lat == 0 || Lat == -90)
                    {
                        Lat = Lat + 0.1;
                    }
                    else if (Lat == 90)
                    {
                        Lat = Lat - 0.1;
                    }

                    Lon = (int)Math.Round(PPSData.FastroutingData.StartData.OrigTRPos.Longitude);
                    Eta = Std.AddMinutes(PPSData.FastroutingData.StartData.ADEP.Position.GCTimeToPos(PPSData.FastroutingData.StartData.OrigTRPos, PPSData.FastroutingData.StartData.Speed));
                    item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                    WindPositions.Add(item);
                }
                {
                    Lat = (int)Math.Round(PPSData.FastroutingData.StartData.OrigBLPos.Latitude);
                    if (Lat == 0 || Lat == -90)
                    {
                        Lat = Lat + 0.1;
                    }
                    else if (Lat == 90)
                    {
                        Lat = Lat - 0.1;
                    }

                    Lon = (int)Math.Round(PPSData.FastroutingData.StartData.OrigTRPos.Longitude);
                    Eta = Std.AddMinutes(PPSData.FastroutingData.StartData.ADEP.Position.GCTimeToPos(new clsPosition(PPSData.FastroutingData.StartData.OrigBLPos.Latitude, PPSData.FastroutingData.StartData.OrigTRPos.Longitude), PPSData.FastroutingData.StartData.Speed));
                    item = new Grb2Fastrouting.MetPoint(Lat, Lon, FlightLevel, Eta);
                    WindPositions.Add(item);
                }

                WindPositions = Grb2FstController.GetMetData_Array(WindPositions);
                foreach (object o in WindPositions)
                {
                    item = (Grb2Fastrouting.MetPoint)o;
                    // Both values must be 999; a point with only one of them set to 999 still
                    // counts as having data.
                    if (item.WindDirection == 999 & item.WindSpeed == 999)
                        retur = false;
                }
                return retur;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws a wind symbol at a whole-degree position on the wind graphics wg, rotated by the
        /// wind direction in degrees, but only if the position is inside the map area. Symbol
        /// shapes marked Fill are filled gray; the others are outlined gray.
        /// </summary>
        public void DrawWindPoint(int Lat, int Lon, int Direction, int Speed)
        {
            try
            {
                var MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(new clsPosition(Lat, Lon));

                if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoint.Position))
                {
                    var b = new Matrix(); // default identity matrix
                    try
                    {
                        // Translate followed by Rotate uses the default prepend order, so symbol
                        // points are first turned about their own origin and then moved to the map
                        // point. In the y-down GDI+ space a positive angle turns clockwise on
                        // screen.
                        b.Translate(MapPoint.x, MapPoint.y);
                        b.Rotate(Direction);
                        wg.Transform = b;
                        string Hemisphere;
                        // Latitude 0 and above counts as northern hemisphere; anything negative
                        // counts as southern. The hemisphere decides how WindSymbol builds the
                        // barbs.
                        if (Lat >= 0)
                            Hemisphere = "N";
                        else
                            Hemisphere = "S";

                        var w = GetWindSymbol(Speed, Hemisphere);
                        foreach (var S in w.Shapes)
                        {
                            Point[] Points = S.Points;
                            if (S.Fill)
                            {
                                wg.FillPolygon(Brushes.Gray, Points);
                            }
                            else
                            {
                                wg.DrawPolygon(Pens.Gray, Points);
                            }
                        }

                        // The identity transform is put back on wg, so later drawing on wg is not
                        // shifted or rotated by this symbol.
                        b.Reset();
                        wg.Transform = b;
                    }
                    finally
                    {
                        if (b != null)
                            b.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Builds the symbol shapes for a speed and hemisphere; DrawWindPoint then positions them
        /// with its transform.
        /// </summary>
        public WindSymbol GetWindSymbol(int windSpeed, string Hemisphere)
        {
            try
            {
                return new WindSymbol(windSpeed, Hemisphere);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Copies the wind bitmap onto the main graphics at the top-left corner, but only while the
        /// wind layer is on.
        /// </summary>
        public void UpdateWindGraphics()
        {
            try
            {
                if (ViewHandler.DrawWind)
                {
                    g.DrawImage(_WindBmp, new Point(0, 0));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        // User Graphics.
        public void DrawUserGraphics()
        {
            try
            {
                // Each user graphic is drawn according to its Type, compared case-insensitively
                // through ToUpper; types other than ARC, RADIAL, UDWP and BULLSEYE are ignored.
                foreach (clsUserGraphics UserGraphics in PPSData.FastroutingData.DataLists.UserGraphics)
                {
                    switch (UserGraphics.Type.ToUpper() ?? "")
                    {
                        case "ARC":
                            {
                                DrawArc(UserGraphics);
                                break;
                            }

                        case "RADIAL":
                            {
                                DrawRadial(UserGraphics);
                                break;
                            }

                        case "UDWP":
                            {
                                DrawUDWP(UserGraphics);
                                break;
                            }

                        case "BULLSEYE":
                            {
                                DrawBullsEye(UserGraphics);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws a 1 px black line from the graphic's position to the point Distance away along the
        /// Radial course; it always returns false.
        /// </summary>
        public bool DrawRadial(clsUserGraphics UserGraphics)
        {
            clsMapPoint MapPoint;
            Point[] P = new Point[2];
            try
            {
                MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(UserGraphics.Position);
                P[0] = new Point(MapPoint.x, MapPoint.y);
                // DistanceCourse gives the end position on the globe, which is then projected, so
                // the screen line follows the map projection of the two end points.
                MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(UserGraphics.Position.DistanceCourse((double)UserGraphics.Distance, (double)UserGraphics.Radial));
                P[1] = new Point(MapPoint.x, MapPoint.y);
                g.DrawLine(new Pen(Color.Black, 1f), P[0], P[1]);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Draws a full ring of radius Distance around the graphic's position as a 720-point
        /// polygon at half-degree steps; it always returns false.
        /// </summary>
        public bool DrawArc(clsUserGraphics UserGraphics)
        {
            Point[] P = new Point[720];
            try
            {
                for (int i = 0; i <= 719; i++)
                {
                    // The course is i / 2 degrees, so i = 0 gives 0°, i = 1 gives 0.5° and i = 719
                    // gives 359.5°. DrawPolygon then closes the ring back to 0°.
                    var MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(UserGraphics.Position.DistanceCourse((double)UserGraphics.Distance, i / 2d));
                    P[i] = new Point(MapPoint.x, MapPoint.y);
                }
                g.DrawPolygon(Pens.Black, P);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Projects a grid line's positions, draws a line between the first two, and labels it at
        /// the map edge. At least two positions are needed; fewer throw when P[1] is read, and the
        /// error is rethrown wrapped.
        /// </summary>
        private bool DrawGridLine(clsGridLine GridLine)
        {
            clsMapPoint MapPoint;
            Point[] P;
            clsPosition[] pos;
            int j = 0;
            try
            {
                int count = GridLine.Positions.Length;
                P = new Point[count];
                pos = new clsPosition[count];

                for (int i = 0, lastIndex = GridLine.Positions.Length - 1; i <= lastIndex; i++)
                    pos[i] = GridLine.Positions[i];

                for (int i = 0, lastIndex = GridLine.Positions.Length - 1; i <= lastIndex; i++)
                {
                    MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(GridLine.Positions[i]);
                    P[j] = new Point(MapPoint.x, MapPoint.y);
                    j = j + 1;
                }
                // Only P[0] and P[1] are connected, even when more positions are projected.
                g.DrawLine(new Pen(Colors.GridLineColor), P[0], P[1]);
                // An Id with "N" or "S" after its first character is labelled at the left edge at
                // the line's y, as for a latitude line such as "40N"; any other Id is labelled at
                // the top edge at the line's x.
                if (GridLine.Id.IndexOf("N") > 0 || GridLine.Id.IndexOf("S") > 0)
                {
                    DrawLabel(new Point(0, P[0].Y), GridLine.Id, LabelSize, new Point(2, 2));
                }
                else
                {
                    DrawLabel(new Point(P[0].X, 0), GridLine.Id, LabelSize, new Point(0, 2));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Draws the great-circle leg held by the map item in the item's colour, but only while
        /// great-circle display is on. At least one end must lie inside the map area; the method
        /// always returns false.
        /// </summary>
        private bool DrawGreatCircleLine(clsMapItem MapItem)
        {
            clsGreatCircleLine Line;
            clsMapPoint MapPoint;
            Point[] P = new Point[2];
            try
            {
                if (ViewHandler.DrawGreatcircle)
                {
                    Line = (clsGreatCircleLine)MapItem.Item;
                    MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(Line.StartPosition);
                    P[0] = new Point(MapPoint.x, MapPoint.y);
                    MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(Line.EndPosition);
                    P[1] = new Point(MapPoint.x, MapPoint.y);

                    // The non-short-circuit | tests both ends; a leg with a single visible end is
                    // still drawn so it runs off the edge.
                    if (PPSData.FastroutingData.MapData.InsideMapArea(Line.StartPosition) | PPSData.FastroutingData.MapData.InsideMapArea(Line.EndPosition))
                    {
                        g.DrawLine(new Pen(MapItem.Color), P[0], P[1]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Draws two rings centred on a screen point: red with radius 10 px and yellow with radius
        /// 15 px.
        /// </summary>
        private bool DrawBullsEye(Point P)
        {
            try
            {
                g.DrawEllipse(new Pen(Color.Red), P.X - 10, P.Y - 10, 20, 20);
                g.DrawEllipse(new Pen(Color.Yellow), P.X - 15, P.Y - 15, 30, 30);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Projects the item's position, draws an inner ring in the item's colour and an outer
        /// yellow ring, and always returns false.
        /// </summary>
        private bool DrawBullsEye(clsMapItem MapItem)
        {
            try
            {
                var MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapItem.Position);
                // The projected point is kept on the map item so later code can use the screen
                // position it was drawn at.
                MapItem.MapPoint = MapPoint;

                g.DrawEllipse(new Pen(MapItem.Color), MapPoint.x - 10, MapPoint.y - 10, 20, 20);
                g.DrawEllipse(new Pen(Color.Yellow), MapPoint.x - 15, MapPoint.y - 15, 30, 30);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Wraps the graphic's position and Id in a clsUDWP map item so it is drawn like any other
        /// bullseye item.
        /// </summary>
        public bool DrawBullsEye(clsUserGraphics UserGraphics)
        {
            try
            {
                var position = new clsUDWP(UserGraphics.Position, UserGraphics.Id);
                var UserGraphicsItem = new clsMapItem(position);
                return DrawBullsEye(UserGraphicsItem);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
    }
}
