/*
 * Draws preferred routes (SRS) and airways onto the map's graphics surface g. CreateSRS runs the
 * track loaders, then filters each entry of the shared SRS list by its direction against the
 * ADEP-to-DEST course and by the detour it adds. Connecting MNPS tracks and connecting SRS are
 * drawn as full polylines by DrawSRS; other SRS are drawn by DrawSRSArrow as a first segment with
 * an arrowhead. The airway entry points select airways from NavRepo and pass each through
 * DoDrawAirway to DrawAirWay, which splits the segments into runs ending at segments marked "E".
 * Segments already in DrawnAwySegments reuse cached results; the others go through CheckSegments,
 * whose filters fill ValidAwySegments and AwySegmentsCDRStatus for later passes.
 */
using SelnoTix.Domain.ASNAV;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Utility.ASGeometry;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static SelnoTix.Legacy.Navigation.clsPosition;
using static PPSData.FastroutingData.MapData;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{

    public partial class clsMap
    {
        // === Draw SRS =============
        public void CreateSRS(PPSData.clsRouteObjects Objects)
        {
            // Connecting SRS items are collected here and drawn only after the loop, so they are
            // painted over every other SRS line.
            List<clsMapItem> GreenSRSList = new List<clsMapItem>();
            try
            {
                // With SRS drawing switched off, nothing is loaded or drawn and the method simply
                // returns.
                if (ViewHandler.DrawSRS)
                {
                    // The loaders run before the opposite-track drawing and before the loop over
                    // PPSData.FastroutingData.DataLists.SRSList below, so whatever they prepare is
                    // in place first.
                    LoadSRS();
                    LoadRADSRS();
                    ClearNATSRS();
                    LoadNAT();
                    LoadAUSOTS();
                    LoadPACOTS();
                    // With no current item this falls back to "", so the comparison with the first
                    // point id further down never sees a null id.
                    var itemId = PPSData.FastroutingData.Common.CurrentItem?.Id ?? "";

                    // Each opposite-direction track set is drawn only when its own StartData flag
                    // is set, independently of the other two.
                    if (PPSData.FastroutingData.StartData.LoadOppositeNAT)
                    {
                        DrawOppositeNAT();
                    }

                    if (PPSData.FastroutingData.StartData.LoadOppositeAUSOTS)
                    {
                        DrawOppositeAUSOTS();
                    }

                    if (PPSData.FastroutingData.StartData.LoadOppositePACOTS)
                    {
                        DrawOppositePACOTS();
                    }

                    // Calculate trackmile range
                    double OrgTrack = PPSData.FastroutingData.StartData.ADEP.Position.CourseTo(PPSData.FastroutingData.StartData.DEST.Position);

                    // Sweep 80 degrees either side of the original track
                    bool Valid;
                    // Wrapping into 0–360: for OrgTrack 30, limFrom is -50 and becomes 310 and
                    // limTo is 110. For OrgTrack 300, limFrom is 220 and limTo is 380 and becomes
                    // 20. In both cases limFrom ends up greater than limTo.
                    double limFrom = OrgTrack - 80;
                    if (limFrom < 0)
                    {
                        limFrom = 360 + limFrom;
                    }
                    double limTo = OrgTrack + 80;
                    if (limTo >= 360)
                    {
                        limTo = limTo - 360;
                    }

                    // The great-circle ADEP-to-DEST distance is the baseline for the 1.5× detour
                    // test applied to each SRS below.
                    double OrgDistance = PPSData.FastroutingData.StartData.ADEP.Position.GCDistanceTo(PPSData.FastroutingData.StartData.DEST.Position);

                    // Go through current SRS list
                    foreach (clsSRSData SRS in PPSData.FastroutingData.DataLists.SRSList)
                        {
                            // Only work with valid SRS items 
                            if (SRS != null)
                            {
                                // Valid is reset for every SRS, and each test that follows can
                                // only clear it, never set it back.
                                Valid = true;
                                // Only identify SRS points between LimFrom and LimTo
                                if (SRS.SRSPoints.Count > 1)
                                {
                                    // The course from the SRS's first point to its last must fall
                                    // inside the ±80° sweep. An SRS running roughly against the
                                    // flight direction is therefore dropped. SRS with fewer than
                                    // two points never reach this test.
                                    if (SRS.FirstPoint().Position.CourseBetweenMinMax(SRS.LastPoint().Position, limFrom, limTo) == false)
                                    {
                                        Valid = false;
                                    }
                                    // New to provent listing SRS between two airports

                                    if (SRS.Distance == 0)
                                    {
                                        // The SRS length is computed only when it is still zero
                                        // and is then stored on the SRS, so later calls reuse it.
                                        SRS.CalculateDist();
                                    }

                                    // Draw SRS instead of normal only if the ADEP/DEST are on its track 
                                    if (SRS.IsMNPSTrack == false)
                                    {
                                        // The detour test applies only to non-MNPS SRS whose Type
                                        // is empty or does not end in "APT"; types ending in "APT"
                                        // skip it.
                                        if (string.IsNullOrEmpty(SRS.Type) || SRS.Type.EndsWith("APT") == false)
                                        {
                                            // Example: with OrgDistance 1000, a 200 leg from ADEP
                                            // to the first point, an SRS length of 900 and a 500
                                            // leg from the last point to DEST, the total is 1600.
                                            // That exceeds 1500, so the SRS is rejected.
                                            if (PPSData.FastroutingData.StartData.ADEP.Position.GCDistanceTo(SRS.FirstPoint().Position) + SRS.Distance + SRS.LastPoint().Position.GCDistanceTo(PPSData.FastroutingData.StartData.DEST.Position) > OrgDistance * 1.5)
                                            {
                                                Valid = false;
                                            }
                                        }
                                    }

                                    // SRS is within limits then..
                                    if (Valid)
                                    {
                                        // The SRS is connecting when it starts at the current
                                        // item, or when it contains the current item and its first
                                        // point is already among the route objects.
                                        clsMapItem newItem = new clsMapItem(SRS);
                                        if ((SRS.FirstPointId() ?? "") == (itemId ?? "") || (SRS.ContainsPoint(itemId) && Objects.ContainsId(SRS.FirstPointId())))
                                        {
                                            newItem.Color = Colors.ConnectingSRSColor;
                                            GreenSRSList.Add(newItem);
                                        }
                                        else
                                        {
                                            newItem.Color = Colors.SRSColor;
                                            // Non-connecting MNPS tracks are drawn as full
                                            // polylines; every other SRS gets only its first
                                            // segment with an arrowhead.
                                            if (SRS.IsMNPSTrack)
                                            {
                                                DrawSRS(newItem);
                                            }
                                            else
                                            {
                                                DrawSRSArrow(newItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // GreenSRS is set only when at least one connecting SRS was found; this
                        // method never resets it to false.
                        if (GreenSRSList.Count > 0)
                        {
                            GreenSRS = true;
                            foreach (clsMapItem Item in GreenSRSList)
                            {
                                DrawSRS(Item);
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                // The exception is rewrapped with the method name, and the original is kept as the
                // inner exception.
                throw new Exception("clsMap - CreateSRS", ex);
            }
        }

        /// <summary>
        /// Returns true when some SRS starts at FromItem or at one of RouteObjects and lists
        /// FromItem and then ToItem at the same or a later position. Null ids compare as "", and if
        /// FromItem and ToItem share an id, the single matching point satisfies both.
        /// </summary>
        public bool OnSameSRS(PPSData.clsRouteObjects RouteObjects, clsMapItem FromItem, clsMapItem ToItem)
        {
            bool OnSameSRS = false;
            // This flag records that FromItem has been passed in the current SRS; it is cleared
            // after every SRS, so a match in one SRS never carries over to the next.
            bool FounFromItem = false;

            try
            {
                foreach (clsSRSData SRS in PPSData.FastroutingData.DataLists.SRSList)
                {
                    // Beginning of SRS, that is connected to the origin
                    if (SRS != null)
                    {
                        if (RouteObjects.ContainsId(SRS.FirstPointId()) || (SRS.FirstPointId() ?? "") == (FromItem.Id ?? ""))
                        {
                            foreach (clsSRSData.clsSRSPoint Point in SRS.SRSPoints)
                            {
                                // The from test runs before the to test on the same point, so a
                                // point whose id equals both ids returns true at once.
                                if ((Point.ID ?? "") == (FromItem.Id ?? ""))
                                {
                                    FounFromItem = true;
                                }
                                if (FounFromItem)
                                {
                                    if ((Point.ID ?? "") == (ToItem.Id ?? ""))
                                    {
                                        OnSameSRS = true;
                                        break;
                                    }
                                }
                            }
                            // This second break leaves the outer loop once the inner loop has
                            // found a match.
                            if (OnSameSRS)
                            {
                                break;
                            }
                        }
                        FounFromItem = false;
                    }
                }
                return OnSameSRS;
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - OnSameSRS", ex);
            }
        }

        /// <summary>
        /// Draws every point of an SRS as a connected polyline and labels NAT, PACOTS and AUSOTS
        /// tracks. It always returns false.
        /// </summary>
        private bool DrawSRS(clsMapItem MapItem)
        {
            clsSRSData CurrentSRSItem;
            clsMapPoint lastMapPoint = null;
            Point[] Points;
            List<clsPosition> MapPoints = new List<clsPosition>();
            Point lastPoint;
            clsSRSData.clsSRSPoint Point;

            int PointCount = 0;
            int i = 0;
            bool Valid;
            int offset = 0;

            try
            {
                if (ViewHandler.DrawSRS)
                {
                    CurrentSRSItem = (clsSRSData)MapItem.Item;
                    if (CurrentSRSItem.SRSPoints != null)
                    {
                        PointCount = CurrentSRSItem.SRSPoints.Count;
                        Points = new Point[PointCount];

                        // For NAT, PACOTS and AUSOTS tracks the label sits near the middle point,
                        // and offset holds that point's index. Other SRS keep offset 0, the first
                        // point.
                        if (CurrentSRSItem.IsMNPSTrack)
                        {
                            if (CurrentSRSItem.Identifier.ToUpper().StartsWith("NAT") || CurrentSRSItem.Identifier.ToUpper().StartsWith("PACOTS") || CurrentSRSItem.Identifier.ToUpper().StartsWith("AUSOTS"))
                            {
                                // Offset -> the half way point of the track.
                                offset = (int)Math.Round(PointCount / 2d);
                                // -1 to guard against if PointCount=2
                                if (offset > 2)
                                { offset = offset - 1; }
                            }
                        }

                        // Convert SRSPoints to visible MapPoints
                        foreach (clsSRSData.clsSRSPoint srsPoint in CurrentSRSItem.SRSPoints)
                        {
                            // MapPoints keeps every geographic position of the SRS. It is used
                            // only for the InsideMapArea test before drawing.
                            Point = srsPoint;
                            MapPoints.Add(Point.Position);
                        }

                        foreach (clsSRSData.clsSRSPoint srsPoint in CurrentSRSItem.SRSPoints)
                        {
                            Point = srsPoint;
                            Valid = true;
                            if ((Point.Position != null))
                            {
                                // A point more than 1000 from the last projected point is not
                                // projected. Its slot reuses the previous screen point, so that
                                // leg of the track is drawn with zero length instead of as a long
                                // jump.
                                if (lastMapPoint != null && Point.Position.GCDistanceTo(lastMapPoint.Position) > 1000)
                                {
                                    Valid = false;
                                }
                                if (Valid)
                                {
                                    lastMapPoint = PPSData.FastroutingData.MapData.NewMapPoint(Point.Position);
                                }
                                // lastMapPoint is the most recent point that passed the distance
                                // check, which may not be the current point.
                                Points[i] = new Point(lastMapPoint.x, lastMapPoint.y);
                            }
                            i = i + 1;
                        }

                        // Now draw the lines
                        int lineThickness = srsLineThickness;
                        // MNPS tracks use srsOrgTrackLineThickness; all other SRS use
                        // srsLineThickness.
                        if (CurrentSRSItem.IsMNPSTrack)
                        {
                            lineThickness = srsOrgTrackLineThickness;
                        }
                        // The whole track is either drawn or skipped, depending on InsideMapArea
                        // for all of its positions.
                        if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoints))
                        {
                            // Consecutive screen points are joined, which gives Points.Length − 1
                            // lines; a track with one point draws nothing.
                            for (i = 0; i <= Points.Length - 2; i++)
                            {
                                lastPoint = Points[i + 1];
                                g.DrawLine(new Pen(MapItem.Color, lineThickness), Points[i], lastPoint);
                            }

                            // Add identification for NATs, PACOTs and AUSOTs,
                            if (CurrentSRSItem.IsMNPSTrack)
                            {
                                // The label test uppercases the identifier and leaves out
                                // identifiers starting with "NAT NAR", though those tracks are
                                // still drawn as lines.
                                if ((CurrentSRSItem.Identifier.ToUpper().StartsWith("NAT") && !CurrentSRSItem.Identifier.ToUpper().StartsWith("NAT NAR")) || CurrentSRSItem.Identifier.ToUpper().StartsWith("PACOTS") || CurrentSRSItem.Identifier.ToUpper().StartsWith("AUSOTS"))
                                {
                                    // The label is anchored at the position of the offset point
                                    // and passed through GetUniqueLabelMapPoint together with the
                                    // identifier.
                                    clsMapPoint MPoint = GetUniqueLabelMapPoint(CurrentSRSItem.SRSPoints[offset].Position, CurrentSRSItem.Identifier);
                                    Point NATPoint = new Point(MPoint.x, MPoint.y);
                                    // When FLOutOfRangeNAT is set, the label uses
                                    // OppositeTrackLabelColor; otherwise the overload without a
                                    // color is used.
                                    if (FLOutOfRangeNAT)
                                    {
                                        DrawLabel(NATPoint, CurrentSRSItem.Identifier, (int)Math.Round(LabelFont.Size), true, false, new Point(0, -15), Colors.OppositeTrackLabelColor);
                                    }
                                    else
                                    {
                                        DrawLabel(NATPoint, CurrentSRSItem.Identifier, (int)Math.Round(LabelFont.Size), true, false, new Point(0, -15));
                                    }
                                }
                            }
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
        /// Draws only the first leg of an SRS, from SRSPoints[0] to SRSPoints[1], and adds a filled
        /// triangle at the second point. It always returns false.
        /// </summary>
        private bool DrawSRSArrow(clsMapItem MapItem)
        {
            clsSRSData CurrentSRSItem;
            clsMapPoint lastMapPoint = null;
            Point[] Points = new Point[2];
            List<clsPosition> MapPoints = new List<clsPosition>();
            clsSRSData.clsSRSPoint Point;
            bool Valid;
            // RL is a step marker that is overwritten or extended as drawing proceeds. It is
            // appended to the exception message, so a failure shows the last step reached.
            string RL = "";

            try
            {
                if (ViewHandler.DrawSRS)
                {
                    CurrentSRSItem = (clsSRSData)MapItem.Item;
                    if (CurrentSRSItem.SRSPoints != null)
                    {
                        // MNPS tracks are not drawn here when NAT loading is off in the start
                        // data.
                        if (!PPSData.FastroutingData.StartData.LoadNAT && CurrentSRSItem.IsMNPSTrack)
                        {
                            return false;
                        }

                        int PointCount = CurrentSRSItem.SRSPoints.Count;

                        // Find point 1 
                        Point = CurrentSRSItem.SRSPoints[0];
                        Valid = true;
                        if ((Point.Position != null))
                        {
                            if (lastMapPoint != null && Point.Position.GCDistanceTo(lastMapPoint.Position) > 500)
                            {
                                Valid = false;
                            }
                            if (Valid)
                            {
                                lastMapPoint = PPSData.FastroutingData.MapData.NewMapPoint(Point.Position);
                            }
                            Points[0] = new Point(lastMapPoint.x, lastMapPoint.y);
                            MapPoints.Add(Point.Position);
                        }


                        // Find point 2 
                        Point = CurrentSRSItem.SRSPoints[1];
                        Valid = true;
                        if ((Point.Position != null))
                        {
                            // If the second point lies more than 500 from the first projected
                            // point, it reuses that projection, and the leg and arrow collapse
                            // onto a single screen point.
                            if (lastMapPoint != null && Point.Position.GCDistanceTo(lastMapPoint.Position) > 500)
                            {
                                Valid = false;
                            }
                            if (Valid)
                            {
                                lastMapPoint = PPSData.FastroutingData.MapData.NewMapPoint(Point.Position);
                            }
                            Points[1] = new Point(lastMapPoint.x, lastMapPoint.y);
                            MapPoints.Add(Point.Position);
                        }

                        // Now draw the lines

                        if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoints))
                        {
                            g.DrawLine(new Pen(MapItem.Color, srsLineThickness), Points[0], Points[1]);
                            // Arrow time :) 

                            RL = "Using mx As New Drawing2D.Matrix";
                            // The matrix moves the origin to the arrow's end point and then
                            // rotates it by GetAngle in degrees. Once it is assigned to
                            // g.Transform, the triangle can be defined around (0,0).
                            using (var mx = new System.Drawing.Drawing2D.Matrix())
                            {
                                RL = "Translate " + Points[1].X.ToString() + ", " + Points[1].Y.ToString();
                                mx.Translate(Points[1].X, Points[1].Y);

                                RL = "Calling GetAngle";
                                double Angle = GetAngle(Points[0], Points[1]);

                                RL = "P(0) = " + Points[0].ToString();
                                RL = RL + "\r\nP(1) = " + Points[1].ToString();

                                RL = RL + "\r\nType of a: " + Angle.GetType().ToString();
                                RL = RL + "\r\nmx.Rotate a = " + ((int)Math.Round(Angle)).ToString();
                                mx.Rotate((float)Angle);

                                RL = RL + "\r\ng.Transform = mx (after Rotate)";
                                g.Transform = mx;

                                // Point is a struct, so each array slot holds its own copy of
                                // (0,0), and Offset on one element changes only that element.
                                var ArrowP = new Point[3];
                                ArrowP[0] = new Point(0, 0);
                                ArrowP[1] = ArrowP[0];
                                ArrowP[2] = ArrowP[0];

                                // Flip arrow if required

                                if (Points[1].X < Points[0].X)
                                {
                                    RL = "Offset";
                                    ArrowP[0].Offset(0, -4);
                                    ArrowP[1].Offset(-6, 0);
                                    ArrowP[2].Offset(0, 4);
                                }
                                else
                                {
                                    RL = "Offset";
                                    ArrowP[0].Offset(0, -4);
                                    ArrowP[1].Offset(6, 0);
                                    ArrowP[2].Offset(0, 4);
                                }

                                // Draw arrow

                                RL = "FillPolygon";
                                g.FillPolygon(new SolidBrush(MapItem.Color), ArrowP);

                                RL = "mx.Reset";
                                // The transform is reset to identity and reassigned, so drawing
                                // done on g afterwards is neither translated nor rotated.
                                mx.Reset();
                                RL = "g.Transform = mx (after Reset)";
                                g.Transform = mx;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap" + "\r\n" + RL, ex);
            }

            return false;
        }

        /// <summary>
        /// Draws every airway named by the departure and destination navigation items. Ids are
        /// gathered first, so each airway is fetched and drawn once.
        /// </summary>
        private void DrawDepDestAWYFromSQL()
        {
            try
            {
                DateTime StartTime = DateTime.Now;
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing DepDestAWYs");
                List<string> DrawAwyList = new List<string>();

                foreach (clsMapItem NAVItem in PPSData.FastroutingData.DataLists.DepDestNAVList.Values)
                {
                    string strAwyList = GetAwysFromNavItem(NAVItem);
                    if (strAwyList != null)
                    {
                        // GetAwysFromNavItem returns ids separated by "/". For example,
                        // "A1/B2//A1" yields A1 and B2; the empty piece is dropped and the
                        // repeated A1 is skipped.
                        foreach (string awyId in strAwyList.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (!string.IsNullOrEmpty(awyId) && !DrawAwyList.Contains(awyId))
                            {
                                DrawAwyList.Add(awyId);
                            }
                        }
                    }
                }

                // Airways are matched to collected ids by exact equality through List.Contains.
                var awys = NavRepo.Airways.Where(a => DrawAwyList.Contains(a.Identifier)).ToList();
                awys.ForEach(DoDrawAirway);

                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Finished drawing " + awys.Count + " DepDestAWYs");

                // The elapsed time since StartTime is logged in milliseconds.
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing DepDestAWYs finished: " + (DateTime.Now - StartTime).TotalMilliseconds);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        /// <summary>
        /// Passes a null FilterList, which makes CheckSegments accept every segment at its filter
        /// check.
        /// </summary>
        private void DoDrawAirway(SelnoTix.NavigationDatabase.Entity.EAirway airway)
        {
            DrawAirWay(ConvertToAirwayItem(airway), null);
        }

        #region "Convert airway object"


        private clsAirWay ConvertToAirwayItem(SelnoTix.NavigationDatabase.Entity.EAirway airway)
        {
            return NAVDataHelper.ConvertToClsAirway(airway);
        }

        /// <summary>
        /// Always returns false, so this helper never marks a segment as weekend-closed.
        /// </summary>
        private bool GetAirwaySegmentIsWeekend(SelnoTix.NavigationDatabase.Entity.EAirwaySegment segment)
        {
            // Until we know how to spot a weekend closure...
            return false;
        }

        /// <summary>
        /// Only DirectionType.Closed counts as closed; every other direction returns false.
        /// </summary>
        private bool GetAirwaySegmentIsClosed(SelnoTix.NavigationDatabase.Entity.EAirwaySegment segment)
        {
            // direction = closed.
            if (segment.Direction == SelnoTix.NavigationDatabase.Entity.EAirwaySegment.DirectionType.Closed)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only a cruise table of exactly two characters gives a direction, its first character, so
        /// "AB" returns "A". Null, empty or any other length returns "".
        /// </summary>
        private string GetAirwaySegmentDirection(SelnoTix.NavigationDatabase.Entity.EAirwaySegment segment)
        {
            // historically the cruise table conatined "E" and ""
            if (string.IsNullOrEmpty(segment.CruiseTable))
            {
                return "";
            }

            // Only use the N/E bit of cruise table - since S/E and W/E isn#t  direction based
            if (segment.CruiseTable.Length == 2)
            {
                return segment.CruiseTable.Substring(0, 1);
            }

            return "";
        }

        /// <summary>
        /// Maps segment direction to a one-way code: Closed gives "B", Backward gives "F", and any
        /// other direction gives "".
        /// </summary>
        private string GetAirwaySegmentOneway(SelnoTix.NavigationDatabase.Entity.EAirwaySegment segment)
        {
            // historically the cruise table conatined "B", "F" and ""
            if (segment.Direction == SelnoTix.NavigationDatabase.Entity.EAirwaySegment.DirectionType.Closed)
            {
                // It is closed in both directions
                return "B";
            }

            // Backwards direction
            if (segment.Direction == SelnoTix.NavigationDatabase.Entity.EAirwaySegment.DirectionType.Backward)
            {
                return "F";
            }

            // Not one way, only forward is closed
            return "";
        }

        /// <summary>
        /// Null or empty input succeeds with level 0. A leading "FL" is removed, so "FL350" parses
        /// to 350. "FLX", "fl350" or values outside the short range fail, and short.TryParse then
        /// leaves 0.
        /// </summary>
        private bool TryGetFlightlevelAsInteger(string flightlevelAsString, ref short flightlevelAsInteger)
        {
            if (string.IsNullOrEmpty(flightlevelAsString))
            {
                flightlevelAsInteger = 0;
                return true;
            }
            else
            {
                if (flightlevelAsString.StartsWith("FL"))
                {
                    // Trims the "FL" characters off the string.
                    flightlevelAsString = flightlevelAsString.Remove(0, 2);
                }
                return short.TryParse(flightlevelAsString, out flightlevelAsInteger);
            }
        }

        #endregion



        // === Draw AWY =============
        public void DrawAWYFromSQL()
        {
            try
            {
                DrawAWYFromSQL("");
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }
        /// <summary>
        /// A null or empty strAwyList draws all airways in NavRepo. Otherwise an airway is kept
        /// when its Identifier occurs as a substring of strAwyList.
        /// </summary>
        public void DrawAWYFromSQL(string strAwyList)
        {
            try
            {
                DateTime StartTime = DateTime.Now;

                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing airways from SQL - new method");

                // For performance testing only.
                StartTime = DateTime.Now;

                List<SelnoTix.NavigationDatabase.Entity.EAirway> awys;

                if (string.IsNullOrEmpty(strAwyList))
                {
                    awys = NavRepo.Airways.ToList();
                }
                else
                {
                    awys = NavRepo.Airways.Where(a => strAwyList.Contains(a.Identifier)).ToList();
                }

                awys.ForEach(DoDrawAirway);

                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Finished drawing " + awys.Count + " airways");
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing airways from SQL - new method - Finished: " + (DateTime.Now - StartTime).TotalMilliseconds);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        /// <summary>
        /// Draws the airways whose Id equals MainId; the number drawn is logged.
        /// </summary>
        public void DrawAWYByMainIdFromSQL(int MainId)
        {
            try
            {
                DateTime StartTime = DateTime.Now;
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing airways from SQL");

                var awys = NavRepo.Airways.Where(a => a.Id == MainId).ToList();   // this should only be one.
                awys.ForEach(DoDrawAirway);

                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(GetType()).Debug("Finished drawing " + awys.Count + " airways");
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        /// <summary>
        /// Splits an airway into runs of segment points and draws each run. It returns false at
        /// once for TACAN routes when they are not loaded, returns true when airway drawing is off,
        /// and otherwise returns true only if every run drew successfully.
        /// </summary>
        public bool DrawAirWay(clsAirWay airway, Hashtable FilterList)
        {
            List<clsAirwaySegmentPoint> AirwayPoints = new List<clsAirwaySegmentPoint>();
            int CDRStatus = 0;
            bool Line1000 = false;
            bool AllOk = true;

            List<List<clsAirwaySegmentPoint>> Airways = new List<List<clsAirwaySegmentPoint>>();

            try
            {
                if (ViewHandler.DrawAirway)
                {
                    if (NAVDataHelperInstance.IsTacanRoute(airway.Id))
                    {
                        if (PPSData.FastroutingData.StartData.LoadTacanRoutes == false)
                        {
                            // NO NEED TO DRAW
                            return false;
                        }
                    }

                    // Line1000 is decided once from the first segment: MaxFl 240 gives false, and
                    // 245 or more gives true. The same value goes to every run of this airway.
                    clsAirWaySegment AWS = airway.AwySegments[0];
                    if (AWS.MaxFl < 245)
                    {
                        Line1000 = false;
                    }
                    else
                    {
                        Line1000 = true;
                    }

                    // Go through all airway segments in this route 
                    for (int x = 0; x <= airway.AwySegments.Count - 1; x++)
                    {
                        AWS = airway.AwySegments[x];
                        // If this airway segment has been drawn (and this was recorded in drawnawysegments)...
                        // use segmentstatus to make decision if that airway should be bold or not (opposite would look odd?)

                        if (DrawnAwySegments.ContainsKey(AWS.RecordId))
                        {
                            bool DrawSegment = AWS.DrawSegment;
                            bool Valid = false;
                            if (ValidAwySegments.ContainsKey(AWS.RecordId))
                            {
                                Valid = true;
                            }
                            int curs = 0;
                            if (Information.IsNumeric(AWS.Curs))
                            {
                                curs = (int)Math.Round(Conversion.Val(AWS.Curs));
                            }

                            if (AwySegmentsCDRStatus.ContainsKey(AWS.RecordId))
                            {
                                CDRStatus = AwySegmentsCDRStatus[AWS.RecordId];
                            }
                            AirwayPoints.Add(new clsAirwaySegmentPoint(AWS.PtId, AWS.Position, curs, DrawSegment, AWS.OneWay, CDRStatus, Valid, AWS.RecordId, AWS.ID));

                            // A one-way code of "E" closes the current run, and the next segment
                            // starts a new list.
                            if (AWS.OneWay == "E")
                            {
                                Airways.Add(AirwayPoints);
                                AirwayPoints = new List<clsAirwaySegmentPoint>();
                            }
                        }
                        else
                        {
                            // New segments are filtered by CheckSegments, which may also close the
                            // run itself; that is why both lists are passed by ref.
                            CheckSegments(ref Airways, ref AirwayPoints, airway, AWS, x, FilterList);
                        }
                    }

                    // A trailing run that did not end with an "E" segment is still drawn.
                    if (AirwayPoints.Count > 0)
                    {
                        Airways.Add(AirwayPoints);
                        AirwayPoints = new List<clsAirwaySegmentPoint>();
                    }
                    Color DrawColor = Colors.AWYColor;
                    if (NAVDataHelperInstance.IsTacanRoute(airway.Id))
                    {
                        DrawColor = Colors.TACANColor;
                    }

                    foreach (List<clsAirwaySegmentPoint> loopVariable in Airways)
                    {
                        AirwayPoints = loopVariable;
                        // A failed run clears AllOk, but the remaining runs are still drawn.
                        if (!DrawAirWaySegments(airway.Id, AirwayPoints, DrawColor, Line1000))
                        {
                            AllOk = false;
                        }
                    }
                }

                return AllOk;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }



        /// <summary>
        /// Decides whether one airway segment is valid and drawable, and appends it to
        /// AirwayPoints. The lists are passed by ref because an "E" segment moves the current run
        /// into Airways and replaces AirwayPoints with a new list that the caller must keep using.
        /// </summary>
        private void CheckSegments(ref List<List<clsAirwaySegmentPoint>> Airways, ref List<clsAirwaySegmentPoint> AirwayPoints, clsAirWay AirWay, clsAirWaySegment AWS, int x, Hashtable FilterList)
        {
            string NextPtId;
            string original;
            bool Valid;
            int CDR = 0;
            bool Line1000 = false;
            clsAirWaySegment LastAWS = null;
            // Go through all airway segments in this route 
            try
            {
                Valid = true;
                // All filtering happens only in BuildRoute mode. In any other mode Valid stays
                // true and the segment is drawn.
                if (PPSData.FastroutingData.StartData.StartUpMode == PPSData.FastroutingMode.BuildRoute)
                {
                    // A null FilterList accepts every segment; otherwise the segment's ID must be
                    // a key of the Hashtable.
                    if (FilterList == null || (FilterList != null && FilterList.Contains(AWS.ID)))
                    {
                        if (x < AirWay.AwySegments.Count - 1)
                        {
                            // If from one is greater than to one then used from one cruise table else used to ones cruisetable
                            if (AirWay.AwySegments[x + 1].Number != 0 && AWS.Number != 0 && AirWay.AwySegments[x + 1].Number < AWS.Number)
                            {
                                // A segment is valid only when MinFl ≤ FlightLevel ≤ MaxFl. With a
                                // 245–460 band, level 370 passes and level 200 fails.
                                if (AirWay.AwySegments[x + 1].MinFl > PPSData.FastroutingData.StartData.FlightLevel || AirWay.AwySegments[x + 1].MaxFl < PPSData.FastroutingData.StartData.FlightLevel)
                                {
                                    Valid = false;
                                }
                                // Add CruiseLevel info to hashtable 
                                AddAwySegmentToCruiseTable(AirWay.AwySegments[x + 1].CruiseTable, AirWay.AwySegments[x + 1].PtId);
                            }
                            else
                            {
                                if (AWS.MinFl > PPSData.FastroutingData.StartData.FlightLevel || AWS.MaxFl < PPSData.FastroutingData.StartData.FlightLevel)
                                {
                                    Valid = false;
                                }
                                // Add CruiseLevel info to hashtable 
                                AddAwySegmentToCruiseTable(AWS.CruiseTable, AWS.PtId);
                            }
                        }
                        else
                        {
                            // The last segment of the airway has no next segment, so its own band
                            // and cruise table always apply.
                            if (AWS.MinFl > PPSData.FastroutingData.StartData.FlightLevel || AWS.MaxFl < PPSData.FastroutingData.StartData.FlightLevel)
                            {
                                Valid = false;
                            }
                            // Add CruiseLevel info to hashtable 
                            AddAwySegmentToCruiseTable(AWS.CruiseTable, AWS.PtId);
                        }

                        if (AWS.Closed == "C")
                        {
                            Valid = false;
                        }

                        // Segments with closure code "W" are dropped only when weekend routes are
                        // not being drawn; code "C" is dropped always.
                        if (!PPSData.FastroutingData.StartData.DrawWeekendRoutes && AWS.Closed == "W")
                        {
                            Valid = false;
                        }

                        if (x < AirWay.AwySegments.Count - 1)
                        {
                            NextPtId = AirWay.AwySegments[x + 1].PtId;
                        }
                        else
                        {
                            NextPtId = "";
                        }

                        // A value of -9 means no CDR result has been stored yet. The computed
                        // result is written back into AWS.CDRClosed, so later passes take the else
                        // branch and reuse it.
                        if (AWS.CDRClosed == -9)
                        {
                            original = NextPtId;
                            // NextPtId is passed by ref and may be changed by CDRClosure; original
                            // keeps the value from before the call.
                            CDR = CDRClosure(PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST, PPSData.FastroutingData.StartData.STDDate, AWS, ref NextPtId, PPSData.FastroutingData.StartData.FlightLevel, PPSData.FastroutingData.StartData.StartUpMode, PPSData.FastroutingData.StartData.LoadTacanRoutes, PPSData.FastroutingData.StartData.OrigBLPos, PPSData.FastroutingData.StartData.OrigTRPos, PPSData.FastroutingData.StartData.DrawWeekendRoutes, PPSData.FastroutingData.StartData.Speed, PPSData.FastroutingData.StartData.CDR2Closed);
                            if (CDR == -1)
                            {
                                if ((NextPtId ?? "") != (original ?? ""))
                                {
                                    Line1000 = true;
                                }
                            }

                            if (Line1000)
                            {
                                CDR = -1;
                            }

                            if (Line1000)
                            {
                                if ((NextPtId ?? "") == (original ?? ""))
                                {
                                    Line1000 = false;
                                }
                            }

                            // Whatever path led here, a CDR result of -1 makes the segment
                            // invalid.
                            if (CDR == -1)
                            {
                                Valid = false;
                            }

                            AWS.CDRClosed = CDR;
                            // Storing CDR status for later use
                            if (!AwySegmentsCDRStatus.ContainsKey(AWS.RecordId))
                            {
                                AwySegmentsCDRStatus.Add(AWS.RecordId, CDR);
                            }
                        }
                        else
                        {
                            // Using stored CDR status instead
                            CDR = AWS.CDRClosed;
                            if (CDR == -1)
                            {
                                Valid = false;
                            }
                        }

                        // Filtering out attributes
                        if (AWS.OneWay == "X")
                        {
                            Valid = false;
                        }

                        // When OtherLevels is off, the segment's own level band is checked again,
                        // even if the band of the next segment was used above.
                        if (Valid && PPSData.FastroutingData.AWYData.OtherLevels == false)
                        {
                            if (AWS.MinFl > PPSData.FastroutingData.StartData.FlightLevel || AWS.MaxFl < PPSData.FastroutingData.StartData.FlightLevel)
                            {
                                Valid = false;
                            }
                        }

                        if (Valid)
                        {
                            if (PPSData.FastroutingData.StartData.LoadTacanRoutes == false && NAVDataHelperInstance.IsTacanRoute(AWS.ID))
                            {
                                Valid = false;
                            }
                        }

                        // Check if buffer zone is enabled and a starting point has been selected.
                        if (Valid && PPSData.FastroutingData.StartData.ADEP != null && PPSData.FastroutingData.StartData.DEST != null)
                        {
                            // Like SMM in TactDraw 39, use distance from great circle track for point to filter out.
                            if (!GCDistFromGCTrackLessThanBuffer(AWS.Position, PPSData.FastroutingData.StartData.ADEP.Position, PPSData.FastroutingData.StartData.DEST.Position, PPSData.FastroutingData.StartData.OrigBLPos, PPSData.FastroutingData.StartData.OrigTRPos, PPSData.FastroutingData.StartData.GCRouteDistanceBuffer, PPSData.FastroutingData.StartData.GCRouteDistance))
                            {
                                Valid = false;
                            }
                        }

                        if (LastAWS != null && LastAWS.Position.GCDistanceTo(AWS.Position) > 500 && AirwayPoints.Count > 1)
                        {
                            AirwayPoints[AirwayPoints.Count - 1].Valid = false;

                            if (PPSData.FastroutingData.AWYData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).BypassAwyChkList.Contains(AWS.ID))
                            {
                                AirwayPoints[AirwayPoints.Count - 1].DrawSegment = true;
                            }
                            else
                            {
                                AirwayPoints[AirwayPoints.Count - 1].DrawSegment = false;
                            }
                        }
                    }
                }

                int curs;
                // A numeric Curs is rounded to an integer, so "123.6" becomes 124; anything
                // non-numeric gives 0.
                if (Information.IsNumeric(AWS.Curs))
                {
                    curs = (int)Math.Round(Conversion.Val(AWS.Curs));
                }
                else
                {
                    curs = 0;
                }

                // Performance optimizations
                bool DrawSegment;
                // DrawSegment records the filter result. A rejected segment listed in
                // BypassAwyChkList still gets Valid set back to true, while DrawSegment stays
                // false.
                if (Valid)
                {
                    DrawSegment = true;
                }
                else
                {
                    DrawSegment = false;
                    if (PPSData.FastroutingData.AWYData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).BypassAwyChkList.Contains(AWS.ID))
                    {
                        Valid = true;
                    }
                }
                if (DrawSegment)
                {
                    // Only drawable segments go into ValidAwySegments, keyed by RecordId with the
                    // first entry kept. DrawAirWay reads this dictionary for segments it has
                    // already drawn.
                    if (!ValidAwySegments.ContainsKey(AWS.RecordId))
                    {
                        ValidAwySegments.Add(AWS.RecordId, AWS.ID);
                    }
                }

                // Add airways to list for labeling later
                AirwayPoints.Add(new clsAirwaySegmentPoint(AWS.PtId, AWS.Position, curs, Valid, AWS.OneWay, CDR, DrawSegment, AWS.RecordId, AWS.ID));

                LastAWS = AWS;
                // An "E" segment closes the run. Because AirwayPoints is a ref parameter, the
                // caller continues with the new empty list.
                if (AWS.OneWay == "E")
                {
                    Airways.Add(AirwayPoints);
                    AirwayPoints = new List<clsAirwaySegmentPoint>();
                    LastAWS = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
