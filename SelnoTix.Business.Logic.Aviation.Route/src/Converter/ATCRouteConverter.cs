/*
 * Converts route points from the ATC route resolver into resolved-route and nav-lookup entities,
 * and maps SID/STAR settings into the resolver's contract type. ConvertATCRoute walks the input in
 * order and builds one resolved point per entry through GetResolvedAtcRoutePoint. Each point's
 * kind comes from a fixed enum mapping. When that mapping yields Unknown,
 * UpdateTypeUsingNavLookupService asks the lookup service for points with the same identifier and
 * takes the kind from the single match, or from the match nearest the point's coordinates. All
 * members are static and keep no state between calls.
 */
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.AtcRouteResolver;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using System.Collections.Generic;
using System.Linq;
using SidStarInfo = SelnoTix.Utility.AtcRouteResolver.Contract.SidStarInfo;
using SidStarStrategyType = SelnoTix.Utility.AtcRouteResolver.Contract.SidStarStrategyType;

namespace SelnoTix.Business.Logic.Aviation.Route.Converter
{
    public class ATCRouteConverter
    {
        /// <summary>
        /// Returns null only for a null list. A null lookupService is accepted and leaves Unknown
        /// point kinds unresolved. Input order is kept, so three points with a null second entry
        /// yield a two-point route.
        /// </summary>
        public static ResolvedATCRoute ConvertATCRoute(IReadOnlyList<RoutePoint> atcRoute, INavLookupService lookupService)
        {
            if (atcRoute == null)
            {
                return null;
            }

            var resolved = new ResolvedATCRoute();
            foreach (var item in atcRoute)
            {
                ResolvedATCRoutePoint resolvedATCRoutePoint = GetResolvedAtcRoutePoint(item, lookupService);
                // Null input entries come back null from GetResolvedAtcRoutePoint and are skipped
                // here rather than added.
                if (resolvedATCRoutePoint != null)
                {
                    resolved.Add(resolvedATCRoutePoint);
                }
            }

            return resolved;
        }

        /// <summary>
        /// Wraps points that are already resolved into a route, with no conversion or lookup. Each
        /// element is added as given, in enumeration order.
        /// </summary>
        public static ResolvedATCRoute CreateResolvedATCRoute(IEnumerable<ResolvedATCRoutePoint> atcRoutePoints)
        {
            if (atcRoutePoints == null)
            {
                return null;
            }

            var resolved = new ResolvedATCRoute();
            {
                foreach (var atcRoutePoint in atcRoutePoints)
                {
                    resolved.Add(atcRoutePoint);
                }
            }

            return resolved;
        }

        private static ResolvedATCRoutePoint GetResolvedAtcRoutePoint(RoutePoint atcRoutePoint, INavLookupService navLookupService)
        {
            if (atcRoutePoint == null)
            {
                return null;
            }

            // Copies the point field by field. Only Source, Type, ConnectionType and VHFNavaidType
            // are derived. The other fields pass through under their resolved-route names, for
            // example Altitude becomes FL and Connection becomes ConnectionFromPrevious.
            var resolvedRoutePoint = new ResolvedATCRoutePoint
            {
                ATCSource = atcRoutePoint.ATCSource,
                CruiseTable = atcRoutePoint.CruiseTable,
                FIR = atcRoutePoint.FIR,
                Identifier = atcRoutePoint.Identifier,
                Lat = atcRoutePoint.Latitude,
                Lon = atcRoutePoint.Longitude,
                LowerLevel = atcRoutePoint.LowerLimit,
                UpperLevel = atcRoutePoint.UpperLimit,
                MagneticVariation = atcRoutePoint.MagneticVariation,
                Name = atcRoutePoint.Name,
                Source = GetNavPointSource(atcRoutePoint.Source),
                Type = GetNavPointType(atcRoutePoint.Type),
                ConnectionFromPrevious = atcRoutePoint.Connection,
                ConnectionType = GetConnectionType(atcRoutePoint),
                FL = atcRoutePoint.Altitude,
                Distance_previous = atcRoutePoint.DistanceFromPreviousPoint,
                Distance_accumulated = atcRoutePoint.AccumulatedDistance,
                VHFNavaidType = GetVHFNavaidType(atcRoutePoint.Type),
                IcaoAreaCode = atcRoutePoint.IcaoAreaCode,
                IsBorderCrossing = atcRoutePoint.IsBorderCrossing,
                FlightRules = atcRoutePoint.FlightRule,
                StayInfo = atcRoutePoint.StayInfo,

            };

            // Only points whose PointType has no mapping reach the lookup. A Waypoint, navaid, NDB
            // or Terminal keeps its mapped kind whatever the lookup service holds.
            if (resolvedRoutePoint.Type == NavPointType.Unknown)
            {
                UpdateTypeUsingNavLookupService(resolvedRoutePoint, navLookupService);
            }

            return resolvedRoutePoint;
        }

