/*
 * Holds map helpers and loaders: point containers that the map draws (a free shape, an eight-point
 * star and a triangle), clsMap event signatures, a timer that formats elapsed time, a NAT track
 * loader, a per-data-set pax info loader, a static facade over the current view's draw flags, two
 * enums and equality and distance extension methods. The NAT path runs through LoadNAT.
 * SetUseNatTracks sets the LoadNAT and LoadOppositeNAT flags in FastroutingData.StartData from the
 * flight level and the direction of travel. The two track files are loaded, CheckNATTrackActive
 * narrows the flags using the time at which the great circle crosses longitude -30, and ProcessNAT
 * and ProcessOppositeNAT turn the tracks into SRS data. Several methods read and write those
 * StartData flags, so the order of the calls decides the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using PPSData;
using SelnoTix.Utility.ASGeometry.Coordinates;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{

    public partial class clsMap : IDisposable
    {
        /// <summary>
        /// An ordered list of points with a Fill flag. Points can only be added, never removed or
        /// reordered, and Fill can only be set by a constructor.
        /// </summary>
        public class Shape
        {
            List<Point> _Points = new List<Point>();
            public bool Fill { get; private set; }
            public Point[] Points
            {
                get
                {
                    // ToArray builds a new array on each call, so a caller that edits the returned
                    // array does not change the shape, and every read allocates.
                    return _Points.ToArray();
                }
            }

            public Shape()
            {
            }

            public Shape(bool Fill) : this()
            {
                this.Fill = Fill;
            }

            /// <summary>
            /// The two-point and three-point constructors without a flag forward with Fill set to
            /// false.
            /// </summary>
            public Shape(Point Pt1, Point Pt2) : this(false, Pt1, Pt2)
            {
            }

            public Shape(Point Pt1, Point Pt2, Point Pt3) : this(false, Pt1, Pt2, Pt3)
            {
            }

            public Shape(bool Fill, Point Pt1, Point Pt2) : this()
            {
                this.Fill = Fill;
                this.AddPoint(Pt1);
                this.AddPoint(Pt2);
            }

            public Shape(bool Fill, Point Pt1, Point Pt2, Point Pt3) : this()
            {
                this.Fill = Fill;
                this.AddPoint(Pt1);
                this.AddPoint(Pt2);
                this.AddPoint(Pt3);
            }

            public void AddPoint(Point Pt)
            {
                try
                {
                    this._Points.Add(Pt);
                }
                catch (Exception ex)
                {
                    // Any failure from the list is rethrown with the message "Map - Shape", and
                    // the original is kept as the inner exception.
                    throw new Exception("Map - Shape", ex);
                }
            }
        }

        /// <summary>
        /// An outline of eight vertices for a four-pointed star. Even indices are the tips at top,
        /// right, bottom and left. Odd indices are the inner corners between the tips. Going
        /// through the indices in order walks clockwise when y grows downward. The default colour
        /// is blue.
        /// </summary>
        private class clsMNPSStar
        {
            private int _SizeInPixels;

            public Color Color { get; private set; } = Color.Blue;

            public Point[] Points { get; private set; }

            public clsMNPSStar(clsMapPoint Center, MapItemSize Size)
            {
                // A size not listed in the switch leaves _SizeInPixels at 0, and then all eight
                // points land on the centre.
                switch (Size)
                {
                    case MapItemSize.Small:
                        this._SizeInPixels = 4;
                        break;
                    case MapItemSize.Normal:
                        this._SizeInPixels = 8;
                        break;
                    case MapItemSize.Big:
                        this._SizeInPixels = 15;
                        break;
                }
                // Outer tips sit half the size plus a sixth from the centre, and inner corners a
                // sixth away on both axes. For Normal (8 px), the tips are round(4 + 1.33) = 5 px
                // out and the inner corners round(1.33) = 1 px out.
                this.Points = new Point[8];
                // Each coordinate is rounded on its own, so tips and corners can sit one pixel off
                // symmetry for odd sizes. For Big (15 px) the top tip is round(y - 7.5 - 2.5) = y
                // - 10.
                this.Points[0] = new Point(Center.x, (int)Math.Round(Center.y - this._SizeInPixels / 2.0 - this._SizeInPixels / 6.0));
                this.Points[1] = new Point((int)Math.Round(Center.x + this._SizeInPixels / 6.0), (int)Math.Round(Center.y - this._SizeInPixels / 6.0));
                this.Points[2] = new Point((int)Math.Round(Center.x + this._SizeInPixels / 2.0 + this._SizeInPixels / 6.0), Center.y);
                this.Points[3] = new Point((int)Math.Round(Center.x + this._SizeInPixels / 6.0), (int)Math.Round(Center.y + this._SizeInPixels / 6.0));
                this.Points[4] = new Point(Center.x, (int)Math.Round(Center.y + this._SizeInPixels / 2.0 + this._SizeInPixels / 6.0));
                this.Points[5] = new Point((int)Math.Round(Center.x - this._SizeInPixels / 6.0), (int)Math.Round(Center.y + this._SizeInPixels / 6.0));
                this.Points[6] = new Point((int)Math.Round(Center.x - this._SizeInPixels / 2.0 - this._SizeInPixels / 6.0), Center.y);
                this.Points[7] = new Point((int)Math.Round(Center.x - this._SizeInPixels / 6.0), (int)Math.Round(Center.y - this._SizeInPixels / 6.0));
            }

            /// <summary>
            /// Runs the main constructor first, so the points are already built when the colour
            /// replaces the default blue.
            /// </summary>
            public clsMNPSStar(Color Color, clsMapPoint Center, MapItemSize Size) : this(Center, Size)
            {
                this.Color = Color;
            }
        }

        /// <summary>
        /// A triangle outline centred on a map point, apex up, sized like the star (4, 8 or 15
        /// pixels for Small, Normal and Big).
        /// </summary>
        private class clsTriangle
        {
            public Point[] Points { get; private set; }

            public clsTriangle(clsMapPoint Center, MapItemSize Size)
            {
                // Integer division truncates the odd Big size: Small gives 4 / 2 = 2, Normal gives
                // 8 / 2 = 4 and Big gives 15 / 2 = 7.
                int half = (Size == MapItemSize.Small ? 4 : Size == MapItemSize.Big ? 15 : 8) / 2;
                // The apex is at (x, y - half) and the base corners are at (x ± half, y + half),
                // so the triangle is 2 × half wide and tall around the given point. For Big that
                // is apex (x, y - 7) and base (x - 7, y + 7) to (x + 7, y + 7).
                this.Points = new[] { new Point(Center.x, Center.y - half), new Point(Center.x + half, Center.y + half), new Point(Center.x - half, Center.y + half) };
            }
        }

        /// <summary>
        /// Event signatures for the map. Click, drag-drop and zoom handlers receive a clsPosition
        /// with latitude and longitude. Mouse-move and position-move handlers receive a clsMapPoint
        /// with x and y.
        /// </summary>
        public delegate void Map_UpdatingEventHandler(long Value, bool Initialize);
        public delegate void Map_ClickedEventHandler(clsPosition Pos, MouseEventArgs e);
        public delegate void Map_DragDropEventHandler(clsPosition Pos);
        public delegate void Map_MouseMoveEventHandler(clsMapPoint Pos);
        public delegate void Map_MouseZoomStartEventHandler(clsPosition Pos, MouseEventArgs e);
        public delegate void Map_MouseZoomEndEventHandler(clsPosition Pos);
        public delegate void Map_PositionMoveEventHandler(clsMapPoint Pos);
        public delegate void Map_RefreshedEventHandler();
        public delegate void Map_RouteObjectAddedEventHandler(clsMapItem Item);
        public delegate void Map_ActionEventHandler(string Action);
        public delegate void Map_ChangeFLEventHandler(int FL, bool IncludeInATCFPL, bool UpdateMap, bool ClearAwyList);
    }
}

namespace Map
{
    /// <summary>
    /// A simple stopwatch that keeps one message. Start records DateTime.Now. Stop measures from
    /// that moment and replaces the message. ToString returns the current message: "" at first, the
    /// Start text before Stop, and the timing text after it.
    /// </summary>
    public class MapProcess
    {
        /// <summary>
        /// With the parameterless constructor and no Start call, this stays DateTime.MinValue, and
        /// Stop then measures from that value.
        /// </summary>
        private DateTime _Start;
        TimeSpan t;
        private string _Text = "";

        public MapProcess()
        {
        }

        public MapProcess(DateTime Start) : this()
        {
            this._Start = Start;
        }

        public void Start()
        {
            this._Start = DateTime.Now;
        }

        public void Start(string Text)
        {
            this.Start();
            this._Text = Text;
        }

        public void Stop(string Text)
        {
            this.t = DateTime.Now.Subtract(this._Start);
            // Over one second the time is shown in seconds with two decimals, so 1534 ms gives
            // "1.53 seconds". Otherwise it is shown in whole milliseconds, so 250.6 ms gives "251
            // milliseconds". The Start text is discarded either way.
            if (t.TotalMilliseconds > 1000)
            {
                this._Text = Text + " The process took " + Math.Round(t.TotalMilliseconds / 1000, 2).ToString() + " seconds";
                return;
            }
            this._Text = Text + " The process took " + Math.Round(t.TotalMilliseconds, 0).ToString() + " milliseconds";
        }

        public override string ToString()
        {
            return this._Text;
        }
    }

    /// <summary>
    /// Decides whether NAT tracks apply to the departure–destination pair, loads the main and
    /// opposite track files, and converts them into SRS data through NAVDataHelperInstance. The
    /// lists it works on are shared by reference with the caller.
    /// </summary>
    public class NatTrackLoader
    {
        public NAVDataHelper NAVDataHelperInstance { get; set; }
        public List<clsMapItem> NATOppositeSRSList { get; set; }
        public List<clsSRSData> NATSRSList { get; set; }
        public DateTime NATEndTimeEastBound { get; set; }
        public DateTime NATStartTimeEastBound { get; set; }
        public List<clsNATData> NATOppositeList { get; set; }
        public List<clsNATData> NATList { get; set; }
        public List<clsSRSData> SRSList { get; set; }
        public DateTime NATEndTimeWestBound { get; set; }
        public DateTime NATStartTimeWestBound { get; set; }
        public clsAPT DestinationAirport { get; set; }
        public clsAPT DepartureAirport { get; set; }
        /// <summary>
        /// The ref parameters are only copied into properties. Later reassignments of those
        /// properties do not reach the caller's variables. In-place additions to the same list
        /// objects, as ProcessNAT and ProcessOppositeNAT make, are visible to the caller.
        /// </summary>
        public NatTrackLoader(clsAPT DepartureAirport, clsAPT DestinationAirport, INAVDataSet NAVDataSet, ref List<clsNATData> NATList, ref List<clsNATData> NATOppositeList, ref List<clsSRSData> NATSRSList,
            ref List<clsMapItem> NATOppositeSRSList, ref List<clsSRSData> SRSList)
        {
            this.DepartureAirport = DepartureAirport;
            this.DestinationAirport = DestinationAirport;
            this.NATList = NATList;
            this.NATOppositeList = NATOppositeList;
            this.NATSRSList = NATSRSList;
            this.NATOppositeSRSList = NATOppositeSRSList;
            this.SRSList = SRSList;
            this.NAVDataHelperInstance = NAVDataHelper.Instance(NAVDataSet);
        }

        public void LoadNAT()
        {
            clsNATFile NATFile = new clsNATFile();
            clsNATFile NATFileOpposite = new clsNATFile();
            MapProcess p = new MapProcess();
            try
            {
                // Must run first: it sets the LoadNAT flags from flight level and direction, and
                // the condition below reads those flags.
                this.SetUseNatTracks();
                if (FastroutingData.StartData.LoadNAT || FastroutingData.StartData.ShowNATTracks)
                {
                    p.Start("Loading NAT data");


                    // Westbound: the main list comes from TRACKE.PPS and sets the westbound
                    // validity window. The opposite list comes from TRACKC.PPS and sets the
                    // eastbound window. ValidFrom and ValidTo are read right after each Load,
                    // before the same file object can load anything else.
                    if (this.CheckNATWestbound() == true)
                    {
                        this.NATList = NATFile.Load("TRACKE.PPS");
                        this.NATStartTimeWestBound = NATFile.ValidFrom;
                        this.NATEndTimeWestBound = NATFile.ValidTo;

                        this.NATOppositeList = NATFileOpposite.Load("TRACKC.PPS");
                        this.NATStartTimeEastBound = NATFileOpposite.ValidFrom;
                        this.NATEndTimeEastBound = NATFileOpposite.ValidTo;

                        // Must come after both loads, because it compares the crossing time with
                        // the validity windows just set. It may clear LoadNAT or LoadOppositeNAT,
                        // and the two checks below read those flags.
                        this.CheckNATTrackActive();

                        if (FastroutingData.StartData.LoadNAT)
                        {
                            this.NATSRSList = this.ProcessNAT();
                        }
                        if (FastroutingData.StartData.LoadOppositeNAT)
                        {
                            this.NATOppositeSRSList = this.ProcessOppositeNAT();
                        }
                    }
                    // Mirror of the westbound branch with the files swapped. The two direction
                    // checks test opposite longitude conditions, so at most one of these branches
                    // runs.
                    if (this.CheckNATEastbound() == true)
                    {
                        this.NATList = NATFile.Load("TRACKC.PPS");
                        this.NATStartTimeEastBound = NATFile.ValidFrom;
                        this.NATEndTimeEastBound = NATFile.ValidTo;

                        this.NATOppositeList = NATFileOpposite.Load("TRACKE.PPS");
                        this.NATStartTimeWestBound = NATFileOpposite.ValidFrom;
                        this.NATEndTimeWestBound = NATFileOpposite.ValidTo;

                        this.CheckNATTrackActive();

                        if (FastroutingData.StartData.LoadNAT)
                        {
                            this.NATSRSList = this.ProcessNAT();
                        }
                        if (FastroutingData.StartData.LoadOppositeNAT)
                        {
                            this.NATOppositeSRSList = this.ProcessOppositeNAT();
                        }
                    }
                    // When ShowNATTracks alone opened this block and neither direction matched,
                    // NATSRSList is still the list passed to the constructor, and that list is
                    // what gets appended.
                    this.SRSList.AddRange(this.NATSRSList);
                    p.Stop(@"NAT data loaded.");
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading or processing is rethrown with the message "Map - clsMap"
                // and the original as the inner exception.
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Narrows the load flags by checking whether the great-circle crossing time at -30 falls
        /// inside each file's validity window. ShowNATTracks then overrides the result.
        /// </summary>
        private void CheckNATTrackActive()
        {
            try
            {
                DateTime tGCCrossing30West = this.GetTimeGCCrossing30West();
                // The window checks are skipped unless a time later than DateTime.MinValue was
                // obtained.
                if (tGCCrossing30West > DateTime.MinValue) //if NAT valid
                {
                    if (this.CheckNATWestbound())
                    {
                        // Outside the main window, LoadNAT is cleared. Inside it, LoadNAT keeps
                        // the value SetUseNatTracks gave it. For example, a crossing time before
                        // NATStartTimeWestBound on a westbound flight clears LoadNAT.
                        if (tGCCrossing30West < this.NATStartTimeWestBound || tGCCrossing30West > this.NATEndTimeWestBound)
                            FastroutingData.StartData.LoadNAT = false;
                        // Unlike LoadNAT, the opposite flag is always set here, to true inside the
                        // other direction's window and to false outside it.
                        if (tGCCrossing30West < this.NATStartTimeEastBound || tGCCrossing30West > this.NATEndTimeEastBound)
                            FastroutingData.StartData.LoadOppositeNAT = false;
                        else FastroutingData.StartData.LoadOppositeNAT = true;
                    }
                    else
                    {
                        if (tGCCrossing30West < this.NATStartTimeEastBound || tGCCrossing30West > this.NATEndTimeEastBound)
                            FastroutingData.StartData.LoadNAT = false;
                        if (tGCCrossing30West < this.NATStartTimeWestBound || tGCCrossing30West > this.NATEndTimeWestBound)
                            FastroutingData.StartData.LoadOppositeNAT = false;
                        else FastroutingData.StartData.LoadOppositeNAT = true;
                    }
                }
                // Runs last, so ShowNATTracks forces both flags on even after a flight level out
                // of range or a crossing time outside the windows.
                if (FastroutingData.StartData.ShowNATTracks)
                {
                    FastroutingData.StartData.LoadNAT = true;
                    FastroutingData.StartData.LoadOppositeNAT = true;
                }
            }
            catch (Exception ex)
            {
                // The new exception carries only the original's ToString text as its message, with
                // no inner exception.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Departure time plus the great-circle time to the -30 crossing at StartData.Speed.
        /// GCTimeToPos supplies the minutes that AddMinutes adds to STDDate.
        /// </summary>
        public DateTime GetTimeGCCrossing30West()
        {
            DateTime result;
            try
            {
                clsPosition posThirtyWest = this.GetPositionGCCrossing30West();
                result = FastroutingData.StartData.STDDate.AddMinutes(this.DepartureAirport.Position.GCTimeToPos(posThirtyWest, FastroutingData.StartData.Speed));
            }
            catch (Exception Ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", Ex);
            }
            return result;
        }
        /// <summary>
        /// Walks the great circle from departure to destination in 300 sectors, testing
        /// intermediate positions 1 to 299. It returns latitude at the first sample past longitude
        /// -30, with longitude set to exactly -30. It returns null when an airport is missing, the
        /// pair fails the direction test, or no sampled pair straddles -30.
        /// </summary>
        private clsPosition GetPositionGCCrossing30West()
        {
            int i;
            clsPosition clsNew;
            clsPosition clsPrev;
            const int iSECTORS = 300;
            clsPosition result = null;

            try
            {
                if (this.DepartureAirport != null && this.DestinationAirport != null)
                {
                    // The westward case also needs both latitudes above 0. The eastward case tests
                    // longitude only.
                    if ((this.DepartureAirport.Position.Latitude > 0 && this.DestinationAirport.Position.Latitude > 0 && this.DepartureAirport.Position.Longitude > -30 && this.DestinationAirport.Position.Longitude < -30) ||
                        (this.DepartureAirport.Position.Longitude < -30 && this.DestinationAirport.Position.Longitude > -30))
                    {
                        this.DepartureAirport.Position.CourseTo(this.DestinationAirport.Position);
                        clsPrev = this.DepartureAirport.Position;
                        for (i = 1; i <= iSECTORS - 1; i++)
                        {
                            clsNew = this.DepartureAirport.Position.FindIntermediateGCPosition(this.DestinationAirport.Position, i, iSECTORS);
                            // Both tests are strict. A sample lying exactly on -30 matches neither
                            // the pair ending there nor the pair starting there. The destination
                            // itself is never sampled, so a crossing after position 299 is not
                            // found.
                            if (clsPrev.Longitude < -30 && clsNew.Longitude > -30)
                            {
                                // The latitude taken is that of the first sample beyond -30, not
                                // an interpolated value. Its error is at most one sector's worth
                                // of the route.
                                result = new clsPosition(clsNew.Latitude, -30);
                                break;
                            }
                            if (clsPrev.Longitude > -30 && clsNew.Longitude < -30)
                            {
                                result = new clsPosition(clsNew.Latitude, -30);
                                break;
                            }
                            clsPrev = clsNew;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", Ex);
            }
            return result;
        }

        /// <summary>
        /// Gates NAT use by flight level and direction, and records the level check in
        /// clsMap.FLOutOfRangeNAT.
        /// </summary>
        private void SetUseNatTracks()
        {
            try
            {
                // Levels 285 to 420 inclusive are accepted. For example, 280 clears both flags and
                // sets FLOutOfRangeNAT, while 420 passes.
                if (FastroutingData.StartData.FlightLevel < 285 || FastroutingData.StartData.FlightLevel > 420)
                {
                    FastroutingData.StartData.LoadNAT = false;
                    FastroutingData.StartData.LoadOppositeNAT = false;
                    clsMap.FLOutOfRangeNAT = true;
                }
                else
                {
                    clsMap.FLOutOfRangeNAT = false;
                    // When an airport or its position is missing, the flags keep whatever values
                    // they had.
                    if (this.DepartureAirport != null && this.DestinationAirport != null && 
                        this.DepartureAirport.Position != null && this.DestinationAirport.Position != null)
                    {
                        //1. Preconditions 
                        //First if we go west bound 
                        if (this.CheckNATWestbound() == true)
                        {
                            // Only LoadNAT is set on a match. LoadOppositeNAT keeps its earlier
                            // value until CheckNATTrackActive sets it.
                            FastroutingData.StartData.LoadNAT = true;
                        }
                        else if (this.CheckNATEastbound() == true)
                        {
                            FastroutingData.StartData.LoadNAT = true;
                        }
                        else
                        {
                            FastroutingData.StartData.LoadNAT = false;
                            FastroutingData.StartData.LoadOppositeNAT = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// True when both latitudes are above 0, at least one is 30 or more, departure longitude is
        /// above -30 and destination longitude is below -30. For example, departure (50, -5) to
        /// destination (40, -70) gives true, and departure (20, -5) to destination (25, -70) gives
        /// false because both latitudes are under 30.
        /// </summary>
        public bool CheckNATWestbound()
        {
            bool result = false;
            bool conditions = false;
            try
            {
                if (this.DepartureAirport != null && this.DepartureAirport.Position != null && this.DestinationAirport != null && this.DestinationAirport.Position != null)
                {
                    if (this.DepartureAirport.Position.Latitude > 0 && this.DestinationAirport.Position.Latitude > 0)
                    {
                        if (this.DepartureAirport.Position.Latitude < 30 && this.DestinationAirport.Position.Latitude < 30)
                        { } //No
                        else
                        {//Yes
                            conditions = true;
                        }
                    }
                    if (conditions == true)
                    {
                        if (this.DepartureAirport.Position.Longitude > -30 && this.DestinationAirport.Position.Longitude < -30)
                        {//Yes
                            result = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("clsAutoRoute - CheckNATWestbound", Ex);
            }
            return result;
        }
        /// <summary>
        /// Same latitude rule as the westbound check, with the longitudes reversed: departure below
        /// -30 and destination above -30. With the same airports swapped, (40, -70) to (50, -5)
        /// gives true.
        /// </summary>
        public bool CheckNATEastbound()
        {
            bool result = false;
            bool conditions = false;
            try
            {
                if (this.DepartureAirport != null && this.DepartureAirport.Position != null && this.DestinationAirport != null && this.DestinationAirport.Position != null)
                {
                    if (this.DepartureAirport.Position.Latitude > 0 && this.DestinationAirport.Position.Latitude > 0)
                    {
                        if (this.DepartureAirport.Position.Latitude < 30 && this.DestinationAirport.Position.Latitude < 30)
                        { } //No
                        else
                        {//Yes
                            conditions = true;
                        }
                    }
                    if (conditions == true)
                    {
                        if (this.DepartureAirport.Position.Longitude < -30 && this.DestinationAirport.Position.Longitude > -30)
                        {//Yes
                            result = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("clsAutoRoute - CheckNATEastbound", Ex);
            }
            return result;
        }

        /// <summary>
        /// First hands the main list to the helper's ProcessNAT with flight level, the TACAN flag
        /// and the two StartData positions. It then converts each track with GetSRSFromNAT,
        /// skipping null results. Results are appended to the existing NATSRSList, which is not
        /// cleared, so a second call adds the tracks again. The returned list is that same
        /// instance.
        /// </summary>
        public List<clsSRSData> ProcessNAT()
        {
            this.NAVDataHelperInstance.ProcessNAT(this.DepartureAirport, this.DestinationAirport, this.NATList, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes, FastroutingData.StartData.OrigBLPos, FastroutingData.StartData.OrigTRPos);
            {
                foreach (clsNATData NAT in this.NATList)
                {
                    var SRS = this.NAVDataHelperInstance.GetSRSFromNAT(NAT, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes);
                    if (SRS != null)
                        this.NATSRSList.Add(SRS);
                }
            }
            return this.NATSRSList;
        }

        /// <summary>
        /// Same flow for the opposite list. GetSRSMapItemFromNAT produces map items, and they are
        /// appended to NATOppositeSRSList, which is also not cleared, and that same instance is
        /// returned.
        /// </summary>
        public List<clsMapItem> ProcessOppositeNAT()
        {
            this.NAVDataHelperInstance.ProcessNAT(this.DepartureAirport, this.DestinationAirport, this.NATOppositeList, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes, FastroutingData.StartData.OrigBLPos, FastroutingData.StartData.OrigTRPos);
            {
                foreach (clsNATData NAT in this.NATOppositeList)
                {
                    var SRS = this.NAVDataHelperInstance.GetSRSMapItemFromNAT(NAT, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes);
                    if (SRS != null)
                    {
                        this.NATOppositeSRSList.Add(SRS);
                    }

                }
            }
            return this.NATOppositeSRSList;
        }
    }

    /// <summary>
    /// Keeps one loader per INAVDataSet and raises DrawPaxInfo_Event for each pax info record read
    /// for that data set.
    /// </summary>
    public class PaxInfoDataLoader
    {
        #region EventHandling

        /// <summary>
        /// Keys use the data set's own equality. A null key makes the dictionary throw inside
        /// Instance.
        /// </summary>
        private static Dictionary<INAVDataSet, PaxInfoDataLoader> m_Instances =
            new Dictionary<INAVDataSet, PaxInfoDataLoader>();

        public delegate void DrawPaxInfo_EventEventHandler(clsPaxInfo PaxInfo);

        public event DrawPaxInfo_EventEventHandler DrawPaxInfo_Event;

        public delegate void FastRouting_Action_EventEventHandler(string Action);

        public event FastRouting_Action_EventEventHandler FastRouting_Action_Event;
        #endregion

        #region LocalVariables

        protected INAVDataSet NAVCycle;

        #endregion

        #region Constructor

        /// <summary>
        /// Protected so callers go through Instance, which returns the cached loader for an
        /// existing data set.
        /// </summary>
        protected PaxInfoDataLoader(INAVDataSet NAVCycle)
        {
            this.NAVCycle = NAVCycle;
        }

        #endregion

        #region InstanceCreater

        public static PaxInfoDataLoader Instance(INAVDataSet NAVCycle)
        {
            if (!m_Instances.ContainsKey(NAVCycle))
            {
                m_Instances.Add(NAVCycle, new PaxInfoDataLoader(NAVCycle));
            }
            return m_Instances[NAVCycle];
        }
        #endregion

        #region SQL_Methods
        /// <summary>
        /// Pax info is read through NAVDataHelper for the same data set, and the event is raised
        /// once per record, in list order. With no subscribers the records are still fetched, and
        /// nothing is drawn.
        /// </summary>
        public void DoDrawPAXInfoFromSQL()
        {
            try
            {
                var navDataHelperInstance = NAVDataHelper.Instance(this.NAVCycle);
                var paxInfoListFromDB = navDataHelperInstance.GetPaxInfoData();

                foreach (var paxInfo in paxInfoListFromDB)
                { this.DrawPaxInfo_Event?.Invoke(paxInfo); }

            }
            catch (Exception Ex)
            {
                // Failures are rethrown with the message "Map - clsMAP" and the original as the
                // inner exception.
                throw new Exception("Map - clsMAP", Ex);
            }
        }
        #endregion
    }//end class

    #region ViewSettings
    /// <summary>
    /// A static facade: each Draw property reads and writes the matching flag on CurrentView.
    /// Replacing CurrentView therefore switches every flag at once, and reading or setting any of
    /// these flags while CurrentView is null throws NullReferenceException.
    /// </summary>
    public class ViewHandler
    {

        #region Properties
        public static clsView CurrentView { get; set; }
        public static bool DrawChart
        {
            get { return CurrentView.DrawChart; }
            set { CurrentView.DrawChart = value; }
        }
        public static bool DrawChartLine
        {
            get { return CurrentView.DrawChartLine; }
            set { CurrentView.DrawChartLine = value; }
        }
        public static bool DrawFIR
        {
            get { return CurrentView.DrawFIR; }
            set { CurrentView.DrawFIR = value; }
        }
        public static bool DrawRestrAreas
        {
            get { return CurrentView.DrawRestrAreas; }
            set { CurrentView.DrawRestrAreas = value; }
        }
        public static string DrawRestrAreaTypes
        {
            get { return CurrentView.DrawRestrAreaTypes; }
            set { CurrentView.DrawRestrAreaTypes = value; }
        }
        public static bool DrawVulcAshAreas
        {
            get { return CurrentView.DrawVulcAshAreas; }
            set { CurrentView.DrawVulcAshAreas = value; }
        }
        public static bool DrawAPT
        {
            get { return CurrentView.DrawAPT; }
            set { CurrentView.DrawAPT = value; }
        }
        public static bool DrawAirway
        {
            get { return CurrentView.DrawAirway; }
            set { CurrentView.DrawAirway = value; }
        }
        public static bool DrawConnectingAirway
        {
            get { return CurrentView.DrawConnectingAirway; }
            set { CurrentView.DrawConnectingAirway = value; }
        }
        public static bool DrawAWYFix
        {
            get { return CurrentView.DrawAWYFix; }
            set { CurrentView.DrawAWYFix = value; }
        }
        public static bool DrawUDWP
        {
            get { return CurrentView.DrawUDWP; }
            set { CurrentView.DrawUDWP = value; }
        }
        public static bool DrawNDB
        {
            get { return CurrentView.DrawNDB; }
            set { CurrentView.DrawNDB = value; }
        }
        public static bool DrawTerminalNDB
        {
            get { return CurrentView.DrawTerminalNDB; }
            set { CurrentView.DrawTerminalNDB = value; }
        }
        public static bool DrawVOR
        {
            get { return CurrentView.DrawVOR; }
            set { CurrentView.DrawVOR = value; }
        }
        public static bool DrawTerminalVOR
        {
            get { return CurrentView.DrawTerminalVOR; }
            set { CurrentView.DrawTerminalVOR = value; }
        }
        public static bool DrawMNPS
        {
            get { return CurrentView.DrawMNPS; }
            set { CurrentView.DrawMNPS = value; }
        }
        public static bool DrawTACAN
        {
            get { return CurrentView.DrawTACAN; }
            set { CurrentView.DrawTACAN = value; }
        }
        public static bool DrawRVSM
        {
            get { return CurrentView.DrawRVSM; }
            set { CurrentView.DrawRVSM = value; }
        }
        public static bool DrawSRS
        {
            get { return CurrentView.DrawSRS; }
            set { CurrentView.DrawSRS = value; }
        }
        public static bool DrawCDR
        {
            get { return CurrentView.DrawCDR; }
            set { CurrentView.DrawCDR = value; }
        }
        public static bool LoadGRIDMora
        {
            get { return CurrentView.LoadGRIDMora; }
            set { CurrentView.LoadGRIDMora = value; }
        }
        public static bool DrawConnectingSRS
        {
            get { return CurrentView.DrawConnectingSRS; }
            set { CurrentView.DrawConnectingSRS = value; }
        }
        public static bool DrawDepPoints
        {
            get { return CurrentView.DrawDepPoints; }
            set { CurrentView.DrawDepPoints = value; }
        }
        public static bool DrawArrPoints
        {
            get { return CurrentView.DrawArrPoints; }
            set { CurrentView.DrawArrPoints = value; }
        }
        /// <summary>
        /// The facade name DrawGreatcircle maps to the view's DrawGreatCircle.
        /// </summary>
        public static bool DrawGreatcircle
        {
            get { return CurrentView.DrawGreatCircle; }
            set { CurrentView.DrawGreatCircle = value; }
        }
        public static bool DrawRouteLine
        {
            get { return CurrentView.DrawRouteLine; }
            set { CurrentView.DrawRouteLine = value; }
        }
        public static bool DrawEropsCircles
        {
            get { return CurrentView.DrawEropsCircles; }
            set { CurrentView.DrawEropsCircles = value; }
        }

        public static bool DrawErops60
        {
            get { return CurrentView.DrawErops60; }
            set { CurrentView.DrawErops60 = value; }
        }
        public static bool DrawErops120
        {
            get { return CurrentView.DrawErops120; }
            set { CurrentView.DrawErops120 = value; }
        }
        public static bool DrawEtops0
        {
            get { return CurrentView.DrawEtops0; }
            set { CurrentView.DrawEtops0 = value; }
        }
        public static bool DrawEtops1
        {
            get { return CurrentView.DrawEtops1; }
            set { CurrentView.DrawEtops1 = value; }
        }
        public static bool DrawEtops2
        {
            get { return CurrentView.DrawEtops2; }
            set { CurrentView.DrawEtops2 = value; }
        }
        public static bool DrawRouteLabels
        {
            get { return CurrentView.DrawRouteLabels; }
            set { CurrentView.DrawRouteLabels = value; }
        }
        public static bool DrawPAXInfo
        {
            get { return CurrentView.DrawPAXInfo; }
            set { CurrentView.DrawPAXInfo = value; }
        }
        public static bool DrawWind
        {
            get { return CurrentView.DrawWind; }
            set { CurrentView.DrawWind = value; }
        }
        /// <summary>
        /// Views and ShowRouteWaypoints are stored here and do not go through CurrentView.
        /// ShowRouteWaypoints starts as true.
        /// </summary>
        public static Hashtable Views { get; set; }
        public static bool ShowRouteWaypoints { get; set; } = true;
#endregion

        #region Constructor
        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        public ViewHandler()
        {}



        #endregion

    }
    #endregion

    #region Enumeration
    /// <summary>
    /// Numbering starts at 1, so default(MapDirection), which is 0, matches no named member.
    /// </summary>
    public enum MapDirection
    {
        Up = 1,
        Right = 2,
        Down = 3,
        Left = 4
    }

    /// <summary>
    /// Center is 0, then the other eight positions run clockwise from Top (1) to TopLeft (8).
    /// </summary>
    public enum LabelPos
    {
        Center = 0,
        Top = 1,
        TopRight = 2,
        Right = 3,
        BottomRight = 4,
        Bottom = 5,
        BottomLeft = 6,
        Left = 7,
        TopLeft = 8
    }
    #endregion
    public static class AirwayExtensionMethods
    {
        /// <summary>
        /// True only when the segment's PtId equals the point's Identifier, compared
        /// case-sensitively, and the positions are equal by clsPosition.Equals. A null or empty
        /// identifier on either side, or a missing position, gives false.
        /// </summary>
        public static bool MatchesPoint(this clsAirWaySegment airwaySegment, SelnoTix.NavigationDatabase.Interfaces.IPoint point)
        {
            // Check for null objects
            if (airwaySegment == null || point == null || string.IsNullOrEmpty(point.Identifier))
            {
                return false;
            }

            //Check for each input object .NET null - have seen many errors thrown that are due to this
            if (string.IsNullOrEmpty(airwaySegment.PtId) || airwaySegment.Position == null || point.Position == null)
            {
                return false;
            }

            // The point's position is copied into a new clsPosition from its latitude and
            // longitude, so the comparison uses clsPosition.Equals whatever type the point's
            // position has.
            if ((airwaySegment.PtId ?? "") == (point.Identifier ?? "") && 
                airwaySegment.Position.Equals(new clsPosition(point.Position.Latitude, point.Position.Longitude)))
            {
                  return true;        
            }

            return false;
        }
    }
    /// <summary>
    /// Position equality between clsPosition and ISphericalCoordinate in any combination. Each side
    /// is turned into a clsPosition from its latitude and longitude, then compared with
    /// clsPosition.Equals. Despite the name, the result is a bool, not an ordering. A null on
    /// either side, including both null, gives false.
    /// </summary>
    public static class NavExtensionMethods
    {
        public static bool CompareTo(this ISphericalCoordinate position, ISphericalCoordinate otherPosition)
        {
            //Check for each input object .NET null - have seen many errors thrown that are due to this
            if (position == null || otherPosition == null)
            {
                return false;
            }

            var pos = new clsPosition(position.Latitude, position.Longitude);
            var otherPos = new clsPosition(otherPosition.Latitude, otherPosition.Longitude);

            return pos.Equals(otherPos);
        }

        public static bool CompareTo(this clsPosition position, ISphericalCoordinate otherPosition)
        {
            //Check for each input object .NET null - have seen many errors thrown that are due to this
            if (position == null || otherPosition == null)
            {
                return false;
            }

            var otherPos = new clsPosition(otherPosition.Latitude, otherPosition.Longitude);

            return position.Equals(otherPos);
        }

        public static bool CompareTo(this ISphericalCoordinate position, clsPosition otherPosition)
        {
            //Check for each input object .NET null - have seen many errors thrown that are due to this
            if (position == null || otherPosition == null)
            {
                return false;
            }

            var pos = new clsPosition(position.Latitude, position.Longitude);

            return pos.Equals(otherPosition);
            
        }
    }

    public static class SRSExtensionMethods
    {
        // CalculateDist: Calculates the distance between all points and stores the sum of all parts in the SRS.
        public static void CalculateDist(this clsSRSData srsData)
        {
            if (srsData == null || srsData.SRSPoints == null || srsData.SRSPoints.Count <= 1)
            {
                return;
            }
            try
            {
                var distance = 0.0;
                clsSRSData.clsSRSPoint prevPoint = null;
                foreach (clsSRSData.clsSRSPoint currPoint in srsData.SRSPoints)
                {
                    if (currPoint != null && currPoint.Position != null)
                    {
                        if (prevPoint != null && prevPoint.Position != null)
                        {
                            // Legs are summed with GCDistanceTo, so Distance is in whatever unit
                            // that method returns.
                            distance += prevPoint.Position.GCDistanceTo(currPoint.Position);
                        }
                        prevPoint = currPoint;
                    }
                }

                srsData.Distance = distance;
            }
            catch (Exception Ex)
            {
                // Rethrown with only the original's ToString text as the message, with no inner
                // exception.
                throw new Exception(Ex.ToString());
            }
        }

        // ContainsPoint: Checks to see if the passed point id is in the SRS
        public static bool ContainsPoint(this clsSRSData SRSData, string PointId)
        {
            // An empty or null PointId is rejected here. Because of that, a point whose ID is
            // null, which is compared as "", never matches.
            if (SRSData == null || SRSData.SRSPoints == null || !SRSData.SRSPoints.Any() || string.IsNullOrEmpty(PointId))
            {
                return false;
            }
            foreach (clsSRSData.clsSRSPoint currPoint in SRSData.SRSPoints)
            {
                // The comparison is an exact, case-sensitive string match, and the search stops at
                // the first hit.
                if ((currPoint.ID ?? "") == (PointId ?? ""))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
