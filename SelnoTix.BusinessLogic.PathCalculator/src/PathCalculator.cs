/*
 * The code is used in two calls, in order. CreateRouteOptNetwork indexes the start data's segments
 * by node into an outgoing and an incoming map. CreateRouteOptSolution then searches these maps
 * between the sources, the via points and the sinks it derives from the start data. The maps are
 * instance state, so a solution always uses the network from the last CreateRouteOptNetwork, and
 * the track flags set by Initialize survive that rebuild. ShortestPath handles each leg: it runs a
 * forward Dijkstra over the outgoing map and, when a track is forced, a backward one over the
 * incoming map. Trace turns the predecessor maps into segment lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.BusinessLogic.PathCalculator
{
    /// <summary>
    /// Route optimiser of the autoroute: the autoroute segments are the edges of a directed graph
    /// whose nodes are their end points; the shortest path (Dijkstra, edge weight = segment
    /// distance from the start data's distance calculator) runs from the departure points
    /// (FromItemList, each weighted by its distance from ADEP) to the arrival points (ArrPoints,
    /// weighted by their distance to the end position) or, without them, to EndPointID and the points
    /// within ArrDist of the end position, through the via points in order.
    /// </summary>
    public class PathCalculator
    {
        private bool _forceAUSOTS;
        private bool _forcePACOTS;
        /// <summary>
        /// Segments leaving each node, keyed by the NodeKey of their FromPoint; used by forward
        /// searches.
        /// </summary>
        private readonly Dictionary<string, List<clsAutoRouteSegment>> _out = new Dictionary<string, List<clsAutoRouteSegment>>();
        /// <summary>
        /// Segments arriving at each node, keyed by the NodeKey of their ToPoint; used by backward
        /// searches and the sink lookup.
        /// </summary>
        private readonly Dictionary<string, List<clsAutoRouteSegment>> _in = new Dictionary<string, List<clsAutoRouteSegment>>();

        public void Initialize(bool ForceRouteOnAUSOTSTrack, bool ForceRouteOnPACOTSTrack)
        {
            _forceAUSOTS = ForceRouteOnAUSOTSTrack;
            _forcePACOTS = ForceRouteOnPACOTSTrack;
            _out.Clear();
            _in.Clear();
        }

        /// <summary>
        /// Identifies a node by its identifier plus its position rounded to four decimals, so
        /// same-named points at different places stay apart. For example, identifier ABC at
        /// 51.123456, -0.5 gives ABC|51.1235|-0.5. A point without a position is keyed by its
        /// identifier alone.
        /// </summary>
        private static string NodeKey(IPoint p)
        {
            if (p == null) return "";
            if (p.Position == null) return p.Identifier ?? "";
            return (p.Identifier ?? "") + "|" + Math.Round(p.Position.Latitude, 4).ToString(CultureInfo.InvariantCulture) + "|" + Math.Round(p.Position.Longitude, 4).ToString(CultureInfo.InvariantCulture);
        }

        public void CreateRouteOptNetwork(clsAutorouteStartData AutorouteStartData)
        {
            // Calling Initialize with the current flags clears both maps but keeps the
            // forced-track settings.
            Initialize(_forceAUSOTS, _forcePACOTS);
            var calculator = DistanceCalculator.GetDistanceCalculator(AutorouteStartData);
            foreach (clsAutoRouteSegment segment in AutorouteStartData.AutoRouteSegments.Values)
            {
                if (segment == null || segment.FromPoint == null || segment.ToPoint == null) continue;
                // A segment without a positive distance gets one from the start data's calculator
                // before it becomes an edge.
                if (segment.Dist <= 0) calculator.CalcDist(segment, true);
                Add(_out, NodeKey(segment.FromPoint), segment);
                Add(_in, NodeKey(segment.ToPoint), segment);
            }
            AutorouteStartData.RouteOptResultCode = "0";
            // The node count covers only nodes with outgoing segments, while the segment count
            // also includes skipped segments.
            AutorouteStartData.RouteOptResult = _out.Count + " nodes with outgoing segments, " + AutorouteStartData.AutoRouteSegments.Count + " segments";
        }

        private static void Add(Dictionary<string, List<clsAutoRouteSegment>> map, string key, clsAutoRouteSegment segment)
        {
            if (!map.TryGetValue(key, out var list)) map[key] = list = new List<clsAutoRouteSegment>();
            list.Add(segment);
        }

        /// <summary>Returns the shortest route, or null (RouteOptResult says why) when no path exists.</summary>
        public clsRoute CreateRouteOptSolution(clsAutorouteStartData AutorouteStartData)
        {
            // Source node keys with their starting cost. A DepItem alone costs 0; otherwise each
            // departure point costs its great-circle distance from ADEP.
            var sources = new Dictionary<string, double>();
            string depPoint = null;
            if (AutorouteStartData.DepItem != null)
                sources[NodeKey(AutorouteStartData.DepItem)] = 0;
            else
                foreach (AutorouteDeparturePoint dp in AutorouteStartData.FromItemList)
                {
                    if (dp?.Point == null) continue;
                    // A missing position on either side makes the cost 0.
                    double d = dp.Position == null || AutorouteStartData.ADEP?.Position == null ? 0 : AutorouteStartData.ADEP.Position.GCDistanceTo(dp.Position);
                    string key = NodeKey(dp.Point);
                    // When two departure points share a node key, the smaller distance is kept.
                    if (!sources.ContainsKey(key) || sources[key] > d) sources[key] = d;
                }

            var sinks = new Dictionary<string, double>();
            foreach (var node in _in.Keys.Concat(_out.Keys).Distinct())
            {
                // The identifier is the part before the first '|', which is what ArrPoints and
                // EndPointID are compared with.
                string id = node.Split('|')[0];
                if (AutorouteStartData.ArrPoints.Count > 0)
                {
                    // With arrival points, only nodes whose identifier is an arrival point become
                    // sinks. Each is weighted by that point's distance to the end position, or 0
                    // without positions.
                    if (AutorouteStartData.ArrPoints.TryGetValue(id, out clsPosition pos))
                        sinks[node] = pos == null || AutorouteStartData.EndPosition == null ? 0 : pos.GCDistanceTo(AutorouteStartData.EndPosition);
                }
                else if (id == AutorouteStartData.EndPointID)
                    sinks[node] = 0;
            }
            // Without arrival points (no STAR), a node within ArrDist (NM) of the end position ends the route.
            if (AutorouteStartData.ArrPoints.Count == 0 && AutorouteStartData.EndPosition != null)
                foreach (var segment in _in.Values.SelectMany(l => l))
                {
                    var p = segment.ToPoint.Position;
                    if (p == null) continue;
                    // Sinks already set, such as EndPointID nodes, keep their cost of 0 because of
                    // the ContainsKey test.
                    double d = new clsPosition(p.Latitude, p.Longitude).GCDistanceTo(AutorouteStartData.EndPosition);
                    if (d <= AutorouteStartData.ArrDist && !sinks.ContainsKey(NodeKey(segment.ToPoint))) sinks[NodeKey(segment.ToPoint)] = d;
                }

            // Via points are passed in the given order: one leg from the sources to the first via
            // point, then from each via point to the next, the last leg to the sinks.
            var stops = AutorouteStartData.ViaList.Where(v => v != null).Select(v => new Dictionary<string, double> { { NodeKey(v), 0 } }).ToList();
            // Each via point is its own single-node target of cost 0, and the sinks come last.
            stops.Add(sinks);
            var segments = new List<clsAutoRouteSegment>();
            var from = sources;
            string reached = null;
            foreach (var to in stops)
            {
                // A forced track is required only on the final leg into the sinks; the test
                // compares references with the sinks dictionary.
                var leg = ShortestPath(from, to, to == sinks && (_forceAUSOTS || _forcePACOTS), out reached);
                if (leg == null)
                {
                    AutorouteStartData.RouteOptResultCode = "1";
                    AutorouteStartData.RouteOptResult = "No path from " + string.Join(",", from.Keys) + " to " + string.Join(",", to.Keys);
                    return null;
                }
                segments.AddRange(leg);
                // The next leg starts at cost 0 from the node this leg reached, so the via point
                // is not counted twice.
                from = new Dictionary<string, double> { { reached, 0 } };
            }

            // StartRoute segments are not searched. They are passed to the route separately, but
            // their distances count in the total.
            var routeStart = AutorouteStartData.StartRoute?.RouteSegments.ToList() ?? new List<clsAutoRouteSegment>();
            // A departure point that is already an arrival point gives a route of the ADEP leg alone.
            IPoint firstPoint = segments.Count > 0 ? segments[0].FromPoint
                : AutorouteStartData.DepItem ?? AutorouteStartData.FromItemList.Select(d => d?.Point).FirstOrDefault(pt => pt != null && NodeKey(pt) == reached);
            if (firstPoint != null)
            {
                depPoint = firstPoint.Identifier;
                // The ADEP leg comes first, so the route text names the departure point.
                if (routeStart.Count == 0 && AutorouteStartData.ADEP?.Position != null && depPoint != AutorouteStartData.ADEP.Id)
                {
                    var adep = AutorouteStartData.ADEP;
                    var adepPoint = new EPoint(0, adep.Position.Latitude, adep.Position.Longitude, adep.FIR, adep.FIR, adep.Id, adep.Icao, adep.var.ToString(), "", adep.Name);
                    var first = new clsAutoRouteSegment(adepPoint, firstPoint, AutorouteStartData.CalcMethod, AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel, ASType.DCT);
                    // Its distance is the first point's source cost, that is, the ADEP distance
                    // used in the search. It is 0 when the point was no source or came from a
                    // DepItem.
                    first.Dist = sources.TryGetValue(NodeKey(firstPoint), out double dd) ? dd : 0;
                    segments.Insert(0, first);
                }
            }
            // For example, a start route of 120 plus found segments of 30 and 450 gives a total of
            // 600.
            double total = routeStart.Sum(s => s.Dist) + segments.Sum(s => s.Dist);
            var route = new clsRoute(AutorouteStartData.ADEP, depPoint, segments, AutorouteStartData.DEST, total, routeStart, AutorouteStartData.ArrivalRoutesExists && segments.Any(s => s.IsArrivalRoute), AutorouteStartData.ViaItem?.Identifier);
            route.Complete = true;
            AutorouteStartData.RouteOptResultCode = "0";
            AutorouteStartData.RouteOptResult = "Route found: " + total.ToString("0.0", CultureInfo.InvariantCulture);
            return route;
        }

        private bool IsForcedTrack(clsAutoRouteSegment s) => (_forceAUSOTS && s.Type == ASType.AUSOTS) || (_forcePACOTS && s.Type == ASType.PACOTS);

        /// <summary>
        /// Dijkstra from the weighted sources to the weighted targets. With forceTrack the path must
        /// use a forced track segment: the best u->v track segment by (source..u) + track + (v..target),
        /// the second part from a backward search.
        /// </summary>
        private List<clsAutoRouteSegment> ShortestPath(Dictionary<string, double> sources, Dictionary<string, double> targets, bool forceTrack, out string reached)
        {
            reached = null;
            // No sources or no targets means no path, for example when every departure point was
            // null.
            if (sources.Count == 0 || targets.Count == 0) return null;
            var fwd = Dijkstra(sources, _out, s => NodeKey(s.ToPoint));
            if (!forceTrack)
            {
                string best = null; double bestCost = double.MaxValue;
                foreach (var t in targets)
                    if (fwd.Item1.TryGetValue(t.Key, out double c) && c + t.Value < bestCost) { bestCost = c + t.Value; best = t.Key; }
                reached = best;
                // A target that is itself a source gives an empty, non-null leg, which still
                // counts as found.
                return best == null ? null : Trace(fwd.Item2, best, s => NodeKey(s.FromPoint), false);
            }
            // Backward search from the targets over incoming segments, so its distances run from a
            // node to the nearest target, including that target's weight.
            var bwd = Dijkstra(targets, _in, s => NodeKey(s.FromPoint));
            clsAutoRouteSegment bestTrack = null; double bestTotal = double.MaxValue;
            // Every edge is in _out, so this scans all forced track segments. The winner has the
            // least cost from the sources to its start, plus its own distance, plus the cost from
            // its end to the targets.
            foreach (var s in _out.Values.SelectMany(l => l).Where(IsForcedTrack))
                if (fwd.Item1.TryGetValue(NodeKey(s.FromPoint), out double a) && bwd.Item1.TryGetValue(NodeKey(s.ToPoint), out double b) && a + s.Dist + b < bestTotal)
                { bestTotal = a + s.Dist + b; bestTrack = s; }
            if (bestTrack == null) return null;
            // The forward part is traced back from the track's start and reversed, then the track
            // is added, then the backward part, which already runs in flight order.
            var path = Trace(fwd.Item2, NodeKey(bestTrack.FromPoint), s => NodeKey(s.FromPoint), false);
            path.Add(bestTrack);
            path.AddRange(Trace(bwd.Item2, NodeKey(bestTrack.ToPoint), s => NodeKey(s.ToPoint), true));
            reached = NodeKey(path.Last().ToPoint);
            return path;
        }

        private static Tuple<Dictionary<string, double>, Dictionary<string, clsAutoRouteSegment>> Dijkstra(Dictionary<string, double> starts, Dictionary<string, List<clsAutoRouteSegment>> edges, Func<clsAutoRouteSegment, string> next)
        {
            // Start nodes begin with their weights as distances, and a cheaper path to a start
            // node can still replace that weight.
            var dist = new Dictionary<string, double>(starts);
            var via = new Dictionary<string, clsAutoRouteSegment>();
            // The queue is ordered by cost, then key. An improved node is added again rather than
            // updated, and the done set skips its older entries when they come out.
            var queue = new SortedSet<Tuple<double, string>>(starts.Select(s => Tuple.Create(s.Value, s.Key)));
            var done = new HashSet<string>();
            while (queue.Count > 0)
            {
                var current = queue.Min;
                queue.Remove(current);
                if (!done.Add(current.Item2)) continue;
                if (!edges.TryGetValue(current.Item2, out var list)) continue;
                foreach (var segment in list)
                {
                    string n = next(segment);
                    // Negative distances count as 0, because Dijkstra needs non-negative edge
                    // weights.
                    double cost = current.Item1 + Math.Max(segment.Dist, 0);
                    if (!dist.TryGetValue(n, out double old) || cost < old)
                    {
                        dist[n] = cost;
                        // The segment that last improved a node becomes its predecessor for Trace.
                        via[n] = segment;
                        queue.Add(Tuple.Create(cost, n));
                    }
                }
            }
            return Tuple.Create(dist, via);
        }

        /// <summary>
        /// Walks from the node through predecessor segments until it reaches a node without one;
        /// back picks the neighbour nearer the search start.
        /// </summary>
        private static List<clsAutoRouteSegment> Trace(Dictionary<string, clsAutoRouteSegment> via, string node, Func<clsAutoRouteSegment, string> back, bool forwardOrder)
        {
            var path = new List<clsAutoRouteSegment>();
            var seen = new HashSet<string>();
            // The seen set ends the walk if the predecessor chain ever loops.
            while (via.TryGetValue(node, out var segment) && seen.Add(node))
            {
                path.Add(segment);
                node = back(segment);
            }
            // A forward search collects segments from the target back to the start, so they are
            // reversed; a backward search already yields them in flight order.
            if (!forwardOrder) path.Reverse();
            return path;
        }
    }
}
