/*
 * Answers the ATC route resolver's questions about route elements from one NavigationRepository
 * and turns repository points into RoutePoint values. Instance hands out one shared service under
 * a lock, and the constructor loads the user's own airports and waypoints through the partial
 * methods. Airports fall back to user data when the repository has none. Airways are split into
 * directed runs by AddPortions, and SID and STAR paths come from GetProcedurePaths. Every point
 * passes through ToRoutePoint, which asks GetPointType which repository table holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using NavigationDatabase.Route;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.AtcRouteResolver;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using Airway = SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.Airway;
using IPath = SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath;

namespace NavLookup
{
    /// <summary>
    /// The route resolver's lookups over the NAV2 navigation data of a date and the user's own
    /// airports and waypoints. Instance keeps one service and makes a new one when the date's
    /// navigation data or the user changes.
    /// </summary>
    public partial class NavLookupService : INavLookupService, IPPS8NavLookupService
    {
        private static readonly object s_Lock = new object();
        /// <summary>
        /// Shared by every caller of Instance, and only read or replaced inside the s_Lock block.
        /// </summary>
        private static NavLookupService s_Instance;

        private readonly NavigationRepository m_Repository;
        /// <summary>
        /// Null for a null user; Instance compares it with the requested user's id, so two null
        /// users count as the same user.
        /// </summary>
        private readonly long? m_UserId;

        public NavLookupService(NavigationRepository repository, IUser user)
        {
            m_Repository = repository;
            m_UserId = user?.Id;
            LoadUserData(user);
        }

        public static NavLookupService Instance(DateTime dateTime, IUser user)
        {
            lock (s_Lock)
            {
                // A new service is built when none exists, when the user id differs, or when the
                // date's navigation data manager returns a different repository than the one this
                // service reads.
                if (s_Instance == null || s_Instance.m_UserId != user?.Id || !s_Instance.IsValid(dateTime))
                {
                    // Building inside the lock also runs LoadUserData there, so concurrent callers
                    // wait until the new service and its user data are ready.
                    s_Instance = new NavLookupService(NavigationDataManagerAccessor.Instance(dateTime).Repository, user);
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// True while the navigation data of the date is the data this service reads.
        /// </summary>
        public bool IsValid(DateTime dateTime)
        {
            return NavigationDataManagerAccessor.Instance(dateTime).Repository == m_Repository;
        }

        // The user's airports and usernav.csv waypoints (NavLookupService.UserData.cs).
        partial void LoadUserData(IUser user);
        partial void FindUserAirport(string airport, ref RoutePoint point);
        partial void FindUserDefinedWaypoints(string atcRouteElement, ref IEnumerable<RoutePoint> points);

        public RoutePoint GetAirport(string airport)
        {
            // The identifier match is exact and case-sensitive, and the first matching airport
            // wins.
            IAirport found = m_Repository.Airports.FirstOrDefault(a => a.Identifier == airport);
            if (found != null)
            {
                return ToRoutePoint(found);
            }
            // Only reached when the repository has no such airport, so repository airports shadow
            // user airports with the same identifier; the result is null when neither has it.
            RoutePoint userAirport = null;
            FindUserAirport(airport, ref userAirport);
            return userAirport;
        }

        public bool IsSID(string atcRouteElement, string dep)
        {
            // Only the airport is passed here, with no runway filter, unlike GetSid.
            return m_Repository.GetSIDListForAirport(dep).Any(s => s.Identifier == atcRouteElement);
        }

        public bool IsSTAR(string atcRouteElement, string dest)
        {
            return m_Repository.GetSTARListForAirport(dest).Any(s => s.Identifier == atcRouteElement);
        }

        public bool IsAirway(string atcRouteElement)
        {
            return m_Repository.Airways.Any(a => a.Identifier == atcRouteElement);
        }

        public bool IsWaypoint(string atcRouteElement)
        {
            return m_Repository.GetAllWaypointsByIdentifier(atcRouteElement).Any();
        }

        public bool IsUserDefinedWaypoint(string atcRouteElement)
        {
            return GetUserDefinedWaypoint(atcRouteElement).Any();
        }

        public IEnumerable<RoutePoint> GetUserDefinedWaypoint(string atcRouteElement)
        {
            // Starts as an empty sequence because a ref argument must be assigned before the call;
            // the user-data lookup replaces it.
            IEnumerable<RoutePoint> points = Enumerable.Empty<RoutePoint>();
            FindUserDefinedWaypoints(atcRouteElement, ref points);
            return points;
        }

        /// <summary>
        /// Every airport, navaid and waypoint with the identifier; several may share one.
        /// </summary>
        public IEnumerable<RoutePoint> GetNavPoint(string atcRouteElement)
        {
            // ToList runs the query and the conversion once, so the caller can enumerate the
            // result repeatedly.
            return m_Repository.GetAllWaypointsByIdentifier(atcRouteElement).Select(ToRoutePoint).ToList();
        }

        /// <summary>
        /// The airway as the runs of segments that may be flown forward, then those that may be
        /// flown in reverse, each run with its points in flown order.
        /// </summary>
        public Airway GetAirway(string atcRouteElement)
        {
            // Null when no airway has the identifier; if several share it, the first one is used.
            EAirway airway = m_Repository.Airways.FirstOrDefault(a => a.Identifier == atcRouteElement);
            if (airway == null)
            {
                return null;
            }
            var portions = new List<DirectedRoutePortion>();
            // Both passes walk the same segments, forward first, so all forward runs come before
            // all reverse runs in the result.
            AddPortions(airway, airway.Segments, false, portions);
            // Enumerable.Reverse yields a reversed sequence without changing airway.Segments.
            AddPortions(airway, Enumerable.Reverse(airway.Segments), true, portions);
            return new Airway(portions);
        }

        /// <summary>
        /// Opens a new run at the start, after a closed segment or one missing an end point, or
        /// where a segment does not begin at the previous end. Example with A-B Both, B-C Forward,
        /// C-D Reverse and D-E Both: the forward pass gives [A,B,C] and [D,E], and the reverse pass
        /// gives [E,D,C] and [B,A].
        /// </summary>
        private void AddPortions(EAirway airway, IEnumerable<EAirwaySegment> segments, bool reverse, List<DirectedRoutePortion> portions)
        {
            DirectedRoutePortion portion = null;
            IPoint last = null;
            foreach (EAirwaySegment segment in segments)
            {
                IPoint from = reverse ? segment.To : segment.From;
                IPoint to = reverse ? segment.From : segment.To;
                // Both is open in either pass; otherwise the segment's direction must match the
                // pass.
                bool open = segment.Direction == EAirwaySegment.DirectionType.Both ||
                            segment.Direction == (reverse ? EAirwaySegment.DirectionType.Reverse : EAirwaySegment.DirectionType.Forward);
                if (!open || from == null || to == null)
                {
                    // Clearing the run forces the next open segment to start a new one, even if it
                    // continues at the same point.
                    portion = null;
                    continue;
                }
                // portion == null is checked first, so last is only read while a run is open and
                // last has been set.
                if (portion == null || last.PointId != from.PointId)
                {
                    portion = new DirectedRoutePortion();
                    portions.Add(portion);
                    // A new run starts with its from point; after that only to points are added,
                    // so joined segments don't repeat the shared point.
                    portion.ConnectedPoints.Add(ToAirwayPoint(airway, from, segment));
                }
                portion.ConnectedPoints.Add(ToAirwayPoint(airway, to, segment));
                last = to;
            }
        }

        private RoutePoint ToAirwayPoint(EAirway airway, IPoint point, EAirwaySegment segment)
        {
            RoutePoint routePoint = ToRoutePoint(point);
            routePoint.Connection = airway.Identifier;
            // Each point takes the cruise table of the segment that added it, so a run's first
            // point shares the first segment's table.
            routePoint.CruiseTable = segment.CruiseTable;
            return routePoint;
        }

        public IEnumerable<IPath> GetSid(string sid, string next, string dep, string rw = "")
        {
            return GetProcedurePaths(m_Repository.GetSIDListForAirport(dep, rw), sid, next, rw);
        }

        public IEnumerable<IPath> GetStar(string star, string prev, string dest, string rw = "")
        {
            return GetProcedurePaths(m_Repository.GetSTARListForAirport(dest, rw), star, prev, rw);
        }

        /// <summary>
        /// The complete paths of the named procedures, per runway (all runways for an empty rw),
        /// that pass the point connecting them to the route, with their length in NM.
        /// </summary>
        private IEnumerable<IPath> GetProcedurePaths(IEnumerable<ESIDSTAR> procedures, string identifier, string connectionPoint, string rw)
        {
            var paths = new List<IPath>();
            foreach (ESIDSTAR procedure in procedures.Where(p => p.Identifier == identifier))
            {
                // An empty rw keeps every runway connection; otherwise only connections with that
                // identifier are kept.
                List<IRunway> runways = procedure.RunwayConnections.Where(r => string.IsNullOrEmpty(rw) || r.Identifier == rw).ToList();
                // A procedure with no runway connections at all gets one null runway so its paths
                // are still read. One whose connections just don't match rw keeps an empty list
                // and adds no path.
                if (!procedure.RunwayConnections.Any())
                {
                    runways.Add(null);
                }
                foreach (IRunway runway in runways)
                {
                    // Only complete paths passing a point whose identifier equals connectionPoint
                    // are kept; that point is next for a SID and prev for a STAR.
                    foreach (ESIDSTARMultiPartPath complete in procedure.GetCompletePaths(runway).Where(c => c.Points.Any(p => p.Identifier == connectionPoint)))
                    {
                        // CalculateLength takes the same runway as GetCompletePaths, and the
                        // result is converted to nautical miles.
                        var path = new Path { Length = procedure.CalculateLength(complete, runway).In<NauticalMile>() };
                        // Points are added in the complete path's own order.
                        complete.Points.ForEach(p => path.AddPoint(ToRoutePoint(p.Point)));
                        paths.Add(path);
                    }
                }
            }
            return paths;
        }

        private RoutePoint ToRoutePoint(IPoint point)
        {
            return new RoutePoint
            {
                Identifier = point.Identifier,
                Name = point.Name,
                Latitude = point.Position.Latitude,
                Longitude = point.Position.Longitude,
                Type = GetPointType(point),
                FIR = point.FIR,
                MagneticVariation = point.MagneticVariationString,
                IcaoAreaCode = point.ICAO
            };
        }

        /// <summary>
        /// Airports and terminal points are Terminal; navaids and waypoints by the table holding
        /// the point (a VORTAC counts as TACAN).
        /// </summary>
        private PointType GetPointType(IPoint point)
        {
            EVHFNavaid vhfNavaid;
            // The order of checks decides the type of a point held in more than one table: airport
            // or terminal first, then VHF navaid, NDB and waypoint. TerminalPoints is scanned for
            // the id on each call.
            if (point is IAirport || m_Repository.TerminalPoints.Any(t => t.PointId == point.PointId))
            {
                return PointType.Terminal;
            }
            if (m_Repository.VHFNavaids.TryGetValue(point.PointId, out vhfNavaid))
            {
                switch (vhfNavaid.Type)
                {
                    case EVHFNavaid.VHFType.VOR: return PointType.VOR;
                    case EVHFNavaid.VHFType.VORDME: return PointType.VORDME;
                    case EVHFNavaid.VHFType.DME: return PointType.DME;
                    // Any VHF type other than VOR, VORDME and DME maps to TACAN.
                    default: return PointType.TACAN;
                }
            }
            if (m_Repository.NDBNavaids.ContainsKey(point.PointId))
            {
                return PointType.NDB;
            }
            // Unknown when none of the tables holds the point id.
            return m_Repository.Waypoints.ContainsKey(point.PointId) ? PointType.Waypoint : PointType.Unknown;
        }
    }
}
