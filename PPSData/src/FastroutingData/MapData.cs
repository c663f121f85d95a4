/*
 * Holds the static state of a single geographic map view and converts between latitude/longitude
 * positions and pixel coordinates on it. A caller sets MapWidth and MapHeight, then calls a
 * SetScale overload with two positions. GetStartEndPos orders and pads the two positions into a
 * south-west/north-east pair, and GetBLTRPositions (unless skipped) widens that pair around its
 * midpoint into the final corners. SetScale(bool) then derives, in order, the pixel frame, the
 * degree spans, the item sizes, the corner shape and the pixel Region. NewMapPoint turns a
 * position into a pixel by linear scaling from the bottom-left corner, and the InsideMapArea
 * overloads test that pixel against MapRegion, so their answers depend on an earlier SetScale.
 * Views spanning the 180° meridian are handled either by a positive-west/negative-east corner pair
 * or, under datum 1, by moving non-positive longitudes onto a 0–360 scale.
 */
using SelnoTix.Legacy.Navigation;
using System;
using System.Collections.Generic;
using SelnoTix.Legacy.MapItems;
using System.Drawing;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData.FastroutingData
{
    /// <summary>
    /// All members are static, so there is one map view per process: every SetScale call overwrites
    /// the corners, spans and region that every other caller reads.
    /// </summary>
    public class MapData
    {
        /// <summary>
        /// Pixel-space rectangle of the drawable map, built by SetMapRegion. InsideMapArea tests
        /// pixel points against it, so it is null until the first SetScale.
        /// </summary>
        public static Region MapRegion { get; set; }
        /// <summary>
        /// Pixel corner (5, 0) set by SetPoints. Its y of 0 is the top of the control, and
        /// NewMapPoint flips y so that the bottom-left latitude lands at y = MapHeight.
        /// </summary>
        public static clsMapPoint BottomLeftPoint { get; set; }
        /// <summary>
        /// Geographic south-west corner and the origin that every NewMapPoint conversion subtracts.
        /// Its longitude can lie above 180 when GetBLTRPositions shifts a western edge by 360.
        /// </summary>
        public static clsPosition BottomLeftPosition { get; set; }
        /// <summary>
        /// Pixel corner (MapWidth − ToolbarWidth, MapHeight). Its x and y are the full pixel
        /// extents that NewMapPoint uses as scale factors.
        /// </summary>
        public static clsMapPoint TopRightPoint { get; set; }
        /// <summary>
        /// Geographic north-east corner. Together with BottomLeftPosition it fixes LatGrader and
        /// LongGrader.
        /// </summary>
        public static clsPosition TopRightPosition { get; set; }
        /// <summary>
        /// Control size in pixels. It must be set before SetScale, because SetPoints reads it to
        /// place TopRightPoint.
        /// </summary>
        public static int MapWidth { get; set; }
        public static int MapHeight { get; set; }
        /// <summary>
        /// Midpoint of the padded start/end pair, written by GetBLTRPositions. The final corners
        /// are laid out symmetrically around it.
        /// </summary>
        public static clsPosition MapMidPos { get; set; }
        public static bool ArrDepOutsideMap = false;
        /// <summary>
        /// Departure/arrival bounding corners grown by SetBLTRArrDepPositions. They begin as copies
        /// of StartData's original corners the first time that method runs while they are null.
        /// </summary>
        public static clsPosition BLArrDepPosition;
        public static clsPosition TRArrDepPosition;

        /// <summary>
        /// When true, GetBLTRPositions makes the vertical span equal to the latitude difference
        /// instead of adding its 10% (minimum 1°) buffer.
        /// </summary>
        public static bool ZoomInProgress = false;


        /// <summary>
        /// Overwritten on every SetScale by SetItemSizeAndPrecision with 25, 10, or the rounded
        /// latitude span for small views.
        /// </summary>
        public static int ToolTipPrecision = 5;

        /// <summary>
        /// Longitude and latitude spans of the view in degrees, recomputed by SetLatLonGrader.
        /// NewMapPoint divides by them, so these starting values only apply before the first
        /// SetScale.
        /// </summary>
        public static double LongGrader = 10;
        public static double LatGrader = 25;
        /// <summary>
        /// Largest bottom-left to top-right great-circle distance seen so far. The value −1 means
        /// none has been recorded, so the first SetScale always clears DataLists.AWYList.
        /// </summary>
        public static double MaxAwyAreaSize = -1;
        /// <summary>
        /// Pixels reserved at the right edge. SetPoints subtracts them from MapWidth, e.g. an
        /// 800-pixel-wide map gives TopRightPoint.x = 760.
        /// </summary>
        private static int ToolbarWidth = 40;

        /// <summary>
        /// One point of an airway polyline as kept in per-airway lists. DrawSegment on a point
        /// covers the segment from that point to the next one, which is the flag InsideMapArea(ref
        /// List) clears.
        /// </summary>
        public class clsAirwaySegmentPoint
        {
            private int px;
            private int py;

            // Get the Air way ID for storing in clsAirwaySegmentPoint list
            public string AwyId { get; set; }

            // The point id e.g. PARAN or 60N050W
            public string PtId { get; set; }

            // Should the segment be drawn
            public bool DrawSegment { get; set; }

            // 1 for direct segments and 2 for circle segments
            public int Direction { get; set; }


            // N for Airways in one direction, C for bidirectional airways
            public string OneWay { get; set; }

            public int CDRClosed { get; set; }

            // Set the true is Position is within the map area
            public bool Valid { get; set; }

            /// <summary>
            /// Geographic location of the point. InsideMapArea(ref List) pairs it with the next
            /// point's Position to test each segment.
            /// </summary>
            public clsPosition Position { get; set; }

            // RecordId which is FId from ArpwayImport
            public int RecordId { get; set; }


            /// <summary>
            /// Copies each argument into its property without validation; the parameter Oneway
            /// fills OneWay. A null Position is accepted here, but the later pixel conversion in
            /// the InsideMapArea overloads throws on it.
            /// </summary>
            public clsAirwaySegmentPoint(string PtId, clsPosition Position, int Direction, bool DrawSegment, string Oneway, int CDRClosed, bool Valid, int RecordId, string AwyId)
            {
                this.PtId = PtId;
                this.Position = Position;
                this.Direction = Direction;
                this.DrawSegment = DrawSegment;
                OneWay = Oneway;
                this.CDRClosed = CDRClosed;
                this.Valid = Valid;
                this.RecordId = RecordId;
                this.AwyId = AwyId;
            }
        }

        /// <summary>
        /// Set by SetItemSizeAndPrecision, with a smaller font for wider views: 4 pt above 10° of
        /// latitude and 8 pt at 5° or less. It is null before the first SetScale.
        /// </summary>
        public static Font AwyLabelFont;

        /// <summary>
        /// The four corner positions of the current view, rebuilt by SetMapShape. The InsideMapArea
        /// list overload checks whether any of them lies inside a route's polygon.
        /// </summary>
        private static clsMapShape MapShape;
        private static Graphics g;

        /// <summary>
        /// Start/end pair kept between calls so that SetScale() and SetScale(bool) can rebuild the
        /// view from the last positions given.
        /// </summary>
        private static clsPosition pStartPos;
        private static clsPosition pEndPos;
        /// <summary>
        /// Route course in degrees, assigned outside this class and read by the departure and
        /// destination label offset methods.
        /// </summary>
        public static double GCRouteCourse;

        /// <summary>
        /// With NoBuffer, the ordered but unpadded pair becomes the exact corners, because
        /// SetScale(false) skips GetBLTRPositions. Otherwise the call takes the padded,
        /// midpoint-centred path of SetScale(Position1, Position2).
        /// </summary>
        public static void SetScale(clsPosition Position1, clsPosition Position2, bool NoBuffer)
        {
            List<clsPosition> PosList;

            try
            {
                if (NoBuffer)
                {
                    PosList = GetStartEndPos(Position1, Position2, NoBuffer);
                    pStartPos = PosList[0];
                    pEndPos = PosList[1];
                    SetScale(false);
                }
                else
                    SetScale(Position1, Position2);
            }
            catch (Exception ex)
            {
                // Wraps any failure, including ones already wrapped by the nested SetScale calls,
                // so one error can arrive several Exception layers deep.
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Orders and pads the two positions, stores them as the current start/end pair, then lays
        /// the view out around their midpoint.
        /// </summary>
        public static void SetScale(clsPosition Position1, clsPosition Position2)
        {
            try
            {
                List<clsPosition> PosList = GetStartEndPos(Position1, Position2);
                pStartPos = PosList[0];
                pEndPos = PosList[1];
                SetScale();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Rebuilds the whole view, including the midpoint-based corners, from the stored
        /// pStartPos/pEndPos. An earlier call with positions must have set that pair.
        /// </summary>
        public static void SetScale()
        {
            try
            {
                SetScale(true);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// The step every other overload ends in. With RecalcBLTRPositions false, the stored pair
        /// is taken as the corners unchanged; with true, it is widened through GetBLTRPositions.
        /// </summary>
        public static void SetScale(bool RecalcBLTRPositions)
        {
            List<clsPosition> PosList;

            try
            {
                // The pixel corners are set first because SetMapRegion, at the end, builds the
                // region from them.
                SetPoints();

                if (RecalcBLTRPositions)
                    PosList = GetBLTRPositions(pStartPos, pEndPos);
                else
                {
                    PosList = new List<clsPosition>();
                    PosList.Add(pStartPos);
                    PosList.Add(pEndPos);
                }

                BottomLeftPosition = PosList[0];
                TopRightPosition = PosList[1];
                // Order matters here: LatGrader must be set before SetItemSizeAndPrecision reads
                // it, and the corners must be final before the shape and region are built from
                // them.
                SetLatLonGrader(PosList[0], PosList[1]);
                SetMaxAreaSize(BottomLeftPosition, TopRightPosition);
                SetItemSizeAndPrecision();
                clsWorldShape.Initialize(BottomLeftPosition, TopRightPosition);
                SetMapShape();
                SetMapRegion();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }


        /// <summary>
        /// Lists the corners in the order bottom-left, top-left, top-right, bottom-right, so the
        /// positions trace the rectangle's outline instead of crossing it.
        /// </summary>
        private static void SetMapShape()
        {
            try
            {
                MapShape = new clsMapShape();
                MapShape.Positions.Add(BottomLeftPosition);
                MapShape.Positions.Add(new clsPosition(TopRightPosition.Latitude, BottomLeftPosition.Longitude));
                MapShape.Positions.Add(TopRightPosition);
                MapShape.Positions.Add(new clsPosition(BottomLeftPosition.Latitude, TopRightPosition.Longitude));
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Builds the region from the pixel corners alone; the Position put on each clsMapPoint
        /// plays no part in the points. For an 800×600 map, the region covers x from 5 to 760 and y
        /// from 0 to 600.
        /// </summary>
        private static void SetMapRegion()
        {
            clsMapPoint P;
            Point[] Points = new Point[4];
            byte[] pointTypes = new byte[4];

            try
            {
                P = new clsMapPoint(BottomLeftPoint.x, BottomLeftPoint.y);
                P.Position = BottomLeftPosition;
                Points[0] = new Point(P.x, P.y);
                pointTypes[0] = Convert.ToByte(1); // Point on a border
                P = new clsMapPoint(TopRightPoint.x, BottomLeftPoint.y);
                P.Position = new clsPosition(TopRightPosition.Latitude, BottomLeftPosition.Longitude);
                Points[1] = new Point(P.x, P.y);
                pointTypes[1] = Convert.ToByte(1); // Point on a border
                P = new clsMapPoint(TopRightPoint.x, TopRightPoint.y);
                P.Position = TopRightPosition;
                Points[2] = new Point(P.x, P.y);
                pointTypes[2] = Convert.ToByte(1); // Point on a border
                P = new clsMapPoint(BottomLeftPoint.x, TopRightPoint.y);
                P.Position = new clsPosition(BottomLeftPosition.Latitude, TopRightPosition.Longitude);
                Points[3] = new Point(P.x, P.y);
                pointTypes[3] = Convert.ToByte(1); // Point on a border
                // Region fills the closed path, so IsVisible against MapRegion is a
                // point-in-rectangle test in pixels.
                MapRegion = new Region(new System.Drawing.Drawing2D.GraphicsPath(Points, pointTypes));
            }

            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        // Calculates Start and End posistions from two positions
        public static List<clsPosition> GetStartEndPos(clsPosition Pos1, clsPosition Pos2)
        {
            try
            {
                // Delegates with NoBuffer false, so the result always carries the
                // latitude-dependent margin.
                return GetStartEndPos(Pos1, Pos2, false);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }

        /// <summary>
        /// Returns a two-element list with the lower-left corner first. Every branch gives StartPos
        /// the lower of the two latitudes and EndPos the higher; the branches only decide which
        /// input longitude becomes the west edge (StartPos) and which the east edge (EndPos). A
        /// StartPos with a positive longitude and an EndPos with a negative one describes a box
        /// running east across 180°, which SetLatLonGrader measures as 360 − start + end.
        /// </summary>
        public static List<clsPosition> GetStartEndPos(clsPosition Pos1, clsPosition Pos2, bool NoBuffer)
        {
            clsPosition StartPos;
            clsPosition EndPos;
            int Offset;
            List<clsPosition> PointList = new List<clsPosition>();
            try
            {
                // Two positions less than 1 distance unit apart are replaced by points 100 units
                // due west and due east of Pos1; Pos2 is not used in that case.
                if (Pos1.GCDistanceTo(Pos2) < 1d)
                {
                    StartPos = Pos1.DistanceCourse(100.0d, 270.0d);
                    EndPos = Pos1.DistanceCourse(100.0d, 90.0d);
                }
                else if (Pos1.Longitude < Pos2.Longitude)
                {
                    // Plain west-to-east case, e.g. Pos1 (50, −10) and Pos2 (40, 20) give StartPos
                    // (40, −10) and EndPos (50, 20).
                    if (Pos2.Longitude - Pos1.Longitude < 180.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        }
                    }

                    else if (Pos1.Longitude < -70.0f & Pos2.Longitude > 70.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }
                    }
                    else if (Pos1.Longitude < 0.0f & Pos1.Longitude > -90.0f & Pos2.Longitude > 0.0f & Pos2.Longitude < 90.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        }
                    }
                    else if (Pos1.Longitude < 0.0f & Pos1.Longitude > -90.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            if (Pos1.Longitude < 0.0f & Pos2.Longitude < 0.0f)
                            {
                                StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                                EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            }
                            else
                            {
                                StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                                EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            }
                        }
                        else if (Pos1.Longitude < 0.0f & Pos2.Longitude < 0.0f)
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }

                    }
                    else if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                    }
                }
                else if (Pos2.Longitude < 0.0f & Pos1.Longitude > 0.0f)
                {
                    // Pos1 east of Greenwich and Pos2 west of it. This first test measures the gap
                    // eastwards from Pos1 across 180° to Pos2. Below 180° the box crosses that
                    // meridian, e.g. 170 and −170 give 10 + 10 = 20, a StartPos longitude of 170
                    // and an EndPos longitude of −170.
                    if (180.0f - Pos1.Longitude + (180.0f - Math.Abs(Pos2.Longitude)) < 180.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        }
                    }

                    else if (Pos2.Longitude < -70.0f & Pos1.Longitude > 70.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        }
                    }
                    else if (Pos2.Longitude < 0.0f & Pos2.Longitude > -90.0f & Pos1.Longitude > 0.0f & Pos1.Longitude < 90.0f)
                    {
                        // Both positions within 90° of Greenwich on opposite sides: Pos2 becomes
                        // the west edge, e.g. Pos1 (50, 10) and Pos2 (40, −20) give StartPos (40,
                        // −20) and EndPos (50, 10).
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }
                    }
                    else if (Pos2.Longitude < 0.0f & Pos2.Longitude > -90.0f)
                    {

                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }
                    }
                    else if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                    }
                }

                else if (Pos2.Longitude < 0.0f & Pos1.Longitude < 0.0f)
                {
                    // Both longitudes negative and Pos1 the larger, so Pos2 lies further west and
                    // supplies StartPos's longitude, e.g. −10 and −40 give StartPos −40 and EndPos
                    // −10.
                    if (Math.Abs(Pos2.Longitude) - Math.Abs(Pos1.Longitude) < 180.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }
                    }

                    else if (Pos2.Longitude < -70.0f & Pos1.Longitude > 70.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        }
                    }
                    else if (Pos2.Longitude < 0.0f & Pos2.Longitude > -90.0f & Pos1.Longitude > 0.0f & Pos1.Longitude < 90.0f)
                    {
                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }
                    }
                    else if (Pos2.Longitude < 0.0f & Pos2.Longitude > -90.0f)
                    {

                        if (Pos1.Latitude < Pos2.Latitude)
                        {
                            StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        }
                        else
                        {
                            StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                            EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        }
                    }
                    else if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                    }
                }

                else if (Pos1.Longitude - Pos2.Longitude < 180.0f)
                {
                    // Pos1's longitude is at least Pos2's without the east/west split handled
                    // above, e.g. both positive, or Pos1 at 0 and Pos2 at −30; Pos2 becomes the
                    // west edge.
                    if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                    }
                }

                else if (Pos2.Longitude < -70.0f & Pos1.Longitude > 70.0f)
                {
                    if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                    }
                }
                else if (Pos2.Longitude < 0.0f & Pos2.Longitude > -90.0f & Pos1.Longitude > 0.0f & Pos1.Longitude < 90.0f)
                {
                    if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                    }
                }
                else if (Pos2.Longitude < 0.0f & Pos2.Longitude > -90.0f)
                {

                    if (Pos1.Latitude < Pos2.Latitude)
                    {
                        StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                    }
                    else
                    {
                        StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                        EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                    }
                }
                else if (Pos1.Latitude < Pos2.Latitude)
                {
                    StartPos = new clsPosition(Pos1.Latitude, Pos2.Longitude);
                    EndPos = new clsPosition(Pos2.Latitude, Pos1.Longitude);
                }
                else
                {
                    StartPos = new clsPosition(Pos2.Latitude, Pos2.Longitude);
                    EndPos = new clsPosition(Pos1.Latitude, Pos1.Longitude);
                }
                // The margin grows stepwise with the latitude span, and half of it moves each edge
                // outward in both latitude and longitude. For example, a 12° span gives Offset 6
                // and pushes every edge out by 3°.
                if (!NoBuffer)
                {
                    float Diff;
                    Diff = (float)(EndPos.Latitude - StartPos.Latitude);
                    if (Diff < 3.0f)
                        Offset = 1;
                    else if (Diff < 5.0f)
                        Offset = 2;
                    else if (Diff < 10.0f)
                        Offset = 4;
                    else if (Diff < 15.0f)
                        Offset = 6;
                    else if (Diff < 20.0f)
                        Offset = 8;

                    else if (Diff < 100.0f)
                        Offset = 10;
                    else
                        Offset = 30;
                    // Changes the corners in place. In the branch cases they were freshly
                    // constructed above, so Pos1 and Pos2 themselves are not modified.
                    StartPos.Latitude = (float)(StartPos.Latitude - Offset / 2.0d);
                    StartPos.Longitude = (float)(StartPos.Longitude - Offset / 2.0d);
                    EndPos.Latitude = (float)(EndPos.Latitude + Offset / 2.0d);
                    EndPos.Longitude = (float)(EndPos.Longitude + Offset / 2.0d);
                }
                // StartPos comes first and EndPos second; callers read the list as [0] and [1].
                PointList.Add(StartPos);
                PointList.Add(EndPos);
                return PointList;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }


        /// <summary>
        /// Turns an ordered start/end pair into the final view corners. The vertical span is the
        /// latitude difference plus a buffer, and the horizontal span is that divided by cos(mid
        /// latitude), so both cover similar ground. Both spans are centred on the pair's midpoint,
        /// which is also stored in MapMidPos.
        /// </summary>
        public static List<clsPosition> GetBLTRPositions(clsPosition StartPos, clsPosition EndPos)
        {
            float CalcLatDiff;
            float CalcLongDiff = 0f;
            float Diff = 0f;
            float CalcLongDiff2;
            List<clsPosition> PosList = new List<clsPosition>();

            try
            {
                clsPosition pBottomLeftPosition;  // Bottom Left position
                clsPosition pTopRightPosition;  // Top Right position

                // The & operator evaluates both null checks. If either position is null, the spans
                // stay 0 and the method ends in a wrapped exception once it reads that position or
                // an unset MapMidPos.
                if (StartPos is object & EndPos is object)
                {
                    // Get the original latitude difference for positions with complete latitudes
                    CalcLatDiff = (float)(EndPos.Latitude - StartPos.Latitude);

                    // Get the mid position between the two in lon and lat
                    MapMidPos = FindMidPos(StartPos, EndPos, ref Diff);
                    // Diff will be the distance on the earth surface between the two positions after the method has been run

                    if (CalcLatDiff == 180.0f) // Difference is 180 degrees latitude
                        CalcLongDiff = 180.0f;
                    else if (ZoomInProgress == true)
                        CalcLongDiff = CalcLatDiff;
                    else
                    {
                        // CalcLongDiff receives the vertical span in degrees here. For example, a
                        // 20° difference gets a 2° buffer and a 22° span, while 4° gets 0.4,
                        // raised to 1, giving 5°.
                        double Buffer;  // Buffer to make the map look a bit more wide than the positions alone
                        Buffer = (double)(CalcLatDiff * 0.1d);
                        if (Buffer < 1.0d)
                            Buffer = 1.0d;
                        CalcLongDiff = (float)(CalcLatDiff + Buffer);
                    }
                }

                // CalcLongDiff2 is the horizontal span in degrees of longitude. Dividing by the
                // cosine widens it toward the poles, e.g. 22° at a mid latitude of 60° (cosine
                // 0.5) gives 44°.
                CalcLongDiff2 = (float)(CalcLongDiff / Cosinus(MapMidPos.Latitude));
                // Diff now holds the longitude difference that FindMidPos computed. When the pair
                // is wider than the computed span, both spans are rebuilt from that width plus 2°,
                // e.g. Diff 60 at 60° latitude gives a horizontal span of 62° and a vertical span
                // of 31°.
                if (Diff > CalcLongDiff2)
                {
                    CalcLongDiff = (float)(Cosinus(MapMidPos.Latitude) * (Diff + 2.0f));
                    CalcLongDiff2 = (float)(CalcLongDiff / Cosinus(MapMidPos.Latitude));
                    float TempLongDiff = CalcLongDiff2;
                    MapMidPos = FindMidPos(StartPos, EndPos, ref TempLongDiff);
                }

                // Routes like New York EDDF etc.
                if (StartPos.Longitude < 0.0f & EndPos.Longitude > 0.0f)
                {
                    // Bottom-left corner. For a pair straddling Greenwich (this branch), its
                    // latitude is clamped at −90. With a positive midpoint, it is the midpoint
                    // minus half of each span. With a non-positive midpoint, its longitude becomes
                    // midpoint + 360 − half span, e.g. −100 with a 20° half span gives 240 rather
                    // than −120.
                    if (MapMidPos.Latitude - CalcLongDiff / 2.0f < -90)
                        pBottomLeftPosition = new clsPosition(-90.0f, MapMidPos.Longitude - CalcLongDiff2 / 2.0f);
                    else
                        pBottomLeftPosition = new clsPosition(MapMidPos.Latitude - CalcLongDiff / 2.0f, MapMidPos.Longitude - CalcLongDiff2 / 2.0f);
                }
                else if (MapMidPos.Longitude > 0.0f)
                    pBottomLeftPosition = new clsPosition(MapMidPos.Latitude - CalcLongDiff / 2.0f, MapMidPos.Longitude - CalcLongDiff2 / 2.0f);
                else
                    pBottomLeftPosition = new clsPosition(MapMidPos.Latitude - CalcLongDiff / 2.0f, (180f - (CalcLongDiff2 / 2.0f - (180f + MapMidPos.Longitude))));


                // The top edge is clamped at 90, and the east edge is the midpoint plus half the
                // horizontal span with no wrap. For example, midpoint −100 with half span 20 gives
                // −80, which SetLatLonGrader pairs with a west edge of 240 as a 40° width.
                if (MapMidPos.Latitude + CalcLongDiff / 2.0f > 90)
                    pTopRightPosition = new clsPosition(90.0f, MapMidPos.Longitude + CalcLongDiff2 / 2.0f);
                else
                    pTopRightPosition = new clsPosition(MapMidPos.Latitude + CalcLongDiff / 2.0f, MapMidPos.Longitude + CalcLongDiff2 / 2.0f);

                PosList.Add(pBottomLeftPosition);
                PosList.Add(pTopRightPosition);


                return PosList;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }


        /// <summary>
        /// Picks the departure label's pixel offset from the quadrant of GCRouteCourse. The bounds
        /// are tested in order, so exactly 90, 180 or 270 falls into the lower quadrant, and a
        /// course outside 0–360 keeps the default (0, 0).
        /// </summary>
        public static Point GetADEPLabelOffSetPoint()
        {
            Point P = new Point();
            try
            {
                double dGCRC = GCRouteCourse;
                if (0.0d <= dGCRC && dGCRC <= 90.0d)
                    P = new Point(-20, 20);
                else if (90.0d <= dGCRC && dGCRC <= 180.0d)
                    P = new Point(-20, -20);
                else if (180.0d <= dGCRC && dGCRC <= 270.0d)
                    P = new Point(10, -10);
                else if (270.0d <= dGCRC && dGCRC <= 360.0d)
                    P = new Point(10, 10);

                return P;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }




        /// <summary>
        /// Same quadrant scheme as the departure label with different offsets, e.g. a course of 45
        /// places the destination label at (10, −10).
        /// </summary>
        public static Point GetDESTLabelOffSetPoint()
        {
            Point P = new Point();
            try
            {
                double dGCRC = GCRouteCourse;
                if (0.0d <= dGCRC && dGCRC <= 90.0d)
                    P = new Point(10, -10);
                else if (90.0d <= dGCRC && dGCRC <= 180.0d)
                    P = new Point(10, 10);
                else if (180.0d <= dGCRC && dGCRC <= 270.0d)
                    P = new Point(-10, 20);
                else if (270.0d <= dGCRC && dGCRC <= 360.0d)
                    P = new Point(-20, -20);

                return P;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Uses the course from the destination to the first alternate rather than GCRouteCourse,
        /// with the destination's offset table. A missing destination or alternate gives (0, 0).
        /// </summary>
        public static Point GetALTLabelOffSetPoint()
        {
            Point P = new Point();
            try
            {
                if (StartData.ALT1 is null | StartData.DEST is null)
                    P = new Point(0, 0);
                else
                {
                    double GCRC = StartData.DEST.Position.CourseTo(StartData.ALT1.Position);

                    if (0.0d <= GCRC && GCRC <= 90.0d)
                        P = new Point(10, -10);
                    else if (90.0d <= GCRC && GCRC <= 180.0d)
                        P = new Point(10, 10);
                    else if (180.0d <= GCRC && GCRC <= 270.0d)
                        P = new Point(-10, 20);
                    else if (270.0d <= GCRC && GCRC <= 360.0d)
                        P = new Point(-20, -20);
                }
                return P;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Converts the position to pixels and tests it against MapRegion, so a prior SetScale is
        /// needed. A null position makes NewMapPoint return null and the call throw.
        /// </summary>
        public static bool InsideMapArea(clsPosition Position)
        {
            clsMapPoint P;
            try
            {
                P = NewMapPoint(Position);
                if (MapRegion.IsVisible(P.x, P.y))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the InsideMapArea overloads rethrow with the original
                // exception's text as the message and no inner exception.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Passes Shape.Positions itself, so a two-position shape can come back with intermediate
        /// points inserted by the list overload.
        /// </summary>
        public static bool InsideMapArea(clsMapShape Shape)
        {
            try
            {
                return InsideMapArea(Shape.Positions);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Walks consecutive pairs of points. When the segment between point i−1 and point i is
        /// found off the map, it clears DrawSegment on point i−1. It never sets the flag back to
        /// true, so segments already switched off stay off.
        /// </summary>
        public static void InsideMapArea(ref List<clsAirwaySegmentPoint> AirwaySegmentPoints)
        {
            clsPosition OldPos = null;
            try
            {
                for (int i = 0, lastIndex = AirwaySegmentPoints.Count - 1; i <= lastIndex; i++)
                {
                    clsPosition MapP = AirwaySegmentPoints[i].Position;
                    if (OldPos is object)
                    {
                        // Only if the points are both outside the map
                        if (!InsideMapArea(new List<clsPosition>() { OldPos, MapP }) && i > 0)
                            AirwaySegmentPoints[i - 1].DrawSegment = false;
                    }

                    OldPos = MapP;
                }
            }

            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Decides whether any part of a route or shape touches the view in three stages: first,
        /// any vertex inside MapRegion; second, for a two-point route, extra points every 5
        /// distance units along the great circle, tested the same way; third, whether any map
        /// corner lies inside the polygon the positions form.
        /// </summary>
        public static bool InsideMapArea(List<clsPosition> PositionList)
        {
            Region R;
            clsMapPoint P;
            bool First = true;
            int Long;

            try
            {
                // An empty list gives false, and a single position falls back to the point test.
                if (PositionList.Count < 1) // There should always be at least two points to be able to draw the route
                    return false;

                if (PositionList.Count == 1)
                    return InsideMapArea(PositionList[0]);

                // Runs at most twice. A second pass happens only for a two-position list, after
                // the densifying step.
                while (true)
                {
                    foreach (clsPosition Pos in PositionList)
                    {
                        // Under datum 1 with a west edge above 15°, each longitude is moved onto
                        // 0–360 first. A position below 15 on that scale ends the whole test with
                        // false before its pixel is checked; e.g. 10° returns false, while −10°
                        // (350) goes on to the pixel test.
                        if (clsWorldShape.WorldDatum == 1 & BottomLeftPosition.Longitude > 15)// America is being shown?
                        {
                            Long = (int)Math.Round((double)Pos.Longitude);
                            if (Pos.Longitude <= 0)
                                Long = Long + 360;
                            if (Long < 15)
                                return false;
                        }

                        P = NewMapPoint(Pos);
                        if (MapRegion.IsVisible(P.x, P.y)) // With this routine the result will be faster, so check if the all the point are within the map area
                            return true;
                    }

                    // If there are only two positions, we need to calculate all points along the route (needed when both start and end points are outside the map area)
                    if (PositionList.Count == 2)
                    {
                        if (First)
                        {
                            clsPosition NewPos = PositionList[0];
                            double Dist = NewPos.GCDistanceTo(PositionList[1]);
                            if (Dist > 5d)
                            {
                                // Steps 5 units at a time from the first position, re-aiming at
                                // the last position each step, and inserts every new point just
                                // before the last. A distance of 23 gives steps at 5, 10, 15 and
                                // 20, so four new points and six in all; they remain in the
                                // caller's list afterwards.
                                for (int n = 5, roundedDist = (int)Math.Round(Dist); n <= roundedDist; n += 5)
                                {
                                    NewPos = NewPos.DistanceCourse(5d, NewPos.CourseTo(PositionList[PositionList.Count - 1]));
                                    PositionList.Insert(PositionList.Count - 1, NewPos);
                                }
                            }
                            // If the second pass still has only two positions (a distance of 5 or
                            // less), the method returns false.
                            First = false;
                        }
                        else
                            return false;
                    }
                    else
                        break;
                }

                // Reached only with three or more positions, so GetRegion returns a real region
                // here.
                R = GetRegion(PositionList);

                // So far we have not been successful in locating any position within the map area
                // The PositionList contains a few points along the route, but it could be possible that the route passing the
                // map area, so the next step is to see if any point of the map area can be located within the route area

                foreach (clsPosition Pos in MapShape.Positions)
                {
                    P = NewMapPoint(Pos);
                    if (R.IsVisible(P.x, P.y))
                        return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // Also the result when no map corner lies inside the positions' polygon.
            return false;
        }

        /// <summary>
        /// Clears DataLists.AWYList on the first call, or when the new view's diagonal great-circle
        /// distance exceeds every earlier one. Zooming in keeps the list; zooming out past the
        /// largest earlier view empties it.
        /// </summary>
        private static void SetMaxAreaSize(clsPosition BottomLeftPosition, clsPosition TopRightPosition)
        {
            double AreaSize;

            try
            {
                AreaSize = BottomLeftPosition.GCDistanceTo(TopRightPosition);
                if (MaxAwyAreaSize == -1 | AreaSize > MaxAwyAreaSize)
                {
                    DataLists.AWYList.Clear();
                    MaxAwyAreaSize = AreaSize;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        private static void SetLatLonGrader(clsPosition BLPosition, clsPosition TRposition)
        {
            float xblong;
            float xtrlong;

            try
            {
                xblong = (float)(BLPosition.Longitude);
                xtrlong = (float)(TRposition.Longitude);

                // The +90 terms cancel, so LatGrader is top minus bottom latitude, e.g. 37 and 53
                // give 16.
                LatGrader = TRposition.Latitude + 90f - (BLPosition.Latitude + 90f);
                // Computes the longitude span from the signs of the two edges; a positive west
                // edge with a negative east edge spans 180°, e.g. 170 and −170 give 10 + 10 = 20.
                // A west edge of exactly 0 with a negative east edge matches no case and leaves
                // LongGrader at its previous value.
                if (xblong >= 0.0f & xtrlong >= 0.0f)
                    LongGrader = xtrlong - xblong;
                else if (xblong < 0.0f & xtrlong < 0.0f)
                    LongGrader = Math.Abs(xblong - xtrlong);
                else if (xblong < 0.0f & xtrlong >= 0.0f)
                    LongGrader = xtrlong + Math.Abs(xblong);
                else if (xblong > 0.0f & xtrlong < 0.0f)
                    LongGrader = 180 - xblong + (180 + xtrlong);
            }

            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Chooses the item size, label font and search precisions from the latitude span in three
        /// bands: above 10°, above 5° up to 10°, and 5° or less.
        /// </summary>
        private static void SetItemSizeAndPrecision()
        {
            double LatDiff;

            try
            {
                LatDiff = LatGrader;
                if (LatDiff > 10.0d)
                {
                    Common.ItemSize = MapItemSize.Large;
                    AwyLabelFont = new Font(FontFamily.GenericSansSerif, 4.0f);
                    ToolTipPrecision = 25;
                    FastroutingData.StartData.FindNavPrecision = 25;
                }
                else if (LatDiff <= 10.0d && LatDiff > 5.0d)
                {
                    Common.ItemSize = MapItemSize.Normal;
                    AwyLabelFont = new Font(FontFamily.GenericSansSerif, 6.0f);
                    ToolTipPrecision = 10;
                    FastroutingData.StartData.FindNavPrecision = 10;
                }
                else
                {
                    Common.ItemSize = MapItemSize.Small;
                    AwyLabelFont = new Font(FontFamily.GenericSansSerif, 8.0f);
                    // For small views the tooltip precision follows the span itself, e.g.
                    // LatGrader 3.6 gives 4, while the navigation precision stays 5.
                    ToolTipPrecision = (int)Math.Round(LatGrader);
                    FastroutingData.StartData.FindNavPrecision = 5;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Fixes the pixel frame: x runs from 5 to MapWidth − ToolbarWidth and y from 0 to
        /// MapHeight. A MapWidth of exactly 40 gives TopRightPoint.x = 0, which makes NewMapPoint
        /// put every x at 0.
        /// </summary>
        private static void SetPoints()
        {
            try
            {
                BottomLeftPoint = new clsMapPoint(5, 0);
                TopRightPoint = new clsMapPoint(MapWidth - ToolbarWidth, MapHeight);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        // Finds the mid positions between the two clsPositions referred to. Also returns that difference in posistions
        private static clsPosition FindMidPos(clsPosition StartPos, clsPosition EndPos, ref float DiffLong)
        {
            float LongDiffPos1;
            float LongDiffPos2;
            float NewLong;
            clsPosition TempPos;

            try
            {
                // Start east of Greenwich and end west of it. Two spans are possible: through
                // Greenwich (start + |end|) or eastwards across 180° (360 − start + end). The
                // first test below picks one.
                if (EndPos.Longitude < 0.0f & StartPos.Longitude > 0.0f)
                {
                    // Longitude range different end points
                    if (StartPos.Longitude + Math.Abs(EndPos.Longitude) < 180.0f)
                    {
                        if (StartPos.Longitude < EndPos.Longitude)
                        {
                            LongDiffPos1 = (float)(180.0f + StartPos.Longitude);
                            LongDiffPos2 = (float)(180.0f - EndPos.Longitude);
                            DiffLong = LongDiffPos1 + LongDiffPos2;
                            if (EndPos.Longitude + DiffLong / 2.0f > 180)
                                NewLong = (float)(-180.0f + (180.0f - (EndPos.Longitude + DiffLong / 2.0f)));
                            else
                                NewLong = (float)(EndPos.Longitude + DiffLong / 2.0f);
                        }
                        else
                        {
                            // Span through Greenwich: start 100 and end −50 give DiffLong 150 and
                            // a midpoint longitude of −50 + 75 = 25.
                            LongDiffPos1 = (float)(Math.Abs(EndPos.Longitude));
                            LongDiffPos2 = (float)(StartPos.Longitude);
                            DiffLong = LongDiffPos1 + LongDiffPos2;
                            if (StartPos.Longitude + DiffLong / 2.0f > 180)
                            {
                                NewLong = (float)(-180.0f + (180.0f - (StartPos.Longitude + DiffLong / 2.0f)));
                                if (NewLong < -180f)
                                    NewLong = -180.0f - (NewLong + 180f);
                            }
                            else
                                NewLong = (float)(EndPos.Longitude + DiffLong / 2.0f);
                        }
                    }

                    else if (StartPos.Longitude < EndPos.Longitude)
                    {
                        LongDiffPos1 = (float)(180.0f + StartPos.Longitude);
                        LongDiffPos2 = (float)(180.0f - EndPos.Longitude);
                        DiffLong = LongDiffPos1 + LongDiffPos2;
                        if (EndPos.Longitude + DiffLong / 2.0f > 180)
                            NewLong = (float)(-180.0f + (180.0f - (EndPos.Longitude + DiffLong / 2.0f)));
                        else
                            NewLong = (float)(EndPos.Longitude + DiffLong / 2.0f);
                    }
                    else
                    {
                        // Span eastwards across 180°. Start 160 and end −170 give 20 + 10 = 30 and
                        // midpoint 175. Start 175 and end −155 give 25 + 5 = 30, and 175 + 15 =
                        // 190 is folded back to −170.
                        LongDiffPos1 = (float)(180.0f + EndPos.Longitude);
                        LongDiffPos2 = (float)(180.0f - StartPos.Longitude);
                        DiffLong = LongDiffPos1 + LongDiffPos2;
                        if (StartPos.Longitude + DiffLong / 2.0f > 180)
                        {
                            NewLong = (float)(-180.0f + (180.0f - (StartPos.Longitude + DiffLong / 2.0f)));
                            if (NewLong < -180f)
                                NewLong = -180.0f - (NewLong + 180f);
                        }
                        else
                            NewLong = (float)(StartPos.Longitude + DiffLong / 2.0f);
                    }

                    // The midpoint latitude here is the plain average of the two.
                    TempPos = new clsPosition((EndPos.Latitude + StartPos.Latitude) / 2.0f, NewLong);
                }

                else
                {
                    // For all other pairs, DiffLong is end minus start (signed) and the midpoint
                    // longitude is the plain average, e.g. −40 and −10 give DiffLong 30 and −25.
                    DiffLong = (float)(EndPos.Longitude - StartPos.Longitude);
                    // Both latitude branches compute start + (end − start) / 2, the plain average,
                    // e.g. −20 and 40 give 10.
                    if (StartPos.Latitude < 0.0f & EndPos.Latitude > 0.0f)
                    {
                        // Latitude range different end points
                        if (Math.Abs(StartPos.Latitude) > EndPos.Latitude)
                            TempPos = new clsPosition(StartPos.Latitude + ((EndPos.Latitude + Math.Abs(StartPos.Latitude)) / 2.0f), ((EndPos.Longitude + StartPos.Longitude) / 2.0f));
                        else
                            TempPos = new clsPosition(((EndPos.Latitude + Math.Abs(StartPos.Latitude)) / 2.0f) + StartPos.Latitude, ((EndPos.Longitude + StartPos.Longitude) / 2.0f));
                    }

                    else
                        TempPos = new clsPosition((EndPos.Latitude + StartPos.Latitude) / 2.0f, ((EndPos.Longitude + StartPos.Longitude) / 2.0f));
                }

                return TempPos;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Cosine of an angle in degrees, e.g. 60 gives 0.5. GetBLTRPositions divides by it, so a
        /// midpoint near ±90° gives a value near 0 and a very wide horizontal span.
        /// </summary>
        private static double Cosinus(double Angle)
        {
            try
            {
                return Math.Cos(Angle * Math.PI / 180.0d);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in clsPosition.Cosinus", ex);
            }
        }

        // Sets Arrival and Departure BottomLeft & TopRight positions in the class object
        public static void SetBLTRArrDepPositions(clsPosition Position)
        {
            // Grows the departure/arrival box so it also contains Position; it never shrinks. Both
            // corners start as copies of StartData.OrigBLPos and OrigTRPos, so moving their edges
            // leaves the originals untouched. They are created only when null, so later calls keep
            // growing the same box.
            try
            {
                // Only change if new Bottom Left Position or Top Right Position are bigger then these 
                if (BLArrDepPosition is null)
                    BLArrDepPosition = new clsPosition(StartData.OrigBLPos.Latitude, StartData.OrigBLPos.Longitude);

                if (TRArrDepPosition is null)
                    TRArrDepPosition = new clsPosition(StartData.OrigTRPos.Latitude, StartData.OrigTRPos.Longitude);

                // Original box not crossing 180°: a position west of both original edges can move
                // the west edge, and any other position can move the east edge. With an original
                // box from −10 to 20, a position at −30 moves the west edge to −30, and one at 40
                // moves the east edge to 40.
                if (StartData.OrigBLPos.Longitude < StartData.OrigTRPos.Longitude)
                {
                    if (Position.Longitude < StartData.OrigBLPos.Longitude && Position.Longitude < StartData.OrigTRPos.Longitude)
                    {
                        if (Position.Longitude < BLArrDepPosition.Longitude)
                            BLArrDepPosition.Longitude = Position.Longitude;
                    }

                    else if (Position.Longitude > TRArrDepPosition.Longitude)
                        TRArrDepPosition.Longitude = Position.Longitude;
                }
                else if (Position.Longitude > 0.0f & Position.Longitude < 180.0f)
                {
                    // Box crossing 180° (west edge above east edge): eastern-hemisphere positions
                    // can only move the west edge, and all others only the east edge. For a box
                    // from 170 to −170, a position at 160 moves the west edge to 160, and one at
                    // −160 moves the east edge to −160.
                    if (Position.Longitude < BLArrDepPosition.Longitude)
                    {
                        BLArrDepPosition.Longitude = Position.Longitude;
                    }
                }
                else if (Position.Longitude > TRArrDepPosition.Longitude)
                    TRArrDepPosition.Longitude = Position.Longitude;


                // The bottom edge only moves south, and not when either the original edge or the
                // position sits at −90.
                if (StartData.OrigBLPos.Latitude > -90.0f & Position.Latitude > -90.0f)
                {
                    if (Position.Latitude < StartData.OrigBLPos.Latitude && Position.Latitude < BLArrDepPosition.Latitude)
                    {
                        BLArrDepPosition.Latitude = Position.Latitude;
                    }
                }

                // The top edge only moves north, and not when either the original edge or the
                // position sits at 90.
                if (StartData.OrigTRPos.Latitude < 90.0f & Position.Latitude < 90.0f)
                {
                    if (Position.Latitude > StartData.OrigTRPos.Latitude && Position.Latitude > TRArrDepPosition.Latitude)
                        TRArrDepPosition.Latitude = Position.Latitude;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("clsMap - SetBLTRArrDepPositions", ex);
            }
        }



        /// <summary>
        /// Pixel region of a shape's outline; it is null when the shape has fewer than two
        /// positions.
        /// </summary>
        private static Region GetShapeRegion(clsMapShape MapShape)
        {
            try
            {
                return GetRegion(MapShape.Positions);
            }
            catch (Exception ex)
            {
                throw new Exception("MapData - GetShapeRegion", ex);
            }
        }

        /// <summary>
        /// Projects each position with NewMapPoint and joins the pixels into one path, which Region
        /// fills as a closed polygon. Lists of zero or one position give null.
        /// </summary>
        private static Region GetRegion(List<clsPosition> PositionList)
        {
            Point[] Points = null;
            byte[] pointTypes = null;
            int n = 0;
            clsMapPoint P;
            Region R = null;

            try
            {
                if (PositionList.Count > 1)
                {
                    int C = PositionList.Count;
                    Points = new Point[C];
                    pointTypes = new byte[C];
                    foreach (clsPosition Pos in PositionList)
                    {
                        P = NewMapPoint(Pos);
                        Points[n] = new Point(P.x, P.y);
                        pointTypes[n] = Convert.ToByte(1); // Point on a border
                        n = n + 1;
                    }

                    R = new Region(new System.Drawing.Drawing2D.GraphicsPath(Points, pointTypes));
                }

                return R;
            }

            catch (Exception ex)
            {
                throw new Exception("MapData - GetRegion", ex);
            }
        }

        /// <summary>
        /// Uses the current clsWorldShape datum.
        /// </summary>
        public static clsMapPoint NewMapPoint(clsPosition Pos)
        {
            try
            {
                return NewMapPoint(Pos, clsWorldShape.WorldDatum);
            }

            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Linear projection from the bottom-left corner: x = TopRightPoint.x × (longitude − west
        /// edge) / LongGrader, and y counts down from MapHeight, so the bottom latitude maps to
        /// MapHeight and the top latitude to 0. A null position returns null.
        /// </summary>
        public static clsMapPoint NewMapPoint(clsPosition Pos, int Datum)
        {
            double Diff;
            int PointX;
            int PointY;
            double Long;


            try
            {
                if (Pos is object)
                {
                    Long = Pos.Longitude;

                    // Datum 1 moves non-positive longitudes onto 0–360 by adding 360, matching a
                    // west edge stored above 180. For example, −100 becomes 260, which with a west
                    // edge of 240 and LongGrader 40 gives Diff 20, halfway across.
                    if (Datum == 1)
                    {
                        if (Long <= 0.0d)
                            Long = Long + 360.0d;
                    }

                    // X value is Longitude
                    Diff = Long - BottomLeftPosition.Longitude;
                    // A zero pixel width or height maps every point to 0 on that axis instead of
                    // scaling it.
                    if (TopRightPoint.x == 0)
                        PointX = 0;
                    else
                        PointX = (int)Math.Round(TopRightPoint.x * (Diff / LongGrader));

                    // Y value is Latitude
                    Diff = Pos.Latitude - BottomLeftPosition.Latitude;
                    // With BottomLeftPoint.y 0 and TopRightPoint.y = MapHeight = 600 and LatGrader
                    // 20, a latitude 5° above the bottom edge gives 600 − 600 × 0.25 = 450.
                    if (TopRightPoint.y == 0)
                        PointY = 0;
                    else
                        PointY = (int)Math.Round(BottomLeftPoint.y + MapHeight - (TopRightPoint.y * (Diff / LatGrader)));

                    // The source position travels with the pixel point.
                    return new clsMapPoint(PointX, PointY) { Position = Pos };
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
            return null;
        }


        /// <summary>
        /// Reverse mapping from pixels to degrees using the same linear scales from the bottom-left
        /// corner. For example, x 380 with TopRightPoint.x 760 and LongGrader 40 adds 20° to the
        /// west edge. Latitude is counted upward from the bottom edge using Point.y as given, and
        /// longitude is not folded back into ±180.
        /// </summary>
        public static clsMapPoint NewMapPoint(clsPoint Point)
        {
            clsMapPoint TempPoint = new clsMapPoint(Point);

            try
            {
                TempPoint.Position.Latitude = (float)(BottomLeftPosition.Latitude + (LatGrader / TopRightPoint.y) * Point.y);
                TempPoint.Position.Longitude = (float)(BottomLeftPosition.Longitude + (LongGrader / TopRightPoint.x) * Point.x);


                return TempPoint;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Finds where the infinite lines through each CrossLine's two end points meet, using the
        /// form y = Kx + m, and rounds the result to a pixel Point. Vertical lines are handled
        /// first. Two parallel lines with different intercepts give (0, 0). Coinciding lines
        /// (slopes equal to two decimals, same m) give Line1's first point.
        /// </summary>
        private static Point LinesCross(CrossLine Line1, CrossLine Line2)
        {
            double L1Kx, L1Ky, L1m;
            double L2Kx, L2Ky, L2m;
            double x = 0d;
            double y = 0d;
            Point CPoint = new Point(0, 0);

            try
            {
                if (Line1.X2 - Line1.X != 0)
                {
                    // Ax + By = E (gives K value)
                    L1Kx = (Line1.Y2 - Line1.Y) / (double)(Line1.X2 - Line1.X);  // This is "K" for first line
                }
                else
                {
                    // Line1 vertical: x is Line1.X and y comes from Line2's equation; when Line2
                    // is vertical as well, x and y stay 0.
                    if (Line2.X2 - Line2.X != 0)
                    {
                        L2Kx = (Line2.Y2 - Line2.Y) / (double)(Line2.X2 - Line2.X);
                        L2m = (L2Kx * Line2.X - Line2.Y) * -1d;
                        x = Line1.X;
                        y = L2Kx * Line1.X - ((L2Kx * Line2.X) - Line2.Y);
                    }

                    // Coordinates beyond the int range are clamped to ±int.MaxValue so the casts
                    // cannot overflow; steep or nearly parallel lines can produce such values.
                    if (x > int.MaxValue)
                        CPoint.X = int.MaxValue;
                    else if (x < -int.MaxValue)
                        CPoint.X = -int.MaxValue;
                    else
                        CPoint.X = (int)Math.Round(x);


                    if (y > int.MaxValue)
                        CPoint.Y = int.MaxValue;
                    else if (y < -int.MaxValue)
                        CPoint.Y = -int.MaxValue;
                    else
                        CPoint.Y = (int)Math.Round(y);

                    return CPoint;
                }

                if (Line2.X2 - Line2.X != 0)
                {
                    L2Kx = (Line2.Y2 - Line2.Y) / (double)(Line2.X2 - Line2.X);  // This is "K" for second line
                }
                else
                {
                    // Line2 vertical: x is Line2.X and y is Line1's value at that x.
                    x = Line2.X;
                    y = L1Kx * Line2.X - ((L1Kx * Line1.X) - Line1.Y);
                    if (x > int.MaxValue)
                        CPoint.X = int.MaxValue;
                    else if (x < -int.MaxValue)
                        CPoint.X = -int.MaxValue;
                    else
                        CPoint.X = (int)Math.Round(x);


                    if (y > int.MaxValue)
                        CPoint.Y = int.MaxValue;
                    else if (y < -int.MaxValue)
                        CPoint.Y = -int.MaxValue;
                    else
                        CPoint.Y = (int)Math.Round(y);

                    return CPoint;
                }

                // Equation for Mopar i.e. the line that will show the difference between Line2 and Line1 along the Y axis. It will be positive as
                // long as Line2 is above Line1 and negative if not.
                L1m = -(L1Kx * Line1.X - Line1.Y); // This is "M" for first line
                L2m = -(L2Kx * Line2.X - Line2.Y);  // This is "M" for second line
                // Same slope with different intercepts means no crossing, reported as (0, 0),
                // which looks the same as a real crossing at the origin.
                if (L1Kx == L2Kx & (L1m != L2m))
                {
                    x = 0d;
                    y = 0d;
                }
                else if (Math.Round(L1Kx, 2) == Math.Round(L2Kx, 2) & L1m == L2m)
                {
                    x = Line1.X;
                    y = Line1.Y;
                }
                else if (L1Kx == 0d)
                {
                    y = Line1.Y;
                    x = (L2m - Line1.Y) / L2Kx;
                }
                else if (L2Kx == 0d)
                {
                    y = Line2.Y;
                    x = (L2m - Line2.Y) / L1Kx;
                }
                else
                {
                    // General case: (0,0)–(10,10) has K 1 and m 0, and (0,10)–(10,0) has K −1 and
                    // m 10, giving y = (0 − 10) / (−1 − 1) = 5 and x = (5 − 0) / 1 = 5.
                    y = ((L1m * (L2Kx / L1Kx)) - L2m) / (L2Kx / L1Kx - 1);
                    x = (y - L1m) / L1Kx;
                }

                if (x > int.MaxValue)
                    CPoint.X = int.MaxValue;
                else if (x < -int.MaxValue)
                    CPoint.X = -int.MaxValue;
                else
                    CPoint.X = (int)Math.Round(x);


                if (y > int.MaxValue)
                    CPoint.Y = int.MaxValue;
                else if (y < -int.MaxValue)
                    CPoint.Y = -int.MaxValue;
                else
                    CPoint.Y = (int)Math.Round(y);

                return CPoint;
            }

            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        public static Point[] GetPointList(clsMapShape MapShape)
        {
            try
            {
                // Uses the current clsWorldShape datum.
                return GetPointList(MapShape, clsWorldShape.WorldDatum);
            }

            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Projects every shape position to a pixel Point in list order. A null position makes
        /// NewMapPoint return null and the conversion throw.
        /// </summary>
        public static Point[] GetPointList(clsMapShape MapShape, int Datum)
        {
            try
            {
                clsMapPoint P;
                Point[] PointList = new Point[MapShape.Positions.Count];

                for (int n = 0, lastIndex = MapShape.Positions.Count - 1; n <= lastIndex; n++)
                {
                    P = NewMapPoint(MapShape.Positions[n], Datum);
                    PointList[n] = new Point(P.x, P.y);
                }

                return PointList;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Returns true once the shape has at least one position west of −110° and one east of
        /// 110°, in any order, and stops scanning there. Both bounds are exclusive, and an empty
        /// shape gives false; e.g. 150, 170, −175 turns true at the third position.
        /// </summary>
        public static bool MapShapeCrossingDateLine(clsMapShape MapShape)
        {
            bool MapShapeCrossingDateLine = false;

            bool RightSide = false;
            bool LeftSide = false;

            try
            {
                for (int n = 0, lastIndex = MapShape.Positions.Count - 1; n <= lastIndex; n++)
                {
                    if (MapShape.Positions[n].Longitude < -110f)
                        LeftSide = true;
                    else if (MapShape.Positions[n].Longitude > 110f)
                        RightSide = true;

                    if (RightSide & LeftSide)
                    {
                        MapShapeCrossingDateLine = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
            return MapShapeCrossingDateLine;
        }
        /// <summary>
        /// The two pixel end points of a line, as read by LinesCross.
        /// </summary>
        private struct CrossLine
        {
            public int X;
            public int Y;
            public int X2;
            public int Y2;

            public CrossLine(int X, int Y, int X2, int Y2)
            {
                this.X = X;
                this.Y = Y;
                this.X2 = X2;
                this.Y2 = Y2;
            }
        }
    }
}
