/*
 * Draws departure and arrival procedure points, ETOPS range circles, country borders and
 * opposite-direction NAT tracks onto the map. Each routine reads the shared flight context in
 * PPSData.FastroutingData.StartData and checks the matching ViewHandler toggle before drawing.
 * Positions become pixel points through MapData.NewMapPoint and are skipped when InsideMapArea
 * rejects them. The SQL-driven entry points load items for the destination, drop duplicates and
 * pass each remaining item to a per-item drawing method. ETOPS drawing runs in two steps: the Guid
 * overload gathers airport ids into a slash-delimited list, and the string overload draws one
 * circle per airport and certification level.
 */
using SelnoTix.Domain.ASNAV;
using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Utility.ASErrorHandling;
using ASInterfaces.UserInterfaces;
using Grb2Fastrouting;
using PPSData.FastroutingData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {
        /// <summary>
        /// Returns false when the point is null or no navaid can be found for it, and true
        /// otherwise, including when the point is outside the map or departure points are hidden. A
        /// positive NAVNumber loads the navaid directly; otherwise the closest navaid matching the
        /// ID and position is looked up.
        /// </summary>
        private bool DrawSidPoint(clsSidPoint sidPoint)
        {
            clsMapItem MapItem = null;
            clsMapPoint Point = null;
            Point point = new Point();
            string Label = null;
            try
            {
                if (sidPoint == null)
                {
                    return false;
                }

                if (sidPoint.NAVNumber > 0)
                    MapItem = LoadNAVFromSQL(sidPoint.NAVNumber, true);
                else
                    MapItem = FindClosestNAV(sidPoint.ID, sidPoint.Position, false);

                // The navaid found above serves as an existence check, so a point with no matching
                // navaid is never drawn.
                if (MapItem == null)
                {
                    return false;
                }

                clsMapShape MapShape;
                if (PPSData.FastroutingData.MapData.InsideMapArea(sidPoint.Position))
                {
                    Point = PPSData.FastroutingData.MapData.NewMapPoint(sidPoint.Position);
                    var mp = new clsMapItem(sidPoint);
                    point = new Point(Point.x, Point.y);
                    mp.Color = Colors.ArrPointsColor;
                    if (ViewHandler.DrawDepPoints)
                    {
                        // The shape comes from the SID dataset selected by StartData.NAVDataSet
                        // and is drawn before the label, so the text is painted over it.
                        MapShape = PPSData.FastroutingData.SIDData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(sidPoint);
                        DrawMapShape(MapShape);
                        // Both pixel coordinates must be nonzero (the & evaluates both sides), so
                        // a point with either coordinate at zero gets its shape but no label.
                        if (point.X != 0 & point.Y != 0)
                        {
                            var LT_X = new StringFormat();
                            Label = sidPoint.ID;
                            SizeF LabelSize = ag.MeasureString(Label, new Font(LabelFont.FontFamily, this.LabelSize), Size, LT_X);

                            // In Detailed mode only the suffix is written, shifted right by the
                            // measured ID width plus 5 pixels; for example, a width of 32.4 gives
                            // an X offset of round(37.4) = 37. In other modes the full ID and
                            // suffix go at offset (10, -10).
                            if (PPSData.FastroutingData.Common.ItemSize == MapItemSize.Detailed)
                            {
                                DrawLabel(point, " (DEP)", this.LabelSize, true, false, new Point((int)Math.Round(LabelSize.Width + 5f), -10), Color.Black);
                            }
                            else
                            {
                                DrawLabel(point, Label + " (DEP)", this.LabelSize, true, false, new Point(10, -10), Color.Black);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is rethrown inside a new Exception, so the original error is
                // reachable only as its InnerException.
                throw new Exception("Map - clsMap", e);
            }
            return true;
        }

        /// <summary>
        /// Loads the STAR map items for the destination airport, keeps one first point per
        /// NAVNumber and draws each one through DrawStarPoint, then reports the elapsed
        /// milliseconds through Map_Action.
        /// </summary>
        public void DrawSTARFromSQL()
        {
            try
            { 
                var DrawingSTAR = DateTime.Now;
                // Map_Action may be unset, in which case progress messages are simply skipped.
                this.Map_Action?.Invoke("Drawing STARs");
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(this.GetType()).Debug("Drawing STAR");
                var s_List = NAVDataHelperInstance.GetSTARMapItemsForAirport(PPSData.FastroutingData.StartData.DEST).ToList();
                var STAROperationDuration = default(TimeSpan);
                var SP_List = new Dictionary<int, clsStarPoint>();
                // Only items whose payload is clsStarData are considered. When several STARs start
                // at the same navaid, the first one seen supplies the point, so a shared entry fix
                // is drawn and labelled once.
                foreach (var SP in s_List.Where(m => m.Item is clsStarData))
                {
                    var starData = (clsStarData)SP.Item;
                    var FirstStarPoint = starData.FirstPoint();
                    if (!SP_List.ContainsKey(FirstStarPoint.NAVNumber))
                    {
                        SP_List.Add(FirstStarPoint.NAVNumber, FirstStarPoint);
                    }
                }

                SP_List.Values.ToList().ForEach(s =>
                {
                    this.DrawStarPoint(s);

                });

                STAROperationDuration = System.DateTime.Now.Subtract(DrawingSTAR);
                this.Map_Action?.Invoke("STARs drawn. The process took " + STAROperationDuration.TotalMilliseconds.ToString() 
                    + " milliseconds");
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }

        /// <summary>
        /// True only when the list is non-null, non-empty and holds at least one clsStarData item
        /// that is not an approach.
        /// </summary>
        private bool DoesStarApproachListContainStars(List<clsMapItem> starApproachList)
        {
            if (starApproachList == null || !starApproachList.Any())
                return false;
            return starApproachList.Any(m => IsStarItem(m));
        }
        /// <summary>
        /// A STAR is a clsStarData whose IsApproach is false; null items, null payloads and other
        /// payload types count as neither STAR nor approach.
        /// </summary>
        private bool IsStarItem(clsMapItem mapItem)
        {
            if (mapItem == null || mapItem.Item == null)
                return false;
            var starItem = mapItem.Item as clsStarData;
            if (starItem == null)
                return false;
            return starItem.IsApproach == false;
        }
        private bool IsApproachItem(clsMapItem mapItem)
        {
            if (mapItem == null || mapItem.Item == null)
                return false;
            var approachItem = mapItem.Item as clsStarData;
            if (approachItem == null)
                return false;
            return approachItem.IsApproach;
        }
        /// <summary>
        /// Returns true as soon as any arrival point of any clsStarData item lies inside the map
        /// area, so a list touching the view at all is drawn. A null list, or one with no such
        /// point, gives false.
        /// </summary>
        private bool ShouldDrawSTARItems(List<clsMapItem> starList)
        {
            if (starList == null)
                return false;
            var starDataList = starList
                .Where(m => m != null && m.Item is clsStarData)
                .Select(m => m.Item);
            // The explicit clsStarData loop variable casts each payload; the Where filter above
            // guarantees the cast holds.
            foreach (clsStarData item in starDataList)
            {
                foreach (var starPoint in item.ArrPoints)
                {
                    if (PPSData.FastroutingData.MapData.InsideMapArea(starPoint.Position))
                        return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Builds the pixel path of one STAR and labels its first point; it returns false on every
        /// path that does not throw. When IsSTARAvailable rejects the STAR for the current user,
        /// date, departure, destination, first point and aircraft type, only the progress messages
        /// are produced.
        /// </summary>
        private bool DrawStar(clsMapItem MapItem)
        {
            clsMapPoint Point = null;
            Point[] Points;
            clsPosition[] Positions;
            Point point = new Point();
            int k = 0;
            int ppi_count = 0;
            clsMapItem MI = null;

            clsStarPoint s;
            bool DrawLine;
            var DrawingSTAR = System.DateTime.Now;
            try
            {
                var sMapItem = (clsStarData)MapItem.Item;
                this.Map_Action?.Invoke("Drawing STAR " + sMapItem.AptId + " - " + sMapItem.ID);

                if (IsSTARAvailable(m_CurrentUser, PPSData.FastroutingData.StartData.STDDate, PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST, sMapItem.ID, sMapItem.FirstPoint().ID, PPSData.FastroutingData.StartData.ACFTType))
                {
                    ppi_count = sMapItem.ArrPoints.Count;
                    // One slot per arrival point plus a final slot for the destination airport,
                    // which is filled after the loop.
                    Points = new Point[ppi_count + 1];
                    Positions = new clsPosition[ppi_count];
                    this.Map_Action?.Invoke("Iterating through ArrPoints");
                    var ArrPointsTime = System.DateTime.Now;
                    for (int i = 0, lastIndex = sMapItem.ArrPoints.Count - 1; i <= lastIndex; i++)
                    {
                        var startTime = DateTime.Now;
                        s = sMapItem.ArrPoints[i];
                        Positions[i] = s.Position;

                        DrawLine = true;

                        if (s.NAVNumber > 0)
                            MI = LoadNAVFromSQL(s.NAVNumber, false);
                        else
                            MI = FindClosestNAV(s.ID, s.Position, false);

                        // When a point lies more than 500 from the previous one (as measured by
                        // GCDistanceTo), Point is not moved, so the array repeats the previous
                        // pixel position instead of jumping. The first point always passes this
                        // check because Point is still null.
                        if (Point != null && s.Position.GCDistanceTo(Point.Position) > 500d)
                        {
                            DrawLine = false;
                        }

                        if (DrawLine)
                        {
                            Point = PPSData.FastroutingData.MapData.NewMapPoint(s.Position);
                        }


                        Points[k] = new Point(Point.x, Point.y);

                        k += 1;

                        var ArrPointTime = DateTime.Now.Subtract(startTime);
                        // A single point taking more than 20 ms adds an extra warning message
                        // before the normal timing message.
                        if (ArrPointTime.TotalMilliseconds > 20)
                        {
                            this.Map_Action?.Invoke("This process took longer than expected");
                        }
                        this.Map_Action?.Invoke("ArrPoint processed. The process took " 
                            + ArrPointTime.TotalMilliseconds.ToString() 
                            + " milliseconds");
                    }
                    var ArrPointTimes = System.DateTime.Now.Subtract(ArrPointsTime);
                    this.Map_Action?.Invoke("All ArrPoints processed. The process took " + ArrPointTimes.TotalMilliseconds.ToString() + " milliseconds");
                    // k equals ArrPoints.Count here, so the destination airport lands in the final
                    // slot and the path always ends at the airfield.
                    Point = PPSData.FastroutingData.MapData.NewMapPoint(PPSData.FastroutingData.StartData.DEST.Position);
                    Points[k] = new Point(Point.x, Point.y);

                    this.Map_Action?.Invoke("Drawing lines");
                    var DrawLinesTime = System.DateTime.Now;
                    // Only the first arrival point is labelled, and only when its position is
                    // inside the map area.
                    if (PPSData.FastroutingData.MapData.InsideMapArea(sMapItem.FirstPoint().Position))
                    {
                        point = Points[0];
                        s = sMapItem.ArrPoints[0];
                        // DataLists.ArrPoints is keyed by point ID, so the first STAR registered
                        // for an entry fix keeps that entry and later STARs starting at the same
                        // fix are not added.
                        if (!(PPSData.FastroutingData.DataLists.ArrPoints.Contains(s.ID)))
                        {
                            PPSData.FastroutingData.DataLists.ArrPoints.Add(s.ID, sMapItem);
                        }
                        var ampi = new clsMapItem(s);
                        ampi.Color = Colors.ArrPointsColor;
                        if (ViewHandler.DrawArrPoints)
                        {
                            // Labels follow the same nonzero-coordinate and Detailed-mode
                            // placement rules as departure points, with the (ARR) suffix.
                            if (point.X != 0 & point.Y != 0)
                            {
                                StringFormat pft = new StringFormat();
                                string lblText = s.ID; // Label
                                SizeF LabelSize = ag.MeasureString(lblText, new Font(LabelFont.FontFamily, this.LabelSize), Size, pft);

                                if (PPSData.FastroutingData.Common.ItemSize == MapItemSize.Detailed)
                                {
                                    DrawLabel(point, " (ARR)", this.LabelSize, true, false, new Point((int)Math.Round(LabelSize.Width + 5f), -10), Color.Black);
                                }
                                else
                                {
                                    DrawLabel(point, lblText + " (ARR)", this.LabelSize, true, false, new Point(10, -10), Color.Black);
                                }
                            }
                        }
                    }

                    ArrPointTimes = System.DateTime.Now.Subtract(DrawLinesTime);
                    this.Map_Action?.Invoke("Lines drawn. The process took " + ArrPointTimes.TotalMilliseconds.ToString() + " milliseconds");
                }

                var STAROperationDuration = System.DateTime.Now.Subtract(DrawingSTAR);
                this.Map_Action?.Invoke("STAR drawn. The process took " + STAROperationDuration.TotalMilliseconds.ToString() 
                    + " milliseconds for " + ppi_count.ToString() + " points");
                return false;
            }

            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        /// <summary>
        /// Draw the ArrPoints from the SQL database instead of the Data objects.
        /// </summary>
        public void DrawArrPointsFromSQL()
        {
            try
            {
                var DrawingArrPoints = DateTime.Now;
                this.Map_Action?.Invoke("Drawing ArrPoints");
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(this.GetType()).Debug("Drawing ArrPoints");
                // The flow matches DrawSTARFromSQL, but the items come from
                // GetArrPointsMapItemsForAirport. The result is cast directly to List<clsMapItem>,
                // so any other collection type throws and is rewrapped below.
                var ap_list = (List<clsMapItem>)NAVDataHelperInstance.GetArrPointsMapItemsForAirport(PPSData.FastroutingData.StartData.DEST);
                var ArrPointOperationTimes = default(TimeSpan);
                var SP_List = new Dictionary<int, clsStarPoint>();
                foreach (var SP in ap_list.Where(m => m.Item is clsStarData))
                {
                    var starData = (clsStarData)SP.Item;
                    var FirstStarPoint = starData.FirstPoint();
                    // As with STARs, the first item seen for a NAVNumber wins, so each entry fix
                    // is drawn once.
                    if (!SP_List.ContainsKey(FirstStarPoint.NAVNumber))
                    {
                        SP_List.Add(FirstStarPoint.NAVNumber, FirstStarPoint);
                    }
                }

                SP_List.Values.ToList().ForEach(s =>
                {
                    this.DrawStarPoint(s);

                });

                ArrPointOperationTimes = System.DateTime.Now.Subtract(DrawingArrPoints);
                this.Map_Action?.Invoke("ArrPoints drawn. The process took " + ArrPointOperationTimes.TotalMilliseconds.ToString() +
                    " milliseconds");
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }

        /// <summary>
        /// Arrival counterpart of DrawSidPoint: it uses the STAR dataset, the DrawArrPoints toggle
        /// and the (ARR) suffix. It returns false only for a null point or a missing navaid.
        /// </summary>
        private bool DrawStarPoint(clsStarPoint starPoint)
        {
            clsMapItem MapItem = null;
            clsMapShape MapShape;
            clsMapPoint Point = null;

            Point point = new Point();
            string Label = null;

            try
            {
                if (starPoint == null)
                {
                    return false;
                }

                if (starPoint.NAVNumber > 0)
                    MapItem = LoadNAVFromSQL(starPoint.NAVNumber, true);
                else
                    MapItem = FindClosestNAV(starPoint.ID, starPoint.Position, false);
                if (MapItem == null)
                {
                    return false;
                }

                if (PPSData.FastroutingData.MapData.InsideMapArea(starPoint.Position))
                {
                    Point = PPSData.FastroutingData.MapData.NewMapPoint(starPoint.Position);
                    var mp = new clsMapItem(starPoint);
                    point = new Point(Point.x, Point.y);
                    mp.Color = Colors.ArrPointsColor;
                    if (ViewHandler.DrawArrPoints)
                    {
                        MapShape = PPSData.FastroutingData.STARData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(starPoint);
                        DrawMapShape(MapShape);
                        if (point.X != 0 & point.Y != 0)
                        {
                            var LT_X = new StringFormat();
                            Label = starPoint.ID;
                            SizeF LabelSize = ag.MeasureString(Label, new Font(LabelFont.FontFamily, this.LabelSize), Size, LT_X);

                            if (PPSData.FastroutingData.Common.ItemSize == MapItemSize.Detailed)
                            {
                                DrawLabel(point, " (ARR)", this.LabelSize, true, false, new Point((int)Math.Round(LabelSize.Width + 5f), -10), Color.Black);
                            }
                            else
                            {
                                DrawLabel(point, Label + " (ARR)", this.LabelSize, true, false, new Point(10, -10), Color.Black);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return true;
        }



        /// <summary>
        /// Draws ETOPS circles for the current flight by passing its UniqueFlightId and the
        /// LoadAllApts setting to the Guid overload.
        /// </summary>
        public void DrawETOPSFromSQL()
        {
            try
            {
                DoDrawEtopsFromSQL(PPSData.FastroutingData.StartData.UniqueFlightId, PPSData.FastroutingData.Common.LoadAllApts);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }




        /// <summary>
        /// Collects the ETOPS airports and forwards them as one slash-delimited id list covering
        /// the whole globe. A non-empty comma-separated StartData.ETOPSAirportList takes priority.
        /// Otherwise ETOPS files are loaded from the temp directory when UniqueFlightId is
        /// Guid.Empty, or from the flight's EROPS directory.
        /// </summary>
        public void DoDrawEtopsFromSQL(Guid UniqueFlightId, bool LoadAllApts)
        {
            var EFL = new PPSData.clsEropsFile();
            List<clsEropsData> ErList;
            clsEropsData era;
            var SB = new StringBuilder();
            try
            {

                if (ViewHandler.DrawEropsCircles)
                {
                    this.Map_Action?.Invoke("Loading Etops airports");
                    // EropsRegions is cleared before redrawing, so regions added by
                    // DrawETOPSMapShape in an earlier run do not pile up.
                    PPSData.FastroutingData.DataLists.EropsRegions.Clear();
                    if (string.IsNullOrEmpty(PPSData.FastroutingData.StartData.ETOPSAirportList))
                    {
                        DirectoryInfo CommDir;

                        if (UniqueFlightId == Guid.Empty)
                        {
                            // No flight has been created, so files are read from the temp directory
                            CommDir = new DirectoryInfo(PPS2CBSettings.PPSTempDir);
                        }
                        else
                        {
                            CommDir = new DirectoryInfo(MFileLocationsManager.Instance().EROPSCommDir(UniqueFlightId));
                        }

                        ErList = EFL.Load(CommDir);
                    }
                    else
                    {
                        ErList = new List<clsEropsData>();
                        // Each comma-separated entry becomes one clsEropsData built from its id
                        // alone.
                        foreach (var id in PPSData.FastroutingData.StartData.ETOPSAirportList.Split(','))
                        {
                            era = new clsEropsData(id);
                            ErList.Add(era);
                        }
                    }
                    if (ErList != null)
                    {
                        foreach (var er in ErList)
                        {
                            era = er;
                            // Ids are joined as /A/B, and the closing slash added below gives
                            // /A/B/, so every id is framed by slashes.
                            SB.AppendFormat("/{0}", era.Id);
                        }

                        this.Map_Action?.Invoke("Etops airports loaded.");
                        // A length above 1 means at least one non-empty id was appended; with no
                        // airports the builder stays empty and nothing is drawn.
                        if (SB.Length > 1)
                        {
                            SB.Append("/");
                            // The corner positions span latitude -90 to 90 and longitude -180 to
                            // 180, which is the whole globe.
                            DoDrawEtopsFromSQL(SB.ToString(), LoadAllApts, new clsPosition(-90.0f, -180.0f), new clsPosition(90f, 180f));
                        }
                    }
                }

            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }

        /// <summary>
        /// Resolves the id list to airports with FindAPTs and draws circles in up to three passes,
        /// one per certification level. The number of passes depends on how many entries
        /// StartData.EtopsCertifications holds.
        /// </summary>
        public void DoDrawEtopsFromSQL(string IdList, bool LoadAllApts, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            List<clsMapItem> APT_List = new List<clsMapItem>();
            clsMapItem Apt;
            clsEropsData era;
            var FirstTime = false;
            try
            {
                if (ViewHandler.DrawEropsCircles)
                {
                    // EropsList is filled only when it was empty on entry, so repeated redraws do
                    // not add the same airports again.
                    if (PPSData.FastroutingData.DataLists.EropsList.Count == 0)
                    {
                        FirstTime = true;
                    }
                    APT_List = FindAPTs(IdList);
                    var cCerts = PPSData.FastroutingData.StartData.EtopsCertifications.Count;
                    // Passes run from the third certification down to the first, so ETOPSa circles
                    // are drawn last, over the others. For example, with two certifications cCerts
                    // is 2: the ETOPSc pass is skipped, ETOPSb and ETOPSa are drawn, and EropsList
                    // is not filled, because filling happens only in the ETOPSc pass.
                    if (cCerts > 2)
                    {
                        foreach (var ApT in APT_List)
                        {
                            Apt = ApT;
                            era = new clsEropsData(Apt.Id, Apt.Position);
                            DrawETOPSCircle(era, PPSData.ETOPSType.ETOPSc);
                            if (FirstTime)
                            {
                                PPSData.FastroutingData.DataLists.EropsList.Add(era);
                            }
                        }
                    }
                    if (cCerts > 1)
                    {
                        foreach (var ApT in APT_List)
                        {
                            Apt = ApT;
                            era = new clsEropsData(Apt.Id, Apt.Position);
                            DrawETOPSCircle(era, PPSData.ETOPSType.ETOPSb);
                        }
                    }
                    if (cCerts > 0)
                    {
                        foreach (var ApT in APT_List)
                        {
                            Apt = ApT;
                            era = new clsEropsData(Apt.Id, Apt.Position);
                            DrawETOPSCircle(era, PPSData.ETOPSType.ETOPSa);
                        }
                    }
                    this.Map_Action?.Invoke("Etops circles drawn.");
                }

            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }
        /// <summary>
        /// Returns DrawMapShape's result for a shape inside the map area, and false when circles
        /// are hidden or the shape falls outside.
        /// </summary>
        private bool DrawETOPSCircle(clsEropsData EROPS, PPSData.ETOPSType Type)
        {
            try
            {
                if (ViewHandler.DrawEropsCircles)
                {
                    var MS = GetETOPSMapShape(EROPS, Type);
                    if (PPSData.FastroutingData.MapData.InsideMapArea(MS))
                    {
                        return DrawMapShape(MS);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;
        }
        private clsMapShape GetETOPSMapShape(clsEropsData EROPS, PPSData.ETOPSType Type)
        {
            var MS = new clsMapShape();
            try
            {
                MS.Type = MapItemType.ERops;
                MS.SubType = Type.ToString();
                clsPosition Pos;
                // Course runs from 0 to 719, and Course / 2d gives bearings 0, 0.5, ... 359.5. A
                // visible circle therefore has 720 points spaced half a degree apart, at the
                // certification's Distance from the airport.
                for (int Course = 0; Course <= 719; Course++)
                {
                    // ETOPSa, ETOPSb and ETOPSc read EtopsCertifications[0], [1] and [2]. When the
                    // matching DrawEtops toggle is off, no positions are added and an empty shape
                    // is returned.
                    if (Type == PPSData.ETOPSType.ETOPSa & ViewHandler.DrawEtops0)
                    {
                        Pos = EROPS.Position.DistanceCourse(PPSData.FastroutingData.StartData.EtopsCertifications[0].Distance, Course / 2d);
                        MS.Positions.Add(Pos);
                    }
                    else if (Type == PPSData.ETOPSType.ETOPSb & ViewHandler.DrawEtops1)
                    {
                        Pos = EROPS.Position.DistanceCourse(PPSData.FastroutingData.StartData.EtopsCertifications[1].Distance, Course / 2d);
                        MS.Positions.Add(Pos);
                    }
                    else if (Type == PPSData.ETOPSType.ETOPSc & ViewHandler.DrawEtops2)
                    {
                        Pos = EROPS.Position.DistanceCourse(PPSData.FastroutingData.StartData.EtopsCertifications[2].Distance, Course / 2d);
                        MS.Positions.Add(Pos);
                    }
                }
                return MS;
            }
            catch (Exception ex)
            {
                // The caught exception is turned into text, so callers get its full string as the
                // message but no InnerException.
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Picks the rendering from SubType, compared in upper case. ETOPSc becomes a 50% hatched
        /// region in EropsCirclesColor and is also stored in EropsRegions; ETOPSb becomes a 50%
        /// hatched sea-green region; ETOPSa becomes a black outline. The method always returns
        /// false.
        /// </summary>
        private bool DrawETOPSMapShape(clsMapShape MapShape)
        {
            try
            {
                if (ViewHandler.DrawEropsCircles)
                {
                    if ((MapShape.SubType.ToUpper() ?? "") == (PPSData.ETOPSType.ETOPSc.ToString().ToUpper() ?? ""))
                    {
                        var Region = GetRegion(MapShape);
                        PPSData.FastroutingData.DataLists.EropsRegions.Add(Region);
                        FillRegionHatchBrush(Region, HatchStyle.Percent50, Color.Transparent, Colors.EropsCirclesColor);
                    }
                    else if ((MapShape.SubType.ToUpper() ?? "") == (PPSData.ETOPSType.ETOPSa.ToString().ToUpper() ?? ""))
                    {
                        var Path = GetPath(MapShape);
                        DrawPath(Path, Color.Black);
                    }
                    else if ((MapShape.SubType.ToUpper() ?? "") == (PPSData.ETOPSType.ETOPSb.ToString().ToUpper() ?? ""))
                    {
                        var Region = GetRegion(MapShape);
                        FillRegionHatchBrush(Region, HatchStyle.Percent50, Color.Transparent, Color.SeaGreen);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;
        }

        public void DrawBorderFromSQL()
        {
            try
            {
                // Delegates border drawing to the BorderDataLoader for StartData.BorderDataSet,
                // limited by the StartData.OrigBLPos and OrigTRPos corners.
                BorderDataLoader.Instance(PPSData.FastroutingData.StartData.BorderDataSet).DoDrawBorderFromSQL(PPSData.FastroutingData.StartData.OrigBLPos, PPSData.FastroutingData.StartData.OrigTRPos);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }



        private bool DrawBorderShape(clsMapItem MapItem)
        {
            try
            {
                // Casts the item's payload to clsBorderShape; a payload of another type throws and
                // is wrapped below.
                var BS = (clsBorderShape)MapItem.Item;
                return DrawBorderShape(BS);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        private bool DrawBorderShape(clsBorderShape BorderShape)
        {
            try
            {
                // Draws only when the chart fill or chart outline is enabled, returning
                // DrawMapShape's result in that case and false otherwise.
                if (ViewHandler.DrawChart | ViewHandler.DrawChartLine)
                {
                    var MapShape = PPSData.FastroutingData.BorderData.GetMapShape(BorderShape);
                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;
        }

        private bool DrawBorderMapShape(clsMapShape MapShape)
        {
            try
            {
                if ((ViewHandler.DrawChart || ViewHandler.DrawChartLine) && PPSData.FastroutingData.MapData.InsideMapArea(MapShape))
                {
                    // The outline is drawn first and the fill second, so when both toggles are on
                    // the fill is painted over the outline. The method always returns false.
                    if (ViewHandler.DrawChartLine)
                    {
                        var PointList = GetPointList(MapShape);
                        g.DrawPolygon(new Pen(Colors.ChartLineColor, 1f), PointList);
                    }

                    if (ViewHandler.DrawChart)
                    {
                        var PointList = GetPointList(MapShape);
                        g.FillPolygon(new SolidBrush(Colors.ChartColor), PointList);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;
        }

        /// <summary>
        /// Method to Draw the Opposite Direction NAT Tracks
        /// </summary>
        private void DrawOppositeNAT()
        {
            clsSRSData SRS;
            clsMapPoint p = null;
            Point[] Points;
            List<clsPosition> PointPositions = new List<clsPosition>();
            Point point = new Point();
            clsSRSData.clsSRSPoint s;
            int k = 0;
            int TrackCount = 0;
            var HalfPointCount = 0;
            bool DrawLine;
            try
            {
                Fastrouting_Action("Getting NAT Track data from NATOppositeSRSList");
                // Each NATOppositeSRSList entry with a payload is treated as clsSRSData. p is
                // reset per entry so the distance check never compares against the previous track.
                foreach (var mi in PPSData.FastroutingData.DataLists.NATOppositeSRSList)
                {
                    p = null;
                    if ((mi != null) && (mi.Item != null))
                    {
                        k = 0;
                        SRS = (clsSRSData)mi.Item;
                        Fastrouting_Action(string.Format("Processing {0}", SRS.Identifier));
                        if (SRS.SRSPoints != null)
                        {
                            TrackCount = SRS.SRSPoints.Count;
                            Fastrouting_Action(string.Format("NAT track has {0} points", TrackCount.ToString()));
                            Points = new Point[TrackCount];
                            // Only MNPS tracks whose identifier starts with NAT are labelled, at a
                            // middle point index. Math.Round uses banker's rounding: 7 points give
                            // round(3.5) = 4, reduced to 3; 5 points give round(2.5) = 2, which is
                            // not above 2 and stays 2.
                            if (SRS.IsMNPSTrack && SRS.Identifier.ToUpper().StartsWith("NAT"))
                            {
                                HalfPointCount = (int)Math.Round(TrackCount / 2d);
                                if(HalfPointCount > 2)
                                {
                                    HalfPointCount-=1;
                                 }
                            }
                            // Positions are gathered here for the InsideMapArea test below.
                            for (int i = 0, lastIndex = SRS.SRSPoints.Count - 1; i <= lastIndex; i++)
                            {
                                s = SRS.SRSPoints[i];
                                PointPositions.Add(s.Position);
                
                            }

                            for (int i = 0, lastIndex = SRS.SRSPoints.Count - 1; i <= lastIndex; i++)
                            {
                                s = SRS.SRSPoints[i];
                                
                                DrawLine = true;
                                // A point without a position keeps the default Point(0, 0) in its
                                // slot, but k still advances, so later points stay at their own
                                // indices.
                                if (s.Position != null)
                                {
                                    // A jump of more than 1000 (as measured by GCDistanceTo) keeps
                                    // the previous map point, so the track repeats its last pixel
                                    // position instead of reaching across the gap.
                                    if (p != null && s.Position.GCDistanceTo(p.Position) > 1000d)
                                    {
                                        DrawLine = false;
                                    }

                                    if (DrawLine)
                                    {
                                        p = PPSData.FastroutingData.MapData.NewMapPoint(s.Position);
                                    }
                                    Points[k] = new Point(p.x, p.y);
                                }
                                k += 1;
                            }
                            if (PPSData.FastroutingData.MapData.InsideMapArea(PointPositions))
                            {
                                // Segments join each point to the next, so a track of n points
                                // draws n - 1 lines of width 4, and a single-point track draws
                                // none.
                                var lastSegmentStart = Points.Length - 2;
                                k = 0;
                            
                                for (; k <= lastSegmentStart; k++)
                                {
                                    var point2 = Points[k + 1];
                                    g.DrawLine(new Pen(Colors.OppositeNATColor, 4f), Points[k], point2);
                                }
                                if (SRS.IsMNPSTrack && SRS.Identifier.ToUpper().StartsWith("NAT"))
                                {
                                    // The label sits 15 pixels above the HalfPointCount point in
                                    // OppositeTrackLabelColor, using the label font's size rounded
                                    // to whole points.
                                    var mp = PPSData.FastroutingData.MapData.NewMapPoint(SRS.SRSPoints[HalfPointCount].Position);
                                    DrawLabel(new Point(mp.x, mp.y), SRS.Identifier, (int)Math.Round(LabelFont.Size), true, false, new Point(0, -15), Colors.OppositeTrackLabelColor);
                                }
                            }
                        }
                    }
                }
                

            }
            catch (Exception e)
            {
                throw new Exception("clsMap - DrawOppositeNAT", e);
            }
        }
    }
}
