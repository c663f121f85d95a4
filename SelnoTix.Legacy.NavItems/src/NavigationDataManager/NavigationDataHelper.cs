/*
 * Keeps one helper per connection string and converts the repository's entities into the legacy
 * classes the route and map code works with. These entities are airports, points, airways,
 * segments, fixed routes and RAD restrictions. Most lookups filter the repository's in-memory
 * collections with LINQ and convert only the matches. Airways are first filtered by flight level,
 * then cut, reversed or turned into ordered point lists. Oceanic tracks are built from lists of
 * point texts, each resolved nearest to the point before it. Conditional-route rows are read once
 * from the CDR table by SQL, cached for the instance's life, and filtered by date on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NavigationDatabase.Route;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.NavigationDataManager
{
    /// <summary>
    /// The NAV2 navigation data of one database in the legacy item model (clsAPT, clsMapItem,
    /// clsAirWay, clsSRSData), over its NavigationRepository. One instance per connection string.
    /// </summary>
    public class NavigationDataHelper
    {
        /// <summary>
        /// Entries are keyed by connection string, with null stored under the empty key. Access is
        /// locked in Instance, and entries are never removed.
        /// </summary>
        private static readonly Dictionary<string, NavigationDataHelper> s_Instances = new Dictionary<string, NavigationDataHelper>();

        private NavigationDataHelper(string connectionString)
        {
            // The repository comes from the shared accessor for the same connection string.
            NavRepo = SelnoTix.Domain.ASRoute.NavigationDataManagerAccessor.Instance(connectionString).Repository;
        }

        public static NavigationDataHelper Instance(string connectionString)
        {
            // The lock makes lookup and insert one step, so concurrent callers with the same
            // connection string get a single helper.
            lock (s_Instances)
            {
                NavigationDataHelper helper;
                // A null connection string is looked up as empty text, but the constructor still
                // receives the null.
                if (!s_Instances.TryGetValue(connectionString ?? "", out helper))
                {
                    helper = new NavigationDataHelper(connectionString);
                    s_Instances.Add(connectionString ?? "", helper);
                }
                return helper;
            }
        }

        public NavigationRepository NavRepo { get; private set; }

        /// <summary>"FL350" and "350" give 350; null or empty gives 0 (success); other text fails.</summary>
        public static bool TryGetFlightlevelAsInteger(string flightlevel, out int flightlevelAsInteger)
        {
            // The output is 0 on the early return. int.TryParse also sets it to 0 when parsing
            // fails.
            flightlevelAsInteger = 0;
            if (string.IsNullOrEmpty(flightlevel))
                return true;
            // Only an upper-case "FL" prefix is removed, so "fl350" keeps its letters and fails to
            // parse.
            if (flightlevel.StartsWith("FL"))
                flightlevel = flightlevel.Remove(0, 2);
            return int.TryParse(flightlevel, out flightlevelAsInteger);
        }

        /// <summary>The user-defined waypoints of each account, by account ICAO id.</summary>
        public Dictionary<string, List<EUserWaypoint>> UserdefinedWaypoints { get; } = new Dictionary<string, List<EUserWaypoint>>();

        /// <summary>A user-defined waypoint with the identifier at the position, as a map item.</summary>
        public clsMapItem CreateUserDefinedWaypoint(string waypointIdentifier, clsPosition refPos)
        {
            // A null position gives null instead of an item. Otherwise the item takes clsMapItem's
            // navaid branch with kind UDWP.
            return refPos == null ? null : new clsMapItem(new clsUDWP(refPos, waypointIdentifier));
        }

        #region Airports

        public static clsAPT ConvertToApt(IAirport airport)
        {
            if (airport == null)
                return null;
            // Magnetic variation is rounded to whole degrees, and elevation is cast to short.
            var apt = new clsAPT(airport.Identifier, airport.Position.Latitude, airport.Position.Longitude, (int)Math.Round(airport.MagneticVariation),
                airport.Name, (short)airport.AirportElevation, airport.LongestRunwayLength, airport.IATA, airport.FIR, airport.IFR, airport.AirportOfEntry);
            return apt;
        }

        public clsAPT FindApt(string id)
        {
            // The identifier must match exactly; the first match wins, and no match gives null.
            return ConvertToApt(NavRepo.Airports.FirstOrDefault(a => a.Identifier == id));
        }

        #endregion

        #region Waypoints

        public IEnumerable<IPoint> GetAllWaypoints(bool shouldIncludeTerminalPoints = false)
        {
            return NavRepo.GetAllWaypoints(shouldIncludeTerminalPoints);
        }

        public IEnumerable<IPoint> GetAllWaypointsByIdentifier(string waypointIdentifier, bool shouldIncludeTerminalPoints = false)
        {
            return NavRepo.GetAllWaypointsByIdentifier(waypointIdentifier, shouldIncludeTerminalPoints);
        }

        /// <summary>Navaids and waypoints; only VOR/DME/TACAN and NDB when onlyEnrouteNav.</summary>
        public IEnumerable<IPoint> LoadAllNAVFromSQL(bool onlyEnrouteNav)
        {
            var navaids = NavRepo.VHFNavaids.Values.Cast<IPoint>().Concat(NavRepo.NDBNavaids.Values);
            // The result is a new list taken at call time; enroute mode leaves out the Waypoints
            // collection.
            return onlyEnrouteNav ? navaids.ToList() : navaids.Concat(NavRepo.Waypoints.Values).ToList();
        }

        private static clsPosition ToPosition(IPoint point)
        {
            return new clsPosition(point.Position.Latitude, point.Position.Longitude);
        }

        /// <summary>The point with the identifier nearest to the reference position; null when there is none.</summary>
        public IPoint FindClosestWaypoint(string id, clsPosition referencePosition, bool shouldIncludeTerminalPoints = false)
        {
            // Points without a position are dropped. With no reference position every key is 0,
            // and the stable OrderBy keeps repository order, so the first match wins.
            return GetAllWaypointsByIdentifier(id, shouldIncludeTerminalPoints).Where(p => p.Position != null)
                .OrderBy(p => referencePosition == null ? 0 : ToPosition(p).GCDistanceTo(referencePosition)).FirstOrDefault();
        }

        public clsMapItem FindClosestNavMapItem(string id, clsPosition referencePosition, bool shouldIncludeTerminalPoints = false)
        {
            var point = FindClosestWaypoint(id, referencePosition, shouldIncludeTerminalPoints);
            // A point of type ETerminalPoint is flagged as terminal on the map item.
            return point == null ? null : ConvertToMapItem(point, point is ETerminalPoint);
        }

        public clsMapItem FindFirstNavMapItemFromNAV2(string id)
        {
            // This does no distance check and skips terminal points; it returns the first match in
            // repository order.
            var point = GetAllWaypointsByIdentifier(id).FirstOrDefault();
            return point == null ? null : ConvertToMapItem(point);
        }

        /// <summary>The navaid or waypoint nearest to the position within maxDistance nautical miles.</summary>
        public clsMapItem FindClosestNavWithinRangeFromNAV2(clsPosition referencePosition, int maxDistance)
        {
            // Each point's distance is computed once and used for both the filter and the
            // ordering; maxDistance itself is included.
            var closest = LoadAllNAVFromSQL(false).Where(p => p.Position != null)
                .Select(p => new { Point = p, Distance = ToPosition(p).GCDistanceTo(referencePosition) })
                .Where(x => x.Distance <= maxDistance).OrderBy(x => x.Distance).FirstOrDefault();
            return closest == null ? null : ConvertToMapItem(closest.Point);
        }

        /// <summary>The legacy item for a point: VOR, TACAN, NDB, airport, user waypoint or airway fix.</summary>
        public clsMapItem ConvertToMapItem(IPoint navItem, bool isTerminalPoint = false)
        {
            if (navItem == null)
                return null;
            // Airports go through ConvertToApt and take clsMapItem's airport branch; every other
            // point becomes a clsNAVItem subtype.
            if (navItem is IAirport airport)
                return new clsMapItem(ConvertToApt(airport));
            clsPosition position = ToPosition(navItem);
            clsNAVItem item;
            // Both TACAN VHF types become clsTACAN, and any other VHF navaid becomes clsVOR.
            // Points of no navaid or user-waypoint class become airway fixes.
            if (navItem is EVHFNavaid vhf)
                item = vhf.Type == EVHFNavaid.VHFType.TACAN || vhf.Type == EVHFNavaid.VHFType.MilitairyTacanNavaid ? (clsNAVItem)new clsTACAN(position, vhf.Identifier) : new clsVOR(position, vhf.Identifier);
            else if (navItem is ENDBNavaid)
                item = new clsNDB(position, navItem.Identifier);
            else if (navItem is EUserWaypoint)
                item = new clsUDWP(position, navItem.Identifier);
            else
                item = new clsAWYFix(position, navItem.Identifier);
            item.Icao = navItem.ICAO;
            item.Name = navItem.Name;
            item.FIR = navItem.FIR;
            item.Var = (int)Math.Round(navItem.MagneticVariation);
            item.Number = navItem.PointId;
            double frequency;
            // Frequency text is parsed with the invariant culture; text that fails to parse leaves
            // Freq unset.
            if (double.TryParse(navItem.Frequency, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out frequency))
                item.Freq = frequency;
            // Each converted point makes one repository call for its airway list.
            item.Awy = GetAirwaysFromPointId(navItem.PointId);
            // The map item is built after the NAV item is filled, so the constructor copies the
            // final id, name, ICAO and number.
            return new clsMapItem(item) { IsTerminal = isTerminalPoint };
        }

        #endregion

        #region Airways

        public List<EAirway> GetAllNAVAirways()
        {
            return NavRepo.Airways;
        }

        public bool IsAirway(string id)
        {
            return NavRepo.Airways.Any(a => a.Identifier == id);
        }

        /// <summary>
        /// True when every leg of the airway part (as FindAirway gives it, from fromPoint to toPoint)
        /// is open, may be flown that way and allows the flight level.
        /// </summary>
        public bool IsAirwayOpen(clsAirWay airway, IPoint fromPoint, IPoint toPoint, int flightlevel, clsAPT departureAirport, clsAPT destinationAirport)
        {
            // Fewer than two points means there is no leg to check.
            if (airway == null || airway.AwySegments.Count < 2)
                return false;
            // ConvertToClsAirway adds the start point with no inbound leg. Checking therefore
            // starts at the second point, whose values describe the leg leading to it.
            foreach (clsAirWaySegment leg in airway.AwySegments.Skip(1))
            {
                EAirwaySegment.DirectionType direction;
                // A direction text that does not parse leaves DirectionType's default value,
                // because TryParse's result is not tested.
                Enum.TryParse(leg.Direction, out direction);
                // FindAirway has already flipped legs flown backwards, so Reverse here marks a leg
                // that may not be flown in the requested direction.
                if (leg.Closed == "C" || direction == EAirwaySegment.DirectionType.Reverse || direction == EAirwaySegment.DirectionType.Closed)
                    return false;
                // A MaxFl of 0 means no upper limit; MinFl has no such exception.
                if (flightlevel < leg.MinFl || (leg.MaxFl > 0 && flightlevel > leg.MaxFl))
                    return false;
            }
            return true;
        }

        public bool IsAirwayOpen(string airwayId, DateTime std, IPoint fromPoint, IPoint toPoint, int flightlevel, bool useTacanRoutes, clsAPT departureAirport, clsAPT destinationAirport)
        {
            if (fromPoint == null || toPoint == null)
                return false;
            // The airway is first cut to the part between the two identifiers. If FindAirway
            // returns null, the overload above returns false.
            return IsAirwayOpen(FindAirway(airwayId, fromPoint.Identifier, toPoint.Identifier, flightlevel, useTacanRoutes), fromPoint, toPoint, flightlevel, departureAirport, destinationAirport);
        }

        /// <summary>The identifiers of the airways through the point, joined with "/".</summary>
        public string GetAirwaysFromPointId(int pointId)
        {
            return NavRepo.GetAirwaysFromPointId(pointId);
        }

        /// <summary>The same segment flown the other way.</summary>
        public static EAirwaySegment ConvertToReverseAirwaySegment(EAirwaySegment segment)
        {
            // Forward and Reverse swap, and any other direction, such as Closed, is kept.
            var direction = segment.Direction == EAirwaySegment.DirectionType.Forward ? EAirwaySegment.DirectionType.Reverse
                : segment.Direction == EAirwaySegment.DirectionType.Reverse ? EAirwaySegment.DirectionType.Forward : segment.Direction;
            // From and To are swapped. When MinFlightLevelReverse is set, it is passed where
            // MinFlightLevel stands.
            return new EAirwaySegment(segment.Id, segment.Airway, segment.To, segment.From, direction,
                string.IsNullOrEmpty(segment.MinFlightLevelReverse) ? segment.MinFlightLevel : segment.MinFlightLevelReverse, segment.MaxFlightLevel, segment.MinFlightLevel, segment.CruiseTable);
        }

        /// <summary>TACAN routes: identifiers starting with TA, TB, TG, TH, TL or TR (any case).</summary>
        public static bool IsTacanRoute(string airwayId)
        {
            string id = (airwayId ?? "").ToUpperInvariant();
            // This is a prefix check only: "TA12" and "ta12" match, while "UT10" does not.
            return new[] { "TA", "TB", "TG", "TH", "TL", "TR" }.Any(id.StartsWith);
        }

        /// <summary>
        /// True when a RAD restriction of the segment's airway covers the segment as flown (From to To; To to From
        /// when isReverse): its stretch starts at or before the segment and ends at or after it in that direction,
        /// the flight level lies in its band (ToFl 0: no upper limit) and it applies to the departure and destination
        /// (its airport or ICAO prefix; empty for all).
        /// </summary>
        public bool IsAirwaySegmentClosedByRAD(EAirwaySegment airwaySegment, clsAPT adep, clsAPT dest, int flightlevel, bool isReverse = false)
        {
            if (airwaySegment == null || airwaySegment.Airway == null)
                return false;
            // For reverse flight the whole airway is reversed and each segment flipped. The index
            // and the Take/Skip tests below then run in the direction of flight.
            var segments = isReverse ? airwaySegment.Airway.Segments.Select(ConvertToReverseAirwaySegment).Reverse().ToList() : airwaySegment.Airway.Segments.ToList();
            // The segment is matched by Id. A segment not found in its own airway counts as not
            // closed.
            int index = segments.FindIndex(s => s.Id == airwaySegment.Id);
            if (index < 0)
                return false;
            // The restriction's FromPoint must start a segment up to and including this one, and
            // its ToPoint must end a segment from this one onward. For example, with segments A-B,
            // B-C, C-D and this one B-C, a FromPoint of A or B and a ToPoint of C or D match.
            return NavRepo.RADDataElements.Any(rad => rad.Airway == airwaySegment.Airway.Identifier
                && flightlevel >= rad.FromFl && (rad.ToFl == 0 || flightlevel <= rad.ToFl)
                && IsRADFor(rad.Departure, adep) && IsRADFor(rad.Destination, dest)
                && segments.Take(index + 1).Any(s => s.FromIdentifier == rad.FromPoint)
                && segments.Skip(index).Any(s => s.ToIdentifier == rad.ToPoint));
        }

        private static bool IsRADFor(string airportOrArea, clsAPT airport)
        {
            // The match is a case-insensitive prefix test: "XY" covers any airport id starting
            // with XY. Empty text covers all airports, and a null airport matches only empty text.
            return string.IsNullOrEmpty(airportOrArea) || (airport != null && (airport.Id ?? "").StartsWith(airportOrArea, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The airway as its points in order: the start of the first segment, then each segment's end.</summary>
        public static clsAirWay ConvertToClsAirway(EAirway airway)
        {
            // previous only flags the first segment. The first segment adds its From point and
            // every segment adds its To point, so n segments give n + 1 points.
            var result = new clsAirWay(airway.Id, airway.Identifier, "");
            IPoint previous = null;
            foreach (var segment in airway.Segments)
            {
                if (previous == null)
                    result.AddSegment(ToAirwaySegment(airway, segment, segment.From, null));
                result.AddSegment(ToAirwaySegment(airway, segment, segment.To, segment.From));
                previous = segment.To;
            }
            return result;
        }

        private static clsAirWaySegment ToAirwaySegment(EAirway airway, EAirwaySegment segment, IPoint point, IPoint from)
        {
            int minFl, maxFl;
            TryGetFlightlevelAsInteger(segment.MinFlightLevel, out minFl);
            TryGetFlightlevelAsInteger(segment.MaxFlightLevel, out maxFl);
            // The course is the initial great-circle course from the previous point to this one.
            double course = from == null ? 0 : ToPosition(from).CourseTo(ToPosition(point));
            // The segment is marked one-way only for the Forward and Reverse directions.
            string oneWay = segment.Direction == EAirwaySegment.DirectionType.Forward || segment.Direction == EAirwaySegment.DirectionType.Reverse ? "Y" : "";
            // A flight level that fails to parse comes through as 0.
            return new clsAirWaySegment(point.Identifier, point.PointId.ToString(), "", minFl, maxFl, "", course, oneWay, point.ICAO,
                point.Position.Latitude, point.Position.Longitude, segment.Direction.ToString(), point.FIR, segment.Direction == EAirwaySegment.DirectionType.Closed, false);
        }

        #endregion

        #region Airway lookup

        /// <summary>True when some segment of the airway may be flown at the flight level (no limits: any level).</summary>
        private static bool IsSegmentAtLevel(EAirwaySegment segment, int flightlevel)
        {
            int minFl, maxFl;
            TryGetFlightlevelAsInteger(segment.MinFlightLevel, out minFl);
            TryGetFlightlevelAsInteger(segment.MaxFlightLevel, out maxFl);
            // For example, MinFlightLevel "FL245" with an empty MaxFlightLevel lets level 300 pass
            // and makes 200 fail.
            return flightlevel >= minFl && (maxFl == 0 || flightlevel <= maxFl);
        }

        private IEnumerable<EAirway> AirwaysAtLevel(string airwayIdentifier, int flightlevel)
        {
            // An airway is kept when at least one of its segments allows the level, so other
            // segments of it may still exclude that level.
            return NavRepo.Airways.Where(a => a.Identifier == airwayIdentifier && a.Segments.Any(s => IsSegmentAtLevel(s, flightlevel)));
        }

        public clsAirWay FindAirway(string airwayIdentifier, int flightlevel, bool useTacanRoutes)
        {
            // The first matching airway in repository order is returned whole.
            var airway = AirwaysAtLevel(airwayIdentifier, flightlevel).FirstOrDefault();
            return airway == null ? null : ConvertToClsAirway(airway);
        }

        /// <summary>The part of the airway from one point to the other, in the direction flown; null when the airway does not join them.</summary>
        public clsAirWay FindAirway(string airwayIdentifier, string fromIdentifier, string toIdentifier, int flightlevel, bool useTacanRoutes)
        {
            foreach (var airway in AirwaysAtLevel(airwayIdentifier, flightlevel))
            {
                var points = new List<IPoint>();
                // The point list is in airway order: the first segment's From, then every To.
                // Point i is therefore the start of segment i.
                airway.Segments.ForEach(s => { if (points.Count == 0) points.Add(s.From); points.Add(s.To); });
                int from = points.FindIndex(p => p != null && p.Identifier == fromIdentifier);
                int to = points.FindIndex(p => p != null && p.Identifier == toIdentifier);
                // Both points must lie on this airway and differ; otherwise the next airway with
                // the same identifier is tried.
                if (from < 0 || to < 0 || from == to)
                    continue;
                var part = new EAirway(airway.Id, airway.Identifier);
                // For example, with points A, B, C, D, from B (1) to D (3) takes segments 1 and 2.
                // From D to B takes the same two segments, reverses their order and flips each
                // one.
                if (from < to)
                    part.Segments.AddRange(airway.Segments.Skip(from).Take(to - from));
                else
                    part.Segments.AddRange(airway.Segments.Skip(to).Take(from - to).Reverse().Select(ConvertToReverseAirwaySegment));
                return ConvertToClsAirway(part);
            }
            return null;
        }

        /// <summary>The airway at the level that passes the point given as FIR id (the callers pass the navaid id there); else the first at the level.</summary>
        public clsAirWay FindAWY(string airwayIdentifier, string firId, string airwayFirId, int flightlevel, bool useTacanRoutes)
        {
            // When no airway at the level passes that point, the first airway at the level is
            // returned instead.
            return FindAirwaysWithPoint(airwayIdentifier, firId, flightlevel, useTacanRoutes).FirstOrDefault()
                ?? FindAirway(airwayIdentifier, flightlevel, useTacanRoutes);
        }

        public clsAirWay FindAirwayById(int id)
        {
            var airway = NavRepo.Airways.FirstOrDefault(a => a.Id == id);
            return airway == null ? null : ConvertToClsAirway(airway);
        }

        public List<clsAirWay> FindAirwaysWithPoint(string airwayIdentifier, string pointId, int flightlevel, bool useTacanRoutes)
        {
            // A point matches by identifier text or by its PointId as text, on either end of any
            // segment.
            return AirwaysAtLevel(airwayIdentifier, flightlevel)
                .Where(a => a.Segments.Any(s => s.FromIdentifier == pointId || s.ToIdentifier == pointId || s.From?.PointId.ToString() == pointId || s.To?.PointId.ToString() == pointId))
                .Select(ConvertToClsAirway).ToList();
        }

        public List<clsAirWay> FindAirwaysWithPoint(string airwayIdentifier, IPoint point, int flightlevel, bool useTacanRoutes)
        {
            // A null point gives an empty list; matching uses PointId only.
            return point == null ? new List<clsAirWay>() : AirwaysAtLevel(airwayIdentifier, flightlevel)
                .Where(a => a.Segments.Any(s => s.From?.PointId == point.PointId || s.To?.PointId == point.PointId))
                .Select(ConvertToClsAirway).ToList();
        }

        /// <summary>The airway through the point flown the other way round.</summary>
        public clsAirWay FindReverseAirwayWithPoint(string airwayIdentifier, IPoint point, int flightlevel, bool useTacanRoutes)
        {
            // Only the first airway through the point is reversed. A null point or no match gives
            // null.
            var airway = AirwaysAtLevel(airwayIdentifier, flightlevel).FirstOrDefault(a => point != null && a.Segments.Any(s => s.From?.PointId == point.PointId || s.To?.PointId == point.PointId));
            if (airway == null)
                return null;
            var reverse = new EAirway(airway.Id, airway.Identifier);
            // Enumerable.Reverse yields the segments in reverse without changing the repository's
            // list, which List.Reverse would do in place. Each segment is then flipped.
            reverse.Segments.AddRange(Enumerable.Reverse(airway.Segments).Select(ConvertToReverseAirwaySegment));
            return ConvertToClsAirway(reverse);
        }

        /// <summary>The airways through the point (point identifier or point id).</summary>
        public List<clsAirWay> GetConnectingAirways(string pointId)
        {
            // Unlike the lookups above, this is not filtered by flight level.
            return NavRepo.Airways.Where(a => a.Segments.Any(s => s.FromIdentifier == pointId || s.ToIdentifier == pointId || s.From?.PointId.ToString() == pointId || s.To?.PointId.ToString() == pointId))
                .Select(ConvertToClsAirway).ToList();
        }

        public List<clsAirWay> GetConnectingAirways(clsNAVItem item)
        {
            // A positive Number is used as the point id; otherwise the item's ID is matched.
            return item.Number > 0 ? GetConnectingAirways(item.Number.ToString()) : GetConnectingAirways(item.ID);
        }

        #endregion

        #region Fixed routes and tracks

        private static clsSRSData ToSRSData(ESRSData srs)
        {
            // Copies the header fields and wraps each route item's point in order.
            var result = new clsSRSData { SRSId = srs.Id, Identifier = srs.Identifier, Type = srs.Type, FromFl = srs.FromFl, ToFl = srs.ToFl, RADAnnex = srs.RADAnnex, Number = srs.Number };
            foreach (var item in srs.SRSRouteItems)
                result.SRSPoints.Add(new clsSRSData.clsSRSPoint { Point = item.Point });
            result.Distance = PathDistance(result.SRSPoints);
            return result;
        }

        private static double PathDistance(List<clsSRSData.clsSRSPoint> points)
        {
            double distance = 0;
            // This sums the great-circle legs between consecutive points; fewer than two points
            // give 0.
            for (int i = 1; i < points.Count; i++)
                distance += points[i - 1].Position.GCDistanceTo(points[i].Position);
            return distance;
        }

        private static bool IsAtLevel(ESRSData srs, int flightlevel)
        {
            // The band is inclusive, and a ToFl of 0 means no upper limit.
            return srs.FromFl <= flightlevel && (srs.ToFl == 0 || srs.ToFl >= flightlevel);
        }

        /// <summary>
        /// The fixed routes (not RAD routes) that may be flown at the flight level; of the
        /// airport-to-airport routes only the one from departure to destination, or with
        /// shouldLoadAllDestRoutes every one to the destination.
        /// </summary>
        public List<clsSRSData> GetSRSItems(clsAPT departureAirport, clsAPT destinationAirport, int flightlevel, bool shouldLoadAllDestRoutes = false)
        {
            // The APTAPT type is compared case-insensitively, and its identifier is departure id,
            // "-", destination id. Both airports are read only for APTAPT routes at the level, so
            // they must not be null when such a route exists.
            return NavRepo.SRSDataElements.Values.Where(s => string.IsNullOrEmpty(s.RADAnnex) && IsAtLevel(s, flightlevel)
                && ((s.Type ?? "").ToUpperInvariant() != "APTAPT" || s.Identifier == departureAirport.Id + "-" + destinationAirport.Id
                    || (shouldLoadAllDestRoutes && (s.Identifier ?? "").EndsWith("-" + destinationAirport.Id))))
                .Select(ToSRSData).ToList();
        }

        /// <summary>The RAD routes that may be flown at the flight level.</summary>
        public List<clsSRSData> GetRADSRSItems(clsAPT departureAirport, clsAPT destinationAirport, int flightlevel)
        {
            // Only the presence of a RAD annex and the level decide which routes are returned.
            return NavRepo.SRSDataElements.Values.Where(s => !string.IsNullOrEmpty(s.RADAnnex) && IsAtLevel(s, flightlevel)).Select(ToSRSData).ToList();
        }

        public clsSRSData GetSRSItemById(int srsId)
        {
            ESRSData srs;
            // An unknown route id gives null.
            return NavRepo.SRSDataElements.TryGetValue(srsId, out srs) ? ToSRSData(srs) : null;
        }

        /// <summary>
        /// A track point as text: a NAT position "51/50" (51N 050W), an ICAO position ("5530N02000W")
        /// or a named point, taken nearest to the previous point.
        /// </summary>
        private clsSRSData.clsSRSPoint ResolveTrackPoint(string text, clsPosition previous)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            // This matches the NAT shorthand: two latitude digits, optional two minute digits, a
            // slash, then 2 or 3 longitude degrees taken as west. For example, "5230/20" gives
            // 52.5 and -20.
            var nat = System.Text.RegularExpressions.Regex.Match(text, @"^(\d{2})(\d{2})?/(\d{2,3})$");
            if (nat.Success)
            {
                double lat = int.Parse(nat.Groups[1].Value) + (nat.Groups[2].Success ? int.Parse(nat.Groups[2].Value) / 60d : 0);
                return new clsSRSData.clsSRSPoint(text, new clsPosition(lat, -int.Parse(nat.Groups[3].Value)));
            }
            // Full ICAO positions come next. Any other text is looked up by identifier nearest to
            // the previous point; the first point has no reference, so the first match is used.
            if (clsPosition.IsPosition(text))
                return new clsSRSData.clsSRSPoint(text, clsPosition.GetPositionFromString(text));
            var point = FindClosestWaypoint(text, previous);
            // An unknown name gives null, which makes the whole track fail.
            return point == null ? null : new clsSRSData.clsSRSPoint { Point = point };
        }

        private clsSRSData TrackToSRS(string identifier, IEnumerable<string> pointTexts, bool isMNPSTrack)
        {
            var result = new clsSRSData { Identifier = identifier, IsMNPSTrack = isMNPSTrack, Type = "TRACK" };
            clsPosition previous = null;
            foreach (string text in pointTexts)
            {
                var point = ResolveTrackPoint(text, previous);
                // A single unresolved point discards the whole track.
                if (point == null)
                    return null;
                result.SRSPoints.Add(point);
                // Each resolved point is the reference for the next name lookup, so repeated
                // identifiers resolve along the track.
                previous = point.Position;
            }
            result.Distance = PathDistance(result.SRSPoints);
            // A track needs at least two points.
            return result.SRSPoints.Count > 1 ? result : null;
        }

        /// <summary>The NAT track as a fixed route (null when a point is not found).</summary>
        public clsSRSData GetSRSFromNAT(clsNATData natData, int flightlevel, bool useTacanRoutes)
        {
            // NAT tracks are flagged MNPS, and the AUSOTS and PACOTS tracks below are not.
            return natData == null ? null : TrackToSRS(natData.ID, natData.NATPoints, true);
        }

        public clsMapItem GetSRSMapItemFromNAT(clsNATData natData, int flightlevel, bool useTacanRoutes)
        {
            var srs = GetSRSFromNAT(natData, flightlevel, useTacanRoutes);
            return srs == null ? null : new clsMapItem(srs);
        }

        public clsSRSData GetSRSFromAUSOTS(clsAUSOTSData ausots)
        {
            return ausots == null ? null : TrackToSRS(ausots.ID, ausots.AUSOTSPoints.Select(p => p.ID), false);
        }

        public clsSRSData GetSRSFromPACOTS(clsPACOTSData pacots)
        {
            // PACOTS points are read through the AUSOTSPoints list as well.
            return pacots == null ? null : TrackToSRS(pacots.ID, pacots.AUSOTSPoints.Select(p => p.ID), false);
        }

        /// <summary>The tracks as fixed routes that lie (partly) in the box BL-TR; reversed for the opposite direction.</summary>
        private static List<clsSRSData> InBox(IEnumerable<clsSRSData> tracks, clsPosition origBLPos, clsPosition origTRPos, bool opposite)
        {
            var box = new SelnoTix.Utility.ASGeometry.Primitives.ASBoundingBox(
                new SelnoTix.Utility.ASGeometry.Coordinates.ASSphereCoord2D(origBLPos.Latitude, origBLPos.Longitude),
                new SelnoTix.Utility.ASGeometry.Coordinates.ASSphereCoord2D(origTRPos.Latitude, origTRPos.Longitude));
            // Null tracks from failed conversions are dropped before the box test.
            var result = tracks.Where(t => t != null && t.BoundingBoxIntersects(box)).ToList();
            if (opposite)
                result.ForEach(t => t.SRSPoints.Reverse());
            return result;
        }

        public List<clsSRSData> ProcessNAT(clsAPT ADEP, clsAPT DEST, List<clsNATData> NATList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return InBox(NATList.Select(n => GetSRSFromNAT(n, Flightlevel, UseTacanRoutes)), OrigBLPos, OrigTRPos, false);
        }

        public List<clsSRSData> ProcessAUSOTS(clsAPT adep, clsAPT dest, List<clsAUSOTSData> AUSOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return InBox(AUSOTSList.Select(GetSRSFromAUSOTS), OrigBLPos, OrigTRPos, false);
        }

        public List<clsSRSData> ProcessOppositeAUSOTS(clsAPT adep, clsAPT dest, List<clsAUSOTSData> AUSOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return InBox(AUSOTSList.Select(GetSRSFromAUSOTS), OrigBLPos, OrigTRPos, true);
        }

        public List<clsSRSData> ProcessPACOTS(clsAPT ADEP, clsAPT DEST, List<clsPACOTSData> PACOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return InBox(PACOTSList.Select(GetSRSFromPACOTS), OrigBLPos, OrigTRPos, false);
        }

        public List<clsSRSData> ProcessOppositePACOTS(clsAPT ADEP, clsAPT DEST, List<clsPACOTSData> PACOTSList, int Flightlevel, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos)
        {
            return InBox(PACOTSList.Select(GetSRSFromPACOTS), OrigBLPos, OrigTRPos, true);
        }

        #endregion

        #region Nearby points

        /// <summary>True when the point lies in the box from south to north and west to east.</summary>
        public static bool IsWithinLimits(IPoint point, double south, double east, double north, double west)
        {
            return NavigationRepository.IsWithinLimits(point, south, east, north, west);
        }

        public IEnumerable<IPoint> GetNearbyWaypoints(clsPosition origBLPos, clsPosition origTRPos)
        {
            // The arguments are bottom-left latitude, top-right longitude, top-right latitude and
            // bottom-left longitude, the south, east, north, west order of IsWithinLimits.
            return NavRepo.FilterByLatLon(GetAllWaypoints(), origBLPos.Latitude, origTRPos.Longitude, origTRPos.Latitude, origBLPos.Longitude);
        }

        /// <summary>The navaids and waypoints within maxDistance nautical miles of the position, nearest first.</summary>
        public IEnumerable<IPoint> FindWaypointsFromNAV2(clsPosition position, int maxDistance)
        {
            // This runs the same search as FindClosestNavWithinRangeFromNAV2 but returns every
            // point within range, nearest first, as a list.
            return LoadAllNAVFromSQL(false).Where(p => p.Position != null)
                .Select(p => new { Point = p, Distance = ToPosition(p).GCDistanceTo(position) })
                .Where(x => x.Distance <= maxDistance).OrderBy(x => x.Distance).Select(x => x.Point).ToList();
        }

        #endregion

        #region Conditional routes

        /// <summary>
        /// Holds every CDR row. It is null until first use, then kept for the instance's life.
        /// </summary>
        private List<clsCDRData> m_CDRItems;

        /// <summary>The conditional-route records of the NAV2 database valid on the day of std.</summary>
        public List<clsCDRData> GetCDRItems(DateTime std)
        {
            // Only the first call reads the database; later calls, whatever their date, filter the
            // cached list.
            if (m_CDRItems == null)
            {
                var items = new List<clsCDRData>();
                using (var connection = new System.Data.SqlClient.SqlConnection(NavRepo.Reader.ConnectionString))
                using (var command = new System.Data.SqlClient.SqlCommand("SELECT Air_Route_Id, From_Point_Id, To_Point_Id, Min, Max, FS, CDR_Cat, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, WEF, UNT, Route FROM CDR", connection))
                {
                    connection.Open();
                    using (var r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // NULL columns read as empty text; the Min, Max, WEF and UNT columns
                            // are converted directly.
                            Func<int, string> text = i => r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i));
                            items.Add(new clsCDRData(text(0), text(1), text(2), Convert.ToInt32(r.GetValue(3)), Convert.ToInt32(r.GetValue(4)), text(5), text(6),
                                text(7), text(8), text(9), text(10), text(11), text(12), text(13), Convert.ToDateTime(r.GetValue(14)), Convert.ToDateTime(r.GetValue(15)), text(16)));
                        }
                    }
                }
                m_CDRItems = items;
            }
            // The WEF to UNT day range is inclusive and compared by date only. The method returns
            // Clone() results rather than the cached records.
            return m_CDRItems.Where(c => c.WEF.Date <= std.Date && c.UNT.Date >= std.Date).Select(c => c.Clone()).ToList();
        }

        /// <summary>True when the segment's airway has conditional-route records.</summary>
        public bool IsCDRAirway(EAirwaySegment airwaySegment)
        {
            // This call only fills the cache and its result is discarded. The check below runs on
            // all cached rows, whatever their dates.
            GetCDRItems(DateTime.MinValue);
            return airwaySegment != null && airwaySegment.Airway != null && m_CDRItems.Any(c => c.Air_Route_Id == airwaySegment.Airway.Identifier);
        }

        #endregion

        #region Procedures

        public IEnumerable<ESIDSTAR> GetSTARsForAirport(string airportICAO)
        {
            return NavRepo.GetSTARListForAirport(airportICAO);
        }

        /// <summary>The STARs (not approaches) whose start points are the airport's arrival points.</summary>
        public IEnumerable<ESIDSTAR> GetArrPointsForAirport(string airportICAO)
        {
            // The list is filtered to type STAR and materialised, while GetSTARsForAirport returns
            // the repository result unfiltered.
            return NavRepo.GetSTARListForAirport(airportICAO).Where(s => s.Type == ESIDSTAR.SIDSTARType.STAR).ToList();
        }

        #endregion
    }
}
