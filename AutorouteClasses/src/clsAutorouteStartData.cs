using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;

using SelnoTix.NavigationDatabase;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Legacy;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.Utility;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using PPSData;

namespace AutorouteClasses
{
    /// <summary>
    /// Base class for Autoroute start data.
    /// This provides basic definitions for both in-process and out-of-process 
    /// autoroute searches.
    /// </summary>
    public class clsAutorouteStartDataBaseClass
    {
        /// <summary>
        /// The guid string of this Autoroute Search query.
        /// </summary>
        public string GuidString;
        /// <summary>
        /// Distance calculator object
        /// </summary>
        internal DistanceCalculator DistanceCalculator = null;

        #region "ADEP, DEST"
        /// <summary>
        /// The private member variable for the ADEP property.
        /// </summary>
        internal SelnoTix.Legacy.NavItems.clsAPT pADEP = null;

        /// <summary>
        /// The ADEP of the flight
        /// </summary>
        public SelnoTix.Legacy.NavItems.clsAPT ADEP
        {
            get => pADEP;
            set => pADEP = value;
        }

        /// <summary>
        /// The private member variable for the DEST property
        /// </summary>
        internal SelnoTix.Legacy.NavItems.clsAPT pDEST = null;

        /// <summary>
        /// The DEST of the flight. This is the ending point for the main
        /// Autoroute search.
        /// </summary>
        public SelnoTix.Legacy.NavItems.clsAPT DEST
        {
            get => pDEST;
            set => pDEST = value;
        }
       #endregion

        #region "Start Time Properties"
        /// <summary>
        /// The private member for the STD property.
        /// </summary>
        internal DateTime pSTD;

        /// <summary>
        /// The STD of the flight
        /// </summary>
        public DateTime STD
        {
            get => pSTD;
            set => pSTD = value;
        }
        #endregion

        /// <summary>
        /// Speed used for Autoroute Start data
        /// </summary>
        public int Speed = 0;

        /// <summary>
        /// Bool parameter used to specify whether we should restrict usage
        /// of NAT Tracks to Weekends.
        /// </summary>
        public bool UseWeekendRoutes;

        /// <summary>
        /// Start time for using the NAT Route (and therefore
        /// using the NAT SIDSTARS)
        /// </summary>
        public DateTime NATStartTimeWestBound;

        /// <summary>
        /// End time for using the NAT Route and therefore
        /// using the NAT SIDSTARS.
        /// </summary>
        public DateTime NATEndTimeWestBound;

        /// <summary>
        /// Start time for using the NAT Route (and therefore
        /// using the NAT SIDSTARS)
        /// </summary>
        public DateTime NATStartTimeEastBound;

        /// <summary>
        /// End time for using the NAT Route and therefore
        /// using the NAT SIDSTARS.
        /// </summary>
        public DateTime NATEndTimeEastBound;

        /// <summary>
        /// Start time for using the AUSOTS Route (and therefore
        /// using the AUSOTS SIDSTARS)
        /// </summary>
        public DateTime AUSOTSStartTimeWestBound;

        /// <summary>
        /// End time for using the AUSOTS Route and therefore
        /// using the AUSOTS SIDSTARS.
        /// </summary>
        public DateTime AUSOTSEndTimeWestBound;

        /// <summary>
        /// Start time for using the AUSOTS Route (and therefore
        /// using the AUSOTS SIDSTARS)
        /// </summary>
        public DateTime AUSOTSStartTimeEastBound;

        /// <summary>
        /// End time for using the AUSOTS Route and therefore
        /// using the AUSOTS SIDSTARS.
        /// </summary>
        public DateTime AUSOTSEndTimeEastBound;

        /// <summary>
        /// Start time for using the PACOTS Route (and therefore
        /// using the PACOTS SIDSTARS)
        /// </summary>
        public DateTime PACOTSStartTimeWestBound;

        /// <summary>
        /// End time for using the PACOTS Route and therefore
        /// using the PACOTS SIDSTARS.
        /// </summary>
        public DateTime PACOTSEndTimeWestBound;

