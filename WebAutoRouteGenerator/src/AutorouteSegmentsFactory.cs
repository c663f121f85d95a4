/*
 * Builds the pool of candidate route segments for one autoroute calculation, then prunes it.
 * CreateAutoRouteSegments runs up to four producers in parallel. Airway segments are built here;
 * direct-to, user-defined waypoint and SRS segments come from helper factories. It then merges the
 * results into the start data's AutoRouteSegments dictionary in a fixed order, calculates
 * distances, and removes segments that touch a NOT VIA point or fail the avoid-FIR test. Each
 * airway segment goes through separate forward and reverse filters for flight level, limits,
 * direction, TACAN prefix, CDR closure and RAD restriction. Static helpers at the end test
 * segments against the NAT track lists held in the start data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry;
using SelnoTix.Utility.ASGeometry.Coordinates;
using Microsoft.SqlServer.Types;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using log4net;
using ASBoundingBox = SelnoTix.Utility.ASGeometry.Primitives.ASBoundingBox;

namespace WebAutorouteGenerator
{
    /// <summary>
    /// One instance works on one clsAutorouteStartData. It fills and prunes that object's segment
    /// dictionaries in place and relays progress text from the helper factories it creates.
    /// </summary>
    public class AutorouteSegmentsFactory
    {
        #region events
        /// <summary>
        /// Signature for progress notifications; the string is a status line meant for display.
        /// </summary>
        public delegate void Autoroute_ActionEventHandler(string strAction);
        /// <summary>
        /// Raised both by this class and by the DCT, UDWP and SRS factories it subscribes to, so
        /// handlers can be called on worker threads while the producers run in parallel.
        /// </summary>
        public event Autoroute_ActionEventHandler Autoroute_Action;
        #endregion
        #region properties
        /// <summary>
        /// Both input and output: options, endpoints and limits are read from it, and its
        /// AutoRouteSegments and LowerAutoRouteSegments dictionaries are filled and filtered in
        /// place.
        /// </summary>
        public clsAutorouteStartData AutorouteStartData { get; set; }
        /// <summary>
        /// Running total that ReportNumberOfSegmentsAdded uses to turn the current dictionary size
        /// into a per-step difference; it is 0 until that method first runs, unless set from
        /// outside.
        /// </summary>
        public int SegmentCount { get; set; }
        public const string AllString = "/ALL/";

        /// <summary>
        /// Source of the airway list read in CreateAutorouteSegmentsFromAirways; set from the
        /// autoroute helper in the constructor.
        /// </summary>
        public NavigationDatabase.Route.NavigationRepository NavRepo { get; set; }

        /// <summary>
        /// Used for the RAD restriction check on each airway segment direction.
        /// </summary>
        private SelnoTix.NavigationDataManager.NavigationDataHelper NAVDataHelperInstance { get; set; }

        /// <summary>
        /// Passed to every helper factory and used for the avoid-FIR test in CheckAvoidFir.
        /// </summary>
        private AutorouteNAVDataHelper AutorouteNAVDataHelperInstance { get; set; }

        #endregion
        #region constructor
        // constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="autorouteStartData">the autoroute start data instance to use</param>
        /// <param name="autorouteNAVDataHelper">the autoroute NAV Data Helper instance to use</param>
        public AutorouteSegmentsFactory(clsAutorouteStartData autorouteStartData, AutorouteNAVDataHelper autorouteNAVDataHelper)
        {
            AutorouteStartData = autorouteStartData;
            NavRepo = autorouteNAVDataHelper.NAVRepo;
            AutorouteNAVDataHelperInstance = autorouteNAVDataHelper;
            // The general navigation helper is reached through the autoroute helper rather than
            // created here.
            NAVDataHelperInstance = AutorouteNAVDataHelperInstance.NAVDataHelperInstance;
            // The CDR handler is built once and reused for every closure check in both directions.
            CDRHandlerInstance = new CDRHandler(autorouteStartData, NAVDataHelperInstance);
        }

        #endregion
        #region methods
        /// <summary>
        /// Creates AutorouteSegments, from airways, direct-to and SRS items.
        /// </summary>
        public void CreateAutoRouteSegments()
        {
            // Any failure, including the exception WaitAll throws when a producer task fails, is
            // rethrown as a plain Exception whose message is the full text of the original, so
            // callers can only catch Exception.
            try
            {
                bool calculateDistance = false;
                // Segments are rebuilt only when none exist yet or ReloadSegments is set;
                // otherwise the method does nothing, and the earlier merge and filtering stay as
                // they were.
                if (AutorouteStartData.AutoRouteSegments.Count == 0 || AutorouteStartData.ReloadSegments)
                    calculateDistance = true;


                if (calculateDistance)
                {
                    Writelog("Creating AutorouteSegments");

                    // Every task added here is awaited together, so the producers overlap instead
                    // of running one after another.
                    List<Task> tasks = new List<Task>();

                    Dictionary<string, clsAutoRouteSegment> udwpAutorouteSegments=null;
                    // UDWP segments are produced only when the route starts at a user-defined
                    // waypoint; otherwise udwpAutorouteSegments stays null and the merge skips it.
                    if (AutorouteStartData.FromItem != null && AutorouteStartData.FromItem.Type == AutorouteItemType.UserDefinedWaypoint)
                    {
                        // The lambda stores its result in the local as well as returning it, so
                        // the dictionary can be read after WaitAll without touching the task's
                        // Result.
                        Task<Dictionary<string, clsAutoRouteSegment>> udwpItems = Task.Run(() =>
                            udwpAutorouteSegments = CreateUDWPAutorouteSegments()
                        );
                        
                        tasks.Add(udwpItems);
                    }

                    Dictionary<string, clsAutoRouteSegment> airwayAutorouteSegments = null;
            
                    Task<Dictionary<string, clsAutoRouteSegment>> airwayItems = Task.Run(() => airwayAutorouteSegments = CreateAutorouteSegmentsFromAirways());
                    tasks.Add(airwayItems);
                    
                    
                    Dictionary<string, clsAutoRouteSegment> srsAutorouteSegments = null;
                    Task<Dictionary<string, clsAutoRouteSegment>> srsItems = Task.Run(() => srsAutorouteSegments = CreateSRSAutorouteSegments());
                    tasks.Add(srsItems);
                    
                    Dictionary<string, clsAutoRouteSegment> dctAutorouteSegments = null;
                    Task<Dictionary<string, clsAutoRouteSegment>> dctSegments =
                        Task.Run(() => dctAutorouteSegments = CreateDCTAutorouteSegments());
                    tasks.Add(dctSegments);
                    // Blocks until every producer has finished; if any task threw, WaitAll throws
                    // and none of the merging below runs.
                    Task.WaitAll(tasks.ToArray());
                    Writelog("AutorouteSegments created. Adding them to AutoRouteSegments.Collection");
                    
                    // Add AR segments from airways:
                    ReportNumberOfSegmentsAdded("Before creating AutorouteSegments from airways");
                    // Merge order sets priority, because AddSegmentToAutorouteSegments keeps the
                    // first value for a key. An airway segment therefore wins over a DCT, UDWP,
                    // short-distance DCT or SRS segment with the same key.
                    foreach (var segmentKeyAndValue in airwayAutorouteSegments)
                    {
                        AddSegmentToAutorouteSegments(AutorouteStartData,segmentKeyAndValue);
                    }
                    
                    ReportNumberOfSegmentsAdded("After creating AutorouteSegments from airways");

                    // Add AR segments from DCT:
                    foreach (var segmentKeyAndValue in dctAutorouteSegments)
                    {
                        AddSegmentToAutorouteSegments(AutorouteStartData, segmentKeyAndValue);
                    }
                    ReportNumberOfSegmentsAdded("After creating DCT AutorouteSegments");

                    if (udwpAutorouteSegments != null)
                    {
                        // Add AR segments from UDWP:
                        foreach (var segmentKeyAndValue in udwpAutorouteSegments)
                        {
                            AddSegmentToAutorouteSegments(AutorouteStartData, segmentKeyAndValue);
                        }
                        ReportNumberOfSegmentsAdded("After creating UDWP AutorouteSegments");
                    }

                    // Short-distance DCT segments are built on this thread after the parallel
                    // merge, so they too fill only keys not already taken.
                    if (AutorouteStartData.ShouldCreateShortDistanceDCTAutorouteSegments)
                        CreateShortDistanceDCTAutorouteSegments(AutorouteStartData);
            
                    Writelog($"Calculating distance for {AutorouteStartData.AutoRouteSegments.Count} AutoRouteSegments");


                    // Progress events from this method are raised only when the shared
                    // RaiseActionEvents flag is on.
                    if (AutorouteShared.RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke(
                            "Calculating distance for " + AutorouteStartData.AutoRouteSegments.Count + " AutoRouteSegments");
                    }

                    // Great circle or CALVELIA distance, depending on CalcMethod.
                    var distanceCalculator = GetDistanceCalculator(AutorouteStartData);
                    // Distances are calculated before the SRS segments are merged, so SRS segments
                    // added below do not pass through this calculator here.
                    distanceCalculator.CalcDist(AutorouteStartData.AutoRouteSegments, false);
            
                    Writelog(
                        $"Distance for {AutorouteStartData.AutoRouteSegments.Count} AutoRouteSegments calculated using: {distanceCalculator.GetType()}");

                    // The same calculator instance handles LowerAutoRouteSegments next; the
                    // message is raised before that call.
                    if (AutorouteShared.RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Calculating distance for " + AutorouteStartData.LowerAutoRouteSegments.Count + " LowerAutoRouteSegments");
                    }
                    // Processing LowerAutoRouteSegments:
                    distanceCalculator.CalcDist(AutorouteStartData.LowerAutoRouteSegments, false);

                    // SRS segments join only after the distance pass; a key already present from
                    // an earlier source keeps its existing segment.
                    foreach (var segmentKeyAndValue in srsAutorouteSegments)
                    {
                        AddSegmentToAutorouteSegments(AutorouteStartData, segmentKeyAndValue);
                    }

                    ReportNumberOfSegmentsAdded("After creating AutorouteSegments from SRS");

                    // NOT VIA and avoid-FIR filtering run last, on the merged sets, so they remove
                    // matching segments whatever source produced them.
                    CheckNotVia(AutorouteStartData, ref AutorouteStartData.AutoRouteSegments);
                    CheckNotVia(AutorouteStartData, ref AutorouteStartData.LowerAutoRouteSegments);

                    // Timestamps bracket each avoid-FIR pass for the debug log; the hh specifier
                    // gives a 12-hour clock.
                    var start = DateTime.UtcNow;
                    Writelog($"Start checking AvoidFIR for AutorouteSegments: {start:yyyyMMdd hh:mm:ss:t}");
                    CheckAvoidFir(AutorouteStartData, ref AutorouteStartData.AutoRouteSegments);
                    var stop = DateTime.UtcNow;
                    Writelog($"AvoidFIR for AutorouteSegments checked: {stop:yyyyMMdd hh:mm:ss:t}. Time spent: {stop.Subtract(start).TotalSeconds}");

                    start = DateTime.UtcNow;
                    Writelog($"Start checking AvoidFIR for LowerAutoRouteSegments: {start:yyyyMMdd hh:mm:ss:t}");
                    CheckAvoidFir(AutorouteStartData, ref AutorouteStartData.LowerAutoRouteSegments);
                    stop = DateTime.UtcNow;
                    Writelog(
                        $"AvoidFIR for LowerAutoRouteSegments checked: {stop:yyyyMMdd hh:mm:ss:t}. Time spent: {stop.Subtract(start).TotalSeconds}");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Picks the distance calculator. Distance gives the great circle calculator; every
        /// other CalcMethod gives CALVELIA, which is built with the start data.
        /// </summary>
        internal static DistanceCalculator GetDistanceCalculator(clsAutorouteStartData autorouteStartData)
        {
            // Construction failures of either calculator are rethrown as a plain Exception that
            // carries the original text.
            try
            {
                // Processing AutoRouteSegments
                if (autorouteStartData.CalcMethod == AutorouteCalcMethod.Distance)
                {
                    return new GCDistanceCalculator();
                }

                return new CALVELIADistanceCalculator(autorouteStartData);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Adds only new keys, so the first source to supply a key keeps it. For example, an airway
        /// segment under key K stays when a DCT segment under K arrives later.
        /// </summary>
        private void AddSegmentToAutorouteSegments(clsAutorouteStartData startData, KeyValuePair<string, clsAutoRouteSegment> segmentKeyAndValue)
        {
            if (!startData.AutoRouteSegments.ContainsKey(segmentKeyAndValue.Key))
                AutorouteStartData.AutoRouteSegments.Add(segmentKeyAndValue.Key, segmentKeyAndValue.Value);
        }

        /// <summary>
        /// Removes each segment whose from or to point matches a NOT VIA entry, as judged by the
        /// point-level overload. Ids are collected first because a Dictionary cannot change while
        /// its Values are being enumerated. Removal is by segment Id, so it reaches entries whose
        /// key equals their Id.
        /// </summary>
        internal static void CheckNotVia(clsAutorouteStartData AutorouteStartData,
            ref Dictionary<string, clsAutoRouteSegment> ARSegmentList)
        {
            List<string> badSegments = new List<string>();
            try
            {
                foreach (clsAutoRouteSegment ARSegment in ARSegmentList.Values)
                {
                    if (!CheckNotVia(AutorouteStartData, ARSegment.FromPoint, ARSegment.ToPoint))
                    {
                        badSegments.Add(ARSegment.Id);
                    }
                }

                foreach (string badSeg in badSegments)
                {
                    // The ContainsKey guard skips an Id that appears twice or is not used as a
                    // key.
                    if (ARSegmentList.ContainsKey(badSeg))
                        ARSegmentList.Remove(badSeg);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", ex);
            }
        }

        /// <summary>
        /// Same collect-then-remove pattern as CheckNotVia, but each segment is tested in parallel;
        /// the ConcurrentBag gathers ids from the worker threads without extra locking.
        /// </summary>
        internal void CheckAvoidFir(clsAutorouteStartData AutorouteStartData, ref Dictionary<string, clsAutoRouteSegment> ARSegmentList)
        {
            ConcurrentBag<string> SegmentsToRemove = new ConcurrentBag<string>();
            try
            {
                // A null or empty AvoidFIR means no FIR is to be avoided, so the dictionary is
                // left as it is.
                if (string.IsNullOrEmpty(AutorouteStartData.AvoidFIR))
                    return;

                Parallel.ForEach(ARSegmentList.Values, ARSegment =>
                {
                    // A false result from the helper marks the segment for removal.
                    if (!AutorouteNAVDataHelperInstance.CheckAvoidFIR(ARSegment, AutorouteStartData.AvoidFIR))
                    {
                        SegmentsToRemove.Add(ARSegment.Id);
                    }
                });

                // Removal happens on the calling thread after Parallel.ForEach has returned, so
                // the dictionary is never changed while the workers read it.
                foreach (string badSeg in SegmentsToRemove)
                {
                    if (ARSegmentList.ContainsKey(badSeg))
                        ARSegmentList.Remove(badSeg);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", ex);
            }
        }

        /// <summary>
        /// Returns false when an endpoint matches a NOT VIA entry by identifier and lies less than
        /// 1 from it by great circle distance. For each entry the to point is tested only when the
        /// from identifier differs from that entry's identifier.
        /// </summary>
        internal static bool CheckNotVia(clsAutorouteStartData AutorouteStartData, IPoint FromPoint, IPoint ToPoint)
        {
            // Stays true when the NOT VIA list is empty.
            var OKFlag = true;
            // Check against NOT VIA list
            try
            {
                foreach (IPoint notVia in AutorouteStartData.NotViaList)
                {
                    // Are any of the vias on a NOT VIA list?
                    if ((FromPoint.Identifier ?? "") == (notVia.Identifier ?? ""))
                    {
                        // The distance test tells apart points that share an identifier but lie
                        // far apart. Null identifiers compare as empty strings, so two unnamed
                        // points match when they are within 1 of each other.
                        if (CalculateDistance(FromPoint.Position, notVia.Position) < 1d)
                        {
                            OKFlag = false;
                            // One matching entry is enough; the rest of the list is skipped.
                            break;
                        }
                    }
                    else if ((ToPoint.Identifier ?? "") == (notVia.Identifier ?? ""))
                    {
                        if (CalculateDistance(ToPoint.Position, notVia.Position) < 1d)
                        {
                            OKFlag = false;
                            break;
                        }
                    }
                }

                return OKFlag;
            }
            catch (Exception ex)
            {
                throw new Exception("AutorouteClasses - AutorouteShared", ex);
            }
        }

        /// <summary>
        /// These overloads convert ISphericalCoordinate values to clsPosition, so every path ends
        /// in clsPosition.GCDistanceTo.
        /// </summary>
        private static double CalculateDistance(ISphericalCoordinate fromPosition, ISphericalCoordinate toPosition)
        {
            return CalculateDistance(new clsPosition(fromPosition.Latitude, fromPosition.Longitude), toPosition);
        }
        
        private static double CalculateDistance(ISphericalCoordinate fromPosition, clsPosition toPosition)
        {
            return CalculateDistance(new clsPosition(fromPosition.Latitude, fromPosition.Longitude), toPosition);
        }

        private static double CalculateDistance(clsPosition fromPosition, ISphericalCoordinate toPosition)
        {
            var toPosition2 = new clsPosition(toPosition.Latitude, toPosition.Longitude);
            return CalculateDistance(fromPosition, toPosition2);
        }


        /// <summary>
        /// Great circle distance in the unit GCDistanceTo returns; the thresholds of 1 and 100 in
        /// this class are compared against this value.
        /// </summary>
        private static double CalculateDistance(clsPosition fromPosition, clsPosition toPosition)
        {
            var gcDistance = fromPosition.GCDistanceTo(toPosition);

            return gcDistance;
        }

        /// <summary>
        /// Builds short-distance DCT segments with a new helper factory and merges them
        /// first-key-wins into the start data's dictionary.
        /// </summary>
        private void CreateShortDistanceDCTAutorouteSegments(clsAutorouteStartData autorouteStartData)
        {
            AutorouteDCTSegmentsFactory segmentFactory = new AutorouteDCTSegmentsFactory(autorouteStartData, AutorouteNAVDataHelperInstance);
            // Unsubscribing before subscribing keeps at most one copy of the relay handler on the
            // factory.
            segmentFactory.Autoroute_Action -= SegmentFactory_Autoroute_Action;
            segmentFactory.Autoroute_Action += SegmentFactory_Autoroute_Action;
            var shortDistanceDctAutorouteSegments = segmentFactory.CreateShortDistanceDCTAutorouteSegments();

            foreach (var segmentKeyAndValue in shortDistanceDctAutorouteSegments)
            {
                AddSegmentToAutorouteSegments(autorouteStartData, segmentKeyAndValue);
            }
        }


        /// <summary>
        /// Turns the running total into a difference. With SegmentCount at 0 and 120 segments
        /// present, it reports 120 added and stores 120; a later call at 150 reports 30. The event
        /// fires whatever RaiseActionEvents says.
        /// </summary>
        private void ReportNumberOfSegmentsAdded(string Text)
        {
            SegmentCount = AutorouteStartData.AutoRouteSegments.Count - SegmentCount;
            Autoroute_Action?.Invoke(Text + ": " + SegmentCount + " segments added");
            SegmentCount = AutorouteStartData.AutoRouteSegments.Count;
        }

         /// <summary>
         /// Creatse AutorouteSegments from DCT from airways.
         /// </summary>
        private Dictionary<string, clsAutoRouteSegment> CreateDCTAutorouteSegments()
        {
            // A new DCT factory is created for each call, and its progress events are relayed
            // through this class's Autoroute_Action.
            var segmentFactory = new AutorouteDCTSegmentsFactory(AutorouteStartData, AutorouteNAVDataHelperInstance);
            segmentFactory.Autoroute_Action -= SegmentFactory_Autoroute_Action;
            segmentFactory.Autoroute_Action += SegmentFactory_Autoroute_Action;
            var DctAutorouteSegments = segmentFactory.CreateDCTAutorouteSegments();
            return DctAutorouteSegments;
        }

        /// <summary>
        /// Passes a helper factory's message unchanged to this class's subscribers.
        /// </summary>
        private void SegmentFactory_Autoroute_Action(string strAction)
        {
            Autoroute_Action?.Invoke(strAction);
        }

        /// <summary>
        /// Creates autoroute segments without distance, from UDWP from airways.
        /// </summary>
        private Dictionary<string, clsAutoRouteSegment> CreateUDWPAutorouteSegments()
        {
            // Runs on a worker thread inside CreateAutoRouteSegments, and only when the start item
            // is a user-defined waypoint.
            var segmentFactory = new AutorouteUDWPSegmentsFactory(AutorouteStartData, AutorouteNAVDataHelperInstance);
            segmentFactory.Autoroute_Action -= SegmentFactory_Autoroute_Action;
            segmentFactory.Autoroute_Action += SegmentFactory_Autoroute_Action;
            
            return segmentFactory.CreateUDWPAutorouteSegments();
        }

        /// <summary>
        /// Creates AutorouteSegments from SRS from airways.
        /// </summary>
        private Dictionary<string, clsAutoRouteSegment> CreateSRSAutorouteSegments()
        {
            // Runs on a worker thread; its output is merged only after the distance pass in
            // CreateAutoRouteSegments.
            var segmentFactory = new AutorouteSRSSegmentsFactory(AutorouteStartData, AutorouteNAVDataHelperInstance);
            segmentFactory.Autoroute_Action -= SegmentFactory_Autoroute_Action;
            segmentFactory.Autoroute_Action += SegmentFactory_Autoroute_Action;
            var dctAutorouteSegments = segmentFactory.CreateAutorouteSegmentsFromSRS();
            return dctAutorouteSegments;
        }
    
        /// <summary>
        /// Creates AutorouteSegments from airways.
        /// </summary>
        public Dictionary<string, clsAutoRouteSegment> CreateAutorouteSegmentsFromAirways()
        {
            // Segments whose MaxFL is at or above the requested level collect in
            // autorouteSegments, and those below it in lowerAutorouteSegments; the two are
            // combined before returning.
            Dictionary<string, clsAutoRouteSegment> autorouteSegments = new Dictionary<string, clsAutoRouteSegment>();
            Dictionary<string, clsAutoRouteSegment> lowerAutorouteSegments = new Dictionary<string, clsAutoRouteSegment>();

            
            try
            {
                // Cancellation returns what has been collected so far. Here that is an empty
                // dictionary; inside the loop it is a partial one, with the lower segments not yet
                // merged.
                if (AutorouteStartData.Cancelled)
                {
                    return autorouteSegments;
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Getting airways from Navigation repository");
                }
                // The repository's full airway list; the two filters below keep the airways near
                // the area of interest.
                var allAirways = NavRepo.Airways;

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Applying filter IsPointInsideOrigBounds");
                }
                // First filter: keep airways with at least one segment endpoint inside the
                // original box defined by OrigBLPos and OrigTRPos.
                var filteredAirways = allAirways
                    .Where(a => a.Segments.Any(s => IsPointInsideOrigBounds(s.From) || IsPointInsideOrigBounds(s.To)))
                    .ToList();

                var adepPos = new ASSphereCoord2D(AutorouteStartData.ADEP.Position.Latitude, AutorouteStartData.ADEP.Position.Longitude);
                var destPos = new ASSphereCoord2D(AutorouteStartData.DEST.Position.Latitude, AutorouteStartData.DEST.Position.Longitude);
                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Adding Dep/Dest Airways");
                }
                // Second filter: add airways with a segment whose from point is less than 200 from
                // departure or destination, as measured by CalcDistanceTo. An airway that passes
                // both filters appears twice and is processed twice; the ContainsKey checks in the
                // add methods keep the first copy of each segment.
                filteredAirways.AddRange(allAirways
                        .Where(a => a.Segments.Any(s => s.From.Position.CalcDistanceTo(adepPos) < 200.0
                                                        || s.From.Position.CalcDistanceTo(destPos) < 200.0)));

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Iterating through filtered airways - adding segments (forward and reverse)");
                }
                // Airways are walked in descending identifier order, which decides which airway's
                // segment is kept when two produce the same Id.
                foreach (var airway in filteredAirways.OrderByDescending(a => a.Identifier))
                {
                    foreach (var airwaySegment in airway.Segments)
                    {
                        if (AutorouteStartData.Cancelled)
                        {
                            return autorouteSegments;
                        }

                        // Each stored airway segment can yield two autoroute segments, one for
                        // each direction, filtered independently.
                        AddAirwaySegmentToAutorouteSegments(autorouteSegments, lowerAutorouteSegments, airwaySegment);
                        AddReverseAirwaySegmentToAutorouteSegments(autorouteSegments, lowerAutorouteSegments, airwaySegment);
                    }
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Iterating through lower autoroute segments - adding them to autoroute segments");
                }
                // Lower segments are merged last, so they never replace an upper segment under the
                // same key.
                foreach (string segmentKey in lowerAutorouteSegments.Keys)
                {
                    if (!autorouteSegments.ContainsKey(segmentKey))
                        autorouteSegments.Add(segmentKey, lowerAutorouteSegments[segmentKey]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return autorouteSegments;
        }

        /// <summary>
        /// Applies the forward filters to one airway segment and stores the result in the upper or
        /// lower dictionary. The filters run in this order: minimum level, closure by level and
        /// limits, direction, TACAN, CDR, RAD, NOT VIA. The first one that fails drops the segment.
        /// </summary>
        private void AddAirwaySegmentToAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, Dictionary<string, clsAutoRouteSegment> lowerAutorouteSegments, EAirwaySegment airwaySegment)
        {
            // Get Flightlevel fomr AutorouteStartData's Flightlevel property
            var Flightlevel = AutorouteStartData.Flightlevel;
            // These local copies may be lowered below for segments near the destination; the start
            // data's own levels are not changed.
            var ATCFlightlevel = AutorouteStartData.ATCFlightlevel;

            // If airwaySegment is nothing do nothing:
            if (airwaySegment == null)
                return;
            
            
            // Get maxFl and minFl from the airway segment: 
            SelnoTix.NavigationDataManager.NavigationDataHelper.TryGetFlightlevelAsInteger(airwaySegment.MaxFlightLevel, out var maxFl);
            SelnoTix.NavigationDataManager.NavigationDataHelper.TryGetFlightlevelAsInteger(airwaySegment.MinFlightLevel, out var minFl);
            // A segment whose lowest usable level is above the requested level cannot be flown at
            // that level.
            if (minFl > AutorouteStartData.Flightlevel) // If the minimum flight level is greater than the FL we are interested in, return
            {
                return;
            }

            // Get the from and to position of the airway segment
            var fromPos = airwaySegment.From;
            var toPos = airwaySegment.To;
            
            // Check if airway segment should be closed
            var airwaySegmentClosed = ShouldAirwaySegmentBeClosed(fromPos.Position, toPos.Position, minFl, maxFl);

            // Check if autosegment is within lower awys near dest and adjust FL to lower autorute segment if that is the case:
            if (!airwaySegmentClosed)
            {
                // Only a segment that passed the closure check can be lowered. With
                // UseLowerAwysNearDest set, a low-ceiling segment passes that check only when its
                // from point is within 100 of the destination, and this condition tests the same
                // thing again.
                if (AutorouteStartData.UseLowerAwysNearDest)
                {
                    // Adjust Flightlevel and ATCFlightlevel to lower autoroute segment
                    if (maxFl < AutorouteStartData.Flightlevel &&
                        CalculateDistance(fromPos.Position, AutorouteStartData.DEST.Position) <= 100.0)
                    {
                        // Rounds the segment ceiling down to a multiple of 10: a maxFl of 245
                        // gives Fix(24.5) = 24, times 10 = 240, which is then used as both levels
                        // for this segment.
                        Flightlevel = (int) (Math.Round(Conversion.Fix(maxFl / 10d) * 10d));
                        ATCFlightlevel = Flightlevel;
                    }
                }
            }

            // A segment that may be flown only in reverse is closed for the forward direction.
            if (airwaySegment.Direction == EAirwaySegment.DirectionType.Reverse)
            {
                airwaySegmentClosed = true;
            }

            // Check if airway is a tactan route and if TACANROUTES is true
            if (IsTacanRoute(airwaySegment.Airway.Identifier))
            {
                // TACAN routes, recognised by identifier prefix, are dropped unless the start data
                // allows them.
                if (!AutorouteStartData.UseTacanRoutes)
                {
                    airwaySegmentClosed = true;
                }
            }
            
            // Closure by level, limits, direction or TACAN stops processing before the CDR and RAD
            // lookups.
            if (airwaySegmentClosed)
            {
                return;
            }

            // Check airwaySegmentClosure if CDR routing
            if (CDRHandlerInstance.CDRClosure(AutorouteStartData, airwaySegment) == -1)
            {
               // A CDR closure result of -1 drops the segment; any other result lets it continue.
               return;
            }

            //Check RAD Restrictions
            if (IsAirwaySegmentClosedByRAD(airwaySegment, AutorouteStartData.Flightlevel))
            {
                // The RAD check is given the requested flight level, not the locally lowered one.
                return;
            }

            // Check if from and to points have an identical to NotVia points on the NotVia list,
            // if it is then do not add the segment

            if (CheckNotVia(AutorouteStartData, fromPos, toPos))
            {
                // The segment is built with the possibly lowered levels, while MaxFL and MinFL
                // keep the airway's own limits.
                var airwayAutorouteSegment = CreateAirwayAutoRouteSegment(airwaySegment.From, airwaySegment.To, Flightlevel, ATCFlightlevel);
                airwayAutorouteSegment.Airway = airwaySegment.Airway.Identifier;
                airwayAutorouteSegment.MaxFL = maxFl;
                airwayAutorouteSegment.MinFL = minFl;

                // Placement depends on the airway ceiling, not on the level used. Any segment
                // lowered above therefore has a maxFl below the requested level and goes to the
                // lower dictionary.
                if (airwayAutorouteSegment.MaxFL < AutorouteStartData.Flightlevel)
                {
                    if (!lowerAutorouteSegments.ContainsKey(airwayAutorouteSegment.Id))
                    {
                        lowerAutorouteSegments.Add(airwayAutorouteSegment.Id, airwayAutorouteSegment);
                    }
                }
                else
                {
                    if (!autorouteSegments.ContainsKey(airwayAutorouteSegment.Id))
                        autorouteSegments.Add(airwayAutorouteSegment.Id,
                            airwayAutorouteSegment);
                }
            }
        }

        /// <summary>
        /// Builds an airway-type segment and attaches a SqlGeography shape made from its two
        /// endpoints.
        /// </summary>
        private clsAutoRouteSegment CreateAirwayAutoRouteSegment(IPoint fromItem, IPoint toItem, int flightlevel, int atcFlightlevel)
        {
            
            var autoRouteSegment = new clsAutoRouteSegment(fromItem, toItem, AutorouteStartData.CalcMethod, flightlevel, atcFlightlevel, ASType.Airway);
            autoRouteSegment.Shape = AutorouteSegmentsExtensionMethods.GetSqlGeographyShape(autoRouteSegment);

            return autoRouteSegment;
        }
        /// <summary>
        /// isReverse tells the RAD check which direction of the airway segment is being tested.
        /// </summary>
        private bool IsAirwaySegmentClosedByRAD(EAirwaySegment airwaySegment, int flightlevel, bool isReverse = false)
        {
            return NAVDataHelperInstance.IsAirwaySegmentClosedByRAD(airwaySegment, AutorouteStartData.ADEP, AutorouteStartData.DEST, flightlevel, isReverse);
        }

        /// <summary>
        /// Mirror of the forward method for travel from To to From. It uses the reverse minimum
        /// level when one is set, closes forward-only segments, and passes the reverse flag to the
        /// CDR and RAD checks.
        /// </summary>
        private void AddReverseAirwaySegmentToAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, Dictionary<string, clsAutoRouteSegment> lowerAutorouteSegments, EAirwaySegment airwaySegment)
        {
            // Get Flightlevel fomr AutorouteStartData's Flightlevel property
            var Flightlevel = AutorouteStartData.Flightlevel;
            var ATCFlightlevel = AutorouteStartData.ATCFlightlevel;

            // If airwaySegment is nothing do nothing:
            if (airwaySegment == null)
                return;


           // Get maxFl and minFl from the airway segment: 
            SelnoTix.NavigationDataManager.NavigationDataHelper.TryGetFlightlevelAsInteger(airwaySegment.MaxFlightLevel, out var maxFl);
            SelnoTix.NavigationDataManager.NavigationDataHelper.TryGetFlightlevelAsInteger(airwaySegment.MinFlightLevel, out var minFl);
            SelnoTix.NavigationDataManager.NavigationDataHelper.TryGetFlightlevelAsInteger(airwaySegment.MinFlightLevelReverse, out var minFlReverse);
            // A positive reverse minimum replaces the forward one; a value of 0 or less leaves the
            // forward minimum in force.
            if (minFlReverse > 0)
                minFl = minFlReverse;
                
            if (minFl > AutorouteStartData.Flightlevel)// If the minimum flight level is greater than the FL we are interested in, return
            {
              return;  
            }

            // Get the from and to position of the airway segment
            var reverseFromPos = airwaySegment.To;
            // The endpoints are swapped, so the closure check, the destination distance and the
            // NOT VIA test all use the reverse from point.
            var reverseToPos = airwaySegment.From;
            
            // Check if airway segment should be closed
            var isAirwaySegmentClosed = ShouldAirwaySegmentBeClosed(reverseFromPos.Position, reverseToPos.Position, minFl, maxFl);

            // Check if autosegment is within lower awys near dest and adjust FL to lower autorute segment if that is the case:
            if (!isAirwaySegmentClosed)
            {
                if (AutorouteStartData.UseLowerAwysNearDest )
                {
                    // Check if from pos is within awys near dest and adjust FL to lower autorute segment if that is the case:
                    if (maxFl < AutorouteStartData.Flightlevel &&
                        CalculateDistance(reverseFromPos.Position, AutorouteStartData.DEST.Position) <= 100.0)
                    {
                        // Same rounding as the forward direction: a maxFl of 199 gives Fix(19.9) =
                        // 19, so level 190.
                        Flightlevel = (int) (Math.Round(Conversion.Fix(maxFl / 10d) * 10d));
                        ATCFlightlevel = Flightlevel;
                    }
                }
            }

            // A forward-only segment is closed for reverse travel.
            if (airwaySegment.Direction == EAirwaySegment.DirectionType.Forward)
            {
                isAirwaySegmentClosed = true;
            }

            // Check if airway is a tactan route and if TACANROUTES is true
            if (IsTacanRoute(airwaySegment.Airway.Identifier))
            {
                if (!AutorouteStartData.UseTacanRoutes)
                {
                    isAirwaySegmentClosed = true;
                }
            }
            
            if (isAirwaySegmentClosed)
            {
                return;
            }


            // Check airwaySegment closure if CDR routing
            if (CDRHandlerInstance.CDRClosure(AutorouteStartData, airwaySegment, true) == -1)
            {
                // A CDR closure result of -1 for the reverse direction drops the segment.
                return;
            }

         
            // Check if the reverse airway segment is closed by RAD restrictions
            if (IsAirwaySegmentClosedByRAD(airwaySegment, AutorouteStartData.Flightlevel, true))
            {
                // As in the forward direction, RAD is checked at the requested level rather than a
                // lowered one.
                return;
            }

            // Check if from and to points are identical to the NotVia points on the NotVia list,
            if (CheckNotVia(AutorouteStartData, reverseFromPos, reverseToPos))
            {
                // Created with swapped endpoints and the possibly lowered levels; MaxFL and MinFL
                // keep the airway's limits, with MinFL possibly taken from the reverse minimum.
                var reverseAirwayAutorouteSegment = CreateAirwayAutoRouteSegment(reverseFromPos, reverseToPos, Flightlevel, ATCFlightlevel);
                reverseAirwayAutorouteSegment.Airway = airwaySegment.Airway.Identifier;
                reverseAirwayAutorouteSegment.MaxFL = maxFl;
                reverseAirwayAutorouteSegment.MinFL = minFl;

                // Same upper/lower placement rule as in the forward direction.
                if (reverseAirwayAutorouteSegment.MaxFL < AutorouteStartData.Flightlevel)
                {
                    if (!lowerAutorouteSegments.ContainsKey(reverseAirwayAutorouteSegment.Id))
                    {
                        lowerAutorouteSegments.Add(reverseAirwayAutorouteSegment.Id, reverseAirwayAutorouteSegment);
                    }
                }

                else
                {
                    if (!autorouteSegments.ContainsKey(reverseAirwayAutorouteSegment.Id))
                        autorouteSegments.Add(reverseAirwayAutorouteSegment.Id,
                            reverseAirwayAutorouteSegment);
                }
            }
        }

        /// <summary>
        /// Created in the constructor and shared by the forward and reverse CDR closure checks.
        /// </summary>
        public CDRHandler CDRHandlerInstance { get; private set; }

        /// <summary>
        /// Adapter that converts ISphericalCoordinate endpoints to clsPosition for the main
        /// overload.
        /// </summary>
        private bool ShouldAirwaySegmentBeClosed(ISphericalCoordinate fromPos, ISphericalCoordinate toPos, int minFl, int maxFl)
        {
            return ShouldAirwaySegmentBeClosed(new clsPosition(fromPos.Latitude, fromPos.Longitude), new clsPosition(toPos.Latitude, toPos.Longitude), minFl, maxFl);
        }
        /// <summary>
        /// Closes a segment whose ceiling is below the requested level. The exception is
        /// UseLowerAwysNearDest, where such a segment stays open when its from point is within 100
        /// of the destination. Any other segment is closed when IsSegmentWithinLimits reports it
        /// outside the limits. Example: requested 350, maxFl 250, from point 80 from destination
        /// gives open with the option on and closed with it off.
        /// </summary>
        private bool ShouldAirwaySegmentBeClosed(clsPosition fromPos, clsPosition toPos, int minFl, int maxFl)
        {

            if (AutorouteStartData.UseLowerAwysNearDest)
            {
               if (maxFl < AutorouteStartData.Flightlevel &&
                    fromPos.GCDistanceTo(AutorouteStartData.DEST.Position) > 100.0)
               {
                    return true;
               }
            }
            else
            { if (maxFl < AutorouteStartData.Flightlevel)
                {
                    return true;
                }
            }
            if (Conversions.ToBoolean(!AutorouteNAVDataHelper.IsSegmentWithinLimits(AutorouteStartData, fromPos, toPos)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Debug logging is on only when start data exists and its Debug flag is set.
        /// </summary>
        private bool DebugOutputToLog
        {
            get
            {
                var debugOutputToLog = AutorouteStartData != null && AutorouteStartData.Debug;
                return debugOutputToLog;
            }
        }

        /// <summary>
        ///     Writes logtext to the debug log
        /// </summary>
        protected void Writelog(string LogText)
        {
            // Logging failures are swallowed, so they cannot interrupt segment creation.
            try
            {
                if (DebugOutputToLog)
                    LogManager.GetLogger(typeof(AutorouteSegmentsFactory)).Debug(LogText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks whether a point is within the original boundaries
        /// </summary>
        private bool IsPointInsideOrigBounds(IPoint point)
        {
            // Passes the original limits as bottom latitude, right longitude, top latitude and
            // left longitude, taken from the bottom-left and top-right corners.
            var pointWithinBounds =
                SelnoTix.NavigationDataManager.NavigationDataHelper.IsWithinLimits(
                    point, AutorouteStartData.OrigBLPos.Latitude,
                    AutorouteStartData.OrigTRPos.Longitude,
                    AutorouteStartData.OrigTRPos.Latitude,
                    AutorouteStartData.OrigBLPos.Longitude);

            if (pointWithinBounds)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive prefix test: "tb12" becomes "TB12" and matches. A null identifier
        /// throws, and that exception is rethrown wrapped.
        /// </summary>
        private bool IsTacanRoute(string identifier)
        {
            try
            {
                var id = identifier.ToUpperInvariant();

                if (id.StartsWith("TA") ||
                    id.StartsWith("TB") ||
                    id.StartsWith("TG") ||
                    id.StartsWith("TH") ||
                    id.StartsWith("TL") ||
                    id.StartsWith("TR"))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }

        /// <summary>
        /// Returns true when the segment joins the first or the last MNPS track in NATSRSList, as
        /// judged by DoesARSegmentJoinNATTrack. Null and non-MNPS entries are skipped. When there
        /// is no MNPS track, both tracks stay null and the result is false.
        /// </summary>
        public static bool DoesARSegmentJoinFirstOrLastNATTrack(clsAutorouteStartData AutorouteStartData, clsAutoRouteSegment ARSegment)
        {
            bool IsMatched = false;
            clsSRSData NATTrack = null;
            clsSRSData NATTrackLast = null;
            clsSRSData NATTrackFirst = null;
            bool firstLoop = true;

            try
            {
                if (AutorouteStartData == null || AutorouteStartData.NATSRSList == null)
                    return false;

                // After the loop NATTrackFirst and NATTrackLast hold the first and last MNPS tracks
                // in the list.
                foreach (clsSRSData SrsItem in AutorouteStartData.NATSRSList)
                {
                    NATTrack = SrsItem;
                    if (NATTrack != null)
                    {
                        if (NATTrack.IsMNPSTrack)
                        {
                            if (firstLoop == true)
                            {
                                firstLoop = false;
                                NATTrackFirst = NATTrack;
                            }
                            NATTrackLast = NATTrack;
                        }
                    }
                }

                if (NATTrack != null && NATTrack.IsMNPSTrack)
                {
                    NATTrackLast = NATTrack;
                }

                // Are either NAT track points the ToPoint of the AR Segement?
                if (DoesARSegmentJoinNATTrack(NATTrackFirst, ARSegment))
                {
                    return true;
                }
                else if (DoesARSegmentJoinNATTrack(NATTrackLast, ARSegment))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return IsMatched;
        }

        /// <summary>
        /// Walks the track's positioned points. The segment matches when one of its ends equals a
        /// track point (same identifier, distance under 1) and its other end lies at a higher
        /// latitude than that point.
        /// </summary>
        private static bool DoesARSegmentJoinNATTrack(clsSRSData natTrack, clsAutoRouteSegment ARSegment)
        {
            bool IsMatched = false;

            try
            {
                // A null or empty track never matches.
                if (natTrack == null || natTrack.SRSPoints == null || natTrack.SRSPoints.Any() == false)
                    return false;

                foreach (clsSRSData.clsSRSPoint point in natTrack.SRSPoints)
                {
                    if (point.Position != null)
                    {
                        // Is the from point of this NAT SRS == to the from point of the AR segment?
                        if ((ARSegment.FromPoint.Identifier ?? "") == (point.ID ?? "") &&
                            CalculateDistance(ARSegment.FromPoint.Position, point.Position) < 1d)
                        {
                            // Example: the from point equals a track point at latitude 55; a to
                            // point at 57 matches, while one at 53 does not.
                            if (ARSegment.ToPoint.Position.Latitude > point.Position.Latitude)
                            {
                                IsMatched = true;
                                break;
                            }
                        }
                        else if ((ARSegment.ToPoint.Identifier ?? "") == (point.ID ?? "") &&
                                 CalculateDistance(ARSegment.ToPoint.Position, point.Position) < 1d)
                        {
                            if (ARSegment.FromPoint.Position.Latitude > point.Position.Latitude)
                            {
                                IsMatched = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return IsMatched;
        }

        /// <summary>
        /// Returns true at the first MNPS track in NATSRSList that crosses the segment. The test
        /// has three stages: the track's own bounding box check, a SqlGeography comparison of both
        /// boxes, then the track's points against the segment line.
        /// </summary>
        public static bool DoesNATTrackIntersectWithARSegment(clsAutorouteStartData AutorouteStartData, clsAutoRouteSegment ARSegment)
        {
            bool segmentIntersects = false;
            try
            {
                if (AutorouteStartData == null || AutorouteStartData.NATSRSList == null)
                    return false;

                foreach (clsSRSData natTrack in AutorouteStartData.NATSRSList)
                {

                    if (natTrack != null)
                    {
                        if (natTrack.IsMNPSTrack)
                        {
                            // Check by bounding box
                            var boundingBox = new ASBoundingBox(ARSegment.FromPoint.Position, ARSegment.ToPoint.Position);
                            
                            if (natTrack.BoundingBoxIntersects(boundingBox))
                            {
                                if (DoBoundingBoxesIntersect(natTrack.BoundingBox, boundingBox))
                                {
                                    // Check by intersecting points
                                    var line = new SelnoTix.Line(
                                        new clsPosition(ARSegment.FromPoint.Position.Latitude,
                                        ARSegment.FromPoint.Position.Longitude),
                                        new clsPosition(ARSegment.ToPoint.Position.Latitude,
                                        ARSegment.ToPoint.Position.Longitude));

                                    if (natTrack.PointsIntersects(line))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return segmentIntersects;
        }

        /// <summary>
        /// Same three-stage test against NATOppositeSRSList. The loop keeps going after a hit, but
        /// the flag only ever becomes true, so the result equals a first-hit check.
        /// </summary>
        public static bool DoesOppositeNATTrackIntersectWithDCTSegment(clsAutorouteStartData AutorouteStartData, clsAutoRouteSegment ARSegment)
        {
            bool segmentIntersects = false;

            try
            {
                if (AutorouteStartData == null || AutorouteStartData.NATOppositeSRSList == null)
                    return false;
                foreach (clsSRSData natTrack in AutorouteStartData.NATOppositeSRSList)
                {
                    if (natTrack != null)
                    {
                        if (natTrack.IsMNPSTrack)
                        {

                            // Check by bounding box
                            var boundingBox = new ASBoundingBox(ARSegment.FromPoint.Position, ARSegment.ToPoint.Position);

                            if (natTrack.BoundingBoxIntersects(boundingBox))
                            {
                                if (DoBoundingBoxesIntersect(natTrack.BoundingBox, boundingBox))
                                {
                                    // Check by intersection points
                                    var line = new SelnoTix.Line(
                                        new clsPosition(ARSegment.FromPoint.Position.Latitude,
                                            ARSegment.FromPoint.Position.Longitude),
                                        new clsPosition(ARSegment.ToPoint.Position.Latitude,
                                            ARSegment.ToPoint.Position.Longitude));

                                    if (natTrack.PointsIntersects(line))
                                    {
                                        segmentIntersects = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return segmentIntersects;
        }

        /// <summary>
        /// Empty boxes, and boxes whose four edges all lie within double.Epsilon of 0, count as not
        /// intersecting; other boxes are compared as SqlGeography polygons.
        /// </summary>
        private static bool DoBoundingBoxesIntersect(ASBoundingBox boundingBox1, ASBoundingBox boundingBox2)
        {
            if (boundingBox1.IsEmpty || boundingBox2.IsEmpty)
                return false;

            if (Math.Abs(boundingBox1.Bottom - 0.0) < double.Epsilon &&
                Math.Abs(boundingBox1.Top - 0.0) < double.Epsilon &&
                Math.Abs(boundingBox1.Left - 0.0) < double.Epsilon &&
                Math.Abs(boundingBox1.Right - 0.0) < double.Epsilon)
                return false;

            if (Math.Abs(boundingBox2.Bottom - 0.0) < double.Epsilon &&
                Math.Abs(boundingBox2.Top - 0.0) < double.Epsilon &&
                Math.Abs(boundingBox2.Left - 0.0) < double.Epsilon &&
                Math.Abs(boundingBox2.Right - 0.0) < double.Epsilon)
                return false;

            var sqlGeographyPolygon1 = AutorouteSegmentsExtensionMethods.GetSqlGeographyShape(boundingBox1);
            var sqlGeographyPolygon2 = AutorouteSegmentsExtensionMethods.GetSqlGeographyShape(boundingBox2);
            // STIntersects returns a SqlBoolean; IsTrue is false for both a false and a null
            // result.
            var boundingBoxesIntersect = sqlGeographyPolygon1.STIntersects(sqlGeographyPolygon2);
            return boundingBoxesIntersect.IsTrue;
        }

        /// <summary>
        /// Returns true when the segment's to point equals the first point of any MNPS track in
        /// NATSRSList, by identifier and by distance under 1. The loop continues after a match, but
        /// the flag only moves to true.
        /// </summary>
        public static bool DoesARSegmentConnectWithNATTrack(clsAutorouteStartData AutorouteStartData, clsAutoRouteSegment ARSegment)
        {
            bool IsMatched = false;
            clsSRSData NATTrack;

            try
            {
                if (AutorouteStartData == null || AutorouteStartData.NATSRSList == null ||
                    ARSegment == null || ARSegment.ToPoint == null)
                    return false;

                foreach (clsSRSData SrsItem in AutorouteStartData.NATSRSList)
                {
                    NATTrack = SrsItem;
                    if (NATTrack.IsMNPSTrack)
                    {
                        // Tracks without a point list are skipped; FirstPoint may still give null,
                        // which is checked next.
                        if (NATTrack.SRSPoints != null)
                        {
                            clsSRSData.clsSRSPoint point = NATTrack.FirstPoint();
                            if (point != null && point.Position != null)
                            {
                                // Is first point of this NAT SRS == to the AR segements ToPosition?
                                if ((point.ID ?? "") == (ARSegment.ToPoint.Identifier ?? ""))
                                {
                                    if (CalculateDistance(point.Position, ARSegment.ToPoint.Position) < 1d)
                                    {
                                        IsMatched = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return IsMatched;
        }

        #endregion
    }
}
