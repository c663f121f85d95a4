using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;


using SelnoTix.Domain.ASNAV;
using nav = SelnoTix.Legacy;
using SelnoTix.Utility.ASErrorHandling;

using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.MapItems;
using NavigationDatabase.Route;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDataManager.ExtensionMethods;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {
        /// <summary>
        /// Returns a screen point inside the shape, for example to anchor a label, or (0,0) when
        /// none is found.
        /// </summary>
        public Point GetMapShapeCenter(clsMapShape RestrAreaShape)
        {
            try
            {
                // A region needs at least three vertices to enclose an area. Shapes with fewer
                // points fall through to the empty Point.
                if (RestrAreaShape.Positions.Count >= 3)
                {
                    Region Region = GetRegion(RestrAreaShape);
                    RectangleF ContainingRect = Region.GetBounds(g);
                    // Starts at the centre of the region's bounding box. Width / 2 is computed in
                    // float before rounding, so a 101 px wide box starting at x = 10 gives 10 + 51
                    // = 61 under banker's rounding of 50.5 to 50, then 61.
                    Point ReferencePoint = new Point(Convert.ToInt32(Math.Round(ContainingRect.Left + Convert.ToInt32(Math.Round(Convert.ToDouble(ContainingRect.Width / 2))))), Convert.ToInt32(Math.Round(ContainingRect.Top + Convert.ToInt32(Math.Round(Convert.ToDouble(ContainingRect.Height / 2))))));
                    Int32 NewPointCount = 0;

                    // If the centre is outside the shape (for example a C-shaped or ring-shaped
                    // area), up to eight nearby points are tried in a fixed walk around the
                    // centre. Each offset is relative to the previous probe, not to the centre.
                    while (true)
                    {
                        if (Region.IsVisible(ReferencePoint))
                        {
                            return ReferencePoint;
                        }
                        else
                        {
                            NewPointCount++;
                            if (NewPointCount <= 8)
                            {
                                // With W and H as the box size, the probes relative to the centre
                                // are: (-W/4, 0), (+W/4, 0), (0, -H/4), (-W/4, -H/4), (+W/4,
                                // -H/4), (0, +H/4), (-W/4, +H/4), (+W/4, +H/4). Reordering or
                                // changing a case shifts every later probe.
                                switch (NewPointCount)
                                {
                                    case 1:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(-ContainingRect.Width / 4))), 0);
                                            break;
                                        }

                                    case 2:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(ContainingRect.Width / 2))), 0);
                                            break;
                                        }

                                    case 3:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(-ContainingRect.Width / 4))), Convert.ToInt32(Math.Round(Convert.ToDouble(-ContainingRect.Height / 4))));
                                            break;
                                        }

                                    case 4:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(-ContainingRect.Width / 4))), 0);
                                            break;
                                        }

                                    case 5:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(ContainingRect.Width / 2))), 0);
                                            break;
                                        }

                                    case 6:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(-ContainingRect.Width / 4))), Convert.ToInt32(Math.Round(Convert.ToDouble(ContainingRect.Height / 2))));
                                            break;
                                        }

                                    case 7:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(-ContainingRect.Width / 4))), 0);
                                            break;
                                        }

                                    case 8:
                                        {
                                            ReferencePoint.Offset(Convert.ToInt32(Math.Round(Convert.ToDouble(ContainingRect.Width / 2))), 0);
                                            break;
                                        }
                                }

                                // The first probe that lies inside the region wins, so the order
                                // of the cases sets which point is preferred.
                                if (Region.IsVisible(ReferencePoint))
                                {
                                    return ReferencePoint;
                                }
                            }
                            else
                            {
                                // After eight misses an empty Point (0,0) is returned. Callers get
                                // the same value for a shape with fewer than three positions, so
                                // (0,0) means "no centre found".
                                return new Point();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The original exception is not kept here, unlike the other methods of this class,
                // which wrap it as the inner exception.
                throw new Exception();
            }

            return new Point();
        }

        #region " Navaid DRAWING FUNCTIONS - WORK ON DATABSE REFACTORED DATA "
        /// <summary>
        /// Draws a fixed 2-pixel marker at the item's position. It returns true only when the point
        /// lies inside the visible map area.
        /// </summary>
        private Boolean DrawDot(clsMapItem MapItem)
        {
            clsCircle MapCircle = null;
            clsMapPoint MPoint = null;
            Boolean Result = false;
            try
            {
                MPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapItem.Position);
                // The projected point is stored on the item even when nothing is drawn, so later
                // code can use the item's screen position.
                MapItem.MapPoint = MPoint;
                MapCircle = new clsCircle(MPoint, 2);
                // Draws a circle is small
                if (PPSData.FastroutingData.MapData.InsideMapArea(MPoint.Position))
                {
                    g.DrawEllipse(new System.Drawing.Pen(MapItem.Color), MapCircle.TopLeft.X, MapCircle.TopLeft.Y, MapCircle.SizeInPixels, MapCircle.SizeInPixels);
                    Result = true;
                }

                return Result;
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Only single-position shapes are drawn, as a circle of the common item size. Shapes with
        /// zero or several positions return false without drawing.
        /// </summary>
        private Boolean DrawCircle(clsMapShape MapShape, float Width)
        {
            clsCircle MapCircle = null;
            Boolean Result = false;
            try
            {
                if (MapShape.Positions.Count == 1)
                {
                    clsMapPoint MPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]);
                    MapCircle = new clsCircle(MPoint, PPSData.FastroutingData.Common.ItemSize);
                    if (PPSData.FastroutingData.MapData.InsideMapArea(MPoint.Position))
                    {
                        g.DrawEllipse(new System.Drawing.Pen(MapShape.LineColor, Width), MapCircle.TopLeft.X, MapCircle.TopLeft.Y, MapCircle.SizeInPixels, MapCircle.SizeInPixels);
                        Result = true;
                    }
                }

                return Result;
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Returns true when the id matches an airport in the price-calculation list. A null id and
        /// a null Apt.Id both compare as "" and so count as a match.
        /// </summary>
        private Boolean AptIdInPriceCalcAptList(string AptId)
        {
            Boolean Result = false;
            try
            {
                foreach (clsAPT Apt in PPSData.FastroutingData.DataLists.PriceCalcAptList)
                {
                    if ((Apt.Id ?? "") == (AptId ?? ""))
                    {
                        Result = true;
                        break;
                    }
                }

                return Result;
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        private void DrawLabel(Point RefPoint, string LabelText, int FontSize, Point Offset)
        {
            try
            {
                DrawLabel(RefPoint, LabelText, FontSize, false, false, Offset, Color.Black);
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        private void DrawLabel(Point RefPoint, string LabelText, int FontSize, bool Bold, bool Italic, Point Offset)
        {
            try
            {
                DrawLabel(RefPoint, LabelText, FontSize, Bold, Italic, Offset, Color.Black);
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        private void DrawLabel(Point RefPoint, string LabelText, int FontSize, Point OffsetPoint, System.Drawing.Color Color)
        {
            try
            {
                DrawLabel(RefPoint, LabelText, FontSize, false, false, OffsetPoint, Color);
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Every overload ends here, and the default colour is black. The label's top-left corner
        /// is RefPoint moved by OffsetPoint.
        /// </summary>
        private void DrawLabel(Point RefPoint, string LabelText, int FontSize, bool Bold, bool Italic, Point OffsetPoint, System.Drawing.Color Color)
        {
            Point NewRefPoint = default(Point);

            try
            {
                NewRefPoint = RefPoint;
                NewRefPoint.Offset(OffsetPoint);

                if (Bold)
                {
                    if (Italic)
                    {
                        // A new Font replaces LabelFont on every call, so the next label starts
                        // from this font's family.
                        LabelFont = new Font(LabelFont.FontFamily, FontSize, FontStyle.Bold | FontStyle.Italic);
                    }
                    else
                    {
                        LabelFont = new Font(LabelFont.FontFamily, FontSize, FontStyle.Bold);
                    }
                }
                else
                {
                    if (Italic)
                    {
                        LabelFont = new Font(LabelFont.FontFamily, FontSize, FontStyle.Italic);
                    }
                    else
                    {
                        LabelFont = new Font(LabelFont.FontFamily, FontSize);
                    }
                }

                g.DrawString(LabelText, LabelFont, new System.Drawing.SolidBrush(Color), NewRefPoint.X, NewRefPoint.Y);
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Returns the slope angle in degrees, from -90 to 90, of the line p1 to p2. Lines that are
        /// exactly horizontal or vertical give 0, because both checks must differ. This also avoids
        /// a division by zero when X values are equal.
        /// </summary>
        private double GetAngle(Point p1, Point p2)
        {
            try
            {
                double Result;

                if (p1.X != p2.X & p1.Y != p2.Y)
                {
                    // Atan, not Atan2, is used, so the direction is lost. For example,
                    // (0,0)->(10,10) and (10,10)->(0,0) both give 45.
                    Result = Math.Atan((double)(p1.Y - p2.Y) / (double)(p1.X - p2.X)) * (180 / Math.PI);
                }
                else
                {
                    Result = 0;
                }

                return Result;
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Dispatches one map item to the drawer for its type. It returns whether something was
        /// drawn, and false for types with no case.
        /// </summary>
        private Boolean Draw(PPSData.clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            try
            {
                nav.MapItems.MapItemType SwitchOn = MapItem.Type;
                // Only enroute navigation types are filtered by distance from the great-circle
                // track. Airspace shapes, lines and markers are always passed on to their drawers.
                if (SwitchOn == nav.MapItems.MapItemType.AwyFix | SwitchOn == nav.MapItems.MapItemType.NDB | SwitchOn == nav.MapItems.MapItemType.VOR | SwitchOn == nav.MapItems.MapItemType.TACAN | SwitchOn == nav.MapItems.MapItemType.RVSMChart | SwitchOn == nav.MapItems.MapItemType.MNPS)
                {
                    // Draw NAV items on route
                    if (!PPSData.FastroutingData.Common.LoadAll && !GCDistFromGCTrackLessThanBuffer(MapItem.Position, PPSData.FastroutingData.StartData.ADEP.Position, PPSData.FastroutingData.StartData.DEST.Position, PPSData.FastroutingData.StartData.OrigBLPos, PPSData.FastroutingData.StartData.OrigTRPos, PPSData.FastroutingData.StartData.GCRouteDistanceBuffer, PPSData.FastroutingData.StartData.GCRouteDistance))
                    {
                        return false;
                    }
                }

                SwitchOn = MapItem.Type;
                switch (SwitchOn)
                {
                    case nav.MapItems.MapItemType.AwyFix:
                        {
                            return DrawAwyFix(RouteObjects, MapItem);
                        }

                    case nav.MapItems.MapItemType.UDWP:
                        {
                            return DrawUDWP(MapItem);
                        }

                    case nav.MapItems.MapItemType.NDB:
                        {
                            return DrawNDB(RouteObjects, MapItem);
                        }

                    case nav.MapItems.MapItemType.VOR:
                        {
                            return DrawVOR(RouteObjects, MapItem);
                        }

                    case nav.MapItems.MapItemType.TACAN:
                        {
                            return DrawTACAN(RouteObjects, MapItem);
                        }

                    case nav.MapItems.MapItemType.RVSMChart:
                        {
                            return DrawRVSM(RouteObjects, MapItem);
                        }

                    case nav.MapItems.MapItemType.FIR:
                        {
                            return DrawBorderShape(MapItem);
                        }

                    case nav.MapItems.MapItemType.FirChart:
                        {
                            return DrawFIRShape(MapItem, false);
                        }

                    case nav.MapItems.MapItemType.AirWay:
                        {
                            clsAirWay Airway = (clsAirWay)MapItem.Item;
                            return DrawAirWay(Airway, null);
                        }

                    case nav.MapItems.MapItemType.GreatCircle:
                        {
                            return DrawGreatCircleLine(MapItem);
                        }

                    case nav.MapItems.MapItemType.Route:
                        {
                            return DrawRouteLine(MapItem);
                        }

                    case nav.MapItems.MapItemType.FreeText:
                        {
                            // This shows a modal message box during drawing and then falls through
                            // to return false.
                            Microsoft.VisualBasic.Interaction.MsgBox("Den bruges endnu");
                            break;
                        }

                    case nav.MapItems.MapItemType.ZoomCross:
                        {
                            return DrawZoomCross(MapItem);
                        }

                    case nav.MapItems.MapItemType.BullsEye:
                        {
                            return DrawBullsEye(MapItem);
                        }

                    case nav.MapItems.MapItemType.Star:
                        {
                            return DrawStar(MapItem);
                        }

                    case nav.MapItems.MapItemType.SID:
                        {
                            return DrawSid(MapItem);
                        }

                    case nav.MapItems.MapItemType.MNPS:
                        {
                            return DrawMNPS(RouteObjects, MapItem);
                        }

                    case nav.MapItems.MapItemType.SRS:
                        {
                            return DrawSRS(MapItem);
                        }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }

            return false;
        }

        /// <summary>
        /// Picks the symbol by type: a circle for radio aids and user waypoints, a triangle for
        /// fixes, and a star for MNPS items whose SubType is exactly "MNPS".
        /// </summary>
        private Boolean DrawNAVMapShape(clsMapShape MapShape)
        {
            try
            {
                if (MapShape.Type == MapItemType.VOR | MapShape.Type == MapItemType.TACAN | MapShape.Type == MapItemType.NDB | MapShape.Type == MapItemType.UDWP)
                {
                    return DrawNAVCircle(MapShape);
                }
                else if (MapShape.Type == MapItemType.AwyFix | MapShape.Type == MapItemType.RVSMChart | MapShape.Type == MapItemType.MNPS & MapShape.SubType != "MNPS")
                {
                    return DrawNAVTriangle(MapShape);
                }
                else if (MapShape.Type == MapItemType.MNPS & MapShape.SubType == "MNPS")
                {
                    return DrawNAVStar(MapShape);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }

            return false;
        }

        /// <summary>
        /// Every item is first recorded for the departure/destination list, whether or not it is
        /// shown. Visibility applies only to drawing.
        /// </summary>
        private void DrawNAV(PPSData.clsRouteObjects RouteObjects, clsMapItem item)
        {
            try
            {
                AddItemToDepDestNavList(item);
                if (ShowItem(item))
                {
                    switch (item.Type)
                    {
                        case MapItemType.AwyFix:
                            {
                                DrawAwyFix(RouteObjects, item);
                                break;
                            }

                        // MNPS items are drawn as fixes here, not through DrawMNPS as in Draw.
                        case MapItemType.MNPS:
                            {
                                DrawAwyFix(RouteObjects, item);
                                break;
                            }

                        case MapItemType.NDB:
                            {
                                DrawNDB(RouteObjects, item);
                                break;
                            }

                        case MapItemType.TACAN:
                            {
                                DrawTACAN(RouteObjects, item);
                                break;
                            }

                        case MapItemType.RVSMChart:
                            {
                                DrawRVSM(RouteObjects, item);
                                break;
                            }

                        case MapItemType.VOR:
                            {
                                DrawVOR(RouteObjects, item);
                                break;
                            }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Adds the item once, keyed by Id, when it lies within DepDestAirwayDist of either one
        /// shared reference position or of the separate departure and arrival reference positions.
        /// The ContainsKey check keeps Add from throwing on a duplicate Id.
        /// </summary>
        private void AddItemToDepDestNavList(clsMapItem item)
        {
            if (!PPSData.FastroutingData.DataLists.DepDestNAVList.ContainsKey(item.Id))
            {
                if (PPSData.FastroutingData.StartData.DepDestAirwaySingleCircle)
                {
                    if (item.Position.GCDistanceTo(PPSData.FastroutingData.StartData.DepDestAirwayRefPosition) <= PPSData.FastroutingData.StartData.DepDestAirwayDist)
                    {
                        PPSData.FastroutingData.DataLists.DepDestNAVList.Add(item.Id, item);
                    }
                }
                else
                {
                    // | evaluates both distances. The item is added if it is near either airport.
                    if (item.Position.GCDistanceTo(PPSData.FastroutingData.StartData.ADEPAirwayRefPosition) <= PPSData.FastroutingData.StartData.DepDestAirwayDist | item.Position.GCDistanceTo(PPSData.FastroutingData.StartData.DESTAirwayRefPosition) <= PPSData.FastroutingData.StartData.DepDestAirwayDist)
                    {
                        PPSData.FastroutingData.DataLists.DepDestNAVList.Add(item.Id, item);
                    }
                }
            }
        }

        #endregion

        #region " Navaid DRAWING FUNCTIONS -NEW METHODS DRAW NAVAIDS FROM SQL TABLES ENDB "

        /// <summary>
        /// Procedure points are collected before any aid is drawn, so the list already holds them
        /// when DrawNAV adds nearby aids. Each collection is copied with ToList before the loop, so
        /// changes made while drawing do not break the enumeration.
        /// </summary>
        private void DrawNAVFromSQL(PPSData.clsRouteObjects RouteObjects)
        {
            try
            {
                var startTimeStamp = DateTime.Now;
                ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing NAVaids");
                Map_Action?.Invoke("Drawing NAVaids");

                AddDepDestItems();

                foreach (ENDBNavaid navaid in NavRepo.NDBNavaids.Values.ToList())
                {
                    DoDrawNDBNavaid(RouteObjects, navaid);
                }
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Finished drawing {NavRepo.NDBNavaids.Count.ToString()} NDBNavaids");

                foreach (ENDBNavaid navaid in NavRepo.TerminalNDBNavaids.Values.ToList())
                {
                    DoDrawTerminalNDBNavaid(RouteObjects, navaid);
                }
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Finished drawing {NavRepo.TerminalNDBNavaids.Count.ToString()} Terminal NDBNavaids");

                // VFR waypoints and non-enroute VHF aids are filtered out here. The logged counts
                // still give the full, unfiltered collection sizes.
                foreach (EWaypoint waypoint in NavRepo.Waypoints.Values.Where(w => !w.IsVFRWaypoint()).ToList())
                {
                    DoDrawWaypoint(RouteObjects, waypoint);
                }
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Finished drawing {NavRepo.Waypoints.Count.ToString()} Waypoints");

                foreach (EVHFNavaid navaid in NavRepo.VHFNavaids.Values.Where(v => v.IsEnrouteVHFType()).ToList())
                {
                    DoDrawVHFNavaid(RouteObjects, navaid);
                }
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Finished drawing {NavRepo.VHFNavaids.Count.ToString()} VHFNavaids");

                foreach (EVHFNavaid navaid in NavRepo.TerminalVHFNavaids.Values.ToList())
                {
                    DoDrawTerminalVHFNavaid(RouteObjects, navaid);
                }
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Finished drawing {NavRepo.TerminalVHFNavaids.Count.ToString()} Terminal VHFNavaids");

                ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing NAVaids finished: " + (DateTime.Now - startTimeStamp).TotalMilliseconds.ToString());
                Map_Action?.Invoke("Drawing NAVaids finished: " + (DateTime.Now - startTimeStamp).TotalMilliseconds.ToString());
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMAP", Ex);
            }
        }

        /// <summary>
        /// Adds the enroute points of the departure SIDs, destination STARs and destination arrival
        /// points to the departure/destination list. Null procedures, null point lists and
        /// unmatched points are skipped.
        /// </summary>
        private void AddDepDestItems()
        {
            foreach (var s in NAVDataHelperInstance.GetSIDsForAirport(PPSData.FastroutingData.StartData.ADEP.Id).Where(s => s != null && s.EnroutePoints != null).ToList())
            {
                foreach (var sidStarPoint in s.EnroutePoints)
                {
                    if (sidStarPoint != null && sidStarPoint.Point != null)
                    {
                        // GetAllWaypoints is scanned again for every procedure point, so the cost
                        // grows with procedure points times waypoints.
                        var wp = NAVDataHelperInstance.GetAllWaypoints().FirstOrDefault(w => w.PointId == sidStarPoint.Point.PointId);
                        // The duplicate check uses wp.Identifier while Add uses item.Id. If the
                        // two ever differ, Add can throw on a key that already exists.
                        if (wp != null && !PPSData.FastroutingData.DataLists.DepDestNAVList.ContainsKey(wp.Identifier))
                        {
                            var item = NAVDataHelperInstance.ConvertToMapItem(wp);
                            if (item != null)
                            {
                                PPSData.FastroutingData.DataLists.DepDestNAVList.Add(item.Id, item);
                            }
                        }
                    }
                }
            }
            foreach (var s in NAVDataHelperInstance.GetSTARsForAirport(PPSData.FastroutingData.StartData.DEST.Id).Where(s => s != null && s.EnroutePoints != null).ToList())
            {
                foreach (var sidStarPoint in s.EnroutePoints)
                {
                    if (sidStarPoint != null && sidStarPoint.Point != null)
                    {
                        var wp = NAVDataHelperInstance.GetAllWaypoints().FirstOrDefault(w => w.PointId == sidStarPoint.Point.PointId);
                        if (wp != null && !PPSData.FastroutingData.DataLists.DepDestNAVList.ContainsKey(wp.Identifier))
                        {
                            var item = NAVDataHelperInstance.ConvertToMapItem(wp);
                            if (item != null)
                            {
                                PPSData.FastroutingData.DataLists.DepDestNAVList.Add(item.Id, item);
                            }
                        }
                    }
                }
            }
            foreach (var s in NAVDataHelperInstance.GetArrPointsForAirport(PPSData.FastroutingData.StartData.DEST.Id).Where(s => s != null && s.EnroutePoints != null).ToList())
            {
                foreach (var sidStarPoint in s.EnroutePoints)
                {
                    if (sidStarPoint != null && sidStarPoint.Point != null)
                    {
                        var wp = NAVDataHelperInstance.GetAllWaypoints().FirstOrDefault(w => w.PointId == sidStarPoint.Point.PointId);
                        if (wp != null && !PPSData.FastroutingData.DataLists.DepDestNAVList.ContainsKey(wp.Identifier))
                        {
                            var item = NAVDataHelperInstance.ConvertToMapItem(wp);
                            if (item != null)
                            {
                                PPSData.FastroutingData.DataLists.DepDestNAVList.Add(item.Id, item);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Null entries are ignored. The item is drawn without route objects, so any route-based
        /// label decision sees null.
        /// </summary>
        private void DoDrawTerminalPoint(ETerminalPoint navaid)
        {
            if (navaid == null)
            {
                return;
            }

            var item = NAVDataHelperInstance.ConvertToMapItem(navaid);

            DrawNAV(null, item);
        }

        private void DoDrawNDBNavaid(PPSData.clsRouteObjects RouteObjects, ENDBNavaid navaid)
        {
            if (navaid == null)
            {
                return;
            }

            var item = NAVDataHelperInstance.ConvertToMapItem(navaid);

            DrawNAV(RouteObjects, item);
        }
        private void DoDrawTerminalNDBNavaid(PPSData.clsRouteObjects RouteObjects, ENDBNavaid navaid)
        {
            if (navaid == null)
            {
                return;
            }

            // The true argument marks the converted item as terminal. DrawNDB uses this flag to
            // choose between the terminal and enroute NDB view settings.
            var item = NAVDataHelperInstance.ConvertToMapItem(navaid,true);

            DrawNAV(RouteObjects, item);
        }

        private void DoDrawVHFNavaid(PPSData.clsRouteObjects RouteObjects, EVHFNavaid navaid)
        {
            if (navaid == null)
            {
                return;
            }

            var item = NAVDataHelperInstance.ConvertToMapItem(navaid);

            DrawNAV(RouteObjects, item);
        }

        private void DoDrawTerminalVHFNavaid(PPSData.clsRouteObjects RouteObjects, EVHFNavaid navaid)
        {
            if (navaid == null)
            {
                return;
            }

            var item = NAVDataHelperInstance.ConvertToMapItem(navaid,true);

            DrawNAV(RouteObjects, item);
        }

        private void DoDrawWaypoint(PPSData.clsRouteObjects RouteObjects, EWaypoint waypoint)
        {
            if (waypoint == null)
            {
                return;
            }

            var item = NAVDataHelperInstance.ConvertToMapItem(waypoint);

            DrawNAV(RouteObjects, item);
        }

        /// <summary>
        /// Returns true, not false, when the view hides this kind of NDB. Callers that count drawn
        /// items will see hidden NDBs as handled.
        /// </summary>
        private Boolean DrawNDB(PPSData.clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            try
            {
                if (MapItem.IsTerminal && !ViewHandler.DrawTerminalNDB)
                {
                    return true;
                }

                if (!MapItem.IsTerminal && !ViewHandler.DrawNDB)
                {
                    return true;
                }

                // The colour is set before the shape is built, so the symbol uses the NDB colour.
                MapItem.Color = Colors.NDBColor;
                var MapShape = PPSData.FastroutingData.NAVData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(MapItem);
                // The label is drawn before the symbol, so the symbol is painted over any
                // overlapping label text.
                if (ShowLabelsForNAVItem(RouteObjects, MapItem))
                {
                    DrawNAVLabel(MapShape);
                }

                return DrawMapShape(MapShape);
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }
        }

        /// <summary>
        /// Returns false when RVSM drawing is turned off, unlike DrawNDB, which returns true when
        /// hidden.
        /// </summary>
        private Boolean DrawRVSM(PPSData.clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            try
            {
                if (ViewHandler.DrawRVSM)
                {
                    MapItem.Color = Colors.RVSMColor;
                    var MapShape = PPSData.FastroutingData.NAVData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(MapItem);
                    if (ShowLabelsForNAVItem(RouteObjects, MapItem))
                    {
                        DrawNAVLabel(MapShape);
                    }

                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }

            return false;
        }

        private Boolean DrawTACAN(PPSData.clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            try
            {
                if (ViewHandler.DrawTACAN)
                {
                    MapItem.Color = Colors.TACANColor;
                    var MapShape = PPSData.FastroutingData.NAVData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(MapItem);
                    if (ShowLabelsForNAVItem(RouteObjects, MapItem))
                    {
                        DrawNAVLabel(MapShape);
                    }

                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("Map - clsMap", Ex);
            }

            return false;
        }

        #endregion

    }
}