        /// <summary>
        /// Start time for using the PACOTS Route (and therefore
        /// using the PACOTS SIDSTARS)
        /// </summary>
        public DateTime PACOTSStartTimeEastBound;

        /// <summary>
        /// End time for using the PACOTS Route and therefore
        /// using the PACOTS SIDSTARS.
        /// </summary>
        public DateTime PACOTSEndTimeEastBound;

        /// <summary>
        /// Bool parameter used to determine whether NAT 
        /// tracks should be unconditionally included in the search or not.
        /// </summary>
        public bool UseNATTracks = true;

        /// <summary>
        /// Bool parameter used to determine whether opposite NAT 
        /// tracks should be unconditionally included in the search or not.
        /// </summary>
        public bool UseOppositeNATTracks = true;

        /// <summary>
        /// Bool parameter used to determine whether AUSOTS 
        /// tracks should be unconditionally included in the search or not.
        /// </summary>
        public bool UseAUSOTSTracks = true;

        /// <summary>
        /// Bool parameter used to determine whether PACOTS 
        /// tracks should be unconditionally included in the search or not.
        /// </summary>
        public bool UsePACOTSTracks = true;

        /// <summary>
        /// What calculation method should we use to calculate distance
        /// </summary>
        public AutorouteCalcMethod CalcMethod = AutorouteCalcMethod.Distance;

        /// <summary>
        /// Used for destinations.
        /// </summary>
        public double StopDistBuffer = 2;

        /// <summary>
        /// Buffer used to ensure that we have a range of autoroute search a bit
        /// wider than the SIDs.
        /// </summary>
        public int MaxDistMinBuffer = 50;


        /// <summary>
        /// Used to determine the maximum permissible distance an autoroute search should take
        /// </summary>
        public double MaxRouteDistFactor = 30;

        /// <summary>
        /// The largest permissible course different that an autoroute search should have
        /// to consider a given segment. 
        /// </summary>
        public int MaxCourseDiff = 70;
        /// <summary>
        /// Arrival search distances; their unit is set by the code that reads them.
        /// </summary>
        public int ArrDist = 100;
        public int StarArrDist = 25;


        /// <summary>
        /// List of VIA Fixes
        /// </summary>
        public List<IPoint> ViaList = new List<IPoint>();

        /// <summary>
        /// List of Not VIA Fixes
        /// </summary>
        public List<IPoint> NotViaList = new List<IPoint>();

        /// <summary>
        /// Bool flag stating whether arrival routes exist.
        /// </summary>
        public bool ArrivalRoutesExists = false;

        /// <summary>
        /// The route to start from.
        /// </summary>
        public clsRoute StartRoute;

        /// <summary>
        /// Bottom-left part of bounding box, split into its constituents.
        /// </summary>
        public clsPosition OrigBLPos;

        /// <summary>
        /// Top-right part of bounding box, split into its constituents.
        /// </summary>
        public clsPosition OrigTRPos;

        /// <summary>
        /// Bool flag that specifies whether everything should be loaded.
        /// </summary>
        public bool LoadAll;

        /// <summary>
        /// Flag stating whether CDR2 routes are closed.
        /// </summary>
        public bool CDR2Closed;

        /// <summary>
        /// Aircraft type of the flight.
        /// </summary>
        public string ACFTType;

        /// <summary>
        /// Max distance in flight descriptor
        /// </summary>
        public double MaxDistance;
        
        /// <summary>
        /// Bool flag that specifies whether lower airways near the destination should
        /// be taken into consideration when processing an autoroute search.
        /// </summary>
        public bool UseLowerAwysNearDest;

        /// <summary>
        /// Bool flag that specifies whether Tacan Routes should be used
        /// </summary>
        public bool UseTacanRoutes;

        #region 3D execution
        /// <summary>
        /// FromItem accessor for 3D execution
        /// </summary>
        public AutorouteStartItem FromItem = null;

        /// <summary>
        /// ToItem accessor for 3D execution
        /// </summary>
        public AutorouteEndItem ToItem = null;
        #endregion

        #region "Flightlevels"
        /// <summary>
        /// Flightlevel for vertical limits
        /// </summary>
        public int Flightlevel;