        /// <summary>
        /// An empty or missing connection, or the exact, case-sensitive text DCT, means a direct
        /// leg. Any other text counts as an airway, so "DCT" gives DCT while "dct" or an airway
        /// designator gives Airway.
        /// </summary>
        private static ResolvedRouteConnectionType GetConnectionType(RoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return ResolvedRouteConnectionType.DCT;
            }

            if (string.IsNullOrEmpty(atcRoutePoint.Connection) || atcRoutePoint.Connection == "DCT")
            {
                return ResolvedRouteConnectionType.DCT;
            }

            return ResolvedRouteConnectionType.Airway;
        }

        /// <summary>
        /// Changes the point in place. It leaves the point untouched when either argument is null,
        /// when the point is already marked Airway, or when the lookup finds nothing for the
        /// identifier.
        /// </summary>
        public static void UpdateTypeUsingNavLookupService(ResolvedATCRoutePoint resolvedATCRoutePoint, INavLookupService navLookupService)
        {
            if (resolvedATCRoutePoint == null || navLookupService == null || resolvedATCRoutePoint.Type == NavPointType.Airway)
            {
                return;
            }

            // ToList materialises the lookup result once, so the emptiness check, count and
            // ordering below all work on the same list.
            var atcPoints = navLookupService.GetNavPoint(resolvedATCRoutePoint.Identifier).ToList();
            if (!atcPoints.Any())
            {
                return;
            }

            // A single match is taken whatever its distance, so its coordinates are never compared
            // with the route point's.
            if (atcPoints.Count() == 1)
            {
                var navPointItem = atcPoints.First();
                resolvedATCRoutePoint.Type = GetNavPointType(navPointItem);
                resolvedATCRoutePoint.VHFNavaidType = GetVHFNavaidType(navPointItem.Type);
                return;
            }

            // When several points share the identifier, the one closest to this route point's own
            // coordinates is chosen. For candidates 5 and 120 distance units away, the first is
            // used.
            var atcPointPosition = new ASSphereCoord2D(resolvedATCRoutePoint.Lat, resolvedATCRoutePoint.Lon);
            
            // OrderBy is stable, so candidates at equal distance keep the lookup's order and the
            // earlier one wins.
            var atcPoint = atcPoints.OrderBy(n => CalculateDistance(n, atcPointPosition)).First();
            // The chosen candidate's own type may itself map to Unknown. In that case the point
            // stays Unknown and VHFNavaidType becomes None.
            resolvedATCRoutePoint.Type = GetNavPointType(atcPoint);
            resolvedATCRoutePoint.VHFNavaidType = GetVHFNavaidType(atcPoint.Type);
        }

        /// <summary>
        /// Measures from the candidate's Latitude/Longitude to the given position. The caller uses
        /// these values only for ordering.
        /// </summary>
        private static double CalculateDistance(RoutePoint atcRoutePoint, ASSphereCoord2D position)
        {
            return new ASSphereCoord2D(atcRoutePoint.Latitude, atcRoutePoint.Longitude).CalcDistanceTo(position, false);
        }


        /// <summary>
        /// Reads atcRoutePoint.Type with no null check, so callers must pass a non-null point. VOR,
        /// DME, VORDME and TACAN all collapse into VHFNavaid, and their subtype is kept separately
        /// through GetVHFNavaidType. Any unlisted type gives Unknown.
        /// </summary>
        internal static NavPointType GetNavPointType(RoutePoint atcRoutePoint)
        {
            switch (atcRoutePoint.Type)
            {
                case PointType.Waypoint:
                    return NavPointType.Navpoint;

                case PointType.VOR:
                    return NavPointType.VHFNavaid;

                case PointType.DME:
                    return NavPointType.VHFNavaid;

                case PointType.VORDME:
                    return NavPointType.VHFNavaid;

                case PointType.TACAN:
                    return NavPointType.VHFNavaid;

                case PointType.NDB:
                    return NavPointType.NDB;

                case PointType.Terminal:
                    return NavPointType.Aerodrome;

            }

            return NavPointType.Unknown;
        }

