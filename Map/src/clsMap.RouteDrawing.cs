/*
 * Draws route overlays onto the map surface g: opposite-direction track lines from shared
 * FastroutingData lists, the route built from a clsRouteObjects collection, and a great-circle
 * chain through the price-calc airports. Geographic positions become screen points through
 * MapData.NewMapPoint and are filtered with InsideMapArea before drawing. DrawRouteItems walks the
 * route items in order and carries the last drawn position, so each segment starts where the
 * previous one ended, and passes every segment to Draw; for an active route it then stores
 * CalcRouteDistance in RouteDistance. Track labels are spread apart through the shared
 * SRSLabelPoints dictionary, so labels placed earlier affect where later ones go. The SID/STAR
 * availability checks load closure data into a shared list on first use, and LoadSRS and
 * LoadRADSRS fill the standard-route lists only while they are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;

using System.Drawing;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {

        #region Draws Opposite AUSOTS
        // draws the Opposite AUSOTS into the map
        private void DrawOppositeAUSOTS()
        {
            // Any failure while walking the tracks is rethrown with the method name as context, so
            // one bad track stops drawing of all tracks after it.
            try
            {
                Fastrouting_Action("Getting AUSOTS Track data from AUSOTSOppositeSRSList");
                bool NewLabel;
                
                // Null entries in the shared list are skipped, and so are tracks without an
                // SRSPoints list.
                foreach (clsSRSData Track in PPSData.FastroutingData.DataLists.AUSOTSOppositeSRSList)
                {
                    if (Track is object)
                    {
                        // Both are reset for each track, so a track's line never joins onto the
                        // previous track's last point.
                        clsMapPoint LastRotatedPoint = null;
                        List<clsMapPoint> LineLast = new List<clsMapPoint>();
                        Fastrouting_Action("Processing " + (object)Track.Identifier);
                        if (Track.SRSPoints is object)
                        {
                            int numTrackPoints = Track.SRSPoints.Count;
                            Fastrouting_Action("AUSOTS track has " + (object)numTrackPoints.ToString() + (object)" points");
                            // Picks a point near the middle of the track for the label. Math.Round
                            // rounds halves to even: 7 points gives Math.Round(3.5) = 4, which is
                            // above 2 and becomes index 3, the true middle; 5 points gives
                            // Math.Round(2.5) = 2 and stays 2; 2 points gives index 1.
                            int UnblockedLabelPoint = (int)Math.Round(numTrackPoints / 2.0);
                            if (UnblockedLabelPoint > 2)
                                UnblockedLabelPoint -= 1;
                            var fullTrackPoints = new List<clsPosition>();
                            for (int i = 0, lastIndex = Track.SRSPoints.Count - 1; i <= lastIndex; i++)
                            {
                                var SRSPoint = Track.SRSPoints[i];
                                // NewLabel decides whether this point gets a freshly projected map
                                // point or reuses the previous one.
                                NewLabel = true;
                                if (SRSPoint.Position is object)
                                {
                                    fullTrackPoints.Add(SRSPoint.Position);
                                    // check the next SRSPoint, if ges too big: do nothing. When jump is too big, GetMapPoint does not work correctly
                                    if (LastRotatedPoint is object)
                                    {
                                        // If the position lies more than 1000, as returned by
                                        // GCDistanceTo, from the last projected point, the old map
                                        // point is added again, so that segment collapses to zero
                                        // length. LastRotatedPoint is not moved on a skip, so
                                        // later points are still measured against the same old
                                        // point.
                                        if (SRSPoint.Position.GCDistanceTo(LastRotatedPoint.Position) > 1000)
                                            NewLabel = false;
                                    }
                                    if (NewLabel)
                                    {
                                        // The first point that has a position is always projected,
                                        // because LastRotatedPoint is still null then, so LineLast
                                        // never holds a null entry.
                                        LastRotatedPoint = PPSData.FastroutingData.MapData.NewMapPoint(SRSPoint.Position);
                                       
                                    }
                                    // Points whose Position is null add nothing to LineLast or
                                    // fullTrackPoints, but they still count toward the label
                                    // index.
                                    LineLast.Add(LastRotatedPoint);
                                }
                            }
                            // The whole track is tested against the map area first. Only tracks
                            // that pass get lines and a label.
                            if (PPSData.FastroutingData.MapData.InsideMapArea(fullTrackPoints))
                            {
                                clsMapPoint LastPoint = null;
                                foreach (clsMapPoint NextPoint in LineLast)
                                {
                                    LastRotatedPoint = NextPoint;
                                    new Point(LastRotatedPoint.x, LastRotatedPoint.y);
                                    if (LastPoint is object)
                                    {
                                        // Each segment is also tested on its own, so parts of a
                                        // visible track that lie outside the area are left out
                                        // while the rest is drawn.
                                        if (PPSData.FastroutingData.MapData.InsideMapArea(new List<clsPosition>() { LastPoint.Position, LastRotatedPoint.Position }))

                                            // draws the NAT line from Point A -> B to Point B ->A (double strings)
                                            g.DrawLine(new Pen(Colors.OppositeNATColor, 4), new Point(LastPoint.x, LastPoint.y), new Point(LastRotatedPoint.x, LastRotatedPoint.y));
                                    }
                                    // LastPoint moves on even when the segment was not drawn, so
                                    // the next segment starts from this point.
                                    LastPoint = LastRotatedPoint;
                                }

                                // Only MNPS tracks whose identifier starts with "AUSOTS", in any
                                // letter case because of ToUpper, get a label.
                                if (Track.IsMNPSTrack && Track.Identifier.ToUpper().StartsWith("AUSOTS"))
                                {
                                    // The label position may be moved away from the track point if
                                    // another label already holds that pixel.
                                    var labelPoint = GetUniqueLabelMapPoint(Track.SRSPoints[UnblockedLabelPoint].Position, Track.Identifier);
                                    // draws the label text into the map
                                    DrawLabel(new Point(labelPoint.x, labelPoint.y), 
                                              Track.Identifier,
                                              (int)(Math.Round(LabelFont.Size)),
                                              true,
                                              false,
                                              new Point(0, -15),
                                              Colors.OppositeTrackLabelColor);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException under a context message.
                throw new Exception("clsMap - DrawOppositeAUSOTS", ex);
            }
        }
        #endregion

        #region Draws Opposite PACOTS
        // Draws the Opposite PACOTS Raour Tracks into the map.
        private void DrawOppositePACOTS()
        {
            try
            {
                // Works step for step like DrawOppositeAUSOTS, but reads PACOTSOppositeSRSList and
                // labels identifiers that start with "PACOTS".
                Fastrouting_Action("Getting PACOTS Track data from PACOTSOppositeSRSList");
                bool NewLabel;
                
                foreach (clsSRSData Track in PPSData.FastroutingData.DataLists.PACOTSOppositeSRSList)
                {
                    // Declared for each list entry, even a null one, so no state passes from one
                    // track to the next.
                    clsMapPoint LastRotatedPoint = null;
                    List<clsMapPoint> LineLast = new List<clsMapPoint>();
                    if (Track is object)
                    {
                        Fastrouting_Action("Processing " + (object)Track.Identifier);
                        if (Track.SRSPoints is object)
                        {
                            int numTrackPoints = Track.SRSPoints.Count;
                            Fastrouting_Action("PACOTS track has " + (object)numTrackPoints.ToString() + (object)" points");
                            // For example, 10 points gives Math.Round(5.0) = 5, then index 4. A
                            // 3-point track gives Math.Round(1.5) = 2, which stays at index 2, the
                            // last point.
                            int UnblockedLabelPoint = (int)Math.Round(numTrackPoints / 2.0);
                            if (UnblockedLabelPoint > 2)
                                UnblockedLabelPoint -= 1;
                            var fullTrackPoints = new List<clsPosition>();
                            for (int i = 0, lastIndex = Track.SRSPoints.Count - 1; i <= lastIndex; i++)
                            {
                                var SRSPoint = Track.SRSPoints[i];

                                NewLabel = true;
                                if (SRSPoint.Position is object)
                                {
                                    fullTrackPoints.Add(SRSPoint.Position);
                                    // check the next SRSPoint, if ges too big: do nothing. When jump is too big, GetMapPoint does not work correctly
                                    if (LastRotatedPoint is object)
                                    {
                                        // A jump larger than 1000 from the last projected point
                                        // reuses that point, which draws a zero-length segment in
                                        // place of the long one.
                                        if (SRSPoint.Position.GCDistanceTo(LastRotatedPoint.Position) > 1000)
                                            NewLabel = false;
                                    }
                                    if (NewLabel)
                                    {
                                        LastRotatedPoint = PPSData.FastroutingData.MapData.NewMapPoint(SRSPoint.Position);
                                        
                                    }
                                    LineLast.Add(LastRotatedPoint);
                                }
                            }
                            // Lines and the label are drawn only when InsideMapArea accepts the
                            // full list of the track's positions.
                            if (PPSData.FastroutingData.MapData.InsideMapArea(fullTrackPoints))
                            {
                                clsMapPoint LastPoint = null;
                                foreach (clsMapPoint NextPoint in LineLast)
                                {
                                    LastRotatedPoint = NextPoint;
                                    new Point(LastRotatedPoint.x, LastRotatedPoint.y);
                                    if (LastPoint is object)
                                    {
                                        // A segment is drawn only if its two end positions pass
                                        // the area test.
                                        if (PPSData.FastroutingData.MapData.InsideMapArea(new List<clsPosition>() { LastPoint.Position, LastRotatedPoint.Position }))

                                            // draws the NAT line from Point A -> B to Point B ->A (double strings)
                                            g.DrawLine(new Pen(Colors.OppositeNATColor, 4), new Point(LastPoint.x, LastPoint.y), new Point(LastRotatedPoint.x, LastRotatedPoint.y));
                                    }

                                    LastPoint = LastRotatedPoint;
                                }
                                // The same MNPS and prefix test as for AUSOTS, here with "PACOTS".
                                if (Track.IsMNPSTrack && Track.Identifier.ToUpper().StartsWith("PACOTS"))
                                {
                                    var labelPoint = GetUniqueLabelMapPoint(Track.SRSPoints[UnblockedLabelPoint].Position, Track.Identifier);
                                    // draws the label text into the map
                                    DrawLabel(new Point(labelPoint.x, labelPoint.y),
                                              Track.Identifier,
                                              (int)Math.Round(LabelFont.Size),
                                              true, 
                                              false, 
                                              new Point(0, -15), 
                                              Colors.OppositeTrackLabelColor);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - DrawOppositePACOTS", ex);
            }
        }
        #endregion

        #region GetUniqueLabelMapPoint
        // if PACOTS point is not unique, recursive new search point is used to get unique label
        private clsMapPoint GetUniqueLabelMapPoint(clsPosition Position, string LabelText)
        {
            // Projects the wanted position to the map and uses its pixel location as the key for
            // collisions between labels.
            var lastRotatedPoint = PPSData.FastroutingData.MapData.NewMapPoint(Position);
            var _Point = new Point(lastRotatedPoint.x, lastRotatedPoint.y);
            string _text = LabelText;
            int _size = 0;
            bool _showRectangle = false;
            Point _locationTrim = default;
            Color _labelBackColor = Color.Black;
            // The label is built from the projected pixel. Only its Location goes into the key,
            // and its Text is read back on later lookups.
            var Label = new clsLabel(_Point, _text, _size, _showRectangle, _locationTrim, _labelBackColor);
            // The key is the pixel pair, so a location of (120, 45) gives "120-45". Two labels
            // collide only on the exact same pixel.
            string key = Label.Location.X.ToString() + "-" + Label.Location.Y.ToString();
            if (SRSLabelPoints.ContainsKey(key))
            {
                // The same text at the same pixel is treated as the same label, and its point is
                // returned without moving it. This keeps repeated draws of one track at a fixed
                // place.
                if ((SRSLabelPoints[key].Text ?? "") == (LabelText ?? ""))
                {
                    return lastRotatedPoint;
                }
                else
                {
                    // Step size: the map's latitude span divided by a tenth of TopRightPoint.y.
                    // With a span of 40 and TopRightPoint.y of 800 this is 40 / 80 = 0.5, and both
                    // latitude and longitude move by that amount.
                    var dSW = (PPSData.FastroutingData.MapData.TopRightPosition.Latitude - PPSData.FastroutingData.MapData.BottomLeftPosition.Latitude) / (PPSData.FastroutingData.MapData.TopRightPoint.y / 10d);
                    clsPosition newPosition = new clsPosition(Position.Latitude + dSW, Position.Longitude + dSW);
                    // The recursion ends only when a free pixel key or a key with the same text is
                    // reached. Each step moves the position further in the same direction.
                    return GetUniqueLabelMapPoint(newPosition, LabelText);
                }
            }
            else
            {
                // Taking the key here means a later label with different text at this pixel will
                // be shifted.
                SRSLabelPoints.Add(key, Label);
                return lastRotatedPoint;
            }
        }
        #endregion
        #region DrawRoutePoint
        // Draws the Route point into the map
        private bool DrawRoutePoint(clsMapItem MapItem)
        {
            try
            {
                // The projected point is stored on the item so later code can find where the item
                // was drawn.
                clsMapPoint Point = PPSData.FastroutingData.MapData.NewMapPoint(MapItem.Position);
                MapItem.MapPoint = Point;

                // draws the point at the calculated map position
                g.DrawEllipse(new Pen(MapItem.RouteColor), Point.x - 10, Point.y - 10, 20, 20);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            // Always returns false.
            return false;
        }
        #endregion

        #region Route Items
        //Drawing of route items (SID, STAR, SRS) to map
        public void DrawRouteItems(PPSData.clsRouteObjects RouteObjects)
        {
            try
            {
                // Draws the route as the active route, using item colors and updating
                // RouteDistance.
                DrawRouteItems(RouteObjects, true);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        public void DrawRouteItems(PPSData.clsRouteObjects RouteObjects, bool ActiveRoute)
        {
            // Holds the previous item after any replacement. It is used to tell when the current
            // item follows a Stay item.
            clsMapItem RouteItem = null;
            clsMapItem PointItem;
            // Start point of the next segment. It stays null until the first drawn item, or until
            // it falls back to ADEP.
            clsPosition LastPosition = null;
            try
            {
                // An empty route draws nothing, skips Refresh and leaves RouteDistance unchanged.
                if ((RouteObjects.Count() > 0))
                {
                    // draws the route items as squares into the map, so they can be selected by the mouse
                    foreach (clsMapItem mapItem in RouteObjects.Items)
                    {
                        clsMapItem Item = mapItem;
                        // Stay items are drawn on their own and do not move LastPosition.
                        if (Item.Type == MapItemType.Stay)
                        {
                            DrawStayItem(Item);
                        }
                        else if (RouteItem is object && RouteItem.Type == MapItemType.Stay)
                        {
                            // after a stay item a continue point must be added to the route
                            if (Item.Type == MapItemType.Sid)
                            {
                                // After a Stay item, a SID is replaced by the nav point closest to
                                // its last point, and a STAR by the one closest to its first
                                // point. Other item types are drawn as they are.
                                clsSidPoint Point = ((clsSidData)Item.Item).LastPoint();
                                Item = FindClosestNAV(Point.ID, Point.Position, false);
                            }
                            else if (Item.Type == MapItemType.Star)
                            {
                                clsStarPoint Point = ((clsStarData)Item.Item).FirstPoint();
                                Item = FindClosestNAV(Point.ID, Point.Position, false);
                            }

                            // The continue point is drawn as a stay marker and becomes the new
                            // start point, so no line joins it to the stay.
                            DrawStayItem(Item);

                            LastPosition = Item.Position;
                        }
                        else
                        {
                            // The ADEP fallback is used only while nothing has been drawn yet.
                            // Without ADEP, items produce no lines until a stay sets a position.
                            if (LastPosition is null && PPSData.FastroutingData.StartData.ADEP is object)
                                LastPosition = PPSData.FastroutingData.StartData.ADEP.Position;
                            if (LastPosition is object)
                            {
                                if (Item.Type == MapItemType.Sid)
                                {
                                    clsSidData Sid = (clsSidData)(Item.Item);
                                    
                                    // For an available SID each departure point is chained in
                                    // order. A point is drawn only when it lies within 500 of the
                                    // current start point, and the start point moves with each
                                    // drawn point, so points past a gap are skipped.
                                    if (IsSIDAvailable(m_CurrentUser, PPSData.FastroutingData.StartData.STDDate, PPSData.FastroutingData.StartData.ADEP,
                                                       PPSData.FastroutingData.StartData.DEST, Sid.ID, Sid.LastPoint().ID, PPSData.FastroutingData.StartData.ACFTType))
                                    {
                                        foreach (clsSidPoint P in Sid.DepPoints)
                                        {
                                            var Point = P;
                                            if (LastPosition.GCDistanceTo(Point.Position) < 500)
                                            {
                                                // draws the direct line from active last point to new item
                                                PointItem = new clsMapItem(new clsRouteLine(LastPosition, Point.Position, Point.ID));
                                                // The active route uses the item's own color. Other
                                                // routes use one color for the whole route.
                                                if (ActiveRoute)
                                                    PointItem.RouteColor = Item.RouteColor;
                                                else
                                                    PointItem.RouteColor = RouteObjects.RouteColor;
                                                Draw(RouteObjects, PointItem);
                                                LastPosition = PointItem.Position;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For a SID that is not available, only its last point is
                                        // joined, in the direct-line color when active.
                                        clsSidPoint Point = Sid.LastPoint();
                                        if (LastPosition.GCDistanceTo(Point.Position) < 500)
                                        {
                                            // draws the direct line from active last point to new item
                                            PointItem = new clsMapItem(new clsRouteLine(LastPosition, Point.Position, Point.ID));
                                            if (ActiveRoute)
                                                PointItem.RouteColor = Colors.RouteLineDCTColor;
                                            else
                                                PointItem.RouteColor = RouteObjects.RouteColor;
                                            Draw(RouteObjects, PointItem);
                                            LastPosition = PointItem.Position;
                                        }
                                    }
                                }
                                else if (Item.Type == MapItemType.Star)
                                {
                                    clsStarData Star = (clsStarData)(Item.Item);
                                    
                                    if (IsSTARAvailable(m_CurrentUser, PPSData.FastroutingData.StartData.STDDate, PPSData.FastroutingData.StartData.ADEP,
                                                       PPSData.FastroutingData.StartData.DEST, Star.ID, Star.FirstPoint().ID, PPSData.FastroutingData.StartData.ACFTType))
                                    {
                                        int StarCount = 0;
                                        // Ids are compared with null treated as empty. When this
                                        // STAR is the route's final item, all its arrival points
                                        // are drawn. Otherwise only a line to its first point is
                                        // drawn.
                                        if ((RouteObjects.Items[RouteObjects.Items.Count - 1].Id ?? "") == (Item.Id ?? ""))
                                        {
                                            // the star of route ends here, draw all star points
                                            foreach (clsStarPoint P in Star.ArrPoints)
                                            {
                                                var Point = P;
                                                PointItem = new clsMapItem(new clsRouteLine(LastPosition, Point.Position, Point.ID));
                                                // The first segment into the STAR takes the item
                                                // color. Later segments along the STAR take the
                                                // airway color when active.
                                                if (StarCount == 0)
                                                {
                                                    if (ActiveRoute)
                                                        PointItem.RouteColor = Item.RouteColor;
                                                    else
                                                        PointItem.RouteColor = RouteObjects.RouteColor;
                                                }
                                                else if (ActiveRoute)
                                                    PointItem.RouteColor = Colors.RouteLineAWYColor;
                                                else
                                                    PointItem.RouteColor = RouteObjects.RouteColor;
                                                Draw(RouteObjects, PointItem);
                                                LastPosition = PointItem.Position;
                                                StarCount += 1;
                                            }
                                        }
                                        else
                                        {
                                            clsStarPoint Point = Star.FirstPoint();
                                            // draws the direct line from active last point to new item
                                            PointItem = new clsMapItem(new clsRouteLine(LastPosition, Point.Position, Point.ID));
                                            if (ActiveRoute)
                                                PointItem.RouteColor = Item.RouteColor;
                                            else
                                                PointItem.RouteColor = RouteObjects.RouteColor;
                                            Draw(RouteObjects, PointItem);
                                            LastPosition = PointItem.Position;
                                        }
                                    }
                                    else
                                    {
                                        {
                                            // For a STAR that is not available, only its first
                                            // point is joined, the same as a STAR that is not the
                                            // final item.
                                            clsStarPoint Point = Star.FirstPoint();
                                            // draws the direct line from active last point to new item
                                            PointItem = new clsMapItem(new clsRouteLine(LastPosition, Point.Position, Point.ID));
                                            if (ActiveRoute)
                                                PointItem.RouteColor = Item.RouteColor;
                                            else
                                                PointItem.RouteColor = RouteObjects.RouteColor;
                                            Draw(RouteObjects, PointItem);
                                            LastPosition = PointItem.Position;
                                        }
                                    }

                                    if (PPSData.FastroutingData.StartData.DEST is object)
                                    {
                                        // The closing line to DEST is drawn only when this STAR is
                                        // the last route item. LastPosition is not updated
                                        // afterwards.
                                        if ((RouteObjects.Items.Last().Id ?? "") == (Item.Id ?? ""))
                                        {
                                            // draws the direct line from last star to destination
                                            PointItem = new clsMapItem(new clsRouteLine(LastPosition, PPSData.FastroutingData.StartData.DEST.Position, PPSData.FastroutingData.StartData.DEST.Id));
                                            if (ActiveRoute)
                                                PointItem.RouteColor = Item.RouteColor;
                                            else
                                                PointItem.RouteColor = RouteObjects.RouteColor;
                                            Draw(RouteObjects, PointItem);
                                        }
                                    }
                                }
                                else
                                {
                                    // draws the direct line from active last point to new item
                                    PointItem = new clsMapItem(new clsRouteLine(LastPosition, Item.Position, Item.Id));
                                    if (ActiveRoute)
                                        PointItem.RouteColor = Item.RouteColor;
                                    else
                                        PointItem.RouteColor = RouteObjects.RouteColor;
                                    Draw(RouteObjects, PointItem);
                                    LastPosition = PointItem.Position;
                                }
                            }
                        }

                        // Set after any replacement, so the check for an item after a stay sees
                        // the substituted item.
                        RouteItem = Item;
                    }

                    // In Direct mode a final direct line joins the last position to DEST. This
                    // runs even if the last STAR already drew a closing line.
                    if (PPSData.FastroutingData.StartData.StartUpMode == PPSData.FastroutingMode.Direct)
                    {
                        PointItem = new clsMapItem(new clsRouteLine(LastPosition, PPSData.FastroutingData.StartData.DEST.Position, PPSData.FastroutingData.StartData.DEST.Id));
                        if (ActiveRoute)
                            PointItem.RouteColor = Colors.RouteLineDCTColor;
                        else
                            PointItem.RouteColor = RouteObjects.RouteColor;
                        Draw(RouteObjects, PointItem);
                    }

                    // The screen refreshes once after all segments, not once per segment.
                    Refresh();

                    // The distance is computed only for the active route, so drawing other routes
                    // leaves RouteDistance unchanged.
                    if (ActiveRoute)
                        RouteDistance = CalcRouteDistance(RouteObjects);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        #endregion

        #region Get SID STAR information
        // 2011-02-03
        public static bool IsSIDAvailable(ASInterfaces.UserInterfaces.IUser user, DateTime stdDateTime, clsAPT adep, clsAPT dest, string sidId, string pointId, string acftType)
        {
            try
            {
                // check whether SID Closure table exists and combine SID closures by DEP, DEST, Date and SID Ident
                if (PPSData.FastroutingData.DataLists.SIDSTARCSVList.Count == 0 && !m_NoSIDSTARAvlbDataFound)
                {
                    // The closure list is loaded for the adep and dest of the first call that
                    // finds it empty. Later calls reuse that list whatever airports they pass.
                    PPSData.FastroutingData.FileData.LoadSIDSTARAvlb(user, adep, dest);
                    // The static flag stops repeated load attempts when a load returns no rows.
                    // The list and the flag are shared with IsSTARAvailable.
                    m_NoSIDSTARAvlbDataFound = PPSData.FastroutingData.DataLists.SIDSTARCSVList.Count == 0;
                }
                return IsSIDAvailable(PPSData.FastroutingData.DataLists.SIDSTARCSVList, stdDateTime, adep, dest, sidId, pointId, acftType);
            }
            catch (Exception ex)
            {
                throw new Exception("SIDData - IsSIDAvailable", ex);
            }
        }

        // standard planning process
        public static bool IsSIDAvailable(List<clsSIDSTARClosure> sidStarClosureList, DateTime stdDateTime, clsAPT adep, clsAPT dest, string sidId, string pointId, string acftType)
        {
            try
            {
               // Passes all arguments to NAVDataHelper, which decides against the given closure
               // list.
               return SelnoTix.Domain.ASNAV.NAVDataHelper.IsSIDAvailable(sidStarClosureList, stdDateTime, adep, dest, sidId, pointId, acftType);
            }
            catch (Exception ex)
            {
                throw new Exception("SIDData - IsSIDAvailable", ex);
            }
        }
        // Codes with *R can only be filed for ATC assigned SIDs or STARs.
        public bool IsSIDByATCOnly(clsAPT departureAirport, string sidIdentifier)
        {
            try
            {
                // Uses the NAVDataHelper instance for the current StartData.NAVDataSet, so the
                // answer depends on which data set is selected.
                return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(PPSData.FastroutingData.StartData.NAVDataSet).IsSIDByATCOnly(departureAirport, sidIdentifier);
            }
            catch (Exception ex)
            {
                throw new Exception("STARData - IsSTARByATCOnly", ex);
            }
        }
        // 2011-02-03
        public static bool IsSTARAvailable(ASInterfaces.UserInterfaces.IUser user, DateTime stdDateTime, clsAPT adep, clsAPT dest, string starId, string pointId, string acftType)
        {
            try
            {
                // check whether STAR Closure table exists and combine SID closures by DEP, DEST, Date and SID Ident
                if (PPSData.FastroutingData.DataLists.SIDSTARCSVList.Count == 0 && !m_NoSIDSTARAvlbDataFound)
                {
                    // Shares the same list and flag as IsSIDAvailable, so whichever check runs
                    // first loads the closure data for both.
                    PPSData.FastroutingData.FileData.LoadSIDSTARAvlb(user, adep, dest);
                    m_NoSIDSTARAvlbDataFound = PPSData.FastroutingData.DataLists.SIDSTARCSVList.Count == 0;
                }
                return IsSTARAvailable(PPSData.FastroutingData.DataLists.SIDSTARCSVList, stdDateTime, adep, dest, starId, pointId, acftType);
            }
            catch (Exception ex)
            {
                throw new Exception("STARData - IsSTARAvailable", ex);
            }
        }
        
        // Codes with *R can only be filed for ATC assigned SIDs or STARs.
        public static bool IsSTARAvailable(List<clsSIDSTARClosure> sidStarClosureList, DateTime stdDateTime, clsAPT adep, clsAPT dest, string starId, string pointId, string acftType)
        {
            try
            {
                // Passes all arguments to NAVDataHelper, which decides against the given closure
                // list.
                return SelnoTix.Domain.ASNAV.NAVDataHelper.IsSTARAvailable(sidStarClosureList, stdDateTime, adep, dest, starId, pointId, acftType);
            }
            catch (Exception ex)
            {
                throw new Exception("STARData - IsSTARAvailable", ex);
            }
        }

        // Codes with *R can only be filed for ATC assigned SIDs or STARs.
        public bool IsSTARByATCOnly(clsAPT destinationAirport, string starIdentifier, string pointIdentifier)
        {
            try
            {
                // Like IsSIDByATCOnly, this also passes the point identifier, and the result comes
                // from the instance for the current data set.
                return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(PPSData.FastroutingData.StartData.NAVDataSet).IsSTARByATCOnly(destinationAirport, starIdentifier, pointIdentifier);
            }
            catch (Exception ex)
            {
                throw new Exception("STARData - IsSTARByATCOnly", ex);
            }
        }
        #endregion

        #region Get Price Calculator Route
        public void DrawPriceCalcRoute()
        {
            clsPosition LastPosition = null;
            try
            {
                // Great-circle mode is on only while this route is drawn. The finally block turns
                // it off again, even when drawing fails.
                ViewHandler.DrawGreatcircle = true;
                foreach (var Apt in PPSData.FastroutingData.DataLists.PriceCalcAptList)
                {
                    // Each airport is joined to the one before it: n airports give n-1 arcs, and
                    // fewer than two give none.
                    if (LastPosition is object)
                    {
                        CreateGreatCircle(LastPosition, Apt.Position, Colors.PriceCalcRouteLineColor);
                    }

                    LastPosition = Apt.Position;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
            finally
            {
                ViewHandler.DrawGreatcircle = false;
            }
        }
        #endregion

        #region Calculates Route Distance
        // calculates distance of given route
        public int CalcRouteDistance(PPSData.clsRouteObjects RouteObjects)
        {
            clsPosition LastPosition = null;
            double Distance = 0;

            try
            {
                // Measuring starts at ADEP when it is set, so the first gap runs from the
                // departure airport.
                if (PPSData.FastroutingData.StartData.ADEP is object)
                    LastPosition = PPSData.FastroutingData.StartData.ADEP.Position;
                // A null route or item list counts as zero distance.
                if (RouteObjects is null || RouteObjects.Items is null)
                    return 0;

                // calculates distance of all line segments in this route
                foreach (var item in RouteObjects.Items)
                {
                    var MapItem = item;

                    if (MapItem is object)
                    {
                        if (MapItem.Type == MapItemType.Sid)
                        {
                            if (MapItem.Item is object)
                            {
                                clsSidData Sid = (clsSidData)(MapItem.Item);
                                if (Sid is object)
                                {
                                    // A stored distance of zero triggers a calculation on the SID
                                    // object, and the result stays on that object.
                                    if (Sid.Dist == 0)
                                        Sid.CalculateDistance();
                                    // A SID adds only its own length, with no gap from the
                                    // previous position to its start. Measuring then continues
                                    // from its last point.
                                    Distance += Sid.Dist;
                                    if (Sid.LastPoint().Position is object)
                                        LastPosition = Sid.LastPoint().Position;
                                }
                            }
                        }
                        else if (MapItem.Type == MapItemType.Star)
                        {
                            if (MapItem.Item is object)
                            {
                                clsStarData Star = (clsStarData)(MapItem.Item);
                                if (Star is object)
                                {
                                    if (Star.Dist == 0)
                                        Star.CalculateDistance();
                                    // A STAR adds the gap from the previous position to its first
                                    // point, then its own length. Measuring continues from its
                                    // first point, not its end.
                                    if (Star.FirstPoint().Position is object)
                                    {
                                        if (LastPosition is object)
                                            Distance += LastPosition.GCDistanceTo(Star.FirstPoint().Position);
                                        LastPosition = Star.FirstPoint().Position;
                                    }

                                    Distance += Star.Dist;
                                }
                            }
                        }
                        else
                        {
                            // Every other item, Stay items included, adds the great-circle gap
                            // from the previous position. An item without a position resets
                            // LastPosition to null, so the next gap is not counted.
                            if (LastPosition is object && MapItem.Position is object)
                            {
                                Distance += LastPosition.GCDistanceTo(MapItem.Position);
                            }

                            LastPosition = MapItem.Position;
                        }
                    }
                }

                // Rounds halves to even, for example 300.7 gives 301 and 1234.5 gives 1234.
                return (int)Math.Round(Math.Round(Distance));
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        #endregion
        #region DrawRouteLine
        // drawing of route lines in map for better view
        private bool DrawRouteLine(clsMapItem MapItem)
        {
            clsRouteLine RouteLine;
            clsMapPoint Point;
            Point[] PrintedPoint = new Point[2];
            clsPosition[] Positions = new clsPosition[2];

            try
            {
                // get positions from this route line (attention: the geographical position differs slightly)
                RouteLine = (clsRouteLine)MapItem.Item;
                // Both end positions are read from the route line carried by the map item.
                Positions[0] = RouteLine.StartPosition;
                Positions[1] = RouteLine.EndPosition;

                // calculates points from geographical positions of the map
                Point = PPSData.FastroutingData.MapData.NewMapPoint(RouteLine.StartPosition);
                PrintedPoint[0] = new Point(Point.x, Point.y);
                Point = PPSData.FastroutingData.MapData.NewMapPoint(RouteLine.EndPosition);
                PrintedPoint[1] = new Point(Point.x, Point.y);

                // only draw route lines in the planned area (not possible with line segment)

                if (PPSData.FastroutingData.MapData.InsideMapArea(RouteLine.StartPosition) || PPSData.FastroutingData.MapData.InsideMapArea(RouteLine.EndPosition))
                {
                    // draws a line in the route line color into the map picture
                    g.DrawLine(new Pen(MapItem.RouteColor, RouteLineSize), PrintedPoint[0], PrintedPoint[1]);

                    string label = null;
                    try
                    {
                        label = RouteLine.ID;
                    }
                    catch
                    {
                    }

                    if (label is null)
                        label = RouteLine.ID;
                    // Labels appear only when DrawRouteLabels is on. They sit at the end pixel,
                    // offset by (10, -10), in the line's color and two sizes above LabelSize.
                    if (ViewHandler.DrawRouteLabels)
                    {
                        // colored labels
                        DrawLabel(PrintedPoint[1], label, LabelSize + 2, new Point(10, -10), MapItem.RouteColor);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            // Always returns false.
            return false;
        }
        #endregion
        #region Loading of standard routes
        public void LoadSRS()
        {
            // The MapProcess start and stop messages go to Map_Action subscribers, if any are
            // attached.
            MapProcess MapProcess = new MapProcess();
            try
            {
                // Standard routes are loaded only while the list is empty, for the current ADEP,
                // DEST and FlightLevel.
                if (PPSData.FastroutingData.DataLists.SRSList.Count == 0)
                {
                    MapProcess.Start("Loading Standard Routes");
                    Map_Action?.Invoke(MapProcess.ToString());
                    
                    PPSData.FastroutingData.DataLists.SRSList = NAVDataHelperInstance.GetSRSItems(PPSData.FastroutingData.StartData.ADEP,
                                                                                PPSData.FastroutingData.StartData.DEST,
                                                                                PPSData.FastroutingData.StartData.FlightLevel,
                                                                                false);
                        
                    MapProcess.Stop("Standard Routes loaded.");
                    Map_Action?.Invoke(MapProcess.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        public void LoadRADSRS()
        {
            MapProcess MapProcess = new MapProcess();
            try
            {
                // Runs only while the RAD list is empty. It also appends every loaded RAD route to
                // SRSList, so a LoadSRS call made after a non-empty RAD load finds SRSList filled
                // and loads nothing itself.
                if (PPSData.FastroutingData.DataLists.RADSRSList.Count == 0)
                {
                
                    MapProcess.Start("Loading RAD Standard Routes");
                    Map_Action?.Invoke(MapProcess.ToString());
                   
                    PPSData.FastroutingData.DataLists.RADSRSList = NAVDataHelperInstance.GetRADSRSItems(PPSData.FastroutingData.StartData.ADEP,
                                                                                PPSData.FastroutingData.StartData.DEST,
                                                                                PPSData.FastroutingData.StartData.FlightLevel);
                    foreach (var ele in PPSData.FastroutingData.DataLists.RADSRSList)
                    {
                        // After this, SRSList holds the standard routes and the RAD routes
                        // together.
                        PPSData.FastroutingData.DataLists.SRSList.Add(ele);
                    }

                    MapProcess.Start("RAD Standard Routes Loaded");
                    Map_Action?.Invoke(MapProcess.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        #endregion
    }
}