        /// <summary>
        /// Original flightlevel for vertical limits
        /// </summary>
        public int OrigFlightlevel;

        /// <summary>
        /// Flightlevel shown in the output
        /// </summary>
        public int ATCFlightlevel;

        /// <summary>
        /// Original flightlevel shown in the output
        /// </summary>
        public int OrigATCFlightlevel;
        #endregion

        /// <summary>
        /// Bool flag stating whether all segments should be reloaded.
        /// </summary>
        public bool ReloadSegments;

        /// <summary>
        /// FIRs that should be avoided.
        /// 
        /// For example, this property, if it's set to EFIN, will determine that Autoroute will 
        /// not fly through Finland's airspace.
        /// </summary>
        public string AvoidFIR;

        /// <summary>
        /// Autoroute Start up mode.
        /// </summary>
        public FastroutingMode StartUpMode;

        /// <summary>
        /// Precision used when finding NAV items.
        /// </summary>
        public int FindNAVPrecision;

        /// <summary>
        /// Limit setting of the search.
        /// </summary>
        public AutorouteLimitSetting LimitSetting;

        /// <summary>
        /// Bool flag to indicate whether pseudo waypoints may be returned.
        /// </summary>
        public bool AllowReturningPseudoWaypoints = false;

        /// <summary>
        /// Forces autoroute to include OTS tracks.
        /// </summary>
        public bool ForceUsingOTS = false;

