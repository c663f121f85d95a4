/*
 * Gathers and filters navigation data for an automatic route search: departure candidates from
 * SIDs or nearby fixes, arrival points from STARs, and standard routes plus NAT, AUSOTS and PACOTS
 * tracks merged into one SRS list. A connection string given to the constructor yields the
 * navigation helper and the repository that every lookup goes through. The loaders write their
 * results and flags back into the clsAutorouteStartData object they are given, and progress text
 * flows out through the Autoroute_Action event. The departure-point methods read the
 * AutorouteStartData property rather than their argument, so that property must be assigned, for
 * example by CreateAutoRouteSegments, before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Route;
using NavigationDatabase.Route;
using IPoint = SelnoTix.NavigationDatabase.Interfaces.IPoint;
using IRunway = SelnoTix.NavigationDatabase.Interfaces.IRunway;
using ByATCType = SelnoTix.NavigationDatabase.Interfaces.ByATCType;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDataManager;
using EVHFType = SelnoTix.NavigationDatabase.Entity.EVHFNavaid.VHFType;

namespace WebAutorouteGenerator
{
    /// <summary>
    /// Holds one navigation helper and repository, a per-instance cache of avoid-airspace lookups,
    /// and the start data of the most recent route request. Several methods read that start data
    /// through the property, so one instance serves one route request at a time unless callers keep
    /// the property in step with the data they pass.
    /// </summary>
    public class AutorouteNAVDataHelper
    {
        /// <summary>
        /// Written only by GetFIRList while it holds avoidFirListLockObject. No entry is ever
        /// removed, so the cache keeps one airspace list for each distinct avoid string for the
        /// life of the instance. The dictionary itself is public, so code outside this class can
        /// read it without taking that lock.
        /// </summary>
        public Dictionary<string, IEnumerable<EAirspace>> AvoidFirList { get; private set; }
        /// <summary>
        /// Both the helper and the repository come from the same NavigationDataHelper.Instance
        /// call, so they share one data source. The cache is created first, so it exists before any
        /// lookup can run.
        /// </summary>
        public AutorouteNAVDataHelper(string navDatabaseConnectionString)
        {
            AvoidFirList = new Dictionary<string, IEnumerable<EAirspace>>();
            NAVDataHelperInstance = NavigationDataHelper.Instance(navDatabaseConnectionString);
            NAVRepo= NAVDataHelperInstance.NavRepo;
        }
        /// <summary>
        /// This flag is static, so setting it affects every instance at once. Not every message
        /// checks it: LoadSTAR, AddStar and GetDepPointListFromSidPoints raise some messages
        /// regardless, and the departure-point methods test AutorouteShared.RaiseActionEvents
        /// instead of this flag.
        /// </summary>
        public static bool RaiseActionEvents = true;
        public delegate void Autoroute_ActionEventHandler(string strAction);
        /// <summary>
        /// Every raise uses the null-conditional call, so when nothing is subscribed the messages
        /// are dropped and no exception occurs.
        /// </summary>
        public event Autoroute_ActionEventHandler Autoroute_Action;
        /// <summary>
        /// Attached to each segment factory in CreateAutoRouteSegments. It re-raises the factory's
        /// text on this class's event, so a subscriber here receives the factory's progress as well
        /// as this class's own.
        /// </summary>
        private void AutorouteSegmentFactory_Autoroute_Action(string strAction)
        {
            Autoroute_Action?.Invoke(strAction);
        }
        /// <summary>
        /// Shared state read by AddDepPointToList, GetDepPointListFromSidPoints,
        /// GetDepPointListWithNoSidPoints, GetClosestDepPoint and SortDepPointsByDist. Those
        /// methods ignore any start data passed to their callers and use this property, so it has
        /// to refer to the request being processed.
        /// </summary>
        public clsAutorouteStartData AutorouteStartData { get; set; }
        public NavigationRepository NAVRepo { get; set; }
        public NavigationDataHelper NAVDataHelperInstance { get; set; }
        public IPoint GetPointFromId(int PointId)
        {
            // Every waypoint is scanned on each call. A missing Id returns null, and a duplicate
            // Id throws.
            List<IPoint> matchedPoints = NAVDataHelperInstance.GetAllWaypoints(true).Where(p => p.PointId == PointId).ToList();
            if (matchedPoints.Count > 1)
            {
                throw(new Exception("More than one waypoint in the NAV database matches the PointId: " + PointId));
            }
            return matchedPoints.FirstOrDefault();
        }
        /// <summary>
        /// The property is set before the factory is built, so any helper method the factory calls
        /// back into sees the same start data. Each call creates a new factory and a new
        /// subscription, and the factory is not kept after segment creation returns.
        /// </summary>
        public void CreateAutoRouteSegments(clsAutorouteStartData AutorouteStartData)
        {
            this.AutorouteStartData = AutorouteStartData;
            AutorouteSegmentsFactory SegmentFact = new AutorouteSegmentsFactory(AutorouteStartData, this);
            // The handler must be attached before CreateAutoRouteSegments runs, or messages raised
            // while the segments are built would not reach this class's subscribers.
            SegmentFact.Autoroute_Action+=new AutorouteSegmentsFactory.Autoroute_ActionEventHandler(AutorouteSegmentFactory_Autoroute_Action);
            SegmentFact.CreateAutoRouteSegments();
        }
        /// <summary>
        /// Returns true when the segment may be used and false when its shape intersects any
        /// airspace named in the slash-separated avoid list. A null segment or an empty list counts
        /// as usable.
        /// </summary>
        public bool CheckAvoidFIR(clsAutoRouteSegment segment, string avoidFir)
        {
            // Starts as true, the result returned for a null segment, for an empty avoid string,
            // and for a segment that touches none of the listed airspaces.
            bool result = true;
            try
            {
                if (segment == null || string.IsNullOrEmpty(avoidFir))
                {
                    return result;
                }
                // Check if segment intersects any of the FRIs in the list
                IEnumerable<EAirspace> firList = GetFIRList(avoidFir);
                // The cast fails when STIntersects returns SQL null, and the exception is rethrown
                // as a plain Exception.
                bool segmentIntersects = firList.Any(airspace => (bool)airspace.Shape.STIntersects(segment.Shape));

                // Any stops at the first airspace whose shape intersects, so a single hit is
                // enough to reject the segment.
                if(segmentIntersects)
                    return false;
                return result;
            }
            catch (Exception ex)
            {
                // Only the text of the caught exception, including its stack trace, survives as
                // the new message. The original exception type and the inner exception are not
                // kept.
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Returns the airspaces whose identifier begins with one of the slash-separated avoid
        /// entries, scanning the whole airspace table once for each distinct avoid string and
        /// serving later calls from the cache. For example, "EGTT/EISN" yields the airspaces whose
        /// identifiers start with EGTT or EISN.
        /// </summary>
        private IEnumerable<EAirspace> GetFIRList(string firList)
        {
            // An empty or null input returns a new empty list that is not cached, so the
            // repository is not queried for it.
            var result=new List<EAirspace>();
            if (string.IsNullOrEmpty(firList))
            {
                return result;
            }

            // The whole airspace scan runs while the lock is held, so a caller with a different
            // avoid string waits until the scan finishes.
            lock (avoidFirListLockObject)
            {
                // Results are cached per exact avoid string, so "EGTT/EISN" and "EISN/EGTT" are
                // cached separately. The lock covers both lookup and insert so two threads cannot
                // both add the same key.
                if (AvoidFirList.ContainsKey(firList))
                    return AvoidFirList[firList];

                // The cache stores the airspaces whose identifier starts with one of the avoid
                // entries; the static overload returns false for those, hence the negation.
                result.AddRange(NAVRepo.Airspaces.Where(a => !CheckAvoidFIR(a.AirspaceIdentifier, firList)));

                AvoidFirList.Add(firList, result);
            }
            
            // The list returned on a miss is the same object that was just cached, and on a hit
            // the cached object itself is returned, so a caller that changes the list changes what
            // later callers receive.
            return result;
        }
        /// <summary>
        /// The lock object belongs to the instance, so two helpers have separate caches and do not
        /// block each other.
        /// </summary>
        private readonly object avoidFirListLockObject = new object();
        /// <summary>
        /// Returns false when the identifier begins with any slash-separated avoid entry, true
        /// otherwise. Empty input on either side returns true. Matching is a case-sensitive prefix
        /// test after upper-casing only the avoid list, so identifiers must be upper case to match;
        /// for example "EGTT/EISN" against "EGTTFIR" gives false.
        /// </summary>
        internal static bool CheckAvoidFIR(string firIdentifier, string avoidFIR)
        {
            // The result stays false if no entry is left after trimming. For example, "/" or " / "
            // gives false for every identifier, and GetFIRList would then cache every airspace for
            // that avoid string.
            bool result = false;

            try
            {
                if (string.IsNullOrEmpty(avoidFIR) || string.IsNullOrEmpty(firIdentifier))
                {
                    result = true;
                    return result;
                }

                // ToUpper follows the current culture. RemoveEmptyEntries drops the empty pieces
                // from doubled or trailing slashes, but pieces made only of spaces remain and are
                // skipped by the trim test below.
                string[] avoidFIRs = avoidFIR.ToUpper().Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                foreach (string avoidFir in avoidFIRs)
                {
                    if (!string.IsNullOrEmpty(avoidFir.Trim()))
                    {
                        //If the avoid fir appears in the fir identifier at position 0 (i.e. at the beginning), the FIR should be avoided -> return false
                        if (firIdentifier.IndexOf(avoidFir.Trim()) == 0)
                        {
                            result = false;
                            break;
                        }
                        // Each non-blank entry that does not match sets the result to true, and
                        // only a match breaks out of the loop. The final value is therefore false
                        // exactly when some entry is a prefix of the identifier.
                        result = true;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Two checks. First, ADEP to fromPos to toPos to EndPosition must not exceed MaxDistance.
        /// Second, fromPos must lie inside an ellipse around the great circle from the reference
        /// point (FromItem if positioned, else ADEP) to DEST.
        /// </summary>
        public static bool IsSegmentWithinLimits(clsAutorouteStartData autorouteStartData, clsPosition fromPos, clsPosition toPos)
        {
            // First check, with example numbers: ADEP to fromPos 100 nm, fromPos to toPos 50 nm
            // and toPos to EndPosition 400 nm sum to 550 nm, so a MaxDistance of 500 rejects the
            // segment. Only this check uses toPos and EndPosition, while the second check measures
            // toward DEST.
            clsPosition position = autorouteStartData.ADEP.Position;
            if (position.GCDistanceTo(fromPos) + fromPos.GCDistanceTo(toPos) + toPos.GCDistanceTo(autorouteStartData.EndPosition) > autorouteStartData.MaxDistance)
                return false;

            // The ellipse is anchored at FromItem when it has a position, so searches that
            // continue from a later point are bounded relative to that point rather than to the
            // departure airport.
            clsPosition referencePosition = autorouteStartData.ADEP.Position;
            if ((autorouteStartData.FromItem != null) && (autorouteStartData.FromItem.Position != null))
            {
                referencePosition = autorouteStartData.FromItem.Position;
            }

            // MaxRouteDistFactor is passed as a percentage buffer, so a value of 10 allows a
            // detour 10 percent longer than the direct track from the reference point to DEST.
            bool withinLimits = GCDistFromGCTrackLessThanBuffer(fromPos, referencePosition,
            autorouteStartData.DEST.Position, autorouteStartData.MaxRouteDistFactor);

            if (!withinLimits)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True when the detour through Position is at most the buffer percent longer than the
        /// direct track. For example, with a 1000 nm track and a buffer of 10, the two legs may sum
        /// to 1100 nm. Null positions give distance 0 and so pass.
        /// </summary>
        private static bool GCDistFromGCTrackLessThanBuffer(clsPosition Position, clsPosition GCStartPos, clsPosition GCEndPos, double GCRouteDistanceBuffer)
        {
            try
            {
                bool result;

                // CalculateDistance returns 0 when either position is null. When the reference
                // point and DEST coincide, the total is 0 and only a position lying on that same
                // point passes.
                double totalDistance = CalculateDistance(GCStartPos, GCEndPos);
                double positionDist1 = CalculateDistance(GCStartPos, Position);
                double positionDist2 = CalculateDistance(GCEndPos, Position);

                // The buffer is a double, so the division keeps its fraction. A buffer of 0 allows
                // only positions whose two legs add up to the direct track, which is every
                // position on the great circle segment itself.
                if ((positionDist1 + positionDist2) > ((1 + GCRouteDistanceBuffer / 100) * totalDistance))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }

                return result;
            }
            catch (Exception ex)
            {
                // The wrapper keeps the original exception as its inner exception, unlike the
                // ex.ToString() rethrows used elsewhere in this class.
                throw new Exception("AutorouteClasses - AutorouteShared", ex);
            }
        }
        /// <summary>
        /// SID-based departure points are tried first, and fixes near the departure are used when
        /// there are none. The result is then ordered by SortDepPointsByDist. The SID lookup uses
        /// the argument, while the distance limits, the via and not-via filters, the fallback
        /// search and the sorting all read the AutorouteStartData property.
        /// </summary>
        public List<AutorouteDeparturePoint> GetInitialDepPointList(clsAutorouteStartData autorouteStartData)
        {
            try
            {
                // This tests AutorouteShared.RaiseActionEvents, a different flag from this class's
                // RaiseActionEvents, so the two must both be set to silence every message.
                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("GetInitialDepPointList - Getting SIDPoints");
                }
                var sidList = GetSIDPointsList(autorouteStartData);
                List<AutorouteDeparturePoint> tempPointList;
                // The list is empty when the airport has no SIDs or departure points, or when
                // NoUseSidList blocks all of them. GetDepPointListFromSidPoints falls back to the
                // same nearby-fix search when every SID point fails the distance or not-via
                // filters.
                if (sidList.Count == 0)
                {
                    tempPointList = GetDepPointListWithNoSidPoints();
                }
                else
                {
                    tempPointList = GetDepPointListFromSidPoints(sidList);
                }

                return SortDepPointsByDist(tempPointList);
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - GetInitialDepPoint", ex);
            }
        }
        /// <summary>
        /// Returns false only when both IDs are empty, or when a NoUseSidList entry for the
        /// departure airport names this SID or this enroute point; otherwise it returns true. For
        /// example, an entry with the ADEP and procedure ABC1A blocks sidId ABC1A whatever its
        /// point is, while other SIDs ending at the same point stay available.
        /// </summary>
        public static bool IsSIDAvailable(clsAutorouteStartData autorouteStartData, string sidId, string pointId)
        {
            try
            {
                if (string.IsNullOrEmpty(sidId) && string.IsNullOrEmpty(pointId))
                    return false;

                // This mirrors IsSTARAvailable, using ADEP and NoUseSidList.
                if (autorouteStartData.NoUseSidList == null || autorouteStartData.NoUseSidList.Any(n => (n.AirportIdentifier ?? "") == (autorouteStartData.ADEP.Id ?? "")) == false)
                    return true;

                // The comparisons are exact and case-sensitive. The ?? "" guards let null and
                // empty compare equal, but the IsNullOrEmpty tests stop an empty field in an entry
                // from matching an empty argument.
                if (autorouteStartData.NoUseSidList.Where(n => (n.AirportIdentifier ?? "") == (autorouteStartData.ADEP.Id ?? "") && (!string.IsNullOrEmpty(n.ProcedureIdentifier) || !string.IsNullOrEmpty(n.EnroutePointIdentifier))).Any(n => (!string.IsNullOrEmpty(n.ProcedureIdentifier) && (n.ProcedureIdentifier ?? "") == (sidId ?? "")) || (!string.IsNullOrEmpty(n.EnroutePointIdentifier) && (n.EnroutePointIdentifier ?? "") == (pointId ?? ""))))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("SIDData - IsSIDAvailable", ex);
            }
        }
        /// <summary>
        /// Cancelled is checked here only at the start. The NAT, AUSOTS, PACOTS and STAR loaders
        /// check it again themselves, while the SRS and RAD loads do not.
        /// </summary>
        public void LoadData(clsAutorouteStartData autorouteStartData)
        {
            try
            {
                if (autorouteStartData.Cancelled)
                    return;

                // Track and route loading runs only while SRSList is empty. A caller that
                // preloaded SRSList skips SRS, RAD, NAT, AUSOTS and PACOTS together.
                if (autorouteStartData.SRSList.Count == 0)
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Start loading standardroutes");
                    }
                    LoadSRS(autorouteStartData);
                    // LoadRADSRS appends into the SRSList that LoadSRS has just filled, so the two
                    // calls must stay in this order.
                    LoadRADSRS(autorouteStartData);
                    // LoadNAT appends its NAT routes to SRSList, so they follow the standard and
                    // RAD routes. AUSOTS and then PACOTS routes are appended after them, which
                    // fixes the order of SRSList.
                    LoadNAT(autorouteStartData, autorouteStartData.LoadAll);
                    LoadAUSOTS(autorouteStartData);
                    LoadPACOTS(autorouteStartData);
                }

                // Arrival points are filled only when none are present, so a caller that preloads
                // ArrPoints skips STAR loading entirely and no STAR-based points are added to that
                // set.
                if (autorouteStartData.ArrPoints.Count == 0)
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading STARs");
                    }
                    // The STAR loader adds its entries to the ArrPoints collection of the object
                    // passed in.
                    LoadSTAR(ref autorouteStartData);
                }
            }
            catch (Exception ex)
            {
                // The caught exception survives only as message text, so its type and inner
                // exception are lost.
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Runs only while SRSList is empty. It replaces the list object with the result of
        /// GetSRSItems, so any reference held to the earlier empty list does not see the loaded
        /// routes.
        /// </summary>
        private void LoadSRS(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                if (AutorouteStartData.SRSList.Count == 0)
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading RAD standardroutes");
                    }
                    // The departure airport, destination, flight level and the
                    // ShouldLoadAllSRSDestRoutes switch are passed unchanged to the navigation
                    // helper, which selects the routes.
                    AutorouteStartData.SRSList = NAVDataHelperInstance.GetSRSItems(AutorouteStartData.ADEP, AutorouteStartData.DEST, AutorouteStartData.Flightlevel, AutorouteStartData.ShouldLoadAllSRSDestRoutes);
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("RAD Standard Routes Loaded");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        /// <summary>
        /// The guard tests RADSRSList, not SRSList. If RADSRSList is already filled, nothing is
        /// copied into SRSList, even when SRSList has just been reloaded.
        /// </summary>
        public void LoadRADSRS(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                if (AutorouteStartData.RADSRSList.Count == 0)
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading RAD standardroutes");
                    }
                    AutorouteStartData.RADSRSList = NAVDataHelperInstance.GetRADSRSItems(AutorouteStartData.ADEP,AutorouteStartData.DEST,AutorouteStartData.Flightlevel);
                    // The items are added by reference, so a change to a route object shows up in
                    // both RADSRSList and SRSList.
                    foreach(clsSRSData srs in AutorouteStartData.RADSRSList)
                    {
                        AutorouteStartData.SRSList.Add(srs);
                    }
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("RAD Standard Routes Loaded");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Reads the track files from the WX directory and stores the tracks for the travel
        /// direction and the opposite direction, their validity windows and the routes derived from
        /// them in the start data. NATSRSList and NATOppositeSRSList must already exist, because
        /// the processing steps add to them and the final merge reads NATSRSList. A missing file or
        /// an unreadable directory ends in the catch and is wrapped.
        /// </summary>
        private void LoadNAT(clsAutorouteStartData autorouteStartData, bool LoadAll)
        {
            try
            {
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Loading NAT Tracks");
                }
                if (autorouteStartData.Cancelled)
                {
                    return;
                }

                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Checking if Westbound NAT Tracks should be used");
                }
                // Westbound and eastbound are exclusive for a given pair. NATList always holds the
                // file for the travel direction and NATOppositeList the reverse file, so the file
                // names swap between the branches.
                if (CheckNATWestbound(autorouteStartData))
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading Westbound NAT Tracks");
                    }
                    // GetWXDir builds a new DirectoryInfo on each call. FullName resolves a
                    // relative WXDirectoryPath against the current working directory, so the files
                    // read depend on it.
                    string FilePath = System.IO.Path.Combine(GetWXDir(autorouteStartData).FullName, "TRACKE.PPS");
                    clsNATFile NATFile = new clsNATFile();
                    autorouteStartData.NATList = NATFile.Load(FilePath);
                    
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Setting WestboundNATTracks Validity (From/To)");
                    }
                    // The validity times are read from the file object after Load, so Load is what
                    // fills ValidFrom and ValidTo.
                    autorouteStartData.NATStartTimeWestBound = NATFile.ValidFrom;
                    autorouteStartData.NATEndTimeWestBound = NATFile.ValidTo;
                    
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading EastboundNATTracks (Opposite)");
                    }
                    string FilePath2 = System.IO.Path.Combine(GetWXDir(autorouteStartData).FullName, "TRACKC.PPS");
                    clsNATFile NATFile2 = new clsNATFile();
                    autorouteStartData.NATOppositeList = NATFile2.Load(FilePath2);
                    
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Setting EastboundNATTracks Validity (From/To) (Opposite)");
                    }
                    autorouteStartData.NATStartTimeEastBound = NATFile2.ValidFrom;
                    autorouteStartData.NATEndTimeEastBound = NATFile2.ValidTo;

                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Checking if NAT Tracks and Opposite NAT Tracks are active");
                    }
                    // This must run after both validity windows are set, because it compares the
                    // crossing time with both of them.
                    CheckNATTrackActive(autorouteStartData);

                    // UseNATTracks arrives here as SetUseNatTracks or the caller left it, and
                    // CheckNATTrackActive can only narrow it, so tracks are processed only when
                    // both allow them.
                    if (autorouteStartData.UseNATTracks)
                    {
                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Processing Westbound NAT Tracks");
                        }
                        // ProcessNAT appends to NATSRSList and returns that same list, so this
                        // assignment keeps the object. Because the list is not cleared, a second
                        // LoadNAT on the same start data adds the routes again.
                        autorouteStartData.NATSRSList = ProcessNAT(autorouteStartData);
                    }
                    if (autorouteStartData.UseOppositeNATTracks)
                    {
                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Processing Eastbound NAT Tracks (Opposite)");
                        }
                        autorouteStartData.NATOppositeSRSList = ProcessOppositeNAT(autorouteStartData);
                    }
                }

                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Checking if Eastbound NAT Tracks should be used");
                }
                if (CheckNATEastbound(autorouteStartData))
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading Eastbound NAT Tracks");
                    }
                    string FilePath = System.IO.Path.Combine(GetWXDir(autorouteStartData).FullName, "TRACKC.PPS");
                    clsNATFile NATFile = new clsNATFile();
                    autorouteStartData.NATList = NATFile.Load(FilePath);
                    
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Setting EastboundNATTracks Validity (From/To)");
                    }
                    autorouteStartData.NATStartTimeEastBound = NATFile.ValidFrom;
                    autorouteStartData.NATEndTimeEastBound = NATFile.ValidTo;
                    
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Loading WestboundNATTracks (Opposite)");
                    }
                    string FilePath2 = System.IO.Path.Combine(GetWXDir(autorouteStartData).FullName, "TRACKE.PPS");
                    clsNATFile NATFile2 = new clsNATFile();
                    autorouteStartData.NATOppositeList = NATFile2.Load(FilePath2);
                    
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Setting WestboundNATTracks Validity (From/To) (Opposite)");
                    }
                    autorouteStartData.NATStartTimeWestBound = NATFile2.ValidFrom;
                    autorouteStartData.NATEndTimeWestBound = NATFile2.ValidTo;

                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Checking if NAT Tracks and Opposite NAT Tracks are active");
                    }
                    CheckNATTrackActive(autorouteStartData);

                    if (autorouteStartData.UseNATTracks)
                    {
                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Processing Eastbound NAT Tracks");
                        }
                        autorouteStartData.NATSRSList = ProcessNAT(autorouteStartData);
                    }
                    if (autorouteStartData.UseOppositeNATTracks)
                    {
                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Processing Westbound NAT Tracks (Opposite)");
                        }
                        autorouteStartData.NATOppositeSRSList = ProcessOppositeNAT(autorouteStartData);
                    }
                }

                // NATSRSList is appended even when neither direction applied; the
                // opposite-direction list is never merged into SRSList here.
                autorouteStartData.SRSList.AddRange(autorouteStartData.NATSRSList);
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - LoadNAT", ex);
            }
        }
        /// <summary>
        /// The whole track list is first handed to the helper's ProcessNAT with the flight level,
        /// the TACAN switch and the route bounding box. Each track is then converted to a route by
        /// GetSRSFromNAT. Tracks that give null are left out, so NATSRSList can hold fewer entries
        /// than NATList.
        /// </summary>
        private List<clsSRSData> ProcessNAT(clsAutorouteStartData autorouteStartData)
        {
            NAVDataHelperInstance.ProcessNAT(autorouteStartData.ADEP, autorouteStartData.DEST,
                autorouteStartData.NATList, autorouteStartData.Flightlevel, autorouteStartData.UseTacanRoutes, autorouteStartData.OrigBLPos, autorouteStartData.OrigTRPos);

            foreach (clsNATData natItem in autorouteStartData.NATList)
            {
                clsSRSData srsData = NAVDataHelperInstance.GetSRSFromNAT(natItem, autorouteStartData.Flightlevel, autorouteStartData.UseTacanRoutes);
                
                if (srsData != null)
                {
                    autorouteStartData.NATSRSList.Add(srsData);
                }
            }
            return autorouteStartData.NATSRSList;
        }
        /// <summary>
        /// Mirrors ProcessNAT for NATOppositeList and fills NATOppositeSRSList. LoadNAT does not
        /// merge that list into SRSList.
        /// </summary>
        private List<clsSRSData> ProcessOppositeNAT(clsAutorouteStartData autorouteStartData)
        {
            NAVDataHelperInstance.ProcessNAT(autorouteStartData.ADEP, autorouteStartData.DEST,
                autorouteStartData.NATOppositeList, autorouteStartData.Flightlevel, autorouteStartData.UseTacanRoutes, autorouteStartData.OrigBLPos, autorouteStartData.OrigTRPos);

            foreach (clsNATData natItem in autorouteStartData.NATOppositeList)
            {
                clsSRSData srsData = NAVDataHelperInstance.GetSRSFromNAT(natItem, autorouteStartData.Flightlevel, autorouteStartData.UseTacanRoutes);
      
                if (srsData != null)
                {
                    autorouteStartData.NATOppositeSRSList.Add(srsData);
                }
            }
            return autorouteStartData.NATOppositeSRSList;
        }
        /// <summary>
        /// ForceUsingOTS sets UseNATTracks and returns, leaving UseOppositeNATTracks as it was. If
        /// no 30W crossing is found, the result is DateTime.MinValue and both flags stay unchanged.
        /// </summary>
        private void CheckNATTrackActive(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Checking if NAT Tracks are active - Calling GetTimeGCCrossing30West");
                }
                if (AutorouteStartData.ForceUsingOTS)
                {
                    AutorouteStartData.UseNATTracks = true;
                    return;
                }
                DateTime dateTimeGcCrossing30West = GetTimeGCCrossing30West(AutorouteStartData);
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("UTCETO Crossing 30W: " + dateTimeGcCrossing30West.ToString());
                }
                // The crossing time is tested against the validity window of each direction. For
                // example, with a travel window of 1100 to 1900 and a crossing at 2000,
                // UseNATTracks is cleared; if the opposite window is 0100 to 0800,
                // UseOppositeNATTracks is cleared too.
                if (dateTimeGcCrossing30West > DateTime.MinValue)
                {
                    // The direction is worked out again here. When LoadNAT enters its eastbound
                    // branch this test is false, so the else branch compares the eastbound window
                    // for the travel tracks and the westbound window for the opposite ones.
                    if (CheckNATWestbound(AutorouteStartData))
                    {
                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Westbound NAT Tracks used - Checking Validity Time");
                        }
                        // Only clears UseNATTracks and never sets it, so the initial value comes
                        // from elsewhere, for example SetUseNatTracks. The opposite flag is set
                        // both ways.
                        if ((dateTimeGcCrossing30West < AutorouteStartData.NATStartTimeWestBound) || (dateTimeGcCrossing30West > AutorouteStartData.NATEndTimeWestBound))
                        {
                            if (RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("UTCETO < AutorouteStartData.NATStartTimeWestBound Or UTCETO > AutorouteStartData.NATEndTimeWestBound - UseNATTracks = False");
                            }
                            AutorouteStartData.UseNATTracks = false;
                        }
                        if ((dateTimeGcCrossing30West < AutorouteStartData.NATStartTimeEastBound) || (dateTimeGcCrossing30West > AutorouteStartData.NATEndTimeEastBound))
                        {
                            if (RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("UTCETO < AutorouteStartData.NATStartTimeEastBound Or UTCETO > AutorouteStartData.NATEndTimeEastBound - UseOppositeNATTracks = False");
                            }
                            AutorouteStartData.UseOppositeNATTracks = false;
                        }
                        else
                        {
                            if (RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("NOT UTCETO < AutorouteStartData.NATStartTimeEastBound Or UTCETO > AutorouteStartData.NATEndTimeEastBound - UseOppositeNATTracks = True");
                            }
                            AutorouteStartData.UseOppositeNATTracks = true;
                        }
                    }
                    else
                    {
                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Eastbound NAT Tracks used - Checking Validity Time");
                        }
                        // The windows tested here are the same fields LoadNAT filled just before
                        // this call, so the order of the file loads and this check must be kept.
                        if ((dateTimeGcCrossing30West < AutorouteStartData.NATStartTimeEastBound) || (dateTimeGcCrossing30West > AutorouteStartData.NATEndTimeEastBound))
                        {
                            if (RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("UTCETO < AutorouteStartData.NATStartTimeEastBound Or UTCETO > AutorouteStartData.NATEndTimeEastBound - UseNATTracks = False");
                            }
                            AutorouteStartData.UseNATTracks = false;
                        }
                        if ((dateTimeGcCrossing30West < AutorouteStartData.NATStartTimeWestBound) || (dateTimeGcCrossing30West > AutorouteStartData.NATEndTimeWestBound))
                        {
                            if (RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("UTCETO < AutorouteStartData.NATStartTimeWestBound Or UTCETO > AutorouteStartData.NATEndTimeWestBound - UseOppositeNATTracks = False");
                            }
                            AutorouteStartData.UseOppositeNATTracks = false;
                        }
                        else
                        {
                            if (RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("NOT UTCETO < AutorouteStartData.NATStartTimeWestBound Or UTCETO > AutorouteStartData.NATEndTimeWestBound - UseOppositeNATTracks = True");
                            }
                            AutorouteStartData.UseOppositeNATTracks = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        public bool CheckNATWestbound(clsAutorouteStartData AutorouteStartData)
        {
            // NAT applies when both airports are north of the equator, at least one is at or above
            // 30N, ADEP is east of 30W and DEST is west of it. The bound is strict, so an airport
            // exactly on 30W never qualifies.
            bool CheckNATWestbound = false;
            // LatOK stays false when either airport is on or south of the equator, and also when
            // both are north of it but below 30N.
            bool LatOK = false;

            try
            {
                if ((AutorouteStartData.ADEP != null) && (AutorouteStartData.ADEP.Position != null) && (AutorouteStartData.DEST != null) && (AutorouteStartData.DEST.Position != null))
                {
                    if (AutorouteStartData.ADEP.Position.Latitude > 0 && AutorouteStartData.DEST.Position.Latitude > 0)
                    {
                        if (AutorouteStartData.ADEP.Position.Latitude >= 30 || AutorouteStartData.DEST.Position.Latitude >= 30)
                        {
                            LatOK = true;
                        }
                    }
                    if (LatOK & (AutorouteStartData.ADEP.Position.Longitude > -30) & (AutorouteStartData.DEST.Position.Longitude < -30))
                    {
                        CheckNATWestbound = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckNATWestbound", ex);
            }
            return CheckNATWestbound;
        }
        /// <summary>
        /// Mirror of CheckNATWestbound with the longitude test reversed: ADEP must be west of 30W
        /// and DEST east of it, with the same latitude rule and the same strict bound. For example,
        /// ADEP at 40N 70W with DEST at 50N 10W gives true, while a DEST at exactly 30W gives
        /// false.
        /// </summary>
        public bool CheckNATEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool CheckNATEastbound = false;
            bool LatOK = false;

            try
            {
                if ((AutorouteStartData.ADEP != null) && (AutorouteStartData.ADEP.Position != null) && (AutorouteStartData.DEST != null) && (AutorouteStartData.DEST.Position != null))
                {
                    if (AutorouteStartData.ADEP.Position.Latitude > 0 && AutorouteStartData.DEST.Position.Latitude > 0)
                    {
                        if (AutorouteStartData.ADEP.Position.Latitude >= 30 || AutorouteStartData.DEST.Position.Latitude >= 30)
                        {
                            LatOK = true;
                        }
                    }
                    if (LatOK & (AutorouteStartData.ADEP.Position.Longitude < -30) & (AutorouteStartData.DEST.Position.Longitude > -30))
                    {
                        CheckNATEastbound = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckNATEastbound", ex);
            }
            return CheckNATEastbound;
        }
        /// <summary>
        /// Runs only when CheckAUSOTS accepts the airport pair. It loads the track file, indexes
        /// the tracks by ID, has the helper process them, and then keeps only the tracks whose
        /// routes in AUSOTSSRSList pass the validity check, adding those routes to SRSList.
        /// </summary>
        private void LoadAUSOTS(clsAutorouteStartData autorouteStartData)
        {
            clsAUSOTSData tempAUSOTSData;
            Dictionary<string, clsAUSOTSData> AusotsDict = new Dictionary<string, clsAUSOTSData>();

            try
            {
                if (!CheckAUSOTS(autorouteStartData))
                    return;

                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Loading AUSOTS Tracks");
                }
                if (autorouteStartData.Cancelled)
                {
                    return;
                }
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Populating AUSOTSList");
                }
                string filePath = System.IO.Path.Combine(GetWXDir(autorouteStartData).FullName, "AUSOTS.PPS");
                clsAUSOTSFile ausotsfile = new clsAUSOTSFile();
                autorouteStartData.AUSOTSList = ausotsfile.Load(filePath);
                // The ID index is built before processing so that each route in AUSOTSSRSList can
                // be matched back to its track by Identifier.
                foreach (clsAUSOTSData ausotsItem in autorouteStartData.AUSOTSList)
                {
                    tempAUSOTSData = ausotsItem;
                    // Dictionary.Add throws on a duplicate track ID in the file, which aborts all
                    // AUSOTS loading.
                    AusotsDict.Add(tempAUSOTSData.ID, tempAUSOTSData);
                }
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Processing AUSOTSList");
                }
                // This must run before the clear below, because it receives the same list object
                // that the clear empties.
                ProcessAUSOTS(autorouteStartData, autorouteStartData.AUSOTSList);
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Clear AUSOTSList");
                }
                // The list is cleared and refilled with only the tracks that are active and have a
                // route, so afterwards AUSOTSList matches the SRS items added.
                autorouteStartData.AUSOTSList.Clear();
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Adding items from AUSOTSSRSList to SRSList");
                }
                foreach (clsSRSData AUSOTSSRSData in autorouteStartData.AUSOTSSRSList)
                {
                    if (AUSOTSSRSData != null)
                    {
                        // The indexer throws if a route's Identifier is not a loaded track ID, so
                        // routes must keep the file's IDs.
                        tempAUSOTSData = AusotsDict[AUSOTSSRSData.Identifier];
                        if ((tempAUSOTSData != null) && CheckAUSOTSTrackActive(autorouteStartData, tempAUSOTSData))
                        {
                            autorouteStartData.AUSOTSList.Add(tempAUSOTSData);
                            autorouteStartData.SRSList.Add(AUSOTSSRSData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - LoadAUSOTS", ex);
            }
        }
        /// <summary>
        /// Passes the track list to the helper's ProcessAUSOTS with the same flight level, TACAN
        /// and bounding-box arguments that the NAT processing uses.
        /// </summary>
        private void ProcessAUSOTS(clsAutorouteStartData autorouteStartData, List<clsAUSOTSData> ausotsList)
        {
            NAVDataHelperInstance.ProcessAUSOTS(autorouteStartData.ADEP, autorouteStartData.DEST, ausotsList,
                autorouteStartData.Flightlevel, autorouteStartData.UseTacanRoutes, autorouteStartData.OrigBLPos, autorouteStartData.OrigTRPos);
        }
        /// <summary>
        /// The westbound test runs first and || skips the eastbound one when it succeeds, so
        /// DEST.Id is read only when ADEP does not match.
        /// </summary>
        private bool CheckAUSOTS(clsAutorouteStartData autorouteStartData)
        {
            bool CheckAUSOTS = false;
            try
            {
                if ((CheckAUSOTSWestbound(autorouteStartData)) || (CheckAUSOTSEastbound(autorouteStartData)))
                {
                    CheckAUSOTS = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckAUSOTS", ex);
            }
            return CheckAUSOTS;
        }
        /// <summary>
        /// A non-null ADEP with a null Id throws inside the try, and the error is rethrown with the
        /// same message text that CheckAUSOTS and CheckAUSOTSEastbound use.
        /// </summary>
        private bool CheckAUSOTSWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool CheckAUSOTSWestbound = false;
            try
            {
                if ((AutorouteStartData.ADEP != null))
                {
                    // Departure from an ID starting with "Y" or "NZ" counts as westbound and takes
                    // priority. The track is then checked at STD; otherwise it is checked at the
                    // estimated arrival minus one hour.
                    if ((AutorouteStartData.ADEP.Id.StartsWith("Y") || (AutorouteStartData.ADEP.Id.StartsWith("NZ"))))
                    {
                        CheckAUSOTSWestbound = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckAUSOTS", ex);
            }
            return CheckAUSOTSWestbound;
        }
        /// <summary>
        /// Tests the destination ID with the same prefixes. When both airports match, both checks
        /// are true and CheckAUSOTSTrackActive treats the flight as westbound.
        /// </summary>
        private bool CheckAUSOTSEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool CheckAUSOTSEastbound = false;
            try
            {
                if (AutorouteStartData.DEST != null)
                {
                    if ((AutorouteStartData.DEST.Id.StartsWith("Y") || (AutorouteStartData.DEST.Id.StartsWith("NZ"))))
                    {
                        CheckAUSOTSEastbound = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckAUSOTS", ex);
            }
            return CheckAUSOTSEastbound;
        }
        /// <summary>
        /// A track counts as active when its check time lies within ValidFrom to ValidTo, inclusive
        /// at both ends. The direction is decided again by CheckAUSOTSWestbound, so it agrees with
        /// how LoadAUSOTS decided to load the tracks.
        /// </summary>
        private bool CheckAUSOTSTrackActive(clsAutorouteStartData AutorouteStartData, clsAUSOTSData AUSOTS)
        {
            bool Checkactive = false;
            DateTime datetimeatDEST;
            try
            {
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Checking if AUSOTS Track are active");
                }
                if (CheckAUSOTSWestbound(AutorouteStartData))
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Westbound AUSOTS Tracks used - Checking Validity Time");
                    }
                    // Validity is compared as text in yyyyMMddHHmm form, which only orders
                    // correctly if ValidFrom and ValidTo use exactly that format.
                    if ((String.CompareOrdinal(AutorouteStartData.STD.ToString("yyyyMMddHHmm"), AUSOTS.ValidFrom) >= 0))
                    {
                        if ((String.CompareOrdinal(AutorouteStartData.STD.ToString("yyyyMMddHHmm"), AUSOTS.ValidTo) <= 0))
                        {
                            Checkactive = true;
                        }
                    }
                }
                else
                {
                    if (RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Eastbound AUSOTS Tracks used - Checking Validity Time");
                    }
                    // Flight time is taken from the great-circle time at Speed. For example, a
                    // 600-minute leg with STD 0000 gives a check time of 0900.
                    datetimeatDEST = AutorouteStartData.STD.AddMinutes(AutorouteStartData.ADEP.Position.GCTimeToPos(AutorouteStartData.DEST.Position, Convert.ToDouble(AutorouteStartData.Speed)));
                    if ((String.CompareOrdinal(datetimeatDEST.AddHours(-1).ToString("yyyyMMddHHmm"), AUSOTS.ValidFrom) >= 0))
                    {
                        if ((String.CompareOrdinal(datetimeatDEST.AddHours(-1).ToString("yyyyMMddHHmm"), AUSOTS.ValidTo) <= 0))
                        {
                            Checkactive = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return Checkactive;
        }

        /// <summary>
        /// PACOTS routes are not read from a file here. Routes already placed in PACOTSSRSList are
        /// checked and appended to SRSList. Cancelled is checked only after the first progress
        /// message.
        /// </summary>
        private void LoadPACOTS(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Loading PACOTS Tracks");
                }
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Processing PACOTSList");
                }
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Adding items from PACOTSSRSList to SRSList");
                }

                if (AutorouteStartData.PACOTSSRSList != null)
                {
                    log4net.LogManager.GetLogger(typeof(AutorouteNAVDataHelper)).DebugFormat("Adding " + AutorouteStartData.PACOTSSRSList.Count + " SRS items from Pacots data to SRS List");
                }

                // PACOTS is not loaded from a file here. It only copies routes that already have
                // points from a pre-filled PACOTSSRSList.
                if (AutorouteStartData.PACOTSSRSList == null)
                    return;

                foreach (clsSRSData PACOTSSRSData in AutorouteStartData.PACOTSSRSList)
                {
                    if (PACOTSSRSData != null)
                    {
                        if (PACOTSSRSData.SRSPoints == null || !PACOTSSRSData.SRSPoints.Any())
                        {
                            log4net.LogManager.GetLogger(typeof(AutorouteNAVDataHelper)).DebugFormat("Skipping: " + PACOTSSRSData.Identifier + " - reason: Missing points");
                            continue;
                        }

                        if (RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("Adding " + PACOTSSRSData.Identifier + " from PACOTSSRSList to SRSList");
                            // FirstPointId and LastPoint are called only while events are on, and
                            // the points check above ensures the route has at least one point at
                            // that time.
                            Autoroute_Action?.Invoke(PACOTSSRSData.FirstPointId() + "-" + PACOTSSRSData.LastPoint().ID);
                        }
                        AutorouteStartData.SRSList.Add(PACOTSSRSData);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        /// <summary>
        /// A DirectoryInfo is created for each file lookup and nothing is cached. A null
        /// WXDirectoryPath makes the constructor throw, and the calling loader wraps that error.
        /// </summary>
        private static System.IO.DirectoryInfo GetWXDir(clsAutorouteStartData autorouteStartData)
        {
            return new System.IO.DirectoryInfo(autorouteStartData.WXDirectoryPath);
        }
        /// <summary>
        /// Collects one arrival point for each STAR path from each runway connection of every STAR
        /// and arrival procedure of the destination. The point is the path's entry fix, or the
        /// first fix after a leading radar-only part, and it is kept only if NoUseStarList allows
        /// it.
        /// </summary>
        private void LoadSTAR(ref clsAutorouteStartData autorouteStartData)
        {
            try
            {
                if (autorouteStartData.Cancelled)
                {
                    return;
                }
                if (RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Loading STARs from SQL");
                }

                // The STARs are copied into a list so that the arrival procedures can be appended
                // to the same collection and handled by one loop.
                List<ESIDSTAR> starList = NAVDataHelperInstance.GetSTARsForAirport(autorouteStartData.DEST.Id).ToList();
                starList.AddRange(NAVDataHelperInstance.GetArrPointsForAirport(autorouteStartData.DEST.Id));
                
                // This message is raised whether or not RaiseActionEvents is set.
                Autoroute_Action?.Invoke(String.Format("Found {0} STARs", starList.Count));

                for (int j = 0; j <= starList.Count - 1; j++)
                {
                    ESIDSTAR star = starList[j];
                    foreach (ERunway runway in star.RunwayConnections)
                    {
                        var paths = star.GetCompletePathsWithoutEnrouteTransitions(runway.Identifier);
                        if (paths == null || !paths.Any())
                        {
                            continue;
                        }
                        foreach (ESIDSTARMultiPartPath path in paths)
                        {
                            if (path == null || !path.Any())
                                continue;

                            // lastWP starts as the first point of the path, the fix where the STAR
                            // begins, and may be moved by the radar-only rule below.
                            var lastWP = path.FirstPoint();
                            string currentStarArrPointId;

                            /*
                             * When star is by radar and by atc, add the atc part as an ArrPoint
                             **/
                            if (path.Paths.Any(p => p.Part.ByATCOnly == ByATCType.ByRadarOnly) && path.Paths.Count > 1 && path.Paths.First().Part.ByATCOnly == ByATCType.ByRadarOnly)
                            {
                                var restOfList = GetAllPathsButFirst(path.Paths);
                                if (!restOfList.Any(p => p.Part.ByATCOnly == ByATCType.ByRadarOnly))
                                {
                                   // Points.First() throws if that part has no points, which ends
                                   // the whole load through the catch.
                                   lastWP = restOfList.First().Points.First();
                                }
                            }

                            if (lastWP == null)
                                continue;

                            currentStarArrPointId = lastWP.Identifier;

                            // Arrival points are keyed by identifier, so a fix reached by several
                            // STARs or runways is stored once with its first position.
                            if (IsSTARAvailable(autorouteStartData, star.Identifier, currentStarArrPointId))
                            {
                                // A new clsPosition is built from the fix's latitude and
                                // longitude, so ArrPoints holds its own position object and not
                                // the navigation entity.
                                AddStar(autorouteStartData, currentStarArrPointId, new clsPosition(lastWP.Position.Latitude, lastWP.Position.Longitude));
                            }
                            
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
        /// Example of the block rule: an entry with the DEST and enroute point FIXAA blocks every
        /// STAR whose arrival point is FIXAA, while STARs ending elsewhere stay available. Both IDs
        /// empty returns false before the list is read.
        /// </summary>
        private bool IsSTARAvailable(clsAutorouteStartData autorouteStartData, string starId, string pointId)
        {
            try
            {
                if (string.IsNullOrEmpty(starId) && string.IsNullOrEmpty(pointId))
                    return false;

                // Blocking applies only if the list has entries for this DEST. An entry blocks by
                // procedure ID or by enroute point, and entries with both fields empty are
                // ignored.
                if (autorouteStartData.NoUseStarList == null || autorouteStartData.NoUseStarList.Any(n => (n.AirportIdentifier ?? "") == (autorouteStartData.DEST.Id ?? "")) == false)
                    return true;

                if (autorouteStartData.NoUseStarList.Where(n => (n.AirportIdentifier ?? "") == (autorouteStartData.DEST.Id ?? "") && (!string.IsNullOrEmpty(n.ProcedureIdentifier) || !string.IsNullOrEmpty(n.EnroutePointIdentifier))).Any(n => (!string.IsNullOrEmpty(n.ProcedureIdentifier) && (n.ProcedureIdentifier ?? "") == (starId ?? "")) || (!string.IsNullOrEmpty(n.EnroutePointIdentifier) && (n.EnroutePointIdentifier ?? "") == (pointId ?? ""))))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("STARData - IsSTARAvailable", ex);
            }
        }
        /// <summary>
        /// A new key is added with its position and a message is raised each time, without checking
        /// RaiseActionEvents. An identifier already present is skipped silently, so its first
        /// position is kept.
        /// </summary>
        private void AddStar(clsAutorouteStartData AutorouteStartData, string ArrPointId, clsPosition ArrPointPos)
        {
            try
            {
                if (!AutorouteStartData.ArrPoints.ContainsKey(ArrPointId))
                {
                    AutorouteStartData.ArrPoints.Add(ArrPointId, ArrPointPos);
                    Autoroute_Action?.Invoke(String.Format("Added {0}-{1} to AutorouteStartData.ArrPoints",ArrPointId,ArrPointPos.ToString(clsPosition.PositionFormats.DegreesMinutesDecSecondsCompact)));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// This fails, and is wrapped, when no crossing exists, because the crossing position is
        /// then null.
        /// </summary>
        public DateTime GetTimeGCCrossing30West(clsAutorouteStartData AutorouteStartData)
        {
            DateTime result;

            try
            {
                // The time is STD plus the great circle flight time from ADEP to the crossing
                // point at the given Speed, counted in minutes.
                clsPosition PositionGCCrossing30West = GetPositionGCCrossing30West(AutorouteStartData);
                result = AutorouteStartData.STD.AddMinutes(AutorouteStartData.ADEP.Position.GCTimeToPos(PositionGCCrossing30West, Convert.ToDouble(AutorouteStartData.Speed)));

            }
            catch (Exception ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", ex);
            }

            return result;
        }
        /// <summary>
        /// Returns a point on 30W near where the ADEP-to-DEST great circle crosses it, or null when
        /// either airport is missing or the longitudes do not lie on opposite sides of 30W under
        /// the tests below.
        /// </summary>
        private clsPosition GetPositionGCCrossing30West(clsAutorouteStartData AutorouteStartData)
        {
            int i;
            clsPosition pos;
            clsPosition prevPos;
            // The samples lie at 1/300 through 299/300 of the way to DEST. DEST itself is not
            // sampled, so the comparison runs over the stretch covered by those samples.
            int numIntermediatePositions = 300;
            clsPosition pos30W = null;

            try
            {

                if ((AutorouteStartData.ADEP != null) && (AutorouteStartData.DEST != null))
                {
                    // The eastbound alternative has no latitude test, so a southern-hemisphere
                    // pair that crosses 30W also gets a crossing point.
                    if ((AutorouteStartData.ADEP.Position.Latitude > 0 &&
                    AutorouteStartData.DEST.Position.Latitude > 0 &&
                    AutorouteStartData.ADEP.Position.Longitude > -30 &&
                    AutorouteStartData.DEST.Position.Longitude < -30) ||
                    ((AutorouteStartData.ADEP.Position.Longitude < -30) &&
                    (AutorouteStartData.DEST.Position.Longitude > -30)))
                    {
                        double course = AutorouteStartData.ADEP.Position.CourseTo(AutorouteStartData.DEST.Position);

                        prevPos = AutorouteStartData.ADEP.Position;

                        // The track is sampled at 300 steps and the latitude is taken from the
                        // first sample past 30W, with longitude forced to -30. The latitude is
                        // therefore off by up to one step, about 1/300 of the route. If no
                        // crossing is found, the result is null.
                        for (i = 1; i <= numIntermediatePositions - 1; i++)
                        {
                            pos = AutorouteStartData.ADEP.Position.FindIntermediateGCPosition(AutorouteStartData.DEST.Position, i, numIntermediatePositions);
                            // The first branch catches the track moving east across 30W and the
                            // second the track moving west. Both comparisons are strict, so a
                            // sample lying exactly on -30 satisfies neither.
                            if ((prevPos.Longitude < -30) && (pos.Longitude > -30))
                            {
                                pos30W = new clsPosition(pos.Latitude, -30);
                                break;
                            }
                            else if ((prevPos.Longitude > -30) && (pos.Longitude < -30))
                            {
                                pos30W = new clsPosition(pos.Latitude, -30);
                                break;
                            }
                            prevPos = pos;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", ex);
            }
            return pos30W;
        }
        /// <summary>
        /// Sets UseNATTracks from the flight level and the crossing geometry. When the level is
        /// within the band but an airport or its position is missing, the flag is left unchanged.
        /// This must run before LoadNAT, because CheckNATTrackActive only clears the flag. For
        /// example, FL350 from 50N 10W to 45N 60W gives true.
        /// </summary>
        public void SetUseNatTracks(ref clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                // NAT use is limited to FL285 through FL420 inclusive. Outside that band the flag
                // is forced false before any geometry is checked.
                if (AutorouteStartData.Flightlevel < 285 || AutorouteStartData.Flightlevel > 420)
                {
                    AutorouteStartData.UseNATTracks = false;
                }
                else if (AutorouteStartData.ADEP != null && AutorouteStartData.DEST != null &&
                         AutorouteStartData.ADEP.Position != null && AutorouteStartData.DEST.Position != null)
                {
                    if (CheckNATWestbound(AutorouteStartData))
                        AutorouteStartData.UseNATTracks = true;
                    else if (CheckNATEastbound(AutorouteStartData))
                        AutorouteStartData.UseNATTracks = true;
                    else
                    {
                        AutorouteStartData.UseNATTracks = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
        }
        /// <summary>
        /// Builds the ordered list of departure candidates. Points with airways come first, then
        /// points without airways, and optionally a nearby beacon. Worked order for totals 120,
        /// 100, 130 and 90: [120], then [100, 120], then [100, 120, 130], then [90, 100, 120, 130];
        /// but totals 100, 120, 110 stay as [100, 120, 110], so only the front entry is certain to
        /// be the minimum.
        /// </summary>
        internal List<AutorouteDeparturePoint> GetFromItemList(clsAutorouteStartData autorouteStartData)
        {
            List<AutorouteDeparturePoint> navList = new List<AutorouteDeparturePoint>();
            List<AutorouteDeparturePoint> pointsWithoutAirways = new List<AutorouteDeparturePoint>();
            try
            {
                List<AutorouteDeparturePoint> tempPointList = GetInitialDepPointList(autorouteStartData);

                foreach (var dp in tempPointList)
                {
                    // HasAirways queries the helper once for each candidate, so this loop does one
                    // airway lookup per point.
                    if (HasAirways(dp.Point))
                        navList.Add(dp);
                    else
                        pointsWithoutAirways.Add(dp);
                }

                // tempPointList is the fresh list returned by SortDepPointsByDist, so clearing and
                // refilling it affects no other holder. The points without airways were set aside
                // before the clear.
                tempPointList.Clear();

                tempPointList.AddRange(navList);

                navList.Clear();
                double minDist = -1;

                foreach (AutorouteDeparturePoint DP in tempPointList)
                {
                    // The first leg uses GCDistanceTo directly. The second uses CalculateDistance,
                    // which gives 0 when EndPosition is null, so the total then falls back to the
                    // ADEP distance alone.
                    double TotDist = autorouteStartData.ADEP.Position.GCDistanceTo(DP.Position) + CalculateDistance(DP.Position, autorouteStartData.EndPosition);

                    // The first point (minDist still -1) and each new minimum go to the front, so
                    // index 0 always holds the shortest ADEP-to-point-to-end total among points
                    // with airways; later ones that are not a new minimum are appended unsorted.
                    if ((Math.Abs(minDist - -1) < double.Epsilon) || (TotDist < minDist))
                    {
                        navList.Insert(0, DP);

                        minDist = TotDist;
                    }
                    else
                    {
                        navList.Add(DP);
                    }
                }

                // Points without airways always come after every point with airways, in their
                // incoming order.
                navList.AddRange(pointsWithoutAirways);

                //Add adep item list if needed
                if (autorouteStartData.ShouldAddAdepDepPoint)
                {
                    // The beacon search uses the waypoints inside the route's bounding box from
                    // the AutorouteStartData property, measured from the ADEP position.
                    var adep = GetClosestDepPoint(autorouteStartData.ADEP.Position);

                    //Only add ADEP items from nav if found within 5 nm ADEP
                    if (adep != null && adep.Position.GCDistanceTo(autorouteStartData.ADEP.Position) < 5)
                        navList.Add(adep);
                }

                return navList;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// A point counts as having airways when the helper returns a non-empty airway string for
        /// its PointId. A null point returns false without a lookup.
        /// </summary>
        public bool HasAirways(IPoint navMapItem)
        {
            if (navMapItem == null)
                return false;

            return !string.IsNullOrEmpty(NAVDataHelperInstance.GetAirwaysFromPointId(navMapItem.PointId));
        }
        /// <summary>
        /// Each non-null SID point is passed to AddDepPointToList, which applies the distance limit
        /// and the via and not-via lists. When none survive, the nearby-fix search is used instead,
        /// so the result is empty only if that search also finds nothing.
        /// </summary>
        private List<AutorouteDeparturePoint> GetDepPointListFromSidPoints(List<AutorouteDeparturePoint> sidPoints)
        {
            List<AutorouteDeparturePoint> DepPointList = new List<AutorouteDeparturePoint>();

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("GetInitialDepPointList - SIDPoints found");
            }
            foreach (AutorouteDeparturePoint sidPointItem in sidPoints)
            {
                if (sidPointItem != null)
                {
                    Autoroute_Action?.Invoke("GetInitialDepPointList - Getting ClosestNAV");

                    // Position.ToString runs for every SID point, so a SID point without a
                    // position throws here, and GetInitialDepPointList wraps the error.
                    Autoroute_Action?.Invoke("GetInitialDepPointList - P.Position: " + sidPointItem.Position.ToString());
                    Autoroute_Action?.Invoke("GetInitialDepPointList - FindNAVPrecision: " + AutorouteStartData.FindNAVPrecision.ToString());

                    if (sidPointItem == null)
                    {
                        Autoroute_Action?.Invoke("GetInitialDepPointList - No NAV Items found near sidPointItem.Position: " + sidPointItem.Position.ToString());
                        continue;
                    }
                    if (sidPointItem.SID == null)
                    {
                        Autoroute_Action?.Invoke("GetInitialDepPointList - SID is nothing - using NAV aid");
                    }

                    AddDepPointToList(sidPointItem, DepPointList);
                }
            }

            if (DepPointList.Count == 0)
            {
                DepPointList = GetDepPointListWithNoSidPoints();
            }
            return DepPointList;
            
        }
        /// <summary>
        /// Example of the limit: 40 nm from ADEP to the point plus 460 nm on to EndPosition makes
        /// 500, which passes a MaxDistance of 500 because the test is &lt;=. The caller keeps
        /// looping after a via point, so later points can still be added, and a later via point
        /// clears the list again.
        /// </summary>
        private void AddDepPointToList(AutorouteDeparturePoint DepPointItem, List<AutorouteDeparturePoint> DepPointList)
        {
            if (DepPointList == null)
                DepPointList = new List<AutorouteDeparturePoint>();

            if (AutorouteStartData.ADEP.Position.GCDistanceTo(DepPointItem.Position) + DepPointItem.Position.GCDistanceTo(AutorouteStartData.EndPosition) <= AutorouteStartData.MaxDistance)
            {
                if (!ListContainsPoint(AutorouteStartData.NotViaList, DepPointItem))
                {
                    Autoroute_Action?.Invoke("GetInitialDepPointList - Adding NAV aid to TempPointList");
                    DepPointList.Add(DepPointItem);
                }

                // The via check runs after the not-via check, so a via-listed point is still
                // forced in even if it is also excluded. This applies only within MaxDistance.
                if (ListContainsPoint(AutorouteStartData.ViaList, DepPointItem) == true)
                {
                    Autoroute_Action?.Invoke("GetInitialDepPointList - ViaList contains NAV aid - TempPointList is cleared and NAV aid is added as only dep-option");
                    DepPointList.Clear();
                    DepPointList.Add(DepPointItem);
                }
            }
        }
        /// <summary>
        /// Finds departure candidates among fixes near the departure when no SID point is usable.
        /// It reads only the AutorouteStartData property. The first search is centred on ADEP
        /// itself with radius SIDDist + 15; for example, a 600 nm route gives 60 capped to 45, so
        /// the radius is 60.
        /// </summary>
        private List<AutorouteDeparturePoint> GetDepPointListWithNoSidPoints()
        {
            List<AutorouteDeparturePoint> DepPointList = new List<AutorouteDeparturePoint>();

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("GetInitialDepPointList - Getting SIDDist");
            }

            // The search centre distance is a tenth of the route length, capped at 45 nm, and the
            // radius is that plus 15. For example, a 300 nm route gives 30 and 45.
            int SIDDist = (int)Math.Round((AutorouteStartData.ADEP.Position.GCDistanceTo(AutorouteStartData.DEST.Position) / 10));

            if (SIDDist > 45) SIDDist = 45;

            int FindNAVBLTRPrecision = SIDDist + 15;

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("GetInitialDepPointList - Finding RefPos");
            }
            double courseToDest = AutorouteStartData.ADEP.Position.CourseTo(AutorouteStartData.DEST.Position);
            clsPosition RefPos = AutorouteStartData.ADEP.Position.DistanceCourse(SIDDist, courseToDest);

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("GetInitialDepPointList - No SIDPoints found - Creating NAVList - Distance 'Radius' NM from ADEP");
            }
            // The waypoints come from the route's bounding box and are then kept only if they lie
            // strictly inside the radius around the centre.
            var navList = LoadNAVFromSQL(AutorouteStartData.OrigBLPos, AutorouteStartData.OrigTRPos, AutorouteStartData.ADEP.Position, FindNAVBLTRPrecision);
            // With fewer than three fixes found, the search moves along the course: 135 nm out
            // (radius 150) for routes over 270 nm, or to the midpoint otherwise.
            if (navList.Count < 3)
            {
                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("GetInitialDepPointList - Finding New RefPos");
                }
                FindNAVBLTRPrecision = 135;
                if (AutorouteStartData.ADEP.Position.GCDistanceTo(AutorouteStartData.DEST.Position) > (FindNAVBLTRPrecision * 2))
                {
                    SIDDist = FindNAVBLTRPrecision;
                }
                else
                {
                    // Example for the shorter case: a 200 nm route gives SIDDist 100 and a radius
                    // of 115 around the point 100 nm along the course.
                    SIDDist = (int)Math.Round((AutorouteStartData.ADEP.Position.GCDistanceTo(AutorouteStartData.DEST.Position) / 2));
                }

                FindNAVBLTRPrecision = SIDDist + 15;

                RefPos = AutorouteStartData.ADEP.Position.DistanceCourse(SIDDist, courseToDest);

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("GetInitialDepPointList - No SIDPoints found - Creating NAVList - Distance 'Radius' NM from RefPos");
                }
                navList = LoadNAVFromSQL(AutorouteStartData.OrigBLPos, AutorouteStartData.OrigTRPos, RefPos, FindNAVBLTRPrecision);
            }
            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("GetInitialDepPointList - Creating TempPointList from NAVList");
            }
            // Candidates keep the order the helper returned. SortDepPointsByDist orders them later
            // in GetInitialDepPointList.
            foreach (var navItem in navList)
            {
                if (!ListContainsPoint(AutorouteStartData.NotViaList, navItem))
                {
                    DepPointList.Add(new AutorouteDeparturePoint(navItem));
                }

                // A fix on the via list replaces every candidate and stops the scan, even if the
                // same fix is also on the not-via list.
                if (ListContainsPoint(AutorouteStartData.ViaList, navItem))
                {
                    DepPointList.Clear();
                    DepPointList.Add(new AutorouteDeparturePoint(navItem));
                    break;
                }
            }
            return DepPointList;
        }
        /// <summary>
        /// A null centre gives an empty list without querying. Waypoints without a position are
        /// skipped, and the radius test is strict, so a fix exactly at the radius is excluded.
        /// </summary>
        private List<IPoint> LoadNAVFromSQL(clsPosition origBlPos, clsPosition origTrPos, clsPosition position, int precision)
        {
            if (position == null)
                return new List<IPoint>();

            return (from n 
                    in NAVDataHelperInstance.GetNearbyWaypoints(origBlPos, origTrPos) 
                    where (n.Position != null && CalculateDistance(n.Position, position) < precision) 
                    select n)
                .ToList();
        }
        /// <summary>
        /// Sums the two legs through viaPos. For example, 30 nm to the via point and 70 nm on from
        /// it give 100.
        /// </summary>
        private double CalculateViaDistance(clsPosition fromPos, clsPosition toPos, clsPosition viaPos)
        {
            return fromPos.GCDistanceTo(viaPos) + viaPos.GCDistanceTo(toPos);
        }
        /// <summary>
        /// These overloads convert ISphericalCoordinate values to clsPosition so that every path
        /// ends in GCDistanceTo. A null on either side returns 0 instead of throwing, so a missing
        /// position behaves as if it coincided with the other point.
        /// </summary>
        private double CalculateDistance(SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate fromPosition, clsPosition toPosition)
        {
            if (fromPosition == null || toPosition == null)
                return 0;

            return CalculateDistance(new clsPosition(fromPosition.Latitude, fromPosition.Longitude), toPosition);
        }
        private double CalculateDistance(clsPosition fromPosition, SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate toPosition)
        {
            if (fromPosition == null || toPosition == null)
                return 0;

            return CalculateDistance(fromPosition, new clsPosition(toPosition.Latitude, toPosition.Longitude));
        }
        private double CalculateDistance(SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate fromPosition, SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate toPosition)
        {
            if (fromPosition == null || toPosition == null)
                return 0;

            return CalculateDistance(new clsPosition(fromPosition.Latitude, fromPosition.Longitude), new clsPosition(toPosition.Latitude, toPosition.Longitude));
        }
        /// <summary>
        /// The static base overload, used by the static ellipse check as well as the instance code.
        /// It is the only place that measures the distance.
        /// </summary>
        private static double CalculateDistance(clsPosition fromPosition, clsPosition toPosition)
        {
            if (fromPosition == null || toPosition == null)
                return 0;

            return fromPosition.GCDistanceTo(toPosition);
        }
        /// <summary>
        /// Picks the nearest candidate to the given position from the NDBs and the two high-power
        /// VHF types inside the route's bounding box. The box comes from the property, not from the
        /// position. An empty pool returns null. A candidate without a position measures 0 and
        /// wins, and on equal distances the earlier candidate is kept.
        /// </summary>
        private AutorouteDeparturePoint GetClosestDepPoint(clsPosition position)
        {
            var navWrappers = new List<IPoint>();
            var navList = NAVDataHelperInstance.GetNearbyWaypoints(AutorouteStartData.OrigBLPos, AutorouteStartData.OrigTRPos);

            navWrappers.AddRange(navList.OfType<ENDBNavaid>());
            navWrappers.AddRange(
                navList.OfType<EVHFNavaid>().Where(v => v.Type == EVHFType.HighPowerBeacon || v.Type == EVHFType.HighPowerWithDME)
                );

            AutorouteDeparturePoint DepPoint = null;
            if (navWrappers == null)
                return DepPoint;
            // A single candidate is returned without any distance calculation. Only NDBs and
            // high-power VOR types are considered.
            if (navWrappers.Count == 1)
            {
                DepPoint = new AutorouteDeparturePoint(navWrappers[0]);
                return DepPoint;
            }


            double shortestDist = -1;

            foreach (var navWrapper in navWrappers)
            {
                double dist = CalculateDistance(position, navWrapper.Position);
                // The -1 sentinel accepts the first candidate, and the strict < keeps the earlier
                // of two equally near candidates.
                if ((dist < shortestDist) || Math.Abs(shortestDist - -1) < double.Epsilon)
                {
                    DepPoint = new AutorouteDeparturePoint(navWrapper);
                    shortestDist = dist;
                }
            }
            return DepPoint;
        }
        /// <summary>
        /// Combines the departure airport's SIDs with its departure points, drops entries blocked
        /// by NoUseSidList, and keeps one entry per enroute point. The returned list is ordered
        /// later by SortDepPointsByDist.
        /// </summary>
        private List<AutorouteDeparturePoint> GetSIDPointsList(clsAutorouteStartData autorouteStartData)
        {
            Dictionary<int, AutorouteDeparturePoint> RetVal = new Dictionary<int, AutorouteDeparturePoint>();
            try
            {
                List<SidStarWrapper> sidPoints = new List<SidStarWrapper>();

                var sidp = GetSIDListForAirport(autorouteStartData.ADEP.Id);

                if (sidp != null)
                {
                    sidPoints.AddRange(sidp);
                }

                sidPoints.AddRange(GetDepPointsForAirport(autorouteStartData.ADEP.Id));

                if (!sidPoints.Any())
                {
                    return RetVal.Values.ToList();
                }

                foreach (SidStarWrapper sid in sidPoints)
                {
                    // Departure points are deduplicated by the enroute point's numeric Id; the
                    // first SID that reaches a point wins.
                    if (!RetVal.ContainsKey(sid.EnroutePoint.Id) && IsSIDAvailable(autorouteStartData, sid.Identifier, sid.EnroutePoint.Identifier))
                    {
                        AutorouteDeparturePoint RetSI = new AutorouteDeparturePoint(sid);
                        RetVal.Add(sid.EnroutePoint.Id, RetSI);
                    }
                }
                return RetVal.Values.ToList();
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - SQLData - GetSIDPointsList", ex);
            }
        }
        /// <summary>
        /// An empty or null airport ID returns an empty collection without querying the repository.
        /// Otherwise the repository's SIDs are turned into one wrapper per usable path.
        /// </summary>
        private IEnumerable<SidStarWrapper> GetSIDListForAirport(string airportICAOIdentifier)
        {
            List<SidStarWrapper> procedures = new List<SidStarWrapper>();

            if (string.IsNullOrEmpty(airportICAOIdentifier))
            {
                return procedures;
            }
            var sidList = NAVRepo.GetSIDListForAirport(airportICAOIdentifier);

            return GetSidStarWrapperCollection(sidList);
        }
        /// <summary>
        /// Same as GetSIDListForAirport but for the airport's departure points. Both feed
        /// GetSidStarWrapperCollection, so both follow the same radar-only rule.
        /// </summary>
        private IEnumerable<SidStarWrapper> GetDepPointsForAirport(string airportICAOIdentifier)
        {
            List<SidStarWrapper> procedures = new List<SidStarWrapper>();

            if (string.IsNullOrEmpty(airportICAOIdentifier))
            {
                return procedures;
            }
            var depPointList = NAVRepo.GetDepPointsForAirport(airportICAOIdentifier);
            return GetSidStarWrapperCollection(depPointList);
        }
        /// <summary>
        /// Produces one wrapper per usable complete path for each runway connection of each
        /// procedure. Examples: parts [A-C, D-F, radar] give a wrapper at F; parts [radar, A-C]
        /// give none; parts [A-C] with no radar part give a wrapper at the path's last point.
        /// </summary>
        private IEnumerable<SidStarWrapper> GetSidStarWrapperCollection(IEnumerable<ESIDSTAR> sidList)
        {
            List<SidStarWrapper> procedures = new List<SidStarWrapper>();
            if (sidList == null)
            {
                return procedures;
            }
            foreach (ESIDSTAR sid in sidList)
            {
                foreach (ERunway runway in sid.RunwayConnections)
                {
                    foreach (ESIDSTARMultiPartPath path in sid.GetCompletePaths(runway))
                    {
                        if(path == null || !path.Any())
                        {
                            continue;
                        }

                        // Any radar-only part disqualifies the path unless it is only the final
                        // part. In that case the last fix before the vectoring becomes the
                        // departure point.
                        if (path.Paths.Any(p => p.Part.ByATCOnly == ByATCType.ByRadarOnly))
                        {
                            if(path.Paths.Count > 1 && path.Paths.Last().Part.ByATCOnly == ByATCType.ByRadarOnly)
                            {
                                var restOfList = GetAllPathsButLast(path.Paths);
                                if(!restOfList.Any(p => p.Part.ByATCOnly == ByATCType.ByRadarOnly)) 
                                {
                                    var lastWp = restOfList.Last().Points.Last();

                                    //Single point that serves as ArrPoint for trajectory - not valid SID
                                    var sidWrapper = new SidStarWrapper(sid, runway, lastWp);
                                    procedures.Add(sidWrapper);
                                }
                            }
                        }
                        else
                        {
                            procedures.Add(new SidStarWrapper(sid, runway, path.LastPoint()));
                        }
                    }
                }
            }

            return procedures;
        }
        /// <summary>
        /// Example: three parts give the first two. Callers in this class pass only lists of two or
        /// more parts. A one-part list is returned as the same object, so a caller must not change
        /// it.
        /// </summary>
        private List<ESIDSTARPath> GetAllPathsButLast(List<ESIDSTARPath> paths)
        {
            List<ESIDSTARPath> output = new List<ESIDSTARPath>();
            if(paths == null || !paths.Any())
            {
                return output;
            }
            // A single path is returned as is rather than an empty list, so callers still get the
            // one path that has radar-only handling.
            if (paths.Count == 1)
            {
                return paths;
            }

            output.AddRange(paths);
            output.RemoveAt(output.Count - 1);

            return output;
        }
        /// <summary>
        /// Mirror of GetAllPathsButLast, dropping the first part instead. LoadSTAR calls it only
        /// with two or more parts, so it gets a new list.
        /// </summary>
        private List<ESIDSTARPath> GetAllPathsButFirst(List<ESIDSTARPath> paths)
        {
            List<ESIDSTARPath> output = new List<ESIDSTARPath>();
            if(paths == null || !paths.Any())
            {
                return output;
            }
            if (paths.Count == 1)
            {
                return paths;
            }

            output.AddRange(paths);
            output.RemoveAt(0);

            return output;
        }
        /// <summary>
        /// A null departure point is treated as not listed. Otherwise the check runs on its
        /// navigation point.
        /// </summary>
        private bool ListContainsPoint(List<IPoint> List, AutorouteDeparturePoint depPoint)
        {
            if (depPoint == null)
                return false;
           return ListContainsPoint(List, depPoint.Point);
        }
        /// <summary>
        /// A null list or a null point throws inside the try and is rethrown with this method's
        /// name and the original as inner exception.
        /// </summary>
        private bool ListContainsPoint(List<IPoint> list, IPoint point)
        {
            bool result = false;
            try
            {
                foreach (IPoint item in list)
                {
                    if (item != null)
                    {
                        IPoint listItem = item;
                        // Points match when identifiers are equal and they are less than 1 nm
                        // apart. A missing position gives distance 0 and so matches on identifier
                        // alone.
                        if ((listItem.Identifier ?? "") == (point.Identifier ?? ""))
                        {
                            if ((CalculateDistance(listItem.Position, point.Position) < 1.0))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("AutorouteNAVDataHelper - ListContainsPoint", ex);
            }
        }
        /// <summary>
        /// Insertion order: each point goes before the first sorted point that it beats on both the
        /// ADEP-to-point-to-end total and the direct ADEP distance; otherwise it is appended. For
        /// example, with P (total 200, direct 50) present, Q (180, 40) goes before P, but R (180,
        /// 60) goes after it, so the order is not a strict sort by either measure.
        /// </summary>
        private List<AutorouteDeparturePoint> SortDepPointsByDist(List<AutorouteDeparturePoint> depPointList)
        {
            clsPosition tempPos;
            clsPosition pos;
            List<AutorouteDeparturePoint> sortedPoints = new List<AutorouteDeparturePoint>();

            try
            {
                foreach (AutorouteDeparturePoint dp in depPointList)
                {
                    bool added = false;
                    pos = dp.Position;

                    for (int i = 0; i <= sortedPoints.Count - 1; i++)
                    {
                        tempPos = sortedPoints[i].Position;

                        //Sort by total distance ADEP to Point + Point to DEST, to prefer points that are more in DEST direction
                        if(AutorouteStartData.ADEP.Position.GCDistanceTo(pos) + pos.GCDistanceTo(AutorouteStartData.EndPosition) < AutorouteStartData.ADEP.Position.GCDistanceTo(tempPos) + tempPos.GCDistanceTo(AutorouteStartData.EndPosition))
                        {
                            //Dist to pos smaller than dist to tempPos
                            if(AutorouteStartData.ADEP.Position.GCDistanceTo(pos) < AutorouteStartData.ADEP.Position.GCDistanceTo(tempPos))
                            {
                                sortedPoints.Insert(i, dp);
                                added = true;
                                break;
                            }
                        }
                    }

                    if (!added)
                    {
                        sortedPoints.Add(dp);
                    }
                }

                return sortedPoints;
            }
            catch (Exception ex)
            {
                throw new Exception("SortDepPointsByTotalDist", ex);
            }
        }
    }
}
