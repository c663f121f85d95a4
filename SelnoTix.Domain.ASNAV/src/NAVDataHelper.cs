/*
 * Wraps one installed navigation dataset in a query layer that answers waypoint, airport, airway,
 * SID/STAR, CDR, route-structure, FIR, grid MORA and passenger-info questions. Callers get
 * instances from the static Instance factory, which keeps one helper per dataset. The constructor
 * resolves a connection string from the dataset's ValidFrom plus one day and opens a repository.
 * Instance also hands it a NavigationDataHelper built from the same string. Many queries are
 * passed straight to that NavigationDataHelper. The rest read the repository's collections
 * directly and convert them into legacy cls* objects, and the shortest-SID and shortest-STAR
 * lookups are cached per instance by airport and point.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDataManager;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASInterfaces.UserInterfaces;
using NavigationDatabase;
using SelnoTix.NavigationDatabase.Interfaces;
using NavigationDatabase.Route;
using SelnoTix.Domain.ASNAV.ExtensionMethods;
using SelnoTix.Domain.ASRoute;
using ASConfiguration;
using Microsoft.SqlServer.Types;

namespace SelnoTix.Domain.ASNAV
{
	/// <summary>
	/// The constructor is protected, so instances come from Instance. Each instance keeps its
	/// dataset, repository, NavigationDataHelper and SID/STAR caches for as long as the static
	/// instance dictionary holds it.
	/// </summary>
	public class NAVDataHelper
	{

        public event Autoroute_ActionEventHandler Autoroute_Action;

        public delegate void Autoroute_ActionEventHandler(string strAction);

        #region Fields
        /// <summary>
        /// One helper per dataset object, filled lazily by Instance under NAVCycleLock. No code
        /// here removes entries, so every helper created stays reachable together with its caches.
        /// </summary>
        private static readonly Dictionary<INAVDataSet, NAVDataHelper> m_Instances = new Dictionary<INAVDataSet, NAVDataHelper>();

        private readonly string m_Filename = "usernav.csv";
        private readonly object pointAirwayCollection_LockObject = new object();
        private static readonly ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(NAVDataHelper));
	    /// <summary>
	    /// Assigned once in the constructor. Only its ValidFrom date is used, to choose which
	    /// installed dataset supplies the connection string.
	    /// </summary>
	    private INAVDataSet NAVDataSet;
        /// <summary>
        /// Wildcard value in closure records. The Toa, PtId and SIDSTARId fields are upper-cased
        /// before they are compared with it, so "all" and "All" match as well.
        /// </summary>
        private const string AllString = "ALL";
        public const string PdpString = "PDP";
        private static readonly List<string> s_AreaCodes = new List<string>() { "X", "Y", "Z", "K", "V" };
        /// <summary>
        /// Static lock that makes the contains-then-add step in Instance atomic, so two threads
        /// asking for the same dataset cannot both construct a helper.
        /// </summary>
        private static object NAVCycleLock = new object();
        /// <summary>
        /// Cache of GetLongestSID results: the outer key is the airport id and the inner key is the
        /// point id. Only non-null results are stored, and each helper instance has its own cache.
        /// </summary>
        private Dictionary<string, Dictionary<string, clsSidData>> m_LongestSIDCollection;
        /// <summary>
        /// Cache of GetLongestSTAR results, shaped like the SID cache: the outer key is the airport
        /// id and the inner key is the point id. Only non-null results are stored.
        /// </summary>
        private Dictionary<string, Dictionary<string, clsStarData>> m_LongestSTARCollection;

        #endregion Fields

        /// <summary>
        /// Repository opened from the connection string that the constructor resolves. Airport,
        /// SID/STAR, RAD, SRS, FIR, grid MORA, passenger-info and waypoint-id lookups read its
        /// collections directly instead of going through NavigationDataHelperInstance.
        /// </summary>
        private readonly NavigationRepository navRepo;

        #region Constructors

        /// <summary>
        /// Resolves the connection string, opens the repository for it and stores the
        /// NavigationDataHelper that the caller built. It then creates empty SID/STAR caches, and
        /// every cached lookup depends on them being present.
        /// </summary>
        protected NAVDataHelper(INAVDataSet navDataSet, NavigationDataHelper navigationDataHelper)
		{	
			NAVDataSet = navDataSet;

            // Passes ValidFrom plus one day with failIfNoneExists false. The lookup therefore goes
            // through GetLatestValidNAV2DataSet and returns an empty string when no installed
            // dataset is valid at that moment.
            string navConnectionString = GetLatestValidNAV2ConnectionString(NAVDataSet.ValidFrom.AddDays(1), false);

            navRepo = NavigationDataManagerAccessor.Instance(navConnectionString).Repository;

            // Instance builds this NavigationDataHelper from a connection string computed the same
            // way, so the repository and the delegated helper point at the same installed data.
            NavigationDataHelperInstance = navigationDataHelper;

            m_LongestSIDCollection = new Dictionary<string, Dictionary<string, clsSidData>>();
            m_LongestSTARCollection = new Dictionary<string, Dictionary<string, clsStarData>>();
        }

        #endregion

        #region Singleton Factory

        /// <summary>
        /// Returns a connection string for the navigation data valid at dateTime. With
        /// failIfNoneExists true, the application settings choose the string and are told to fail
        /// when none exists. With false, the newest valid dataset is picked here and its string is
        /// returned, or an empty string when there is none.
        /// </summary>
        public static string GetLatestValidNAV2ConnectionString(DateTime dateTime, bool failIfNoneExists = true)
        {
            if (failIfNoneExists)
            {
                return
                    ASConfiguration
                        .EApplication
                        .GenericInstance
                        .ApplicationSettings
                        .GetNAV2ConnectionString(
                            null,
                            dateTime,
                            failIfNoneExists
                        );    
            }

            // Chooses by dataset instead of asking the settings directly, so that the "none found"
            // case reaches the empty-string return below.
            var navDataSet = GetLatestValidNAV2DataSet(dateTime);

            if (navDataSet != null)
            {
                return
                    ASConfiguration
                        .EApplication
                        .GenericInstance
                        .ApplicationSettings
                        .GetConnectionStringFromDataset(
                            navDataSet
                        );
            }

            // An empty string means that no dataset valid at dateTime was found, or that the
            // dataset lookup failed and returned null.
            return "";
        }

        /// <summary>
        /// Picks, among the installed datasets valid at dateTime, the one with the latest
        /// CreateDate. Returns null when none is valid or when any step throws.
        /// </summary>
        public static INAVDataSet GetLatestValidNAV2DataSet(DateTime dateTime)
        {
            try
            {
                // OrderByDescending plus FirstOrDefault returns the newest valid dataset. When two
                // datasets share a CreateDate, the one listed first by GetAllValidNavDataSets
                // wins, because the sort is stable.
                var navDataSet = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetAllValidNavDataSets(dateTime).OrderByDescending(d => d.CreateDate).FirstOrDefault();

                if (navDataSet != null)
                {
                    // Marks the chosen dataset as reachable and stamps the current UTC time on it.
                    // This changes the object that the settings returned.
                    navDataSet.CanConnect = true;
                    navDataSet.LastConnectTime = DateTime.UtcNow;    
                }

                return
                    navDataSet;
            }
            catch (Exception ex)
            {
                // Errors are only logged at debug level. Callers see a null result and cannot tell
                // a failure from "no dataset valid at that date".
                NAVDataHelper.m_Log.DebugFormat("An error occurred getting the latest valid NAV2 dataset: {0}", ex);

                return null;
            }
        }

        #endregion Singleton Factory

        /// <summary>
        /// The delegating methods use whatever object is held here when they run. Because the
        /// setter is public, replacing this object changes where all of those calls go without
        /// touching navRepo.
        /// </summary>
        public NavigationDataHelper NavigationDataHelperInstance { get; set; }

        private void AutorouteSegmentFactory_Autoroute_Action(string strAction)
        {
            if (Autoroute_Action != null)
            {
                Autoroute_Action(strAction);
            }
        }

        /// <summary>
        /// Returns the cached helper for navDataSet, creating it on first use, and throws
        /// ArgumentNullException for null. The NavigationDataHelper it is given comes from a
        /// connection string chosen by navDataSet.ValidFrom plus one day, the same date the
        /// constructor uses.
        /// </summary>
        public static NAVDataHelper Instance(INAVDataSet navDataSet)
        {
            if (navDataSet == null)
            {
                throw new ArgumentNullException("NAVDataSet");
            }

            lock (NAVCycleLock)
            {
                if (!m_Instances.ContainsKey(navDataSet))
                {
                    // Uses the same date and the same non-failing lookup as the constructor, so
                    // the NavigationDataHelper and navRepo are built from one connection string.
                    var navConnectionString = GetLatestValidNAV2ConnectionString(navDataSet.ValidFrom.AddDays(1), false);

                    m_Instances.Add(navDataSet, new NAVDataHelper(navDataSet, NavigationDataHelper.Instance(navConnectionString)));
                }
            }

             // By this point the entry exists, because it was either present already or was just
             // added under the lock.
             return m_Instances[navDataSet];
        }

        #region Waypoints

        /// <summary>
        /// This and the next two Find methods pass their arguments unchanged to
        /// NavigationDataHelperInstance and return its answer.
        /// </summary>
        public clsMapItem FindFirstNavMapItemFromNAV2(string id)
        {
            return
                NavigationDataHelperInstance.FindFirstNavMapItemFromNAV2(
                    id
                );
        }

        public IPoint FindClosestWaypoint(string id, clsPosition referencePosition, bool shouldIncludeTerminalPoints = false)
        {
            return
                NavigationDataHelperInstance.FindClosestWaypoint(
                    id,
                    referencePosition,
                    shouldIncludeTerminalPoints
                );
        }

        public clsMapItem FindClosestNavMapItem(string id, clsPosition referencePosition, bool shouldIncludeTerminalPoints = false)
        {
            return
                NavigationDataHelperInstance.FindClosestNavMapItem(
                    id,
                    referencePosition,
                    shouldIncludeTerminalPoints
                );
        }

        /// <summary>
        /// Finds the nearest non-terminal, non-user waypoint with FindClosestNav and converts it
        /// into a map item. Returns null when there are no waypoints.
        /// </summary>
        public clsMapItem FindClosestNavMapItem(clsPosition referencePosition)
        {
            clsMapItem retVal = null;

            var closestNav = FindClosestNav(referencePosition);

            if (closestNav == null)
                return retVal;

            retVal = ConvertToMapItem(closestNav);

            return retVal;
        }

        /// <summary>
        /// Starts from the NavigationDataHelper's waypoint list, with terminal points if requested.
        /// User-defined waypoints of the user's current account are appended only when the flag is
        /// set and a user is given.
        /// </summary>
        public IEnumerable<IPoint> GetAllWaypoints(bool shouldIncludeTerminalPoints = false, bool shouldIncludeUserDefinedWaypoints = false, IUser user = null)
        {
            var retVal = NavigationDataHelperInstance.GetAllWaypoints(shouldIncludeTerminalPoints).ToList();

            // With the flag set but no user, the call quietly returns navigation waypoints only.
            if (shouldIncludeUserDefinedWaypoints && user != null)
            {
                retVal.AddRange(GetUserDefinedWaypoints(user));
            }

            return retVal;
        }

        /// <summary>
        /// Same as GetAllWaypoints but limited to one identifier. User-defined waypoints must match
        /// the identifier exactly, case included.
        /// </summary>
        public IEnumerable<IPoint> GetAllWaypointsByIdentifier(string waypointIdentifier, bool shouldIncludeTerminalPoints = false, bool shouldIncludeUserDefinedWaypoints = false, IUser user = null)
        {
            var retVal = NavigationDataHelperInstance.GetAllWaypointsByIdentifier(waypointIdentifier, shouldIncludeTerminalPoints).ToList();

            if (shouldIncludeUserDefinedWaypoints && user != null)
            {
                retVal.AddRange(GetUserDefinedWaypoints(user).Where(udw => udw.Identifier == waypointIdentifier));
            }

            return retVal;
        }

        /// <summary>
        /// Returns the repository's pseudo-named waypoints. When the repository or its collection
        /// is null, a new empty list is returned instead of null.
        /// </summary>
        public IEnumerable<IPoint> GetAllPseudoNamedWaypoints()
        {
            if (navRepo == null || navRepo.PseudoNamedWaypoints == null)
            {
                return new List<IPoint>();
            }

            return navRepo.PseudoNamedWaypoints.Values;
        }

        public clsMapItem FindClosestNavWithinRangeFromNAV2(clsPosition referencePosition, int maxDistance)
        {
            return
                NavigationDataHelperInstance.FindClosestNavWithinRangeFromNAV2(
                    referencePosition,
                    maxDistance
                );
        }

        /// <summary>
        /// Finds the waypoint with identifier navId whose airway list contains airwayId. Returns
        /// null when none matches. If two or more waypoints match, SingleOrDefault throws
        /// InvalidOperationException; FindClosestNavOnAirwayFromNAV2 settles such cases by distance
        /// instead.
        /// </summary>
        public IPoint FindNavOnAirwayFromNAV2(string navId, string airwayId)
        {
            var matchingNAVs = GetAllWaypointsByIdentifier(navId).Where(
                n =>
                {
                    // Wrapping both the list and the id in slashes makes only whole entries match.
                    // For example, a list "A1/UA12" becomes "/A1/UA12/", which contains "/A1/" but
                    // not "/A12/" or "/UA1/".
                    var airways = "/" + GetAirwaysFromPointId(n.PointId) + "/";
                    return airways.IndexOf("/" + airwayId + "/", StringComparison.Ordinal) >= 0;
                }
                ).ToList();

            if (!matchingNAVs.Any())
            {
                return null;
            }

            return
                matchingNAVs.SingleOrDefault();
        }

        public clsMapItem FindNavMapItemOnAirwayFromNAV2(string navId, string airwayId)
        {
            return
                ConvertToMapItem(
                    FindNavOnAirwayFromNAV2(
                        navId,
                        airwayId
                        )
                    );
        }

        /// <summary>
        /// Like FindNavOnAirwayFromNAV2, but among all non-terminal waypoints with identifier navId
        /// on airwayId it returns the one nearest to referencePosition. Returns null when none
        /// qualifies.
        /// </summary>
        public IPoint FindClosestNavOnAirwayFromNAV2(string navId, string airwayId, clsPosition referencePosition)
        {
            var refPoint = new ASSphereCoord2D(
                referencePosition.Latitude,
                referencePosition.Longitude
                );

            return
                GetAllWaypoints(false, false, null).Where(n => n.Identifier == navId).Where(
                    n =>
                    {
                        var airways = "/" + GetAirwaysFromPointId(n.PointId) + "/";
                        return airways.IndexOf("/" + airwayId + "/", StringComparison.Ordinal) >= 0;
                    }
                    ).OrderBy(x => x.Position.CalcDistanceTo(refPoint)).FirstOrDefault();
        }


        /// <summary>
        /// Converts the legacy position into a sphere coordinate and defers to the
        /// ISphericalCoordinate overload.
        /// </summary>
        public IPoint FindClosestNav(clsPosition referencePosition)
        {
            var refPoint = new ASSphereCoord2D(
                referencePosition.Latitude,
                referencePosition.Longitude
                );

            return FindClosestNav(refPoint);
        }

        /// <summary>
        /// Sorts every non-terminal waypoint by distance to the reference and takes the first. The
        /// result is null when the list is empty, and each call scans and sorts the whole set.
        /// </summary>
        public IPoint FindClosestNav(ISphericalCoordinate referencePosition)
        {
            return
                GetAllWaypoints(false).OrderBy(x => x.Position.CalcDistanceTo(referencePosition)).FirstOrDefault();
        }

        public clsMapItem FindClosestNavMapItemOnAirwayFromNAV2(string navId, string airwayId, clsPosition referencePosition)
        {
            return
                ConvertToMapItem(
                    FindClosestNavOnAirwayFromNAV2(
                        navId,
                        airwayId,
                        referencePosition
                        )
                    );
        }

        /// <summary>
        /// True when at least one non-terminal, non-user waypoint has exactly this identifier.
        /// </summary>
        public bool IsNAV(string navId)
        {
            return GetAllWaypointsByIdentifier(navId).Any();
        }

        public clsMapItem ConvertToMapItem(IPoint navItem, bool isTerminalPoint = false)
        {
            return 
                NavigationDataHelperInstance.ConvertToMapItem(
                    navItem,
                    isTerminalPoint
                );
        }

        /// <summary>
        /// Converts each waypoint from GetNearbyWaypoints into a map item, keeping the same filters
        /// and order.
        /// </summary>
        public IEnumerable<clsMapItem> GetNearbyNavMapItems(clsPosition origBLPos, clsPosition origTRPos, bool shouldIncludeTerminalPoints = false,
            bool shouldIncludeUserDefinedWaypoints = false, IUser user = null)
        {
            List<clsMapItem> retVal = new List<clsMapItem>();

            GetNearbyWaypoints(origBLPos, origTRPos, shouldIncludeTerminalPoints, shouldIncludeUserDefinedWaypoints,
                user).ToList().ForEach(n => retVal.Add(ConvertToMapItem(n)));

            return retVal;
        }

        /// <summary>
        /// Collects the requested waypoint set and leaves the rectangle test to the repository.
        /// </summary>
        public IEnumerable<IPoint> GetNearbyWaypoints(clsPosition origBLPos, clsPosition origTRPos, bool shouldIncludeTerminalPoints = false,
            bool shouldIncludeUserDefinedWaypoints = false, IUser user = null)
        {
            var allWaypoints = GetAllWaypoints(shouldIncludeTerminalPoints, shouldIncludeUserDefinedWaypoints, user);

            // Corners are passed as bottom-left latitude, top-right longitude, top-right latitude
            // and bottom-left longitude, in that order. Changing the order changes which bounds
            // the repository applies.
            return 
                navRepo.FilterByLatLon(allWaypoints, origBLPos.Latitude, origTRPos.Longitude, origTRPos.Latitude, origBLPos.Longitude);
        }

        /// <summary>
        /// Returns the waypoints inside the rectangle that lie strictly closer than precision to
        /// position, measured by CalculateDistance. A null position gives an empty list. The
        /// flightlevel parameter takes no part in the result.
        /// </summary>
        public List<IPoint> LoadNAVFromSQL(clsPosition origBLPos, clsPosition origTRPos, clsPosition position, int precision, int flightlevel, bool shouldIncludeTerminalPoints = false, bool shouldIncludeUserDefinedWaypoints = false)
        {
            try
            {
                if (position != null)
                {
                    var waypoints = GetNearbyWaypoints(origBLPos, origTRPos, shouldIncludeTerminalPoints, shouldIncludeUserDefinedWaypoints).ToList();
                    // Waypoints without a position are dropped before any distance is computed.
                    // Because the test is strict, a waypoint exactly precision away is excluded.
                    var retval =
                        waypoints.Where(
                            n => n.Position != null && CalculateDistance(n.Position, position) < precision)
                            .ToList();

                    return retval;
                }

                return new List<IPoint>();
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a generic Exception with the original as
                // InnerException, so callers must look at InnerException for the cause.
                throw new Exception("PPSData - clsSQLData", e);
            }
        }

        /// <summary>
        /// Filters LoadAllNAVFromSQL by exact, case-sensitive identifier. The result is lazy, so
        /// the full list is read again each time it is enumerated.
        /// </summary>
        public IEnumerable<IPoint> LoadAllNavaidsByIdentifier(string identifier, bool onlyEnrouteNav = false)
        {
            return LoadAllNAVFromSQL(onlyEnrouteNav).Where(n => n.Identifier == identifier);
        }

        public IEnumerable<IPoint> LoadAllNAVFromSQL(bool onlyEnrouteNav)
        {
            return NavigationDataHelperInstance.LoadAllNAVFromSQL(onlyEnrouteNav);
        }

        /// <summary>
        /// Returns map items whose Id equals identifier, taken from enroute navaids only, which is
        /// the default of LoadAllNAVItemsFromSQL. A null or empty identifier gives an empty list.
        /// </summary>
        public List<clsMapItem> LoadAllNAVMapItemsFromSQL(string identifier)
        {
            if (!String.IsNullOrEmpty(identifier))
                return LoadAllNAVItemsFromSQL().Where(n => n.Id == identifier).ToList();
            return new List<clsMapItem>();
        }

        /// <summary>
        /// Looks an id up directly in the repository collections and returns null when it is not
        /// found. Id 0 returns null at once, which fits GetNAVNumberFromNavId returning 0 for "not
        /// found".
        /// </summary>
        public clsMapItem LoadNAVMapItemsFromSQL(int id, bool shouldIncludeTerminalPoints = false)
        {
            try
            {
                if (id == 0)
                    return null;

                // The order is waypoints, then VHF navaids, then NDB navaids, then terminal
                // points. If an id appears in more than one collection, the first collection in
                // this order decides the result.
                if (navRepo.Waypoints.ContainsKey(id))
                {
                    return ConvertToMapItem(navRepo.Waypoints[id]);
                }

                if (navRepo.VHFNavaids.ContainsKey(id))
                {
                    return ConvertToMapItem(navRepo.VHFNavaids[id]);
                }

                if (navRepo.NDBNavaids.ContainsKey(id))
                {
                    return ConvertToMapItem(navRepo.NDBNavaids[id]);
                }

                // Terminal points are searched by a linear scan rather than a keyed lookup, and
                // only when the caller asks for them.
                if (shouldIncludeTerminalPoints && navRepo.TerminalPoints.Any(t => t.PointId == id))
                {
                    return ConvertToMapItem(navRepo.TerminalPoints.First(t => t.PointId == id));
                }

                return null;
            }
            catch (Exception e)
            {
                throw new Exception("PPSData - clsSQLData", e);
            }
        }

        /// <summary>
        /// Returns the map items inside the rectangle whose Id equals identifier exactly. A null or
        /// empty identifier gives an empty list, and failures are wrapped the same way as in the
        /// other SQL-style loaders.
        /// </summary>
        public List<clsMapItem> LoadNAVMapItemsFromSQL(clsPosition origBLPos, clsPosition origTRPos, string identifier, bool shouldIncludeTerminalPoints = false, bool shouldIncludeUserDefinedWaypoints = false, IUser user = null)
        {
            try
            {
                if (!String.IsNullOrEmpty(identifier))
                {
                    return
                        GetNearbyNavMapItems(origBLPos, origTRPos, shouldIncludeTerminalPoints, shouldIncludeUserDefinedWaypoints, user).Where(
                            n => n.Id == identifier).ToList();
                }
                return new List<clsMapItem>();
            }
            catch (Exception e)
            {
                throw new Exception("PPSData - clsSQLData", e);
            }
        }

        /// <summary>
        /// Map-item version of LoadNAVFromSQL: items inside the rectangle strictly closer than
        /// precision to position, measured with clsPosition.GCDistanceTo. A null position gives an
        /// empty list, and flightlevel is not used.
        /// </summary>
        public List<clsMapItem> LoadNAVMapItemsFromSQL(clsPosition origBLPos, clsPosition origTRPos, clsPosition position, int precision, int flightlevel, bool shouldIncludeTerminalPoints = false, bool shouldIncludeUserDefinedWaypoints = false, IUser user = null)
        {
            try
            {
                if (position != null)
                {
                    List<clsMapItem> navItems =
                        GetNearbyNavMapItems(origBLPos, origTRPos, shouldIncludeTerminalPoints, shouldIncludeUserDefinedWaypoints, user).ToList();
                    List<clsMapItem> retval =
                        navItems.Where(
                            n => n.Position != null && n.Position.GCDistanceTo(position) < precision)
                            .ToList();
                    return retval;
                }
                return new List<clsMapItem>();
            }
            catch (Exception e)
            {
                throw new Exception("PPSData - clsSQLData", e);
            }
        }

        /// <summary>
        /// Converts every navaid from LoadAllNAVFromSQL into a map item. The default true limits
        /// the result to enroute navaids, which LoadAllNAVMapItemsFromSQL relies on.
        /// </summary>
        public List<clsMapItem> LoadAllNAVItemsFromSQL(bool onlyEnrouteNav = true)
        {
            List<clsMapItem> retval = new List<clsMapItem>();
            LoadAllNAVFromSQL(onlyEnrouteNav).ToList().ForEach(n => retval.Add(ConvertToMapItem(n)));
            return retval;
        }

        /// <summary>
        /// Counts the enroute navaids that share an identifier. A result above 1 means the
        /// identifier alone does not pick out one point.
        /// </summary>
        public int GetNAVCountFromNavId(string navId)
        {
            return LoadAllNAVFromSQL(true).Count(n => n.Identifier == navId);
        }

        /// <summary>
        /// Returns the PointId of the first enroute navaid with this identifier, or 0 when none
        /// exists. When several share the identifier, the one listed first by LoadAllNAVFromSQL
        /// wins.
        /// </summary>
        public int GetNAVNumberFromNavId(string navId)
        {
            var navItem = LoadAllNAVFromSQL(true).FirstOrDefault(n => n.Identifier == navId);

            if (navItem == null)
            {
                return 0;
            }

            return navItem.PointId;
        }

        /// <summary>
        /// Creates a user-defined waypoint at position under the next free temporary name for the
        /// user's account. Returns null when user or position is null.
        /// </summary>
        public clsMapItem CreateTempUserDefinedWaypoint(IUser user, clsPosition position, string prefix = "TEMP")
        {
            if (user == null || position == null)
                return null;

            string tempId = GetTempUDWPId(user, prefix);

            return CreateUserDefinedWaypoint(tempId, position);
        }

        /// <summary>
        /// Builds prefix plus a two-digit number, one above the highest number already used for
        /// temporary waypoints below 99. For example, with TEMP03 and TEMP07 present it returns
        /// TEMP08, and with none present it returns TEMP01. If only TEMP99 or higher exists, it
        /// also returns TEMP01.
        /// </summary>
        private string GetTempUDWPId(IUser user, string prefix = "TEMP")
        {
            HashSet<int> udwpNumbers = new HashSet<int>();

            foreach (var udwp in GetUserDefinedWaypoints(user))
            {
                int udwpNumber;

                // The text after the fourth character must be numeric and parse as a positive int.
                // For example, "TEMP1.5" passes IsNumeric but fails int.TryParse, so it is
                // ignored.
                if (udwp.Identifier.StartsWith(prefix) && udwp.Identifier.Length > 4 &&
                    IsNumeric(udwp.Identifier.Substring(4)) && int.TryParse(udwp.Identifier.Substring(4), out udwpNumber) &&
                    udwpNumber > 0)
                {
                    udwpNumbers.Add(udwpNumber);
                }
            }

            int udwpMaxNumber = 0;

            // Numbers of 99 and above are left out of the maximum, so the generated suffix never
            // goes past 99.
            if (udwpNumbers.Any(i => i < 99))
            {
                udwpMaxNumber = udwpNumbers.Where(i => i < 99).Max();
            }

            // The "00" format pads to two digits: 8 becomes "08", and 12 stays "12".
            return $"{prefix}{(udwpMaxNumber + 1).ToString("00")}";
        }

        /// <summary>
        /// Returns the user-defined waypoints stored for the user's current account ICAO_ID.
        /// Returns an empty list when the NavigationDataHelper, its dictionary or the account entry
        /// is missing. A null user is not checked here.
        /// </summary>
        private IEnumerable<IUserWaypoint> GetUserDefinedWaypoints(IUser user)
        {
            if (NavigationDataHelperInstance == null)
            {
                return new List<EUserWaypoint>();
            }

            if (NavigationDataHelperInstance.UserdefinedWaypoints == null)
            {
                return new List<EUserWaypoint>();
            }

            if (!NavigationDataHelperInstance.UserdefinedWaypoints.ContainsKey(user.CurrentAccount.ICAO_ID))
            {
                return new List<EUserWaypoint>();
            }

            return NavigationDataHelperInstance.UserdefinedWaypoints[user.CurrentAccount.ICAO_ID];
        }

        public clsMapItem CreateUserDefinedWaypoint(string waypointIdentifier, clsPosition refPos)
        {
            return
                NavigationDataHelperInstance.CreateUserDefinedWaypoint(
                    waypointIdentifier,
                    refPos
                );
        }

        /// <summary>
        /// Returns true when the string parses as any of short, int, long, float, double or
        /// decimal, tried in that order, each with current-culture defaults. For example, "12"
        /// succeeds as short, while "1.5" only succeeds from float onward.
        /// </summary>
        private bool IsNumeric(string inputString)
        {
            short nshortResult;

            if (short.TryParse(inputString, out nshortResult))
            {
                return true;
            }

            int nIntResult;

            if (int.TryParse(inputString, out nIntResult))
            {
                return true;
            }

            long nLongResult;

            if (long.TryParse(inputString, out nLongResult))
            {
                return true;
            }

            float nFloatResult;

            if (float.TryParse(inputString, out nFloatResult))
            {
                return true;
            }

            double nDoubleResult;

            if (double.TryParse(inputString, out nDoubleResult))
            {
                return true;
            }

            decimal nDecimalResult;

            if (decimal.TryParse(inputString, out nDecimalResult))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a navaid to a one- or two-letter type code: "W" for a waypoint, "T" for either
        /// TACAN type, "I" for ILS, "V" for VOR, "VD" for VOR/DME and "N" for NDB. Any other object
        /// returns an empty string.
        /// </summary>
        public static string GetNavaidTypeString(IPoint navAid)
        {
            if (navAid is EWaypoint)
            {
                return "W";
            }

            var vhfNavaid = navAid as EVHFNavaid;

            if (vhfNavaid != null)
            {
                if (vhfNavaid.Type == EVHFNavaid.VHFType.TacanNavaid ||
                    vhfNavaid.Type == EVHFNavaid.VHFType.MilitairyTacanNavaid)
                {
                    return "T";
                }

                if (vhfNavaid.Type == EVHFNavaid.VHFType.ILSNavaid)
                {
                    return "I";
                }

                if (vhfNavaid.Type == EVHFNavaid.VHFType.VORNavaid)
                {
                    return "V";
                }

                if (vhfNavaid.Type == EVHFNavaid.VHFType.VORDMENavaid)
                {
                    return "VD";
                }

                // VHF types not listed above fall back to "V", the same code as a plain VOR.
                return "V";
            }
            
            if (navAid is ENDBNavaid)
            {
                return "N";
            }

            return "";
        }

        /// <summary>
        /// Produces text such as "Number: 123 - ABC - V - FIR (position)". The position is
        /// formatted by GetPositionAsString and is empty when the navaid has no position.
        /// </summary>
        public static string GetNavaidString(IPoint navaid)
        {
            StringBuilder sb = new StringBuilder("Number: ");
            sb.AppendFormat("{0} - {1} - {2} - {3} ({4})", navaid.PointId, navaid.Identifier, GetNavaidTypeString(navaid), navaid.FIR, GetPositionAsString(navaid.Position));

            return sb.ToString();
        }

        /// <summary>
        /// A null position becomes an empty string. Otherwise the coordinate is copied into a
        /// clsPosition and formatted, signed decimal by default.
        /// </summary>
        public static string GetPositionAsString(ISphericalCoordinate position, clsPosition.PositionFormats positionStringFormat = clsPosition.PositionFormats.DecimalBothSigned)
        {
            if (position == null)
            {
                return string.Empty;
            }

            return new clsPosition(position.Latitude, position.Longitude).ToString(positionStringFormat);
        }
        #endregion Waypoints

        #region Airports

        #region FromNAV2

        /// <summary>
        /// Converts the repository airports whose identifier appears in idList wrapped in slashes.
        /// Results follow repository order, not the order in idList.
        /// </summary>
        public List<clsAPT> LoadAPTFromNAV2(string idList)
		{
            List<clsAPT> retval = new List<clsAPT>();

            var allAptNavElements = navRepo.Airports;

            clsAPT tempAPT = null;

            // Each id must have a slash on both sides. For example, "/AAAA/BBBB/" finds both AAAA
            // and BBBB, while "AAAA/BBBB" finds neither.
            allAptNavElements.Where(a => idList.IndexOf("/" + a.Identifier + "/") >= 0).ToList().ForEach(a =>
            {
                tempAPT = NavigationDataHelper.ConvertToApt(a);
                retval.Add(tempAPT);

            });

		    return retval;
		}

		/// <summary>
		/// Wraps the airport from FindApt in a map item. Returns null when no airport is found and
		/// wraps any exception, as the other loaders do.
		/// </summary>
		public clsMapItem FindAptItem(string Id)
		{
		    clsMapItem retVal = null;

		    try
		    {
		        var aptData = FindApt(Id);

		        if (aptData == null)
		            return retVal;

		        retVal = new clsMapItem(aptData);
		        return retVal;
		    }
		    catch (Exception e)
		    {
		        throw new Exception("PPSData - clsSQLData", e);
		    }
		}

		public clsAPT FindApt(string id)
		{
            return 
                NavigationDataHelperInstance.FindApt(id);
		}
        #endregion FromNAV2

        #region FromSQL

        /// <summary>
        /// Converts every repository airport into a clsAPT, in repository order.
        /// </summary>
        public IEnumerable<clsAPT> LoadAllAirportsFromSQL()
		{
			List<clsAPT> retval = new List<clsAPT>();

            navRepo.Airports.ForEach(a =>
			{
                retval.Add(NavigationDataHelper.ConvertToApt(a));
			});

		    return retval;
		}
        #endregion FromSQL

        #region Others

        /// <summary>
        /// Returns, as a map item, the airport nearest referencePosition among those strictly
        /// closer than precision, in the unit CalcDistanceTo returns. Returns null when none is
        /// that close.
        /// </summary>
        public clsMapItem FindClosestApt(clsPosition referencePosition, int precision)
		{
		    clsMapItem retVal = null;

		    try
		    {
		        ASSphereCoord2D referenceCoordinate = new ASSphereCoord2D(referencePosition.Latitude, referencePosition.Longitude);

		        var allAptNavElements = navRepo.Airports;
		        // The Where is lazy, so Any, Count and the loop below each run the distance filter
		        // over all airports again.
		        var aptNavElements = allAptNavElements.Where(a => a.Position.CalcDistanceTo(referenceCoordinate) < precision);

		        if (!aptNavElements.Any())
		            return retVal;

                clsAPT temp = null;

                // With one candidate no comparison is needed, so it is converted directly.
                if (aptNavElements.Count() == 1)
                {
                    temp = NavigationDataHelper.ConvertToApt(aptNavElements.First());
                }
		        else
		        {
                    double distance = 0;
                    double closestDistance = -1;
                    foreach (var aptData in aptNavElements)
                    {
                        distance = referenceCoordinate.CalcDistanceTo(aptData.Position);
                        // -1 marks "nothing chosen yet", so the first candidate is always taken.
                        // Later ones replace it only when strictly closer, which means the earlier
                        // airport wins a tie.
                        if (closestDistance == -1 || distance < closestDistance)
                        {
                            temp = NavigationDataHelper.ConvertToApt(aptData);

                            closestDistance = distance;
                        }
                    }
		        }

                retVal = new clsMapItem(temp);

		        return retVal;
		    }
		    catch (Exception e)
		    {
		        throw new Exception("PPSData - clsSQLData", e);
		    }
		}

		#endregion Others
        #endregion Airports

        #region Airways

        /// <summary>
        /// Passes the lookup straight to NavigationDataHelperInstance. FindAWYByCDR depends on it
        /// for its candidate airways.
        /// </summary>
        public List<clsAirWay> FindAirwaysWithPoint(string id, string pointId, int flightlevel, bool useTacanRoutes)
        {
            return NavigationDataHelperInstance.FindAirwaysWithPoint(id, pointId, flightlevel, useTacanRoutes);
        }

        #region ConversionFunctions

        /// <summary>
        /// Copies the list so that the caller's segments are not reordered, reverses the copy and
        /// converts each segment with ConvertToReverseAirwaySegment. For example, segments A-B, B-C
        /// become C-B, B-A.
        /// </summary>
        private IEnumerable<EAirwaySegment> GetReverseAirwaySegments(List<EAirwaySegment> segments)
        {
            List<EAirwaySegment> retval = new List<EAirwaySegment>();
            List<EAirwaySegment> invertedSegments = new List<EAirwaySegment>(segments);
            invertedSegments.Reverse();

            foreach (EAirwaySegment s in invertedSegments)
            {
                EAirwaySegment segment = ConvertToReverseAirwaySegment(s);
                retval.Add(segment);
            }
            return retval;
        }

        /// <summary>
        /// Returns a clone of airway whose segments are replaced by the reversed list. A null
        /// airway returns null.
        /// </summary>
        public EAirway GetReverseAirway(EAirway airway)
        {
            if (airway == null)
            {
                return null;
            }

            EAirway retval = airway.Clone();
            var newSegments = new List<EAirwaySegment>(GetReverseAirwaySegments(airway.Segments));
            retval.Segments.Clear();
            newSegments.ForEach(s => retval.Segments.Add(s));
            return retval;
        }

        public static clsAirWay ConvertToClsAirway(EAirway airway)
        {
            return NavigationDataHelper.ConvertToClsAirway(
                airway
            );
        }

        #endregion ConversionFunctions

        #region FromNAV2

        public bool IsAirway(string id)
        {
            return NavigationDataHelperInstance.IsAirway(id);
        }

        /// <summary>
        /// Callers wrap the returned text in slashes and search it for "/id/", so it is used as a
        /// slash-separated list of airway identifiers.
        /// </summary>
        public string GetAirwaysFromPointId(int pointId)
        {
            return 
                NavigationDataHelperInstance.GetAirwaysFromPointId(pointId);
        }

        public static EAirwaySegment ConvertToReverseAirwaySegment(EAirwaySegment segment)
        {
            return
                NavigationDataHelper.ConvertToReverseAirwaySegment(
                    segment
                );
        }

        public bool IsTacanRoute(string airwayId)
        {
            return
                NavigationDataHelper.IsTacanRoute(
                    airwayId
                );
        }

        #endregion FromNAV2

        #region FromSQL

        public List<EAirway> GetAllNAVAirways()
        {
            return NavigationDataHelperInstance.GetAllNAVAirways();
        }

        public List<clsAirWay> GetConnectingAirways(string pointId)
        {
            return 
                NavigationDataHelperInstance.GetConnectingAirways(
                    pointId
                );
        }

        public List<clsAirWay> GetConnectingAirways(clsNAVItem item)
        {
            return
                NavigationDataHelperInstance.GetConnectingAirways(
                    item
                );
        }

        public bool IsAirwayOpen(string airwayId, DateTime std, IPoint fromPoint, IPoint toPoint, int flightlevel, bool useTacanRoutes, clsAPT departureAirport, clsAPT destinationAirport)
        {
            return
                NavigationDataHelperInstance.IsAirwayOpen(
                    airwayId,
                    std,
                    fromPoint,
                    toPoint,
                    flightlevel,
                    useTacanRoutes,
                    departureAirport,
                    destinationAirport
                );
        }

        #endregion FromSQL

        #region Others

        /// <summary>
        /// Joins one line per RAD entry on this segment's airway that covers the segment, in either
        /// travel direction. An entry covers the segment when its from point lies at or before the
        /// segment and its to point at or after it. For segments P1-P2, P2-P3, P3-P4, an entry P1
        /// to P4 covers P2-P3.
        /// </summary>
        public string GetAirwayRADInfoString(EAirwaySegment airwaySegment)
        {
            var radItems =
                navRepo.RADDataElements.Where(r => r.Airway == airwaySegment.Airway.Identifier);
            
            string retVal = string.Empty;

            if (!radItems.Any())
                return retVal;

            foreach (var radItem in radItems)
            {
                // Forward direction: segment order as stored, with the from point matched on
                // FromIdentifier and the to point on ToIdentifier.
                if(DoesThisOrPreviousAirwaySegmentsMatchRADFromPoint(airwaySegment, radItem) && DoesThisOrFollowingAirwaySegmentsMatchRADToPoint(airwaySegment, radItem))
                {
                    retVal = AppendRADInfoToRADString(retVal, radItem);
                }

                // Reverse direction: segment order reversed and the ends swapped. An entry that
                // already matched forward is not added twice, because AppendRADInfoToRADString
                // skips text it already holds.
                if (DoesThisOrPreviousAirwaySegmentsMatchRADFromPoint(airwaySegment, radItem, true) && DoesThisOrFollowingAirwaySegmentsMatchRADToPoint(airwaySegment, radItem, true))
                {
                    retVal = AppendRADInfoToRADString(retVal, radItem);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Walks the airway's segments, forward or reversed. Once the given segment is reached, by
        /// Id, it returns true at the first segment from there on whose far end equals the RAD to
        /// point. That far end is ToIdentifier going forward and FromIdentifier going in reverse.
        /// Null inputs return false.
        /// </summary>
        private bool DoesThisOrFollowingAirwaySegmentsMatchRADToPoint(EAirwaySegment airwaySegment, ERADData radItem, bool shouldCheckReverseSegments = false)
        {
            if (airwaySegment == null || airwaySegment.Airway == null || radItem == null)
            {
                return false;
            }

            bool hasSegmentMatchingSegmentIdBeenFoundYet = false;
            List<EAirwaySegment> segments = null;

            if (shouldCheckReverseSegments)
            {
                segments = new List<EAirwaySegment>(airwaySegment.Airway.Segments);
                segments.Reverse();
            }
            else
            {
                segments = new List<EAirwaySegment>(airwaySegment.Airway.Segments);
            }

            foreach (var segment in segments)
            {
                if(segment.Id == airwaySegment.Id)
                {
                    hasSegmentMatchingSegmentIdBeenFoundYet = true;
                }

                if (shouldCheckReverseSegments)
                {
                    if (hasSegmentMatchingSegmentIdBeenFoundYet && segment.FromIdentifier == radItem.ToPoint)
                    {
                        return true;
                    }
                }
                else
                {
                    if (hasSegmentMatchingSegmentIdBeenFoundYet && segment.ToIdentifier == radItem.ToPoint)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks segments in the chosen direction and returns true when an earlier segment's near
        /// end equals the RAD from point. The near end is FromIdentifier going forward and
        /// ToIdentifier going in reverse. On reaching the given segment, by Id, that segment's own
        /// near end decides the answer.
        /// </summary>
        private bool DoesThisOrPreviousAirwaySegmentsMatchRADFromPoint(EAirwaySegment airwaySegment, ERADData radItem, bool shouldCheckReverseSegments = false)
        {
            if(airwaySegment == null || airwaySegment.Airway == null || radItem == null)
            {
                return false;
            }

            List<EAirwaySegment> segments = null;

            if (shouldCheckReverseSegments)
            {
                segments = new List<EAirwaySegment>(airwaySegment.Airway.Segments);
                segments.Reverse();
            }
            else
            {
                segments = new List<EAirwaySegment>(airwaySegment.Airway.Segments);
            }

            foreach (EAirwaySegment segment in segments)
            {
                // Segments after the given one are never looked at, because a from point must lie
                // at or before it.
                if (segment.Id == airwaySegment.Id)
                {
                    if (shouldCheckReverseSegments)
                    {
                        return segment.ToIdentifier == radItem.FromPoint;
                    }

                    return segment.FromIdentifier == radItem.FromPoint;
                }

                if (shouldCheckReverseSegments)
                {
                    if (segment.ToIdentifier == radItem.FromPoint)
                    {
                        return true;
                    }
                }
                else
                {
                    if (segment.FromIdentifier == radItem.FromPoint)
                    {
                        return true;
                    }
                }
            }

            return false;
		}

        /// <summary>
        /// Builds "Annex+Nummer - From-To", for example "A12 - P1-P4". It becomes the whole string
        /// when the string is empty and is appended on a new line otherwise. Text already contained
        /// in the string is not added again.
        /// </summary>
        private string AppendRADInfoToRADString(string radString, ERADData radItem)
        {
            string retVal = radString;

            string radStringValue = radItem.Annex + radItem.Nummer + " - " + radItem.FromPoint + "-" + radItem.ToPoint;

            if (string.IsNullOrEmpty(retVal))
            {
                retVal = radStringValue;
            }
            else if (!retVal.Contains(radStringValue))
            {
                retVal = retVal + Environment.NewLine + radStringValue;
            }

            return retVal;
        }

        public bool IsAirwaySegmentClosedByRAD(EAirwaySegment airwaySegment, clsAPT adep, clsAPT dest, int flightlevel, bool isReverse = false)
        {
            return
                NavigationDataHelperInstance.IsAirwaySegmentClosedByRAD(
                    airwaySegment,
                    adep,
                    dest,
                    flightlevel,
                    isReverse
                );
        }

        #endregion Others
        #endregion Airways

        #region SIDS

        /// <summary>
        /// Passing null as the second argument asks the repository for the airport's SID list with
        /// no further restriction.
        /// </summary>
        public IEnumerable<ESIDSTAR> GetSIDsForAirport(string airportICAO)
        {
            return navRepo.GetSIDListForAirport(airportICAO, null);
        }

        public IEnumerable<ESIDSTAR> GetDepPointsForAirport(string airportICAO)
        {
            return navRepo.GetDepPointsForAirport(airportICAO);
        }

        /// <summary>
        /// Expands every SID of the airport into one map item per runway and path, via
        /// ConvertSIDToMapItemList. A null airport or an empty Id gives an empty list.
        /// </summary>
        public IEnumerable<clsMapItem> GetSIDMapItemsForAirport(clsAPT apt)
        {
            List<clsMapItem> retval = new List<clsMapItem>();

            if (apt == null)
            {
                return retval;
            }

            if (string.IsNullOrEmpty(apt.Id))
            {
                return retval;
            }

            foreach (var sidStar in GetSIDsForAirport(apt.Id))
            {
                List<clsMapItem> mapItems = ConvertSIDToMapItemList(sidStar);
                if (mapItems != null)
                {
                    retval.AddRange(mapItems);
                }
            }

            return retval;
        }

        public IEnumerable<clsMapItem> GetDepPointsMapItemsForAirport(clsAPT apt)
        {
            List<clsMapItem> retval = new List<clsMapItem>();

            if (apt == null)
            {
                return retval;
            }

            if (string.IsNullOrEmpty(apt.Id))
            {
                return retval;
            }

            foreach (var sidStar in GetDepPointsForAirport(apt.Id))
            {
                List<clsMapItem> mapItems = ConvertSIDToMapItemList(sidStar);
                if (mapItems != null)
                {
                    retval.AddRange(mapItems);
                }
            }

            return retval;
        }

        /// <summary>
        /// Takes the first SID at the airport with this identifier, reduces it to its longest
        /// variant and converts that. Returns null when the SID is not found or when GetLongestSID
        /// gives null.
        /// </summary>
        public clsSidData GetSIDDataFromId(string sidId, string airportId)
        {
            clsSidData retval = null;

            ESIDSTAR sid = GetSIDsForAirport(airportId).FirstOrDefault(s => s.Identifier == sidId);

            if (sid != null)
            {
                var longestSid = sid.GetLongestSID();
                return ConvertToSidData(longestSid);
            }
            return retval;
        }

        /// <summary>
        /// Among the airport's SIDs whose longest variant ends at pointId, returns the one with the
        /// smallest Distance. For example, with variants of 35 NM and 22 NM ending there, the 22 NM
        /// SID is returned. A cached result for the airport and point is returned before any
        /// search.
        /// </summary>
        public clsSidData GetLongestSID(string pointId, string airportId, List<string> nonValidSids = null)
        {
            // A cache hit returns the same clsSidData object that was stored, so callers share and
            // can change one instance.
            if (m_LongestSIDCollection != null)
            {
                if (m_LongestSIDCollection.ContainsKey(airportId))
                {
                    if (m_LongestSIDCollection[airportId].ContainsKey(pointId))
                    {
                        return m_LongestSIDCollection[airportId][pointId];
                    }
                }
            }

            clsSidData retval = null;

            var sids = GetSIDsForAirport(airportId);

            ASLength selectedDistance = null;

            foreach (var sid in sids)
            {
                var longestSid = sid.GetLongestSID();

                // SIDs listed in nonValidSids, when a list is given, are skipped. SIDs for which
                // IsSidByATCType holds are also skipped.
                if (longestSid == null || longestSid.Distance == null || longestSid.EnroutePoint.Identifier != pointId || (nonValidSids != null && nonValidSids.Contains(longestSid.SID.Identifier)) || IsSidByATCType(longestSid))
                {
                    continue;
                }

                var distance = longestSid.Distance;

                // Strict less-than keeps the first SID met when two have the same distance.
                if (selectedDistance == null || distance < selectedDistance)
                {
                    retval = ConvertToSidData(longestSid);
                    selectedDistance = distance;
                }
            }

            // A null result is not cached, so an airport and point with no usable SID is searched
            // again on every call.
            if (retval != null)
            {
                if (m_LongestSIDCollection == null)
                {
                    m_LongestSIDCollection = new Dictionary<string, Dictionary<string, clsSidData>>();
                }

                if (!m_LongestSIDCollection.ContainsKey(airportId))
                {
                    m_LongestSIDCollection.Add(airportId, new Dictionary<string, clsSidData>());
                }

                if (!m_LongestSIDCollection[airportId].ContainsKey(pointId))
                {
                    m_LongestSIDCollection[airportId].Add(pointId, retval);
                }
            }

            return retval;
        }

        private bool IsSidByATCType(ELongestSID longestSid)
        {
            return IsSidByATCType(longestSid.SID);
        }

        /// <summary>
        /// True when the SID has paths and the first part of any path is marked ByATCType.NotByATC.
        /// A null SID or one without paths returns false.
        /// </summary>
        private bool IsSidByATCType(ESIDSTAR sid)
        {
            if (sid == null || !sid.AllPaths().Any())
            {
                return false;
            }

            return sid.AllPaths().Any(path => path.Paths.First().Part.ByATCOnly == ByATCType.NotByATC);
        }

        /// <summary>
        /// Returns the Open flag of the first closure record that matches this flight. Returns true
        /// when the list is null or empty or when no record matches.
        /// </summary>
        public static bool IsSIDAvailable(List<clsSIDSTARClosure> sidStarClosureList, DateTime stdDateTime, clsAPT adep, clsAPT dest, string sidId, string pointId, string acftType)
        {
            if (sidStarClosureList == null || sidStarClosureList.Count == 0)
            {
                return true;
            }

            foreach (var sidClosure in sidStarClosureList)
            {
                var matchesAvailabilityCriteria = DoesSIDAvailabilityMatchCriteria(
                    sidClosure,
                    stdDateTime,
                    adep,
                    dest,
                    sidId,
                    pointId,
                    acftType
                    );

                if (matchesAvailabilityCriteria)
                {
                    // Only the first matching record counts, so record order in the list decides
                    // between records that conflict.
                    return sidClosure.Open;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks a closure record against a departure. Every filter that is filled in must pass:
        /// aircraft type, valid-from date, valid-to date, day of week, departure airport and
        /// optional destination. The point and SID rules then decide.
        /// </summary>
        private static bool DoesSIDAvailabilityMatchCriteria(clsSIDSTARClosure sidClosure, DateTime stdDateTime,
            clsAPT adep, clsAPT dest, string sidId, string ptId, string acftType)
        {
            DateTime validFrom = DateTime.MinValue;
            DateTime validTo = DateTime.MaxValue;

            // A filled-in Toa matches if it is ALL, equals the aircraft type, or contains the type
            // followed by or preceded by a space, all compared upper-case. For example, "B738
            // A320" matches A320 but not A32. The & operators evaluate every term.
            if (!string.IsNullOrEmpty(sidClosure.Toa) &&
                (sidClosure.Toa.ToUpperInvariant() != AllString &
                 sidClosure.Toa.ToUpperInvariant() != acftType.ToUpperInvariant() &
                 sidClosure.Toa.ToUpperInvariant().IndexOf(acftType.ToUpperInvariant() + " ", StringComparison.Ordinal) <
                 0 &
                 sidClosure.Toa.ToUpperInvariant().IndexOf(" " + acftType.ToUpperInvariant(), StringComparison.Ordinal) <
                 0))
                return false;

            int dateExtraction;

            // Dates are read as eight digits, four for the year and two each for month and day. A
            // string that is numeric but not a real date, such as one with month 13, throws inside
            // the try and is ignored, leaving no lower bound.
            if (!string.IsNullOrEmpty(sidClosure.ValidFrom) && int.TryParse(sidClosure.ValidFrom, out dateExtraction) &&
                sidClosure.ValidFrom.Length == 8)
            {
                try
                {
                    validFrom = new DateTime(
                        Convert.ToInt32(
                            sidClosure.ValidFrom.Substring(0,4)
                            ),
                        Convert.ToInt32(
                            sidClosure.ValidFrom.Substring(4, 2)
                            ),
                        Convert.ToInt32(
                            sidClosure.ValidFrom.Substring(6, 2)
                            )
                        );
                }
                catch
                {
                }

                // MinValue means "no bound", either because the field was empty or because parsing
                // failed.
                if (validFrom > DateTime.MinValue && stdDateTime < validFrom)
                {
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(sidClosure.ValidTo) && int.TryParse(sidClosure.ValidTo, out dateExtraction) &&
                sidClosure.ValidTo.Length == 8)
            {
                try
                {
                    validTo = new DateTime(
                        Convert.ToInt32(
                            sidClosure.ValidTo.Substring(0, 4)
                            ),
                        Convert.ToInt32(
                            sidClosure.ValidTo.Substring(4, 2)
                            ),
                        Convert.ToInt32(
                            sidClosure.ValidTo.Substring(6, 2)
                            )
                        );
                }
                catch
                {
                }

                // validTo is midnight at the start of its day, so a stdDateTime at any later hour
                // of that day already counts as after it.
                if (validTo < DateTime.MaxValue && stdDateTime > validTo)
                {
                    return false;
                }
            }

            // DOW is a string of day digits, 1 for Monday through 6 for Saturday and 7 for Sunday.
            // DayOfWeek numbers Sunday 0, hence the special case. For example, "135" allows
            // Monday, Wednesday and Friday.
            if (!string.IsNullOrEmpty(sidClosure.DOW) && int.TryParse(sidClosure.DOW, out dateExtraction))
            {
                if (stdDateTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    if (sidClosure.DOW.IndexOf("7", StringComparison.Ordinal) < 0)
                        return false;
                }
                else if (sidClosure.DOW.IndexOf(((int)stdDateTime.DayOfWeek).ToString(),
                             StringComparison.Ordinal) < 0)
                    return false;
            }

            // A record without an airport never matches. Otherwise it must name the departure
            // airport.
            if (string.IsNullOrEmpty(sidClosure.AptId))
            {
                return false;
            }

            if (sidClosure.AptId != adep.Id)
            {
                return false;
            }

            // A filled-in FromToAPT narrows the record to one destination airport.
            if (!string.IsNullOrEmpty(sidClosure.FromToAPT) && sidClosure.FromToAPT != dest.Id)
            {
                return false;
            }

            // Without a point, the record matches only when its SID id equals sidId, ignoring
            // case. With point ALL it matches any departure that passed the filters above. With a
            // matching point, an empty or ALL SID id matches, or else the SID id must equal sidId.
            if (string.IsNullOrEmpty(sidClosure.PtId))
            {
                if (!string.IsNullOrEmpty(sidClosure.SIDSTARId) &&
                    sidClosure.SIDSTARId.ToUpperInvariant() == sidId.ToUpperInvariant())
                {
                    return true;
                }
            }
            else
            {
                if (sidClosure.PtId.ToUpperInvariant() == AllString)
                {
                    return true;
                }

                if (sidClosure.PtId.ToUpperInvariant() == ptId.ToUpperInvariant())
                {
                    if (string.IsNullOrEmpty(sidClosure.SIDSTARId) ||
                        sidClosure.SIDSTARId.ToUpperInvariant() == AllString)
                    {
                        return true;
                    }

                    if (sidClosure.SIDSTARId.ToUpperInvariant() == sidId.ToUpperInvariant())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when any SID at the departure airport with this identifier satisfies
        /// IsSidByATCType. A null airport, an empty identifier or an unknown SID returns false.
        /// </summary>
        public bool IsSIDByATCOnly(clsAPT departureAirport, string sidIdentifier)
        {
            if (departureAirport == null || string.IsNullOrEmpty(sidIdentifier))
            {
                return false;
            }

            var sids = GetSIDsForAirport(departureAirport.Id).Where(s => s.Identifier == sidIdentifier).ToList();

            if (!sids.Any())
            {
                return false;
            }

            if (sids.Count() == 1)
            {
                return IsSidByATCType(sids.First());
            }

            return sids.Any(s => IsSidByATCType(s));
        }

        public bool IsSid(string sidId, string airportICAO)
        {
            return GetSIDsForAirport(airportICAO).Any(s => s.Identifier == sidId);
        }

        /// <summary>
        /// Turns a longest-SID result into clsSidData: the SID's ids, runway, path length and its
        /// points as departure points. A null input returns null.
        /// </summary>
        public clsSidData ConvertToSidData(ELongestSID longestSid)
        {
            if (longestSid == null)
            {
                return null;
            }

            var sidStar = longestSid.SID;

            // Takes the first complete path for the runway whose last point is the enroute point,
            // so the points and distance describe the same path.
            var pathToUse = sidStar.GetCompletePaths(longestSid.Runway).FirstOrDefault(p => p.LastPoint() == longestSid.EnroutePoint);

            // The length is converted to nautical miles and rounded with Math.Round's default
            // to-even rule. For example, 34.6 becomes 35 and 34.5 becomes 34.
            double distance = Math.Round(sidStar.CalculateLength(pathToUse, longestSid.Runway).In<NauticalMile>(), 0);

            var retval = new clsSidData(sidStar.Id, sidStar.Airport.Identifier, sidStar.Identifier, longestSid.Runway.Identifier, distance);

            var depPoints = new List<clsSidPoint>();

            pathToUse.Points.ForEach(p => depPoints.Add(ConvertToDepPoint(p)));

            retval.DepPoints = depPoints;

            return retval;
        }

        /// <summary>
        /// Expands a SID into one clsSidData for every runway connection and every complete path
        /// from that runway, each with its rounded length in NM and its points.
        /// </summary>
        List<clsSidData> ConvertSIDToSIDDataList(ESIDSTAR sid)
        {
            var retval = new List<clsSidData>();

            DateTime allTimeStart = DateTime.Now;

            foreach (var procedureRunwayId in sid.RunwayConnections)
            {
                DateTime start = DateTime.Now;

                foreach (var path in sid.GetCompletePaths(procedureRunwayId))
                {
                    double distance = Math.Round(sid.CalculateLength(path, procedureRunwayId).In<NauticalMile>(), 0);

                    var sidData = new clsSidData(sid.Airport.Identifier, sid.Identifier, procedureRunwayId.Identifier, distance) {SIDId = sid.Id};
                    var depPoints = new List<clsSidPoint>();

                    path.Points.ForEach(p => depPoints.Add(ConvertToDepPoint(p)));

                    // Paths with no points produce no entry.
                    if (!depPoints.Any())
                    {
                        continue;
                    }

                    sidData.DepPoints = depPoints;

                    retval.Add(sidData);
                }

                DateTime.Now.Subtract(start);
            }

            DateTime.Now.Subtract(allTimeStart);

            return retval;
        }

        /// <summary>
        /// Wraps each clsSidData from ConvertSIDToSIDDataList in a map item and skips null entries.
        /// </summary>
        List<clsMapItem> ConvertSIDToMapItemList(ESIDSTAR sid)
        {
            var retval = new List<clsMapItem>();

            var sidDataList = ConvertSIDToSIDDataList(sid);

            if (sidDataList == null)
            {
                return retval;
            }

            foreach (var sidData in sidDataList)
            {
                if (sidData == null)
                {
                    continue;
                }

                var mapItem = new clsMapItem(sidData);
                retval.Add(mapItem);
            }

            return retval;
        }

        /// <summary>
        /// Copies identifier, position, FIR and PointId into a departure point. PointId becomes
        /// NAVNumber, the same number GetNAVNumberFromNavId returns. A null input returns null.
        /// </summary>
        clsSidPoint ConvertToDepPoint(ESIDSTARPoint sidPoint)
        {
            if (sidPoint == null)
            {
                return null;
            }

            return new clsSidPoint(sidPoint.Identifier, new clsPosition(sidPoint.Position.Latitude, sidPoint.Position.Longitude), sidPoint.FIR){NAVNumber = sidPoint.PointId};
        }

        #endregion SIDS

        #region STARS

        /// <summary>
        /// As with SIDs, null asks the repository for the airport's STAR list with no further
        /// restriction.
        /// </summary>
        public IEnumerable<ESIDSTAR> GetSTARsForAirport(string airportICAO)
        {
            return navRepo.GetSTARListForAirport(airportICAO, null);
        }

        /// <summary>
        /// Expands every STAR of the airport into map items, one per runway and path. A null
        /// airport or an empty Id gives an empty list.
        /// </summary>
        public IEnumerable<clsMapItem> GetSTARMapItemsForAirport(clsAPT apt)
        {
            List<clsMapItem> retval = new List<clsMapItem>();

            if (apt == null)
            {
                return retval;
            }

            if (string.IsNullOrEmpty(apt.Id))
            {
                return retval;
            }

            foreach (var sid in GetSTARsForAirport(apt.Id))
            {
                retval.AddRange(ConvertSTARToMapItemList(sid));
            }

            return retval;
        }

        public IEnumerable<clsMapItem> GetArrPointsMapItemsForAirport(clsAPT apt)
        {
            List<clsMapItem> retval = new List<clsMapItem>();

            if (apt == null)
            {
                return retval;
            }

            if (string.IsNullOrEmpty(apt.Id))
            {
                return retval;
            }

            foreach (var sidStar in GetArrPointsForAirport(apt.Id))
            {
                List<clsMapItem> mapItems = ConvertSTARToMapItemList(sidStar);
                if (mapItems != null)
                {
                    retval.AddRange(mapItems);
                }
            }

            return retval;
        }

        /// <summary>
        /// Arrival points come from NavigationDataHelperInstance, while the STAR list comes from
        /// navRepo directly.
        /// </summary>
        public IEnumerable<ESIDSTAR> GetArrPointsForAirport(string airportICAO)
        {
            return NavigationDataHelperInstance.GetArrPointsForAirport(airportICAO);
        }

        /// <summary>
        /// Takes the first STAR at the airport with this identifier and converts its longest
        /// variant. Returns null when it is not found.
        /// </summary>
        public clsStarData GetSTARDataFromId(string starId, string airportId)
        {
            clsStarData retval = null;

            ESIDSTAR star = GetSTARsForAirport(airportId).FirstOrDefault(s => s.Identifier == starId);

            if (star != null)
            {
                var longestStar = star.GetLongestSTAR();
                return ConvertToStarData(longestStar);
            }

            return retval;
        }

        /// <summary>
        /// Among the airport's STARs whose longest variant starts at pointId, returns the one with
        /// the smallest Distance. Excluded are approaches when includeApproaches is false, STARs
        /// named in nonValidStars, and STARs for which IsStarByATCType holds for this point. Cached
        /// results are returned first.
        /// </summary>
        public clsStarData GetLongestSTAR(string pointId, string airportId, bool includeApproaches = true, List<string> nonValidStars = null)
        {
            if(m_LongestSTARCollection != null)
            {
                if (m_LongestSTARCollection.ContainsKey(airportId))
                {
                    if (m_LongestSTARCollection[airportId].ContainsKey(pointId))
                    {
                        return m_LongestSTARCollection[airportId][pointId];
                    }
                }
            }

            clsStarData retval = null;

            var stars = GetSTARsForAirport(airportId);

            ASLength selectedDistance = null;

            foreach (var star in stars)
            {
                // With includeApproaches false, procedures of type Approach are skipped before
                // their longest variant is computed.
                if (!includeApproaches)
                {
                    if (star.Type == ESIDSTAR.SIDSTARType.Approach)
                    {
                        continue;
                    }
                }

                var longestStar = star.GetLongestSTAR();

                if (longestStar == null || longestStar.Distance == null || longestStar.EnroutePoint.Identifier != pointId || (nonValidStars != null && nonValidStars.Contains(longestStar.STAR.Identifier)) || IsStarByATCType(longestStar, pointId))
                {
                    continue;
                }

                var distance = longestStar.Distance;

                // Strict less-than keeps the earlier STAR on equal distances, as in GetLongestSID.
                if (selectedDistance == null || distance < selectedDistance)
                {
                    retval = ConvertToStarData(longestStar);
                    selectedDistance = distance;
                }
            }

            // Only non-null results are cached, so a failed search repeats on every call.
            if (retval != null)
            {
                if (m_LongestSTARCollection == null)
                {
                    m_LongestSTARCollection = new Dictionary<string, Dictionary<string, clsStarData>>();
                }

                if (!m_LongestSTARCollection.ContainsKey(airportId))
                {
                    m_LongestSTARCollection.Add(airportId, new Dictionary<string, clsStarData>());
                }

                if (!m_LongestSTARCollection[airportId].ContainsKey(pointId))
                {
                    m_LongestSTARCollection[airportId].Add(pointId, retval);
                }
            }

            return retval;
        }

        private bool IsStarByATCType(ELongestSTAR longestStar, string pointId)
        {
            return IsStarByATCType(longestStar.STAR, pointId);
        }

        /// <summary>
        /// With no point given, it applies the same first-part NotByATC test as for SIDs. With a
        /// point given, it is true only when some path's first point is that point and is flagged
        /// ByAtcOnly. A STAR with no part starting at the point returns false.
        /// </summary>
        private bool IsStarByATCType(ESIDSTAR star, string pointId)
        {
            if (star == null || !star.AllPaths().Any())
            {
                return false;
            }

            if (string.IsNullOrEmpty(pointId))
            {
                return star.AllPaths().Any(path => path.Paths.First().Part.ByATCOnly == ByATCType.NotByATC);
            }

            if (!star.DoesAnyPartStartAtPoint(pointId))
            {
                return false;
            }

            return star.AllPaths().Any(path => path.Paths.First().Points.First().Identifier == pointId && path.Paths.First().Points.First().ByAtcOnly);
        }

        public bool IsStar(string starId, string airportICAO)
        {
            return GetSTARsForAirport(airportICAO).Any(s => s.Identifier == starId);
        }

        /// <summary>
        /// STAR counterpart of IsSIDAvailable: the first matching record's Open flag decides.
        /// Returns true for a null or empty list or when no record matches.
        /// </summary>
        public static bool IsSTARAvailable(List<clsSIDSTARClosure> sidStarClosureList, DateTime stdDateTime, clsAPT adep, clsAPT dest, string starId, string pointId, string acftType)
        {
            if (sidStarClosureList == null || sidStarClosureList.Count == 0)
            {
                return true;
            }

            foreach (var sidClosure in sidStarClosureList)
            {
                var matchesAvailabilityCriteria = DoesSTARAvailabilityMatchCriteria(
                    sidClosure,
                    stdDateTime,
                    adep,
                    dest,
                    starId,
                    pointId,
                    acftType
                    );

                if (matchesAvailabilityCriteria)
                {
                    return sidClosure.Open;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike IsSTARAvailable, this collects the Remarks of every matching record, joined by
        /// newlines, in list order. Returns an empty string when nothing matches.
        /// </summary>
        public static string GetSTARAvailabilityRemarks(List<clsSIDSTARClosure> sidStarClosureList, DateTime stdDateTime, clsAPT adep, clsAPT dest, string starId, string pointId, string acftType)
        {
            string retVal = "";

            if (sidStarClosureList == null || sidStarClosureList.Count == 0)
            {
                return retVal;
            }

            foreach (var sidClosure in sidStarClosureList)
            {
                var matchesAvailabilityCriteria = DoesSTARAvailabilityMatchCriteria(
                    sidClosure,
                    stdDateTime,
                    adep,
                    dest,
                    starId,
                    pointId,
                    acftType
                    );

                if (matchesAvailabilityCriteria)
                {
                    retVal = string.IsNullOrEmpty(retVal) ? sidClosure.Remarks : string.Format("{0}{1}{2}", retVal, Environment.NewLine, sidClosure.Remarks);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same filters as the SID check, with the airports swapped. AptId must name the
        /// destination and FromToAPT, when filled in, the departure airport.
        /// </summary>
        public static bool DoesSTARAvailabilityMatchCriteria(clsSIDSTARClosure starClosure, DateTime stdDateTime,
            clsAPT adep, clsAPT dest, string starId, string pointId, string acftType)
        {
            DateTime validFrom = DateTime.MinValue;
            DateTime validTo = DateTime.MaxValue;

            if (!string.IsNullOrEmpty(starClosure.Toa) &&
                (starClosure.Toa.ToUpperInvariant() != AllString &
                 starClosure.Toa.ToUpperInvariant() != acftType.ToUpperInvariant() &
                 starClosure.Toa.ToUpperInvariant().IndexOf(acftType.ToUpperInvariant() + " ", StringComparison.Ordinal) <
                 0 &
                 starClosure.Toa.ToUpperInvariant().IndexOf(" " + acftType.ToUpperInvariant(), StringComparison.Ordinal) <
                 0))
                return false;

            int dateExtraction;

            if (!string.IsNullOrEmpty(starClosure.ValidFrom) && int.TryParse(starClosure.ValidFrom, out dateExtraction) &&
                starClosure.ValidFrom.Length == 8)
            {
                try
                {
                    validFrom = new DateTime(
                        Convert.ToInt32(
                            starClosure.ValidFrom.Substring(0, 4)
                            ),
                        Convert.ToInt32(
                            starClosure.ValidFrom.Substring(4, 2)
                            ),
                        Convert.ToInt32(
                            starClosure.ValidFrom.Substring(6, 2)
                            )
                        );
                }
                catch
                {
                }

                if (validFrom > DateTime.MinValue && stdDateTime < validFrom)
                {
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(starClosure.ValidTo) && int.TryParse(starClosure.ValidTo, out dateExtraction) &&
                starClosure.ValidTo.Length == 8)
            {
                try
                {
                    validTo = new DateTime(
                        Convert.ToInt32(
                            starClosure.ValidTo.Substring(0, 4)
                            ),
                        Convert.ToInt32(
                            starClosure.ValidTo.Substring(4, 2)
                            ),
                        Convert.ToInt32(
                            starClosure.ValidTo.Substring(6, 2)
                            )
                        );
                }
                catch
                {
                }

                if (validTo < DateTime.MaxValue && stdDateTime > validTo)
                {
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(starClosure.DOW) && int.TryParse(starClosure.DOW, out dateExtraction))
            {
                if (stdDateTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    if (starClosure.DOW.IndexOf("7", StringComparison.Ordinal) < 0)
                        return false;
                }
                else if (starClosure.DOW.IndexOf(((int)stdDateTime.DayOfWeek).ToString(),
                             StringComparison.Ordinal) < 0)
                    return false;
            }

            if (string.IsNullOrEmpty(starClosure.AptId))
            {
                return false;
            }

            if (starClosure.AptId != dest.Id)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(starClosure.FromToAPT) && starClosure.FromToAPT != adep.Id)
            {
                return false;
            }

            if (string.IsNullOrEmpty(starClosure.PtId))
            {
                if (!string.IsNullOrEmpty(starClosure.SIDSTARId) &&
                    starClosure.SIDSTARId.ToUpperInvariant() == starId.ToUpperInvariant())
                {
                    return true;
                }
            }
            else
            {
                if (starClosure.PtId.ToUpperInvariant() == AllString)
                {
                    return true;
                }

                // A point that is neither ALL nor this point ends the match at once.
                if (starClosure.PtId.ToUpperInvariant() != pointId.ToUpperInvariant())
                {
                    return false;
                }

                if (string.IsNullOrEmpty(starClosure.SIDSTARId) || starClosure.SIDSTARId.ToUpperInvariant() == AllString)
                {
                    return true;
                }

                if (starClosure.SIDSTARId.ToUpperInvariant() == starId.ToUpperInvariant())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when any STAR at the destination with this identifier satisfies IsStarByATCType for
        /// pointIdentifier. A null airport, an empty identifier or an unknown STAR returns false.
        /// </summary>
        public bool IsSTARByATCOnly(clsAPT destinationAirport, string starIdentifier, string pointIdentifier)
        {
            if (destinationAirport == null || string.IsNullOrEmpty(starIdentifier))
            {
                return false;
            }

            var stars = GetSTARsForAirport(destinationAirport.Id).Where(s => s.Identifier == starIdentifier).ToList();

            if (!stars.Any())
            {
                return false;
            }

            if (stars.Count() == 1)
            {
                return IsStarByATCType(stars.First(), pointIdentifier);
            }

            return stars.Any(s => IsStarByATCType(s, pointIdentifier));
        }

        /// <summary>
        /// Turns a longest-STAR result into clsStarData. The path chosen is the first complete path
        /// for the runway that starts at the enroute point. Its length is rounded to whole NM the
        /// same way as for SIDs, and IsApproach is set for approach procedures.
        /// </summary>
        public clsStarData ConvertToStarData(ELongestSTAR longestStar)
        {
            if (longestStar == null)
            {
                return null;
            }

            var sidStar = longestStar.STAR;

            var pathToUse = sidStar.GetCompletePaths(longestStar.Runway).FirstOrDefault(p => p.FirstPoint() == longestStar.EnroutePoint);

            double distance = Math.Round(sidStar.CalculateLength(pathToUse, longestStar.Runway).In<NauticalMile>(), 0);

            var retval = new clsStarData(sidStar.Id, sidStar.Airport.Identifier, sidStar.Identifier, longestStar.Runway.Identifier, distance);

            if (sidStar.Type == ESIDSTAR.SIDSTARType.Approach)
            {
                retval.IsApproach = true;
            }

            var arrPoints = new List<clsStarPoint>();

            pathToUse.Points.ForEach(p => arrPoints.Add(ConvertToArrPoint(p)));

            retval.ArrPoints = arrPoints;

            return retval;
        }

        /// <summary>
        /// Expands a STAR into one clsStarData per runway connection and complete path. Paths
        /// without points are skipped, and approach procedures are flagged.
        /// </summary>
        List<clsStarData> ConvertSTARToSTARDataList(ESIDSTAR star)
        {
            var retval = new List<clsStarData>();

            DateTime allTimeStart = DateTime.Now;


            foreach (var procedureRunwayId in star.RunwayConnections)
            {
                DateTime start = DateTime.Now;

                foreach (var path in star.GetCompletePaths(procedureRunwayId))
                {
                    double distance = Math.Round(star.CalculateLength(path, procedureRunwayId).In<NauticalMile>(), 0);
                    var starData = new clsStarData(star.Airport.Identifier, star.Identifier, procedureRunwayId.Identifier, distance) { STARId = star.Id };

                    if (star.Type == ESIDSTAR.SIDSTARType.Approach)
                    {
                        starData.IsApproach = true;
                    }

                    var arrPoints = new List<clsStarPoint>();

                    path.Points.ForEach(p => arrPoints.Add(ConvertToArrPoint(p)));

                    if (!arrPoints.Any())
                    {
                        continue;
                    }

                    starData.ArrPoints = arrPoints;

                    retval.Add(starData);
                }

                DateTime.Now.Subtract(start);
            }

            DateTime.Now.Subtract(allTimeStart);

            return retval;
        }

        List<clsMapItem> ConvertSTARToMapItemList(ESIDSTAR star)
        {
            var retval = new List<clsMapItem>();

            var starDataList = ConvertSTARToSTARDataList(star);

            if (starDataList == null)
            {
                return retval;
            }

            foreach (var sidStarData in starDataList)
            {
                if (sidStarData == null)
                {
                    continue;
                }

                var mapItem = new clsMapItem(sidStarData);
                retval.Add(mapItem);
            }

            return retval;
        }

        IEnumerable<clsStarPoint> ConvertToArrPointList(List<ESIDSTARPart> starParts)
        {
            var retval = new List<clsStarPoint>();

            foreach (var part in starParts)
            {
                foreach (var point in part.Path.Points.Where(point => point != null))
                {
                    retval.Add(ConvertToArrPoint(point));
                }
            }

            return retval;
        }

        /// <summary>
        /// Copies identifier, position, FIR and PointId (as NAVNumber) into an arrival point. A
        /// null input returns null.
        /// </summary>
        clsStarPoint ConvertToArrPoint(ESIDSTARPoint starPoint)
        {
            if (starPoint == null)
            {
                return null;
            }

            return new clsStarPoint(starPoint.Identifier, new clsPosition(starPoint.Position.Latitude, starPoint.Position.Longitude), starPoint.FIR){NAVNumber = starPoint.PointId};
        }

        #endregion STARS

        /// <summary>
        /// Copies the coordinate into a clsPosition so that LoadNAVFromSQL measures distance with
        /// the same GCDistanceTo used by the map-item loader.
        /// </summary>
        private double CalculateDistance(ISphericalCoordinate fromPosition, clsPosition toPosition)
        {
            return new clsPosition(fromPosition.Latitude, fromPosition.Longitude).GCDistanceTo(toPosition);
        }

        private int GetMagneticVariationFromString(string MagneticVariation)
        {
            if(String.IsNullOrEmpty(MagneticVariation))
                return 0;

            int retval = 0;

            if (MagneticVariation.StartsWith("E") || MagneticVariation.StartsWith("W"))
            {
                if (MagneticVariation.Length > 1)
                {
                    int.TryParse(MagneticVariation.Substring(1), out retval);
                    retval = Convert.ToInt32(Math.Round(Convert.ToDouble(retval)/10, 0));

                    if (MagneticVariation.StartsWith("W"))
                    {
                        retval = -retval;
                    }
                }
            }

            return retval;
        }

        #region SRS

        /// <summary>
        /// This and the next two methods pass their arguments unchanged to
        /// NavigationDataHelperInstance.
        /// </summary>
        public List<clsSRSData> GetSRSItems(clsAPT departureAirport, clsAPT destinationAirport, int flightlevel, bool shouldLoadAllDestRoutes = false)
        {
            return
                NavigationDataHelperInstance.GetSRSItems(
                    departureAirport,
                    destinationAirport,
                    flightlevel,
                    shouldLoadAllDestRoutes
                ); 
        }

        public List<clsSRSData> GetRADSRSItems(clsAPT departureAirport, clsAPT destinationAirport, int flightlevel)
        {
            return
                NavigationDataHelperInstance.GetRADSRSItems(
                    departureAirport,
                    destinationAirport,
                    flightlevel
                );
        }

        public clsSRSData GetSRSItemById(int srsId)
        {
            return 
                NavigationDataHelperInstance.GetSRSItemById(
                    srsId
                );
        }

        /// <summary>
        /// Reads SRS entries straight from the repository and keeps those whose Type equals type
        /// exactly, case included.
        /// </summary>
        public List<ESRSData> GetAllSRSItemsByType(string type)
        {
            return navRepo.SRSDataElements.Values.Where(s => s.Type == type).ToList();
        }
        #endregion SRS

        #region CDRS

        /// <summary>
        /// Finds the single airway that carries the CDR and splits the CDR along it. When
        /// FindAWYByCDR does not find exactly one airway it throws, and that exception reaches the
        /// caller wrapped with the message "NAVDataHelper".
        /// </summary>
        public List<clsCDRData> GetCDRSegments(clsAPT adep, clsAPT dest, clsCDRData cdr, int flightLevel, bool loadTacanRoutes)
        {
            var retVal = new List<clsCDRData>();

            try
            {
                var airway = FindAWYByCDR(cdr, flightLevel, loadTacanRoutes);
                if (airway == null)
                {
                    return retVal;
                }

                return GetCDRSegmentsForAirway(adep, dest, cdr, airway, flightLevel, loadTacanRoutes);
            }
            catch (Exception e)
            {
                throw new Exception("NAVDataHelper", e);
            }
        }

        /// <summary>
        /// Walks the segments in stored order. Collection starts at the segment whose
        /// FromIdentifier equals the CDR from point. Each later collected segment yields a clone
        /// running from the previous collected FromIdentifier to its own, and collection stops
        /// after the segment whose ToIdentifier equals the CDR to point.
        /// </summary>
        public List<clsCDRData> GetCDRSegmentsForAirway(clsAPT adep, clsAPT dest, clsCDRData cdr, EAirway airway, int flightLevel, bool loadTacanRoutes)
        {
            var retVal = new List<clsCDRData>();

            bool FoundFirst = false;
            bool FoundLast = false;
            string LasttId = string.Empty;
            string tId = string.Empty;

            try
            {
                if (airway == null)
                {
                    return retVal;
                }

                foreach (var awsegment in airway.Segments)
                {
                    if (awsegment.FromIdentifier == cdr.From_Point_Id)
                    {
                        FoundFirst = true;
                    }
                    if (awsegment.ToIdentifier == cdr.To_Point_Id)
                    {
                        FoundLast = true;
                    }

                    if (FoundFirst)
                    {
                        tId = awsegment.FromIdentifier;
                        if (!string.IsNullOrEmpty(LasttId))
                        {
                            var newCDR = cdr.Clone();
                            newCDR.From_Point_Id = LasttId;
                            newCDR.To_Point_Id = tId;
                            retVal.Add(newCDR);
                        }
                        LasttId = tId;
                    }

                    if (FoundLast)
                    {
                        FoundFirst = false;
                    }
                }

                // If the to point is never reached, any partial result is thrown away and an empty
                // list is returned.
                if (!FoundLast)
                {
                    retVal = new List<clsCDRData>();
                }
                return retVal;
            }
            catch (Exception e)
            {
                throw new Exception("NAVDataHelper", e);
            }
        }

        /// <summary>
        /// Same walk over the airway's point list. For points P1, P2, P3, P4 and a CDR from P2 to
        /// P4, P2 starts collection, P3 adds P2-P3, and P4 adds P3-P4 and ends it. The result is
        /// P2-P3 and P3-P4, and it is empty when P4 is never seen.
        /// </summary>
        public List<clsCDRData> GetCDRSegmentsForAirway(clsAPT adep, clsAPT dest, clsCDRData cdr, clsAirWay airway, int flightLevel, bool loadTacanRoutes)
        {
            var retVal = new List<clsCDRData>();

            bool FoundFirst = false;
            bool FoundLast = false;
            string LasttId = string.Empty;
            string tId = string.Empty;

            try
            {
                if (airway == null)
                {
                    return retVal;
                }

                foreach (var awsegment in airway.AwySegments)
                {
                    if (awsegment.PtId == cdr.From_Point_Id)
                    {
                        FoundFirst = true;
                    }
                    if (awsegment.PtId == cdr.To_Point_Id)
                    {
                        FoundLast = true;
                    }

                    if (FoundFirst)
                    {
                        tId = awsegment.PtId;
                        if (!string.IsNullOrEmpty(LasttId))
                        {
                            var newCDR = cdr.Clone();
                            newCDR.From_Point_Id = LasttId;
                            newCDR.To_Point_Id = tId;
                            retVal.Add(newCDR);
                        }
                        LasttId = tId;
                    }

                    if (FoundLast)
                    {
                        FoundFirst = false;
                    }
                }

                if (!FoundLast)
                {
                    retVal = new List<clsCDRData>();
                }
                return retVal;
            }
            catch (Exception e)
            {
                throw new Exception("NAVDataHelper", e);
            }
        }

        /// <summary>
        /// Candidates are the airways with this route id that contain the CDR's from point and have
        /// segments. Both lookups pass true for TACAN routes whatever loadTacanRoutes says.
        /// </summary>
        private clsAirWay FindAWYByCDR(clsCDRData cdr, int flightLevel, bool loadTacanRoutes)
        {
            List<clsAirWay> locations = new List<clsAirWay>();

            var fromroutes = FindAirwaysWithPoint(cdr.Air_Route_Id, cdr.From_Point_Id, flightLevel, true).ToList();
            var toroutes = FindAirwaysWithPoint(cdr.Air_Route_Id, cdr.To_Point_Id, flightLevel, true).ToList();

            if ((fromroutes != null) && (fromroutes.Any()))
            {
                locations.AddRange(fromroutes.Where(a => a.AwySegments != null));
            }

            if ((toroutes == null) || (!toroutes.Any()))
            {
                foreach(var fromAWY in locations)
                {
                    foreach (var awy in toroutes.Where(a => a.AwySegments != null))
                    {
                        if (fromAWY.IntId != awy.IntId)
                        {
                            locations.Add(awy);
                        }
                    }
                }
            }

            // Zero candidates or more than one both throw, so a CDR whose from point lies on two
            // matching airways cannot be split.
            if (locations.Count != 1)
            {
                throw new Exception("Could not find a single airway matching the cdr criteria");
            }

            return locations.First();
        }

        private bool AreAirwaysConnected(clsAirWay firstairway, clsAirWay secondairway)
        {
            if ((firstairway == null) || firstairway.AwySegments == null || !firstairway.AwySegments.Any() || (secondairway == null || secondairway.AwySegments == null || !secondairway.AwySegments.Any()))
                return false;

            if (firstairway.Id != secondairway.Id)
            {
                return false;
            }

            if (firstairway.AwySegments.Last().NAVId == secondairway.AwySegments.First().NAVId)
            {
                return true;
            }

            if (secondairway.AwySegments.Last().NAVId == firstairway.AwySegments.First().NAVId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes the lookup straight to NavigationDataHelperInstance.
        /// </summary>
        public List<clsCDRData> GetCDRItems(DateTime std)
        {
            return NavigationDataHelperInstance.GetCDRItems(std);
        }

        #endregion CDRS

        #region AUSOTS

        /// <summary>
        /// The AUSOTS, PACOTS and NAT methods below pass their arguments unchanged to
        /// NavigationDataHelperInstance and return its results.
        /// </summary>
        public List<clsSRSData> ProcessAUSOTS(clsAPT adep, clsAPT dest,
            List<clsAUSOTSData> AUSOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos,
            clsPosition OrigTRPos)
        {
            return
                NavigationDataHelperInstance.ProcessAUSOTS(adep, dest,
                    AUSOTSList, Flightlevel, UseTacanRoutes, OrigBLPos,
                    OrigTRPos);
        }

        public List<clsSRSData> ProcessOppositeAUSOTS(clsAPT adep, clsAPT dest,
            List<clsAUSOTSData> AUSOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos,
            clsPosition OrigTRPos)
        {
            return
                NavigationDataHelperInstance.ProcessOppositeAUSOTS(
                    adep,
                    dest,
                    AUSOTSList,
                    Flightlevel,
                    UseTacanRoutes,
                    OrigBLPos,
                    OrigTRPos
                );
        }

        public clsSRSData GetSRSFromAUSOTS(clsAUSOTSData ausots)
        {
            return
                NavigationDataHelperInstance.GetSRSFromAUSOTS(
                    ausots
                );
        }

        #endregion AUSOTS

        #region PACOTS

        public List<clsSRSData> ProcessPACOTS(clsAPT ADEP, clsAPT DEST, List<clsPACOTSData> PACOTSList,
            int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return
                NavigationDataHelperInstance.ProcessPACOTS(
                    ADEP,
                    DEST,
                    PACOTSList,
                    Flightlevel,
                    UseTacanRoutes,
                    OrigBLPos,
                    OrigTRPos
                );
        }

        public List<clsSRSData> ProcessOppositePACOTS(clsAPT ADEP, clsAPT DEST,
            List<clsPACOTSData> PACOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos,
            clsPosition OrigTRPos)
        {
            return
                NavigationDataHelperInstance.ProcessOppositePACOTS(
                    ADEP,
                    DEST,
                    PACOTSList,
                    Flightlevel,
                    UseTacanRoutes,
                    OrigBLPos,
                    OrigTRPos
                );
        }

        public clsSRSData GetSRSFromPACOTS(clsPACOTSData pacots)
        {
            return
                NavigationDataHelperInstance.GetSRSFromPACOTS(
                    pacots
                );
        }

        #endregion PACOTS

        #region NAT

        public List<clsSRSData> ProcessNAT(clsAPT ADEP, clsAPT DEST, List<clsNATData> NATList,
            int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return
                NavigationDataHelperInstance.ProcessNAT(
                    ADEP,
                    DEST,
                    NATList,
                    Flightlevel,
                    UseTacanRoutes,
                    OrigBLPos,
                    OrigTRPos
                );
        }

        public clsSRSData GetSRSFromNAT(clsNATData natData, int flightlevel, bool useTacanRoutes)
        {
            return
                NavigationDataHelperInstance.GetSRSFromNAT(
                    natData,
                    flightlevel,
                    useTacanRoutes
                );
        }

        public clsMapItem GetSRSMapItemFromNAT(clsNATData natData, int flightlevel, bool useTacanRoutes)
        {
            return
                NavigationDataHelperInstance.GetSRSMapItemFromNAT(
                    natData,
                    flightlevel,
                    useTacanRoutes
                );
        }

        #endregion NAT

        #region FIR

        /// <summary>
        /// Turns every FIR/UIR airspace into one clsFIRShape per ring of its outline. A multi-part
        /// outline is first reduced to its largest part by area.
        /// </summary>
        public List<clsFIRShape> GetFIRUIRList()
        {
            List<clsFIRShape> retval = new List<clsFIRShape>();

            foreach (EFirUir airspace in navRepo.Airspaces.OfType<EFirUir>())
            {
                var airspaceShape = airspace.Shape;

                // SqlGeography indexes parts from 1, so the loop runs from 1 to STNumGeometries
                // inclusive. For example, an island FIR with parts of three areas keeps only the
                // biggest part.
                if (airspaceShape.STNumGeometries() > 1)
                {
                    SqlGeography largestShape = null;
                    double largestArea = 0;

                    for (int i = 1; i <= airspaceShape.STNumGeometries(); i++)
                    {
                        SqlGeography newShape = airspaceShape.STGeometryN(i);
                        SqlDouble shapeArea = newShape.STArea();

                        if (shapeArea.Value > largestArea)
                        {
                            largestShape = newShape;
                            largestArea = shapeArea.Value;
                        }
                    }
                    airspaceShape = largestShape;
                }

                // Each ring, outer boundary or hole, becomes its own shape, so a polygon with one
                // hole gives two clsFIRShape entries with the same name and limits.
                for (int i = 1; i <= airspaceShape.NumRings(); i++)
                {
                    List<clsPosition> points = new List<clsPosition>();
                    SqlGeography polygon = airspaceShape.RingN(i);

                    for (int j = 1; j <= polygon.STNumPoints(); j++)
                    {
                        SqlGeography p = polygon.STPointN(j);
                        clsPosition sp = new clsPosition(p.Lat.Value, p.Long.Value);
                        points.Add(sp);
                    }

                    // For a UIR the lower limit is 0 and the upper limit is UpperLimit. Every
                    // other type uses LowerLimit and UirUpperLimit. The third value joins
                    // identifier and address without a separator.
                    clsFIRShape s = new clsFIRShape(
                        airspace.Name, 
                        airspace.AirspaceIdentifier, 
                        airspace.AirspaceIdentifier + airspace.Address,
                        (airspace.FirUirType != FirUirType.UIR ? airspace.LowerLimit : 0).ToString(),
                        (airspace.FirUirType != FirUirType.UIR ? airspace.UirUpperLimit : airspace.UpperLimit).ToString(),  
                        points);

                    retval.Add(s);
                }
            }

            return retval;
        }
        #endregion FIR

        #region GRIDMORA

        /// <summary>
        /// Builds an index-to-height map in ascending index order, with heights converted by
        /// ConvertGridmoraHeight. A repeated Index makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<int, int> LoadGridMoraFromSQL()
        {
            var retval = new Dictionary<int, int>();

            navRepo.GridMoraElements.OrderBy(g => g.Index).ToList().ForEach(g =>
                                                                                {
                                                                                    retval.Add(g.Index, ConvertGridmoraHeight(g.Height));        
                                                                                });
            return retval;
        }

        /// <summary>
        /// "unk" in any case gives 0. Other text goes through int.TryParse, so "123" gives 123 and
        /// non-numeric text also gives 0.
        /// </summary>
        private int ConvertGridmoraHeight(string height)
        {
            if(height.ToLowerInvariant() == "unk")
                return 0;

            int retval;
            int.TryParse(height, out retval);

            return retval;
        }
        #endregion GRIDMORA

        #region PAXINFO

        /// <summary>
        /// Copies each repository passenger-info element field by field into a clsPaxInfo.
        /// </summary>
        public List<clsPaxInfo> GetPaxInfoData()
        {
            var retval = new List<clsPaxInfo>();

            navRepo.PaxInfoElements.ToList().ForEach(p =>
                                                         {
                                                             clsPaxInfo tempPaxInfo = new clsPaxInfo(p.Id, p.Type, p.Text1, p.Text2, p.Lat, p.Lon);
                                                             retval.Add(tempPaxInfo);
                                                         });
            return retval;
        }
        #endregion PAXINFO

        #region Restricted Areas
        public List<ERestrictedAirspace> GetRestrictedAirspaces()
        {
            return navRepo.RestrictedAirspaces;
        }
        #endregion

        /// <summary>
        /// Replaces pseudo waypoints in an ATC route string using the enroute waypoint set, without
        /// terminal or user-defined points. A new PseudoWaypointHelper is built on each call. Null
        /// or empty input returns an empty string.
        /// </summary>
        public string ReplacePseudoWaypoints(string atcRoute)
        {
            if (string.IsNullOrEmpty(atcRoute))
            {
                return string.Empty;
            }

            var pseudoHelper = new PseudoWaypointHelper(
                GetAllWaypoints()
                );

            return
                pseudoHelper.ReplacePseudoWaypoints(
                    atcRoute
                );
        }

        /// <summary>
        /// Each call creates a new handler over this helper's repository, so handlers from the same
        /// helper read the same data.
        /// </summary>
        public SelnoTix.NavigationDatabase.Route.NavigationHandler GetNavigationHandler()
        {
            return new SelnoTix.NavigationDatabase.Route.NavigationHandler(navRepo);
        }
    }
}