        /// <summary>
        /// Creates the distance calculator matching the calculation method.
        /// </summary>
        /// <returns></returns>
        public DistanceCalculator GetDistanceCalculator()
        {
            // Returns a new calculator each call, picked by CalcMethod; the DistanceCalculator
            // field is only read here, never assigned.
            DistanceCalculator Calculator = null;

            try
            {
                // When the DistanceCalculator field is set, this returns null rather than that
                // field.
                if (this.DistanceCalculator == null)
                {
                    if (CalcMethod == AutorouteCalcMethod.Distance)
                    {
                        // Great-circle distance when CalcMethod is Distance; every other method
                        // gets the CALVELIA calculator.
                        Calculator = new GCDistanceCalculator();
                    }
                    else
                    {
                        Calculator = new CALVELIADistanceCalculator(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception's text is kept in the message, but its type is lost.
                throw new Exception(ex.ToString());
            }

            return Calculator;
        }
    }

    /// <summary>
    /// Autoroute start data.
    /// </summary>
    public class clsAutorouteStartData : clsAutorouteStartDataBaseClass
    {
        #region "From all SIDs"

        /// <summary>
        /// Bool parameter used to specify whether we should load all SRS Destinations
        /// or only DST and DST...00 destinations.
        /// </summary>
        public bool ShouldLoadAllSRSDestRoutes { get; set; }

        /// <summary>
        /// Departure item for the flight.
        /// This will override the position coordinates specified with
        /// ADEP.
        /// </summary>
        public int DepartureItemId { get; set; }

        /// <summary>
        /// Position of the departure item.
        /// This will override the position coordinates specified with
        /// ADEP.
        /// </summary>
        public clsPosition DepartureItemPosition { get; set; }
        #endregion

        /// <summary>
        /// Bool parameter used to specify whether Adep should be added as a point.
        /// </summary>
        public bool ShouldAddAdepDepPoint { get; set; }

        /// <summary>
        /// Bool parameter used to specify whether short distance DCT segments should be created.
        /// </summary>
        public bool ShouldCreateShortDistanceDCTAutorouteSegments { get; set; }

        #region "Segments"

        /// <summary>
        /// Autoroute segments
        /// </summary>
        public Dictionary<string, clsAutoRouteSegment> AutoRouteSegments = new Dictionary<string, clsAutoRouteSegment>();

        /// <summary>
        /// Defines low-level segments that are near the end of the flight's descending path.
        /// </summary>
        public Dictionary<string, clsAutoRouteSegment> LowerAutoRouteSegments = new Dictionary<string, clsAutoRouteSegment>();
        #endregion

        /// <summary>
        /// Departure points the search may start from.
        /// </summary>
        public List<AutorouteDeparturePoint> FromItemList = new List<AutorouteDeparturePoint>();

        /// <summary>
        /// Arrival points, indexed by identifier.
        /// </summary>
        public Dictionary<string, clsPosition> ArrPoints = new Dictionary<string, clsPosition>();

        /// <summary>
        /// Via item of the search.
        /// </summary>
        public IPoint ViaItem;

        /// <summary>
        /// Current limit setting.
        /// </summary>
        public AutorouteLimitSetting CurrentLimitSetting;

        #region "Ref and MET"

        /// <summary>
        /// X-Point Wind directory
        /// </summary>
        public string WXDirectoryPath { get; set; }
        /// <summary>
        /// CS-Grid Wind directory
        /// </summary> 
        public string MetDirectoryPath { get; set; }
        #endregion
        /// <summary>
        /// The folder where the tool exists.
        /// </summary>
        public string CurrentDir;

        /// <summary>
        /// Bool flag which determines debug output for consumption by
        /// the Autoroute DLL.
        /// </summary>
        public bool Debug;
        #region "Virtual Origin"


        /// <summary>
        /// Private member variable for the EndPosition member variable.
        /// </summary>
        private clsPosition m_EndPosition;

        /// <summary>
        /// Private member variable for the BottomLeftPosition property.
        /// </summary>
        private clsPosition m_BottomLeftPosition;

        /// <summary>
        /// Private member variable for the TopRightPosition property.
        /// </summary>
        private clsPosition m_TopRightPosition;

        /// <summary>
        /// Identifier of the destination point for the start point.
        /// </summary>
        public string EndPointID;

        /// <summary>
        /// Sets the end position.
        /// 
        /// Setting it updates the map bounding box from the departure item
        /// position and this end position.
        /// </summary>
        /// <see cref="BottomLeftPosition"/>
        /// <see cref="TopRightPosition"/>
        public clsPosition EndPosition
        {
            get => m_EndPosition;
            set
            {
                m_EndPosition = value;
                // Rebuilds the box only if DepartureItemPosition is already set, so that has to be
                // assigned before EndPosition.
                InitializeBoundingBox(this.DepartureItemPosition, this.EndPosition);
            }
        }

        private void InitializeBoundingBox(clsPosition position1, clsPosition position2)
        {
            // Missing an end leaves the existing box as it was instead of clearing it.
            if (position1 == null || position2 == null)
            {
                return;
            }

            // Converts both positions to sphere coordinates; which is the lower-left corner
            // depends on how ASBoundingBox orders them.
            InitializeBoundingBox(new ASSphereCoord2D(position1.Latitude, position1.Longitude),
                new ASSphereCoord2D(position2.Latitude, position2.Longitude));
        }

        private void InitializeBoundingBox(ICoordinate coordinate, clsPosition position)
        {
            if (coordinate is null || position is null)
            {
                return;
            }

            InitializeBoundingBox(coordinate, new ASSphereCoord2D(position.Latitude, position.Longitude) as ICoordinate);
        }

        private void InitializeBoundingBox(ICoordinate coordinate1, ICoordinate coordinate2)
        {
            if (coordinate1 == null || coordinate2 == null)
            {
                return;
            }

            // Replaces the whole box; the corner setters and EndPosition each rebuild it from
            // their own pair, so the last setter called wins.
            MapBoundingBox = new ASBoundingBox(coordinate1, coordinate2);
        }

        /// <summary>
        /// Set from ADEP and DEST, from the departure item and EndPosition, or from the two corner
        /// positions, whichever was assigned last.
        /// </summary>
        public ASBoundingBox MapBoundingBox { get; set; }

        /// <summary>
        /// Bottom-left corner of the search area.
        /// 
        /// Setting it updates the map bounding box.
        /// </summary>
        /// <see cref="EndPosition"/>
        /// <see cref="TopRightPosition"/>
        public clsPosition BottomLeftPosition
        {
            get => m_BottomLeftPosition;
            set
            {
                m_BottomLeftPosition = value;
                // The box is only rebuilt once both corners are set.
                InitializeBoundingBox(this.BottomLeftPosition, this.TopRightPosition);
            }
        }

        /// <summary>
        /// Top-right corner of the search area.
        /// 
        /// Setting it updates the map bounding box.
        /// </summary>
        /// <see cref="EndPosition"/>
        /// <see cref="BottomLeftPosition"/>
        public clsPosition TopRightPosition
        {
            get => m_TopRightPosition;
            set
            {
                m_TopRightPosition = value;
                InitializeBoundingBox(this.BottomLeftPosition, this.TopRightPosition);
            }
        }

        /// <summary>
        /// -1 means not yet counted.
        /// </summary>
        private int m_ArrPoints_Count = -1;

        /// <summary>
        /// Readily accessible bool member indicating whether any arrival points exist.
        /// </summary>
        public bool ArrPointsExists
        {
            get
            {
                // The count is taken on the first read and then kept, so points added to ArrPoints
                // later are not seen here.
                if (this.m_ArrPoints_Count == -1)
                {
                    this.m_ArrPoints_Count = ArrPoints.Count;
                }
                return this.m_ArrPoints_Count > 0;
            }
        }

        /// <summary>
        /// Corner points.
        /// </summary>
        /// <param name="StartPos"></param>
        /// <param name="EndPos"></param>
        /// <returns></returns>
        private List<clsPosition> GetPosList(clsPosition StartPos, clsPosition EndPos)
        {
            // The four corners of the rectangle spanned by the two positions: start, start lat
            // with end lon, end lat with start lon, and end.
            return new List<clsPosition>() {
                new clsPosition(StartPos.Latitude, StartPos.Longitude),
                new clsPosition(StartPos.Latitude, EndPos.Longitude),
                new clsPosition(EndPos.Latitude, StartPos.Longitude),
                new clsPosition(EndPos.Latitude, EndPos.Longitude)
            };
        }

        /// <summary>
        /// Corner points.
        /// </summary>
        /// <param name="StartPos"></param>
        /// <param name="EndPos"></param>
        /// <returns></returns>
        private List<clsPosition> GetPosList(clsPosition StartPos, ISphericalCoordinate EndPos)
        {
            // Same corner order as the clsPosition overload, for an end given as a spherical
            // coordinate.
            return new List<clsPosition>() {
                new clsPosition(StartPos.Latitude, StartPos.Longitude),
                new clsPosition(StartPos.Latitude, EndPos.Longitude),
                new clsPosition(EndPos.Latitude, StartPos.Longitude),
                new clsPosition(EndPos.Latitude, EndPos.Longitude)
            };
        }
        #endregion

        /// <summary>
        /// Clears only the SRS, RAD SRS and NAT SRS lists; the opposite NAT, AUSOTS and PACOTS
        /// lists are left filled.
        /// </summary>
        public void ClearAllSRSLists()
        {
            ClearSRSList();
            ClearRADSRSList();
            ClearNATSRS(); 
        }

        /// <summary>
        /// Clear NAT SRS list
        /// </summary>
        private void ClearNATSRS()
        {
            NATSRSList.Clear();
        }

        /// <summary>
        /// Clear RAD SRS list
        /// </summary>
        private void ClearRADSRSList()
        {
            RADSRSList.Clear();
        }

        /// <summary>
        /// Clear SRS list
        /// </summary>
        private void ClearSRSList()
        {
            SRSList.Clear();
        }

        #region "SRS and NAT Lists"

        /// <summary>
        /// Define the private member containing a list of SRSDATA
        /// </summary>
        private List<clsSRSData> m_SRSList;

        /// <summary>
        /// Gets or sets a list of SRS Data objects
        /// </summary>
        public List<clsSRSData> SRSList
        {
            get
            {
                // Created on first read, so this getter never returns null; setting null just
                // makes the next read create an empty list.
                if (m_SRSList == null)
                {
                    m_SRSList = new List<clsSRSData>();
                }

                return m_SRSList;
            }
            set
            {
                m_SRSList = value;
            }
        }

        /// <summary>
        /// Define the private member containing a list of SRSDATA
        /// </summary>
        private List<clsSRSData> m_RADSRSList;

        /// <summary>
        /// Gets or sets a list of SRSDATA objects
        /// </summary>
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
            set
            {
                m_RADSRSList = value;
            }
        }

        /// <summary>
        /// Define the private member containing a list of NATDATA
        /// </summary>
        private List<clsNATData> m_NATList;

        /// <summary>
        /// Gets or sets a list of NATDATA objects
        /// </summary>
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
            set
            {
                m_NATList = value;
            }
        }


        /// <summary>
        /// Define the private member containing a list of NATDATA
        /// </summary>
        private List<clsNATData> m_NATOppositeList;

        /// <summary>
        /// Gets or sets a list of NATDATA objects
        /// </summary>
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
            set
            {
                m_NATOppositeList = value;
            }
        }

