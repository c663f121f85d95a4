/*
 * Carries the inputs and working state of one autoroute run: airports, departure candidates,
 * segment dictionaries, track and restriction lists, flags and result strings. Setting DepItem
 * together with EndPosition, or BottomLeftPosition together with TopRightPosition, rebuilds
 * MapBoundingBox through a chain of InitializeBoundingBox overloads. Those overloads convert each
 * input to ASSphereCoord2D and do nothing while either side is missing. The public constructor
 * also builds the box from the two airports' positions. The lazily created list properties never
 * return null, even after null has been assigned to them.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Legacy.NavItems;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class clsAutorouteStartData : clsAutorouteStartDataBaseClass
    {
        #region Variables
        public bool Debug;
        private IPoint m_DepItem;
        private clsPosition m_EndPosition;
        /// <summary>
        /// Whichever pair of inputs last completes a successful build decides the box, because both
        /// pairs write this same field.
        /// </summary>
        private ASBoundingBox m_MapBoundingBox;
        private clsPosition m_BottomLeftPosition;
        private clsPosition m_TopRightPosition;
        #endregion
        #region Public properties
        public Dictionary<string, clsAutoRouteSegment> AutoRouteSegments = new Dictionary<string, clsAutoRouteSegment>();
        public Dictionary<string, clsAutoRouteSegment> LowerAutoRouteSegments = new Dictionary<string, clsAutoRouteSegment>();
        public List<AutorouteDeparturePoint> FromItemList = new List<AutorouteDeparturePoint>();
        public string EndPointID;
        public IPoint ViaItem;
        public Dictionary<string, clsPosition> ArrPoints = new Dictionary<string, clsPosition>();
        public List<string> EdgeGroups = new List<string>();
        public Dictionary<int, int> EdgeGroupRelation = new Dictionary<int, int>();
        public string RouteOptResultCode;
        public string RouteOptResult;
        public bool ShouldUseIntersectsAvoidFIRMethod = true;

        /// <summary>
        /// Each assignment retries building the box. Until EndPosition is also set the call changes
        /// nothing, so the two can be set in either order.
        /// </summary>
        public IPoint DepItem
        {
            get => m_DepItem;
            set
            {
                m_DepItem = value;
                InitializeBoundingBox(DepItem, EndPosition);
            }
        }

        public clsPosition EndPosition
        {
            get => m_EndPosition;
            set
            {
                m_EndPosition = value;
                InitializeBoundingBox(DepItem, EndPosition);
            }
        }

        /// <summary>
        /// The entry point for the DepItem/EndPosition pair: it returns early for a missing point
        /// or a missing point position, then hands on to the position-based overloads.
        /// </summary>
        private void InitializeBoundingBox(IPoint point, clsPosition position)
        {
            if (point == null || point.Position == null)
            {
                return;
            }

            InitializeBoundingBox(point.Position, position);
        }

        /// <summary>
        /// Casts each Latitude and Longitude to double to build two ASSphereCoord2D values. The
        /// corner setters reach the box through this overload.
        /// </summary>
        private void InitializeBoundingBox(clsPosition position1, clsPosition position2)
        {
            if (position1 == null || position2 == null)
            {
                return;
            }

            InitializeBoundingBox(new ASSphereCoord2D((double)position1.Latitude, (double)position1.Longitude), new ASSphereCoord2D((double)position2.Latitude, (double)position2.Longitude));
        }

        /// <summary>
        /// A mixed overload that converts only the clsPosition side; the ICoordinate side is passed
        /// through unchanged.
        /// </summary>
        private void InitializeBoundingBox(ICoordinate coordinate, clsPosition position)
        {
            if (coordinate == null || position == null)
            {
                return;
            }

            InitializeBoundingBox(coordinate, new ASSphereCoord2D((double)position.Latitude, (double)position.Longitude));
        }

        /// <summary>
        /// The box is replaced only when both coordinates exist, so an incomplete attempt keeps the
        /// previous box instead of clearing it.
        /// </summary>
        private void InitializeBoundingBox(ICoordinate coordinate1, ICoordinate coordinate2)
        {
            if (coordinate1 == null || coordinate2 == null)
            {
                return;
            }

            MapBoundingBox = new ASBoundingBox(coordinate1, coordinate2);
        }

        public ASBoundingBox MapBoundingBox
        {
            get => m_MapBoundingBox;
            private set => m_MapBoundingBox = value;
        }

        /// <summary>
        /// The corner pair feeds the same MapBoundingBox as DepItem/EndPosition, so setting the
        /// corners after those two overrides the box they built.
        /// </summary>
        public clsPosition BottomLeftPosition
        {
            get => m_BottomLeftPosition;
            set
            {
                m_BottomLeftPosition = value;
                InitializeBoundingBox(BottomLeftPosition, TopRightPosition);
            }
        }

        public clsPosition TopRightPosition
        {
            get => m_TopRightPosition;
            set
            {
                m_TopRightPosition = value;
                InitializeBoundingBox(BottomLeftPosition, TopRightPosition);
            }
        }

        public bool ArrPointsExists
        {
            get
            {
                // True only when the dictionary exists and holds at least one entry.
                return ArrPoints != null && ArrPoints.Count > 0;
            }
        }

        /// <summary>
        /// Returns the four corners of the rectangle spanned by two positions by mixing their
        /// latitudes and longitudes. For example, (10,20) and (30,40) give (10,20), (10,40),
        /// (30,20) and (30,40).
        /// </summary>
        private List<clsPosition> GetPosList(clsPosition StartPos, clsPosition EndPos)
        {
            return new List<clsPosition>()
            {
                new clsPosition(StartPos.Latitude, StartPos.Longitude),
                new clsPosition(StartPos.Latitude, EndPos.Longitude),
                new clsPosition(EndPos.Latitude, StartPos.Longitude),
                new clsPosition(EndPos.Latitude, EndPos.Longitude)
            };
        }

        /// <summary>
        /// Gives the same four corners when the far corner is an ISphericalCoordinate; values are
        /// cast to double only where a clsPosition value is mixed with a spherical one.
        /// </summary>
        private List<clsPosition> GetPosList(clsPosition StartPos, ISphericalCoordinate EndPos)
        {
            return new List<clsPosition>()
            {
                new clsPosition(StartPos.Latitude, StartPos.Longitude),
                new clsPosition((double)StartPos.Latitude, EndPos.Longitude),
                new clsPosition(EndPos.Latitude, (double)StartPos.Longitude),
                new clsPosition(EndPos.Latitude, EndPos.Longitude)
            };
        }

        /// <summary>
        /// Clears SRSList, RADSRSList and NATSRSList only. NATOppositeSRSList, AUSOTSSRSList and
        /// PACOTSSRSList keep their contents.
        /// </summary>
        public void ClearAllSRSLists()
        {
            ClearSRSList();
            ClearRADSRSList();
            ClearNATSRS();
        }

        /// <summary>
        /// Goes through the property getter, which creates a list if the field is null, so Clear
        /// never runs on null.
        /// </summary>
        private void ClearNATSRS()
        {
            NATSRSList.Clear();
        }

        private void ClearRADSRSList()
        {
            RADSRSList.Clear();
        }

        private void ClearSRSList()
        {
            SRSList.Clear();
        }

        /// <summary>
        /// Lazily created: the getter never returns null, and assigning null only causes a fresh
        /// empty list to be made on the next read. The other list properties below follow the same
        /// pattern.
        /// </summary>
        public List<clsSRSData> SRSList
        {
            get
            {
                if (m_SRSList == null)
                {
                    m_SRSList = new List<clsSRSData>();
                }

                return m_SRSList;
            }
            set => m_SRSList = value;
        }

        public List<clsSRSData> RADSRSList
        {
            get
            {
                if (m_RADSRSList == null)
                {
                    m_RADSRSList = new List<clsSRSData>();
                }

                return m_RADSRSList;
            }
            set => m_RADSRSList = value;
        }

        public List<clsNATData> NATList
        {
            get
            {
                if (m_NATList == null)
                {
                    m_NATList = new List<clsNATData>();
                }

                return m_NATList;
            }
            set => m_NATList = value;
        }

        public List<clsNATData> NATOppositeList
        {
            get
            {
                if (m_NATOppositeList == null)
                {
                    m_NATOppositeList = new List<clsNATData>();
                }

                return m_NATOppositeList;
            }
            set => m_NATOppositeList = value;
        }

        public List<clsSRSData> NATSRSList
        {
            get
            {
                if (m_NATSRSList == null)
                {
                    m_NATSRSList = new List<clsSRSData>();
                }

                return m_NATSRSList;
            }
            set => m_NATSRSList = value;
        }

        public List<clsSRSData> NATOppositeSRSList
        {
            get
            {
                if (m_NATOppositeSRSList == null)
                {
                    m_NATOppositeSRSList = new List<clsSRSData>();
                }

                return m_NATOppositeSRSList;
            }
            set => m_NATOppositeSRSList = value;
        }

        public List<clsAUSOTSData> AUSOTSList
        {
            get
            {
                if (m_AUSOTSList == null)
                {
                    m_AUSOTSList = new List<clsAUSOTSData>();
                }

                return m_AUSOTSList;
            }
            set => m_AUSOTSList = value;
        }

        public List<clsSRSData> AUSOTSSRSList
        {
            get
            {
                if (m_AUSOTSSRSList == null)
                {
                    m_AUSOTSSRSList = new List<clsSRSData>();
                }

                return m_AUSOTSSRSList;
            }
            set => m_AUSOTSSRSList = value;
        }

        public List<clsSRSData> PACOTSSRSList
        {
            get
            {
                if (m_PACOTSSRSList == null)
                {
                    m_PACOTSSRSList = new List<clsSRSData>();
                }

                return m_PACOTSSRSList;
            }
            set => m_PACOTSSRSList = value;
        }

        public List<clsSIDSTARClosure> SIDSTARCSVList
        {
            get
            {
                if (m_SIDSTARCSVList == null)
                {
                    m_SIDSTARCSVList = new List<clsSIDSTARClosure>();
                }

                return m_SIDSTARCSVList;
            }
            set => m_SIDSTARCSVList = value;
        }

        public bool ShouldLoadAllSRSDestRoutes
        {
            get;
            set;
        }

        public bool ShouldAddAdepDepPoint
        {
            get;
            set;
        }

        public bool ShouldCreateShortDistanceDCTAutorouteSegments
        {
            get;
            set;
        }

        public List<clsUDWPData> UDWPList
        {
            get
            {
                if (m_UDWPList == null)
                {
                    m_UDWPList = new List<clsUDWPData>();
                }

                return m_UDWPList;
            }
            set => m_UDWPList = value;
        }
        public bool Cancelled { get; set; }
        /// <summary>
        /// Unlike the lazy lists, NoUseSidList and NoUseStarList are plain auto-properties filled
        /// by the private constructor, so assigning null leaves them null.
        /// </summary>
        public List<AutorouteProcedureIdentifier> NoUseSidList { get; set; }

        public List<AutorouteProcedureIdentifier> NoUseStarList { get; set; }
        public string NavDatabaseConnectionString { get; set; }
        public string WXDirectoryPath { get; set; }
        public string MetDirectoryPath { get; set; }
        public string AccountIdentifier { get; set; }

        #endregion
        #region Methods
        public void SetDebug(bool debugValue)
        {
            Debug = debugValue;
        }
        #endregion
        #region Private properties
        private List<clsSRSData> m_SRSList;
        private List<clsSRSData> m_RADSRSList;
        private List<clsNATData> m_NATList;
        private List<clsNATData> m_NATOppositeList;
        private List<clsSRSData> m_NATSRSList;
        private List<clsSRSData> m_NATOppositeSRSList;
        private List<clsAUSOTSData> m_AUSOTSList;
        private List<clsSRSData> m_AUSOTSSRSList;
        private List<clsSRSData> m_PACOTSSRSList;
        private List<clsSIDSTARClosure> m_SIDSTARCSVList;

        private List<clsUDWPData> m_UDWPList;
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Private and chained by the public constructor, so every instance gets its connection
        /// string and two empty NoUse lists before anything else is set.
        /// </summary>
        private clsAutorouteStartData(string navDatabaseConnectionString)
        {
            NavDatabaseConnectionString = navDatabaseConnectionString;
            NoUseSidList = new List<AutorouteProcedureIdentifier>();
            NoUseStarList = new List<AutorouteProcedureIdentifier>();
        }

        public clsAutorouteStartData(string navDatabaseConnectionString, clsAPT ADEP, clsAPT DEST, AutorouteCalcMethod DistCalcMethod, double Speed, bool DrawWeekendRoutes, bool LoadNAT) : this(navDatabaseConnectionString)
        {

            try
            {
                this.ADEP = ADEP;
                this.DEST = DEST;

                // The box is built from the airports only when both airports and both positions
                // exist; otherwise MapBoundingBox stays null until one of the setter pairs
                // completes.
                if (this.ADEP != null && this.ADEP.Position != null && this.DEST != null && this.DEST.Position != null)
                {
                    InitializeBoundingBox(ADEP.Position, DEST.Position);
                }

                CalcMethod = DistCalcMethod;
                // Math.Round's default rounds halves to even, so 450.5 becomes 450 and 451.5
                // becomes 452.
                this.Speed = (int)Math.Round(Speed);

                // The parameter names differ from the fields: DrawWeekendRoutes sets
                // UseWeekendRoutes, and LoadNAT overrides UseNATTracks, which otherwise defaults
                // to true.
                UseWeekendRoutes = DrawWeekendRoutes;
                UseNATTracks = LoadNAT;
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
        #endregion
    }
}