        /// <summary>
        /// Maps the same kinds as the RoutePoint overload, so a TACAN point converted here becomes
        /// VHFNavaid, matching the TACAN subtype from GetVHFNavaidType.
        /// </summary>
        internal static NavPointType GetNavPointType(PointType type)
        {
            switch (type)
            {
                case PointType.Waypoint:
                    return NavPointType.Navpoint;

                case PointType.VOR:
                    return NavPointType.VHFNavaid;

                case PointType.DME:
                    return NavPointType.VHFNavaid;

                case PointType.VORDME:
                    return NavPointType.VHFNavaid;

                case PointType.TACAN:
                    return NavPointType.VHFNavaid;

                case PointType.NDB:
                    return NavPointType.NDB;

                case PointType.Terminal:
                    return NavPointType.Aerodrome;

            }

            return NavPointType.Unknown;
        }

        /// <summary>
        /// Only Airway and Absolute have counterparts. Every other PointSource value maps to
        /// Unkown.
        /// </summary>
        private static NavPointSource GetNavPointSource(PointSource source)
        {
            switch (source)
            {
                case PointSource.Airway:
                    return NavPointSource.ATS;

                case PointSource.Absolute:
                    return NavPointSource.COORDINATE;


                default:
                    return NavPointSource.Unkown;
            }
        }

        /// <summary>
        /// Gives the navaid subtype that goes with a VHFNavaid kind. For NDB, Waypoint, Terminal or
        /// any other type it returns None, so an NDB point carries VHFNavaidType None.
        /// </summary>
        private static VHFNavaidType GetVHFNavaidType(PointType type)
        {
            switch (type)
            {
                case PointType.VOR:
                    return VHFNavaidType.VOR;

                case PointType.DME:
                    return VHFNavaidType.DME;

                case PointType.VORDME:
                    return VHFNavaidType.VORDME;

                case PointType.TACAN:
                    return VHFNavaidType.TACAN;
            }
            return VHFNavaidType.None;
        }

        /// <summary>
        /// Runway and procedure identifiers are copied unchanged, and both strategies go through
        /// GetSidStarStrategyType. A null input returns null.
        /// </summary>
        public static SidStarInfo GetSidStarInfo(RouteEntities.SidStarInfo sidStarInfo)
        {
            if (sidStarInfo == null)
            {
                return null;
            }

            return new SidStarInfo
            {
                DepRW = sidStarInfo.DepartureRunwayIdentifier,
                DestRW = sidStarInfo.DestinationRunwayIdentifier,
                SID = sidStarInfo.SIDIdentifier,
                STAR = sidStarInfo.STARIdentifier,
                SidStrategey = GetSidStarStrategyType(sidStarInfo.SidStrategy),
                StarStrategy = GetSidStarStrategyType(sidStarInfo.StarStrategy)
            };
        }

        /// <summary>
        /// Unlisted strategy values map to Default rather than throwing.
        /// </summary>
        internal static SidStarStrategyType GetSidStarStrategyType(RouteEntities.SidStarStrategyType type)
        {
            // Longest, Shortest and None map by name to the matching contract values.
            switch (type)
            {
                case RouteEntities.SidStarStrategyType.Longest:
                    return SidStarStrategyType.Longest;
                case RouteEntities.SidStarStrategyType.Shortest:
                    return SidStarStrategyType.Shortest;
                case RouteEntities.SidStarStrategyType.None:
                    return SidStarStrategyType.None;                    
            }
            return SidStarStrategyType.Default;
        }

        /// <summary>
        /// Uses the PointType overload of GetNavPointType, so a TACAN point becomes VHFNavaid here,
        /// and no lookup is done.
        /// </summary>
        public static Domain.ASInterfaces.NavLookup.AtcRoutePoint ConvertATCRoutePoint(RoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return null;
            }

            // Builds the nav-lookup form of a point. It carries Speed and the raw Connection text,
            // but no levels, flight rules, border-crossing or stay data, and no derived connection
            // type or VHF subtype.
            return new Domain.ASInterfaces.NavLookup.AtcRoutePoint
            {
                Identifier = atcRoutePoint.Identifier,
                CruiseTable = atcRoutePoint.CruiseTable,
                FIR = atcRoutePoint.FIR,
                Lat = atcRoutePoint.Latitude,
                Lon = atcRoutePoint.Longitude,
                MagneticVariation = atcRoutePoint.MagneticVariation,
                Name = atcRoutePoint.Name,
                Type = ATCRouteConverter.GetNavPointType(atcRoutePoint.Type),
                ATCSource = atcRoutePoint.ATCSource,
                Connection = atcRoutePoint.Connection,
                Distance_previous = atcRoutePoint.DistanceFromPreviousPoint,
                Distance_accumulated = atcRoutePoint.AccumulatedDistance,
                FL = atcRoutePoint.Altitude,
                Speed = atcRoutePoint.Speed,
                Source = GetNavPointSource(atcRoutePoint.Source)
            };
        }
    }
}
