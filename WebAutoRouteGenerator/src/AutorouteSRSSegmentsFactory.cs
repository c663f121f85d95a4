/*
 * Turns standard routes (SRS) from the start data into autoroute segments, and each route kept
 * becomes one segment from its first point to its last. CreateAutorouteSegmentsFromSRS drives the
 * run in three steps. GetUsableAutorouteSegmentsFromSRSList filters the routes,
 * CalculateSRSDistances stores a summed leg distance on each route, and AddSRSToAutoRouteSegments
 * builds the segments, copying that distance and setting airway and type. The shared
 * AutorouteStartData carries the cancel flag, the settings and the AutoRouteSegments dictionary,
 * which the AUSOTS and PACOTS track checks change by removing entries. Progress goes out through
 * the Autoroute_Action event, and debug text goes to log4net when the start data's Debug flag is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;

namespace WebAutorouteGenerator
{
    /// <summary>
    ///     Create AutorouteSegments from Standard routes
    /// </summary>
    public class AutorouteSRSSegmentsFactory
    {
        /// <summary>
        /// Read by ShouldAddSRSAusotsTrack: while false, every AUSOTS track checked there removes
        /// the existing autoroute segments that start or end at its points.
        /// </summary>
        private readonly bool AllowJoinLeaveAUSOTSTrack;
        /// <summary>
        /// Read by ShouldAddSRSPacotsTrack: while false, every PACOTS track checked there removes
        /// the existing autoroute segments that start or end at its points.
        /// </summary>
        private readonly bool AllowJoinLeavePACOTSTrack;

        /// <summary>
        /// Receives a plain text progress message.
        /// </summary>
        public delegate void Autoroute_ActionEventHandler(string strAction);

        /// <summary>
        /// Most raises are wrapped in a check of AutorouteShared.RaiseActionEvents. The "added"
        /// message in AddSRSToAutoRouteSegments is not, so it fires whenever a handler is attached.
        /// </summary>
        public event Autoroute_ActionEventHandler Autoroute_Action;

        /// <summary>
        /// Several public methods also take start data as a parameter. DoesSRSExceedMaxDistance and
        /// DebugOutputToLog read this property instead, so the two should be the same object.
        /// </summary>
        public clsAutorouteStartData AutorouteStartData { get; set; }

        /// <summary>
        /// When true, DoesSRSTypeApply also accepts APTAPT routes whose identifier ends with "-"
        /// plus the destination id, whatever their departure.
        /// </summary>
        public bool ShouldIncludeAllDestRoutes { get; set; }

        /// <summary>
        /// The include-all-destination-routes flag is copied once here. Changing it on the start
        /// data later has no effect, but the property can still be set directly.
        /// </summary>
        public AutorouteSRSSegmentsFactory(clsAutorouteStartData autorouteStartData, AutorouteNAVDataHelper autorouteNavDataHelper)
        {
            AutorouteStartData = autorouteStartData;
            ShouldIncludeAllDestRoutes = autorouteStartData.ShouldLoadAllSRSDestRoutes;
            AutorouteNAVDataHelperInstance = autorouteNavDataHelper;
        }

        protected AutorouteNAVDataHelper AutorouteNAVDataHelperInstance { get; set; }

        /// <summary>
        /// Returns an empty dictionary when the run is cancelled before or during filtering. Any
        /// exception is thrown again as a plain Exception carrying the original's ToString text, so
        /// callers lose the original exception type.
        /// </summary>
        public Dictionary<string, clsAutoRouteSegment> CreateAutorouteSegmentsFromSRS()
        {
            var newARSegments = new Dictionary<string, clsAutoRouteSegment>();

            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return newARSegments;
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke(
                        "Creating autoroutesegments from Standard routes (" + AutorouteStartData.SRSList.Count + " SRS items)");
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("AutorouteStartData.Flightlevel: " + AutorouteStartData.Flightlevel);
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    if (AutorouteStartData.MapBoundingBox.IsEmpty)
                    {
                        Autoroute_Action?.Invoke("AutorouteStartData.MapBoundingBox is not set");
                    }
                    else
                    {
                        Autoroute_Action?.Invoke(
                            "AutorouteStartData.MapBoundingBox: " + "Bottom: " + AutorouteStartData.MapBoundingBox.Bottom +
                            ", Top: " + AutorouteStartData.MapBoundingBox.Top + ", " + "Left: " +
                            AutorouteStartData.MapBoundingBox.Left + ", Right: " + AutorouteStartData.MapBoundingBox.Right);
                    }
                }

                // Filtering comes first so that distances and segments are computed only for
                // routes that passed every check.
                List<clsSRSData> ussableSRSList = GetUsableAutorouteSegmentsFromSRSList(AutorouteStartData);

                // The filter gives null when the run is cancelled while it loops.
                if (ussableSRSList == null)
                {
                    return newARSegments;
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke(
                        "Usable autoroutesegments from Standard routes (" + ussableSRSList.Count + " SRS items)");
                }

                // Must run before AddSRSToAutoRouteSegments, which copies srs.Distance into each
                // segment and uses it in the max-distance check. The list itself is not replaced;
                // only the Distance of its items changes.
                CalculateSRSDistances(AutorouteStartData, ref ussableSRSList);
                newARSegments = AddSRSToAutoRouteSegments(AutorouteStartData, ussableSRSList,
                    AutorouteStartData.AvoidFIR);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return newARSegments;
        }

        /// <summary>
        /// Splits every route with at least two points into legs between consecutive points and
        /// computes all legs together. Each route's Distance is then set to the sum of its distinct
        /// legs. For example, a route A-B-C whose legs come out as 10 and 20 gets Distance 30.
        /// </summary>
        public void CalculateSRSDistances(clsAutorouteStartData AutorouteStartData, ref List<clsSRSData> SRSList)
        {
            // Create Autorouteroutsegments from SRS points.
            //
            // Then calculate the distances
            //
            // and apply these to the SRS data.

            clsAutoRouteSegment arSegment;

            // Legs are keyed by segment Id across all routes, so a leg shared by two routes is
            // built and measured only once.
            var newARSegments = new Dictionary<string, clsAutoRouteSegment>();
            // Maps each route's list index to its own legs, so the second loop can sum them
            // without rebuilding the segments.
            var newAutorouteSegmentsToSrsSegmentsMap = new Dictionary<int, Dictionary<string, clsAutoRouteSegment>>();

            // SRS points
            try
            {
                clsSRSData srs;
                int i, lastIndex;
                lastIndex = SRSList.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                {
                    srs = SRSList[i];

                    // Create the autoroutesegments from the SRS points
                    Dictionary<string, clsAutoRouteSegment> mapSRSToARSegments =
                        new Dictionary<string, clsAutoRouteSegment>();
                    // Routes with a null or single-point list get no entry and keep whatever
                    // Distance they already had.
                    if (srs.SRSPoints != null && srs.SRSPoints.Count > 1)
                    {
                        clsSRSData.clsSRSPoint prevPoint = null;
                        foreach (var point in srs.SRSPoints)
                        {
                            if (prevPoint != null)
                            {
                                arSegment = CreateAutorouteSegmentFromSRSPoints(prevPoint.Point, point.Point,
                                    AutorouteStartData);

                                // Add the new autorouteroutsegment

                                if (!newARSegments.ContainsKey(arSegment.Id))
                                {
                                    newARSegments.Add(arSegment.Id, arSegment);
                                }

                                // A leg that repeats within one route is stored once, so it is
                                // counted only once in that route's sum.
                                if (!mapSRSToARSegments.ContainsKey(arSegment.Id))
                                {
                                    mapSRSToARSegments.Add(arSegment.Id, arSegment);
                                }
                            }
                            prevPoint = point;
                        }
                        // The second loop must use this same two-point condition, or the index
                        // lookup below would miss.
                        newAutorouteSegmentsToSrsSegmentsMap.Add(i, mapSRSToARSegments);
                    }
                }

                // Calculate the distances of the autoroutesegments

                AutorouteSegmentsFactory.GetDistanceCalculator(AutorouteStartData).CalcDist(newARSegments, true);

                // Apply distances to SRS data.

                double distance;

                int lastDistanceIndex;
                lastDistanceIndex = SRSList.Count - 1;
                for (i = 0; i <= lastDistanceIndex; i++)
                {
                    // Reset for each route so sums don't carry over between routes.
                    distance = 0;

                    srs = SRSList[i];

                    if (srs.SRSPoints != null && srs.SRSPoints.Count > 1)
                    {
                        // Always present, because this branch uses the same condition under which
                        // the first loop stored the entry.
                        Dictionary<string, clsAutoRouteSegment> mapSRSToARSegments = newAutorouteSegmentsToSrsSegmentsMap[i];
                        foreach (var id in mapSRSToARSegments.Keys)
                        {
                            arSegment = newARSegments[id];
                            distance += arSegment.Dist;
                        }
                        srs.Distance = distance;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when cancelled, and the caller treats that as "stop".
        /// The base SRS list is filtered by type, flight level and map area. The NAT, AUSOTS and
        /// PACOTS lists are appended without those criteria. Every route then passes the track,
        /// via/not-via and NAT intersection checks.
        /// </summary>
        public List<clsSRSData> GetUsableAutorouteSegmentsFromSRSList(clsAutorouteStartData AutorouteStartData)
        {
            var usableSrsList = new List<clsSRSData>();

            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return null;
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Getting autoroutesegments from Standard routes (SRSList: " +
                                             AutorouteStartData.SRSList.Count + " SRS items)");
                }

                bool addSRS;

                // Add rad routes to SRS list
                List<clsSRSData> srsList = AutorouteStartData.SRSList
                    .Where(s =>
                    DoesSRSCriteriaMatch(AutorouteStartData, s))
                    .ToList();

                // AddRange needs all three track lists to be non-null; a null one throws here and
                // is rethrown as a plain Exception.
                srsList.AddRange(AutorouteStartData.NATSRSList);
                srsList.AddRange(AutorouteStartData.AUSOTSSRSList);
                srsList.AddRange(AutorouteStartData.PACOTSSRSList);

                // This block only logs the PACOTS tracks and connecting routes; it does not change
                // which routes are used.
                if (AutorouteStartData.PACOTSSRSList != null)
                {
                    int tracksCount = AutorouteStartData.PACOTSSRSList
                        .Where(s => s != null)
                        .Count(s => s.IsMNPSTrack);

                    int connectingRoutesCount = AutorouteStartData.PACOTSSRSList
                        .Where(s => s != null)
                        .Count(s => !s.IsMNPSTrack);

                    foreach (var connectingRoute in AutorouteStartData.PACOTSSRSList
                        .Where(s => s != null && !s.IsMNPSTrack))
                    {
                        Writelog($"Generating SRS segments - connecting routes: {connectingRoute.Identifier}");
                    }

                    Writelog($"Generating SRS segments - number of PACOTS tracks: {tracksCount} - number of connecting routes: {connectingRoutesCount}");
                }

                foreach (clsSRSData srs in srsList)
                {
                    addSRS = true;

                    // Cancellation is checked on every route, so a long list stops early and
                    // returns null.
                    if (AutorouteStartData.Cancelled)
                    {
                        return null;
                    }

                    if ((srs != null))
                    {
                        // && binds tighter than ||, so routes that are not tracks skip the track
                        // checks, while tracks must pass all three. The checks short-circuit: a
                        // NAT track with UseNATTracks off fails the first check, so the AUSOTS and
                        // PACOTS checks, and their segment removal, never run for it.
                        if (!srs.IsMNPSTrack ||
                            ShouldAddSRSNATTrack(srs, AutorouteStartData) &&
                            ShouldAddSRSAusotsTrack(srs, AutorouteStartData) &&
                            ShouldAddSRSPacotsTrack(srs, AutorouteStartData))
                        {
                            // IsSRSValid rejects null or empty point lists, which makes the index
                            // 0 below valid.
                            if (IsSRSValid(AutorouteStartData, srs)
                                && CheckViaNotVia(AutorouteStartData, srs.SRSPoints))
                            {
                                // first point
                                clsSRSData.clsSRSPoint firstPoint = srs.SRSPoints[0]; ;

                                // last point
                                clsSRSData.clsSRSPoint lastPoint = srs.LastPoint();

                                // This segment is used only for the NAT intersection test and is
                                // thrown away. The kept segment is built again later in
                                // AddSRSToAutoRouteSegments.
                                clsAutoRouteSegment arSegment =
                                    CreateAutorouteSegmentFromSRSPoints(firstPoint.Point, lastPoint.Point,
                                        AutorouteStartData);

                                // Test if the autoroutesegment intersects with the NAT tracks
                                // Do not add if it does
                                if (arSegment != null)
                                {
                                    if (ARSegmentIntersectsWithNATTracks(arSegment, AutorouteStartData))
                                    {
                                        addSRS = false;
                                    }
                                    else
                                    {
                                        addSRS = true;
                                    }

                                    if (addSRS)
                                    {
                                        Writelog($"Adding SRS segment: {srs.Identifier}");
                                        usableSrsList.Add(srs);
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

            return usableSrsList;
        }

        /// <summary>
        /// Returns false for null input and true for zero or one point. Otherwise it stops at the
        /// first consecutive pair that CheckNotVia rejects.
        /// </summary>
        private bool CheckViaNotVia(clsAutorouteStartData autorouteStartData, List<clsSRSData.clsSRSPoint> srsPoints)
        {
            if (autorouteStartData == null || srsPoints == null)
            {
                return false;
            }

            clsSRSData.clsSRSPoint prevPoint = null;
            foreach (var point in srsPoints)
            {
                if (prevPoint != null && !AutorouteSegmentsFactory.CheckNotVia(autorouteStartData, prevPoint.Point, point.Point))
                {
                    return false;
                }

                prevPoint = point;
            }

            return true;
        }

        /// <summary>
        /// Returns false for a null route or an empty identifier. It also returns false for a NAT
        /// track when UseNATTracks is off, and true otherwise. Here a NAT track is an MNPS track
        /// whose identifier starts with "NAT" in any case. IsSrsNatTrack uses the longer prefix
        /// "NAT TRACK".
        /// </summary>
        private bool ShouldAddSRSNATTrack(clsSRSData srsData, clsAutorouteStartData autorouteStartData)
        {
            if (srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            var isNatTrack = false;

            if (srsData.IsMNPSTrack)
            {
                isNatTrack = srsData.Identifier.ToUpperInvariant().StartsWith("NAT");
            }

            if (AutorouteShared.RaiseActionEvents)
            {
                if (isNatTrack)
                {
                    Autoroute_Action?.Invoke("Creating autoroutesegments from NAT Track: " + srsData.Identifier);
                }
            }

            // Both operands are plain bools, so the non-short-circuit & gives the same result as
            // &&.
            if (!autorouteStartData.UseNATTracks & isNatTrack)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removal of intersecting segments runs before the UseAUSOTSTracks test, so it happens
        /// even for a track that will then be rejected.
        /// </summary>
        private bool ShouldAddSRSAusotsTrack(clsSRSData srsData, clsAutorouteStartData autorouteStartData)
        {
            if (srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            var isAUSOTSTrack = IsSrsAusotsTrack(srsData);

            if (AutorouteShared.RaiseActionEvents)
            {
                if (isAUSOTSTrack)
                {
                    Autoroute_Action?.Invoke("Creating autoroutesegments from AUSOTS Track: " + srsData.Identifier);
                }
            }

            // Allow join leave track if
            if (!AllowJoinLeaveAUSOTSTrack)
            {
                // Remove autorouteroutsegments that intersects with this track
                RemoveARSegmentsIntersectingWithAusotsTrack(srsData, autorouteStartData);
            }

            if (!autorouteStartData.UseAUSOTSTracks & isAUSOTSTrack)
            {
                return false;
            }

            return true;
        }

        private bool IsSrsAusotsTrack(clsSRSData srsData)
        {
            if (srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            // ToUpperInvariant makes the prefix test ignore case, so an identifier starting
            // "ausots" also counts.
            var isAUSOTSTrack = srsData.IsMNPSTrack && srsData.Identifier.ToUpperInvariant().StartsWith("AUSOTS");

            return isAUSOTSTrack;
        }

        /// <summary>
        /// Does nothing unless the route is an AUSOTS track with at least two points. Otherwise it
        /// hands the work to the shared SRS track removal.
        /// </summary>
        private void RemoveARSegmentsIntersectingWithAusotsTrack(clsSRSData srsData, clsAutorouteStartData autorouteStartData)
        {
            if (srsData == null ||
                srsData.SRSPoints == null ||
                srsData.SRSPoints.Count < 2 ||
                autorouteStartData == null)
            {
                return;
            }

            // Is not an AUSOTS track
            if (!IsSrsAusotsTrack(srsData))
            {
                return;
            }

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("Removing autoroutesegments that intersects with AUSOTS Track: " + srsData.Identifier);
            }

            RemoveARSegmentsIntersectingWithSRSTrack(srsData, autorouteStartData);
        }

        /// <summary>
        /// Mirrors the AUSOTS check, including removal before the UsePACOTSTracks test.
        /// </summary>
        private bool ShouldAddSRSPacotsTrack(clsSRSData srsData, clsAutorouteStartData autorouteStartData)
        {
            if (srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            var isPacotsTrack = IsSrsPacotsTrack(srsData);

            if (AutorouteShared.RaiseActionEvents)
            {
                if (isPacotsTrack)
                {
                    Autoroute_Action?.Invoke("Creating autoroutesegments from PACOTS Track: " + srsData.Identifier);
                }
            }

            // Allow join leave tracks if
            if (!AllowJoinLeavePACOTSTrack)
            {
                // Remove autorouteroutsegments that intersects with this track
                RemoveARSegmentsIntersectingWithPacotsTrack(srsData, autorouteStartData);
            }

            if (!autorouteStartData.UsePACOTSTracks & isPacotsTrack)
            {
                return false;
            }

            return true;
        }

        private bool IsSrsPacotsTrack(clsSRSData srsData)
        {
            if (srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            var isPacotsTrack = srsData.IsMNPSTrack && srsData.Identifier.ToUpperInvariant().StartsWith("PACOTS");

            return isPacotsTrack;
        }

        /// <summary>
        /// Does nothing unless the route is a PACOTS track with at least two points.
        /// </summary>
        private void RemoveARSegmentsIntersectingWithPacotsTrack(clsSRSData srsData, clsAutorouteStartData autorouteStartData)
        {
            if (srsData == null ||
                srsData.SRSPoints == null ||
                srsData.SRSPoints.Count < 2 ||
                autorouteStartData == null)
            {
                return;
            }

            // Is not an PACOTS track
            if (!IsSrsPacotsTrack(srsData))
            {
                return;
            }

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("Removing autoroutesegments that intersects with PACOTS Track: " + srsData.Identifier);
            }

            RemoveARSegmentsIntersectingWithSRSTrack(srsData, autorouteStartData);
        }

        /// <summary>
        /// For each usable track point, removes segments that touch it. At the first point only
        /// segments starting there are removed, at the last only segments ending there, and at
        /// points in between both. Points with a null or empty ID, or at latitude 0 and longitude
        /// 0, are skipped.
        /// </summary>
        private void RemoveARSegmentsIntersectingWithSRSTrack(clsSRSData srsData, clsAutorouteStartData autorouteStartData)
        {
            if (srsData == null ||
                srsData.SRSPoints == null ||
                srsData.SRSPoints.Count < 2 ||
                autorouteStartData == null)
            {
                return;
            }

            if (AutorouteShared.RaiseActionEvents)
            {
                Autoroute_Action?.Invoke("Removing autoroutesegments that intersects with SRS Track: " + srsData.Identifier);
            }

            int index = 0;
            PartOfSegment partOfSegment = PartOfSegment.Both;
            // Counts all points, but index below advances only for processed points. If the second
            // of four points is skipped, the last one gets index 2, not 3, and is treated as Both.
            var count = srsData.SRSPoints.Count - 1;
            int loopCount = 0;

            // Check the srs points if they intersect with any autoroutesegment
            foreach (var srsPoint in srsData.SRSPoints)
            {
                if (srsPoint != null && !string.IsNullOrEmpty(srsPoint.ID))
                {
                    // A position of exactly 0,0 is treated as having no coordinates.
                    if (srsPoint.Position.Latitude == 0 && srsPoint.Position.Longitude == 0)
                    {
                        continue;
                    }

                    // Remove connected or joined autoroutesegment
                    if (index == 0)
                    {
                        partOfSegment = PartOfSegment.Start;
                    }
                    else if (index == count)
                    {
                        partOfSegment = PartOfSegment.End;
                    }
                    else
                    {
                        partOfSegment = PartOfSegment.Both;
                    }

                    if (AutorouteShared.RaiseActionEvents)
                    {
                        // Taken only to report how many segments this point removed.
                        loopCount = autorouteStartData.AutoRouteSegments.Count;
                    }

                    // PartOfSegment.Start and End become "Start" and "End", which
                    // RemoveIntersectingARSegments lowercases. Both is passed as the literal
                    // "all".
                    RemoveIntersectingARSegments(autorouteStartData, srsPoint.ID, srsPoint.Position,
                        partOfSegment == PartOfSegment.Both ? "all" : partOfSegment.ToString());

                    if (AutorouteShared.RaiseActionEvents)
                    {
                        loopCount = autorouteStartData.AutoRouteSegments.Count - loopCount;
                        // The count drops as segments are removed, so the difference is negative;
                        // Math.Abs turns it into the number removed.
                        Autoroute_Action?.Invoke(Math.Abs(loopCount) + " autoroutesegments removed");
                    }

                    index++;
                }
            }
        }

        /// <summary>
        /// False while no start data is set, so logging is off by default.
        /// </summary>
        private bool DebugOutputToLog
        {
            get
            {
                return AutorouteStartData != null && AutorouteStartData.Debug;
            }
        }

        /// <summary>
        /// Every exception is swallowed, so a logging failure never stops generation. The logger is
        /// named after AutorouteSegmentsFactory, so these messages appear under that logger rather
        /// than this class.
        /// </summary>
        protected void Writelog(string LogText)
        {
            try
            {
                if (DebugOutputToLog)
                {
                    ILog log = LogManager.GetLogger(typeof(AutorouteSegmentsFactory));
                    log.Debug(LogText);
                }
            }
            catch
            {
            }
        }

        private bool IsSrsNatTrack(clsSRSData srsData)
        {
            if (srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            // Used only to set ASType.NAT when an airway is derived in AddSRSToAutoRouteSegments.
            bool isNatTrack = srsData.IsMNPSTrack && srsData.Identifier.ToUpperInvariant().StartsWith("NAT TRACK");

            return isNatTrack;
        }

        /// <summary>
        /// The checks short-circuit in order: type, then flight level, then map area.
        /// </summary>
        private bool DoesSRSCriteriaMatch(clsAutorouteStartData autorouteStartData, clsSRSData srs)
        {
            if (srs == null)
            {
                return false;
            }

            return
                                            // Standard route and route segment applies
                DoesSRSTypeApply(autorouteStartData, srs) &&
                        // flightlevel
                        IsFlightlevelWithinSRSItemLimits(autorouteStartData, srs) &&
                        // within the map limits
                        IsSRSItemWithinMapArea(autorouteStartData, srs);
        }

        private bool IsSRSItemWithinMapArea(clsAutorouteStartData autorouteStartData, clsSRSData srs)
        {
            if (srs.BoundingBoxIntersects(autorouteStartData.MapBoundingBox))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both bounds are inclusive, and ToFl 0 means no upper limit. FromFl 100 with ToFl 0 at
        /// FL350 passes, but FromFl 100 with ToFl 300 at FL350 fails.
        /// </summary>
        private bool IsFlightlevelWithinSRSItemLimits(
            clsAutorouteStartData autorouteStartData, clsSRSData srs)
        {
            if (srs.FromFl <= autorouteStartData.Flightlevel)
            {
                if (srs.ToFl == 0 || srs.ToFl >= autorouteStartData.Flightlevel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Routes with no type, or with any type other than APTAPT, always apply. An APTAPT route
        /// applies when its identifier is exactly the departure id, "-", then the destination id,
        /// e.g. "X-Y" for ADEP X and DEST Y. With ShouldIncludeAllDestRoutes set, any identifier
        /// ending in "-Y" also applies. The type test ignores case; the identifier tests don't.
        /// </summary>
        private bool DoesSRSTypeApply(clsAutorouteStartData autorouteStartData, clsSRSData srsData)
        {
            if (autorouteStartData == null || autorouteStartData.ADEP == null ||
                autorouteStartData.DEST == null || srsData == null)
            {
                return false;
            }

            // classic SRS
            if (srsData == null || string.IsNullOrEmpty(srsData.Type))
            {
                return true;
            }

            // Created standard routes are a type of classic SRS
            if (srsData.Type.ToUpperInvariant() != "APTAPT"
                || (srsData.Identifier ?? "") == autorouteStartData.ADEP.Id + "-" + autorouteStartData.DEST.Id)
            {
                return true;
            }
            else if (ShouldIncludeAllDestRoutes
                && srsData.Identifier.EndsWith("-" + autorouteStartData.DEST.Id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false for a null or empty point list, and true for a single point. Otherwise it
        /// stops at the first pair of consecutive points that CheckNotVia rejects.
        /// </summary>
        public bool IsSRSValid(clsAutorouteStartData autorouteStartData, clsSRSData srsData)
        {
            var isValid = true;

            try
            {
                if (srsData == null || srsData.SRSPoints == null || srsData.SRSPoints.Count == 0)
                {
                    return false;
                }

                // Evaluate if the points should not be connected

                clsSRSData.clsSRSPoint prevPoint = null;
                foreach (var point in srsData.SRSPoints)
                {
                    if (prevPoint != null)
                    {
                        // Check via and notvia
                        if (AutorouteSegmentsFactory.CheckNotVia(autorouteStartData,  prevPoint.Point, point.Point) == false)
                        {
                            isValid = false;
                            break;
                        }
                    }

                    prevPoint = point;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return isValid;
        }

        /// <summary>
        /// Uses only the first and last points, so intermediate points don't shape the segment.
        /// Returns null for fewer than two points or a null endpoint.
        /// </summary>
        private clsAutoRouteSegment CreateAutorouteSegmentFromSRSPoints(
            List<clsSRSData.clsSRSPoint> points,
            clsAutorouteStartData autorouteStartData)
        {
            if (points == null ||
                points.Any() == false ||
                points.Count < 2 ||
                autorouteStartData == null)
            {
                return null;
            }

            clsSRSData.clsSRSPoint fromPoint = points.First();
            clsSRSData.clsSRSPoint toPoint = points.Last();

            if (fromPoint == null || toPoint == null)
            {
                return null;
            }

            return CreateAutorouteSegmentFromSRSPoints(fromPoint.Point, toPoint.Point, autorouteStartData);
        }

        /// <summary>
        /// The segment takes its calculation method and both flight levels from the start data and
        /// starts as type SRS. Shape is filled right away from the segment's own geography.
        /// </summary>
        private clsAutoRouteSegment CreateAutorouteSegmentFromSRSPoints(SelnoTix.NavigationDatabase.Interfaces.IPoint fromPoint, SelnoTix.NavigationDatabase.Interfaces.IPoint toPoint, clsAutorouteStartData AutorouteStartData)
        {
            clsAutoRouteSegment newARSegment = new clsAutoRouteSegment(
                fromPoint,
                toPoint,
                AutorouteStartData.CalcMethod,
                AutorouteStartData.Flightlevel,
                AutorouteStartData.ATCFlightlevel,
                ASType.SRS);

            // Update clsAutoRouteSegment.shape
            newARSegment.Shape = newARSegment.GetSqlGeographyShape();
            return newARSegment;
        }

        /// <summary>
        /// With UseNATTracks on, crossing a NAT track counts only if the segment neither connects
        /// with a track nor joins the first or last track. UseOppositeNATTracks is consulted only
        /// when UseNATTracks is off, and then any crossing of an opposite track counts. With both
        /// off the result is false.
        /// </summary>
        private bool ARSegmentIntersectsWithNATTracks(clsAutoRouteSegment arSegment, clsAutorouteStartData autorouteStartData)
        {
            var intersects = false;

            try
            {
                if (autorouteStartData.UseNATTracks)
                {
                    if (AutorouteSegmentsFactory.DoesNATTrackIntersectWithARSegment(autorouteStartData, arSegment))
                    {
                        // connecting with nat track
                        if (AutorouteSegmentsFactory.DoesARSegmentConnectWithNATTrack(autorouteStartData, arSegment) ||
                            AutorouteSegmentsFactory.DoesARSegmentJoinFirstOrLastNATTrack(autorouteStartData, arSegment))
                        {
                            intersects = false;
                        }
                        else
                        {
                            intersects = true;
                        }
                    }
                    else
                    {
                        intersects = false;
                    }
                }
                else if (autorouteStartData.UseOppositeNATTracks)
                {
                    if (AutorouteSegmentsFactory.DoesOppositeNATTrackIntersectWithDCTSegment(autorouteStartData,
                        arSegment))
                    {
                        intersects = true;
                    }
                    else
                    {
                        intersects = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return intersects;
        }

        /// <summary>
        ///     Remove the AutorouteSegment that intersects with the point.
        ///     Remove point from list if any AutorouteSegments are removed.
        /// </summary>
        /// <param name="AutorouteStartData"></param>
        /// <param name="PointId">The name of the point</param>
        /// <param name="Position">The position of the point</param>
        public void RemoveIntersectingARSegments(
            clsAutorouteStartData AutorouteStartData,
            string PointId,
            clsPosition Position,
            string StartEndBoth)
        {
            // IDs are gathered first and removed afterwards, because removing from
            // AutoRouteSegments while enumerating its Values would throw.
            var disconnectedARSegments = new List<string>();

            try
            {
                // Find the autoroutesegment that needs to be disconnected.
                foreach (clsAutoRouteSegment ARSegment in AutorouteStartData.AutoRouteSegments.Values)
                {
                    // A null identifier compares as "". When FromPoint matches, ToPoint is never
                    // tested for that segment, even if the From test rejects it.
                    if ((ARSegment.FromPoint.Identifier ?? "") == (PointId ?? ""))
                    {
                        // The point must lie less than 1 unit of GCDistanceTo from the segment
                        // end, so a same-named point elsewhere is not affected.
                        if (CalculateDistance(ARSegment.FromPoint.Position, Position) < 1
                            && (StartEndBoth.ToLower() == "start" ||
                                StartEndBoth == "all"))
                        {
                            // cut off from node
                            disconnectedARSegments.Add(ARSegment.Id);

                            if (AutorouteShared.RaiseActionEvents)
                            {
                                Autoroute_Action?.Invoke("Intersecting autoroutesegment: " + ARSegment.Id + " should be removed");
                            }
                        }
                    }
                    else if ((ARSegment.ToPoint.Identifier ?? "") == (PointId ?? ""))
                    {
                        if (CalculateDistance(ARSegment.ToPoint.Position, Position) < 1)
                        {
                            // cut off to node
                            if (StartEndBoth.ToLower() == "end" || StartEndBoth == "all")
                            {
                                disconnectedARSegments.Add(ARSegment.Id);

                                if (AutorouteShared.RaiseActionEvents)
                                {
                                    Autoroute_Action?.Invoke("Intersecting autoroutesegment: " + ARSegment.Id + " should be removed");
                                }
                            }
                        }
                    }
                }

                // Disconnect the autoroutesegments.
                // Add the AR segments to the list if disconnect should remove them.
                foreach (string id in disconnectedARSegments)
                {
                    AutorouteStartData.AutoRouteSegments.Remove(id);

                    if (AutorouteShared.RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Intersecting autoroutesegment removed");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        ///     Add all SRS to the AutorouteSegments list
        /// </summary>
        /// <param name="autorouteStartData"></param>
        public Dictionary<string, clsAutoRouteSegment> AddSRSToAutoRouteSegments(clsAutorouteStartData autorouteStartData, List<clsSRSData> srsList,
            string avoidFIR)
        {
            var newARSegments = new Dictionary<string, clsAutoRouteSegment>();

            try
            {
                foreach (var srs in srsList)
                {
                    if (srs.SRSPoints != null && srs.SRSPoints.Count >= 2)
                    {
                        if (DoesSRSExceedMaxDistance(srs))
                        {
                            continue;
                        }

                        clsAutoRouteSegment arSegment = CreateAutorouteSegmentFromSRSPoints(srs.SRSPoints, autorouteStartData);

                        if (arSegment != null)
                        {
                            // Add the new autorouteroutsegment

                            // Distance:
                            // If the standard route is split up into autoroutesegments the distance value of an autoroutesegment
                            // is zero because the distance isn't know. Here I fix the problem by inserting
                            // the total distance if distance not is set.
                            arSegment.Dist = srs.Distance;

                            // Airway:
                            // Set the airway name for the segment.
                            arSegment.Airway = srs.SRSId.ToString();

                            // An SRSId of 0 means no id, so the airway is derived instead. AUSOTS,
                            // PACOTS and NAT tracks use their identifier and type. A route with no
                            // RAD annex and Number 0 gets an empty airway. Any other route gets
                            // e.g. "RAD-X-5" for annex X and number 5.
                            if (arSegment.Airway == "0")
                            {
                                if (IsSrsAusotsTrack(srs))
                                {
                                    arSegment.Airway = srs.Identifier;
                                    arSegment.Type = ASType.AUSOTS;
                                }
                                else if (IsSrsPacotsTrack(srs))
                                {
                                    arSegment.Airway = srs.Identifier;
                                    arSegment.Type = ASType.PACOTS;
                                }
                                else if (IsSrsNatTrack(srs))
                                {
                                    arSegment.Airway = srs.Identifier;
                                    arSegment.Type = ASType.NAT;
                                }
                                else if (string.IsNullOrEmpty(srs.RADAnnex) && srs.Number == 0)
                                {
                                    arSegment.Airway = string.Empty;
                                }
                                else
                                {
                                    arSegment.Airway = "RAD-" + srs.RADAnnex + "-" + srs.Number;
                                }
                            }

                            // Indicates that it's a arrival route segment
                            arSegment.IsArrivalRoute = IsSRSArrivalRoute(ref autorouteStartData, srs);

                            // ArrivalRoutesExists is set only for segments actually kept, not for
                            // dropped duplicates.
                            if (!newARSegments.ContainsKey(arSegment.Id))
                            {
                                // Set that arrival routes exists
                                if (arSegment.IsArrivalRoute)
                                {
                                    autorouteStartData.ArrivalRoutesExists = true;
                                }

                                newARSegments.Add(arSegment.Id, arSegment);
                                Autoroute_Action?.Invoke("AutorouteSegment: " + arSegment.Id + " added");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return newARSegments;
        }

        /// <summary>
        /// Estimates the trip through this route as the great-circle distance from ADEP to the
        /// route's first point, plus the route's Distance, plus the distance from its last point to
        /// EndPosition. It returns true only if the total is strictly above MaxDistance. For
        /// example, 50 + 400 + 60 = 510 with MaxDistance 500 is rejected. Missing positions count
        /// as not exceeding.
        /// </summary>
        private bool DoesSRSExceedMaxDistance(clsSRSData srs)
        {
            if (srs == null || AutorouteStartData == null ||
                srs.FirstPoint() == null || srs.FirstPoint().Position == null ||
                srs.LastPoint() == null || srs.LastPoint().Position == null)
            {
                return false;
            }

            if (AutorouteStartData.ADEP == null ||
                AutorouteStartData.ADEP.Position == null ||
                AutorouteStartData.EndPosition == null)
            {
                return false;
            }

            double distToSrsStart =
                        AutorouteStartData.ADEP.Position.GCDistanceTo(srs.FirstPoint().Position);

            double distOfSrs = srs.Distance;

            double distFromSrsEndToEndPoint =
                        srs.LastPoint().Position.GCDistanceTo(AutorouteStartData.EndPosition);

            var distTotal = distToSrsStart + distOfSrs + distFromSrsEndToEndPoint;

            if (distTotal > AutorouteStartData.MaxDistance)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the end point is the destination itself and the route identifier ends
        /// with the destination id. Null ids compare as "".
        /// </summary>
        private bool IsSRSArrivalRoute(ref clsAutorouteStartData autorouteStartData, clsSRSData srsData)
        {
            if (autorouteStartData == null || autorouteStartData.DEST == null ||
                srsData == null || string.IsNullOrEmpty(srsData.Identifier))
            {
                return false;
            }

            if ((autorouteStartData.DEST.Id ?? "") == (autorouteStartData.EndPointID ?? "") &&
                srsData.Identifier.EndsWith(autorouteStartData.DEST.Id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the first coordinate into a clsPosition and continues with the overload that
        /// takes clsPosition first.
        /// </summary>
        private static double CalculateDistance(SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate fromPosition,
            SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate toPosition)
        {
            return CalculateDistance(new clsPosition(fromPosition.Latitude, fromPosition.Longitude), toPosition);
        }

        private static double CalculateDistance(SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate fromPosition,
            clsPosition toPosition)
        {
            var position = new clsPosition(toPosition.Latitude, toPosition.Longitude);
            return CalculateDistance(fromPosition, position);
        }

        /// <summary>
        /// Copies the second coordinate into a clsPosition so that both sides reach the clsPosition
        /// overload.
        /// </summary>
        private static double CalculateDistance(clsPosition fromPosition,
            SelnoTix.Utility.ASGeometry.Coordinates.ISphericalCoordinate toPosition)
        {
            var position = new clsPosition(toPosition.Latitude, toPosition.Longitude);
            return CalculateDistance(fromPosition, position);
        }

        /// <summary>
        /// The great-circle distance comes from clsPosition.GCDistanceTo, in its units.
        /// </summary>
        private static double CalculateDistance(clsPosition fromPosition, clsPosition toPosition)
        {
            return fromPosition.GCDistanceTo(toPosition);
        }
    }
}
