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
        private static readonly Dictionary<string, NavigationDataHelper> s_Instances = new Dictionary<string, NavigationDataHelper>();

        private NavigationDataHelper(string connectionString)
        {
            NavRepo = SelnoTix.Domain.ASRoute.NavigationDataManagerAccessor.Instance(connectionString).Repository;
        }

        public static NavigationDataHelper Instance(string connectionString)
        {
            lock (s_Instances)
            {
                NavigationDataHelper helper;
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
            flightlevelAsInteger = 0;
            if (string.IsNullOrEmpty(flightlevel))
                return true;
            if (flightlevel.StartsWith("FL"))
                flightlevel = flightlevel.Remove(0, 2);
            return int.TryParse(flightlevel, out flightlevelAsInteger);
        }

        #region Airports

        public static clsAPT ConvertToApt(IAirport airport)
        {
            if (airport == null)
                return null;
            var apt = new clsAPT(airport.Identifier, airport.Position.Latitude, airport.Position.Longitude, (int)Math.Round(airport.MagneticVariation),
                airport.Name, (short)airport.AirportElevation, airport.LongestRunwayLength, airport.IATA, airport.FIR, airport.IFR, airport.AirportOfEntry);
            return apt;
        }

        public clsAPT FindApt(string id)
        {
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
            return onlyEnrouteNav ? navaids.ToList() : navaids.Concat(NavRepo.Waypoints.Values).ToList();
        }

        private static clsPosition ToPosition(IPoint point)
        {
            return new clsPosition(point.Position.Latitude, point.Position.Longitude);
        }

        /// <summary>The point with the identifier nearest to the reference position; null when there is none.</summary>
        public IPoint FindClosestWaypoint(string id, clsPosition referencePosition, bool shouldIncludeTerminalPoints = false)
        {
            return GetAllWaypointsByIdentifier(id, shouldIncludeTerminalPoints).Where(p => p.Position != null)
                .OrderBy(p => referencePosition == null ? 0 : ToPosition(p).GCDistanceTo(referencePosition)).FirstOrDefault();
        }

        public clsMapItem FindClosestNavMapItem(string id, clsPosition referencePosition, bool shouldIncludeTerminalPoints = false)
        {
            var point = FindClosestWaypoint(id, referencePosition, shouldIncludeTerminalPoints);
            return point == null ? null : ConvertToMapItem(point, point is ETerminalPoint);
        }

        public clsMapItem FindFirstNavMapItemFromNAV2(string id)
        {
            var point = GetAllWaypointsByIdentifier(id).FirstOrDefault();
            return point == null ? null : ConvertToMapItem(point);
        }

        /// <summary>The navaid or waypoint nearest to the position within maxDistance nautical miles.</summary>
        public clsMapItem FindClosestNavWithinRangeFromNAV2(clsPosition referencePosition, int maxDistance)
        {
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
            if (navItem is IAirport airport)
                return new clsMapItem(ConvertToApt(airport));
            clsPosition position = ToPosition(navItem);
            clsNAVItem item;
            if (navItem is EVHFNavaid vhf)
                item = vhf.Type == EVHFNavaid.VHFType.TACAN ? (clsNAVItem)new clsTACAN(position, vhf.Identifier) : new clsVOR(position, vhf.Identifier);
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
            if (double.TryParse(navItem.Frequency, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out frequency))
                item.Freq = frequency;
            item.Awy = GetAirwaysFromPointId(navItem.PointId);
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

        /// <summary>The identifiers of the airways through the point, joined with "/".</summary>
        public string GetAirwaysFromPointId(int pointId)
        {
            return NavRepo.GetAirwaysFromPointId(pointId);
        }

        /// <summary>The same segment flown the other way.</summary>
        public static EAirwaySegment ConvertToReverseAirwaySegment(EAirwaySegment segment)
        {
            var direction = segment.Direction == EAirwaySegment.DirectionType.Forward ? EAirwaySegment.DirectionType.Reverse
                : segment.Direction == EAirwaySegment.DirectionType.Reverse ? EAirwaySegment.DirectionType.Forward : segment.Direction;
            return new EAirwaySegment(segment.Id, segment.Airway, segment.To, segment.From, direction,
                string.IsNullOrEmpty(segment.MinFlightLevelReverse) ? segment.MinFlightLevel : segment.MinFlightLevelReverse, segment.MaxFlightLevel, segment.MinFlightLevel, segment.CruiseTable);
        }

        /// <summary>The airway as its points in order: the start of the first segment, then each segment's end.</summary>
        public static clsAirWay ConvertToClsAirway(EAirway airway)
        {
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
            double course = from == null ? 0 : ToPosition(from).CourseTo(ToPosition(point));
            string oneWay = segment.Direction == EAirwaySegment.DirectionType.Forward || segment.Direction == EAirwaySegment.DirectionType.Reverse ? "Y" : "";
            return new clsAirWaySegment(point.Identifier, point.PointId.ToString(), "", minFl, maxFl, "", course, oneWay, point.ICAO,
                point.Position.Latitude, point.Position.Longitude, segment.Direction.ToString(), point.FIR, segment.Direction == EAirwaySegment.DirectionType.Closed, false);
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
            return NavRepo.GetSTARListForAirport(airportICAO).Where(s => s.Type == ESIDSTAR.SIDSTARType.STAR).ToList();
        }

        #endregion
    }
}