        /// <summary>
        /// Define the private member variable holding the list of SRSDATA for NAT tracks.
        /// </summary>
        private List<clsSRSData> m_NATSRSList;

        /// <summary>
        /// Gets or sets a list of SRSDATA items that correspond to NAT stuff.
        /// </summary>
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
            set
            {
                m_NATSRSList = value;
            }
        }

        /// <summary>
        /// Define the private member variable holding the list of SRSDATA for opposite NAT tracks.
        /// </summary>
        private List<clsSRSData> m_NATOppositeSRSList;

        /// <summary>
        /// Gets or sets a list of SRSDATA items that correspond to opposite NAT stuff.
        /// </summary>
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
            set
            {
                m_NATOppositeSRSList = value;
            }
        }

        /// <summary>
        /// Define the private member containing a list of AUSOTSDATA
        /// </summary>
        private List<clsAUSOTSData> m_AUSOTSList;

        /// <summary>
        /// Gets or sets a list of AUSOTSDATA Data objects
        /// </summary>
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
            set
            {
                m_AUSOTSList = value;
            }
        }

        /// <summary>
        /// Define the private member variable holding the list of SRSDATA for AUSOTS tracks.
        /// </summary>
        private List<clsSRSData> m_AUSOTSSRSList;

        /// <summary>
        /// Gets or sets a list of SRSDATA items that correspond to AUSOTS stuff.
        /// </summary>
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
            set
            {
                m_AUSOTSSRSList = value;
            }
        }

        /// <summary>
        /// Define the private member containing a list of PACOTSDATA
        /// </summary>
        private List<clsPACOTSData> m_PACOTSList;

        /// <summary>
        /// Gets or sets a list of PACOTSDATA Data objects
        /// </summary>
        public List<clsPACOTSData> PACOTSList
        {
            get
            {
                if (m_PACOTSList == null)
                {
                    m_PACOTSList = new List<clsPACOTSData>();
                }

                return m_PACOTSList;
            }
            set
            {
                m_PACOTSList = value;
            }
        }

        /// <summary>
        /// Define the private member variable holding the list of SRSDATA for PACOTS tracks.
        /// </summary>
        private List<clsSRSData> m_PACOTSSRSList;

        /// <summary>
        /// Gets or sets a list of SRSDATA items that correspond to PACOTS stuff.
        /// </summary>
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
            set
            {
                m_PACOTSSRSList = value;
            }
        }

        /// <summary>
        /// Define the private member containing a list of SIDSTAR Closures
        /// </summary>
        private List<clsSIDSTARClosure> m_SIDSTARCSVList;

        /// <summary>
        /// Gets or sets a list of SIDSTAR Closure objects
        /// </summary>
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
            set
            {
                m_SIDSTARCSVList = value;
            }
        }

        #endregion

        #region "UDWP Handling"

        /// <summary>
        /// Define the private member containing a list of UDWPs.
        /// </summary>
        private List<clsUDWP> m_UDWPList;

        /// <summary>
        /// Gets or sets a list of UDWP Data objects
        /// </summary>
        public List<clsUDWP> UDWPList
        {
            get
            {
                if (m_UDWPList == null)
                {
                    m_UDWPList = new List<clsUDWP>();
                }

                return m_UDWPList;
            }
            set
            {
                m_UDWPList = value;
            }
        }
        #endregion

        #region "SID/STAR Stuff at Airports - OTS Destruction and downgrades"
        /// <summary>
        /// SIDs to leave out of the search, by airport, procedure and enroute point; no default, so
        /// this stays null until set.
        /// </summary>
        public List<AutorouteProcedureIdentifier> NoUseSidList { get; set; }

        /// <summary>
        /// STARs to leave out, the same way as NoUseSidList; also null until set.
        /// </summary>
        public List<AutorouteProcedureIdentifier> NoUseStarList { get; set; }

        /// <summary>
        /// Selects the intersection test for AvoidFIR; it starts enabled.
        /// </summary>
        public bool ShouldUseIntersectsAvoidFIRMethod = true;
        #endregion

        #region "Edges and Nodes"
        /// <summary>
        /// Edge group names, with EdgeGroupRelation mapping integers between groups.
        /// </summary>
        public List<string> EdgeGroups = new List<string>();
        public Dictionary<int, int> EdgeGroupRelation = new Dictionary<int, int>();

        /// <summary>
        /// Collection of Edge names -> Count of edges with the same name
        /// </summary>
        public Dictionary<string, int> EdgeNames = new Dictionary<string, int>();

        /// <summary>
        /// Graph-theoretic edges
        /// </summary>
        public List<int> EdgeFromNodes = new List<int>();

        /// <summary>
        /// Graph-theoretic edges
        /// </summary>
        public List<int> EdgeToNodes = new List<int>();

        /// <summary>
        /// Weight of the edge if we're doing distance-based calculations.
        /// </summary>
        public List<double> EdgeCost = new List<double>();

        /// <summary>
        /// Type of edge.
        /// </summary>
        public List<EdgeType> EdgeTypes = new List<EdgeType>();

        /// <summary>
        /// Node-mapped names.
        /// </summary>
        public List<string> NodeNames = new List<string>();

        /// <summary>
        /// Type of the node.
        /// </summary>
        public List<NodeType> NodeTypes = new List<NodeType>();
        #endregion

        /// <summary>
        /// Only the connection string is set; everything else keeps its field defaults.
        /// </summary>
        public clsAutorouteStartData(string NavDatabaseConnectionString)
        {
            this.NavDatabaseConnectionString = NavDatabaseConnectionString;
        }

        /// <summary>
        /// Creates start data for a flight between two airports.
        /// </summary>
        /// <param name="NavDatabaseConnectionString"></param>
        /// <param name="ADEP"></param>
        /// <param name="DEST"></param>
        /// <param name="DistCalcMethod"></param>
        /// <param name="Speed"></param>
        /// <param name="DrawWeekendRoutes"></param>
        /// <param name="LoadNAT"></param>
        public clsAutorouteStartData(
            string NavDatabaseConnectionString,
            SelnoTix.Legacy.NavItems.clsAPT ADEP,
            SelnoTix.Legacy.NavItems.clsAPT DEST,
            AutorouteCalcMethod DistCalcMethod,
            double Speed, bool DrawWeekendRoutes, bool LoadNAT
        ) : this(NavDatabaseConnectionString)
        {
            try
            {
                this.ADEP = ADEP;
                this.DEST = DEST;
                // The box is built only when both airports and their positions exist; otherwise
                // MapBoundingBox stays null.
                if (this.ADEP != null && this.ADEP.Position != null && this.DEST != null && this.DEST.Position != null)
                {
                    InitializeBoundingBox(this.ADEP.Position, this.DEST.Position);
                }
                this.CalcMethod = DistCalcMethod;
                // Rounded to whole units, using the default banker's rounding, so 250.5 gives 250
                // and 251.5 gives 252.
                this.Speed = (int)Math.Round(Speed,0); 
                UseWeekendRoutes = DrawWeekendRoutes;
                this.UseNATTracks = LoadNAT;
                // LoadNAT also forces OTS use, so turning on NAT tracks forces OTS tracks as well.
                this.ForceUsingOTS = LoadNAT;
            }
            catch
            {
                // The original exception is thrown away, so the thrown exception carries no
                // message or cause.
                throw new Exception();
            }
        }

        public string NavDatabaseConnectionString { get; set; }

        /// <summary>
        /// Route optimisation file name and result values.
        /// </summary>
        public string RouteOptFilename;
        public string RouteOptResultCode;
        public string RouteOptResult;
    }
}
