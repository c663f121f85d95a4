/*
 * Translates navigation points, airways and SID/STAR paths between the route-resolver contract
 * types (RoutePoint, PointType, PointSource, contract Airway and IPath) and the domain interfaces
 * (IATCRoutePoint, IAirway, domain IPath). The airway and path converters walk their portions or
 * point lists and hand each point to a point converter. The point converters use the paired
 * GetNavPointType and GetNavPointSource overloads to map enum values in each direction. The
 * contract-to-domain direction derives both NavPointType and VHFNavAidType from one PointType, and
 * the reverse direction rebuilds PointType from that pair, so the two fields must stay consistent.
 * All members are static and keep no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.NavLookup;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using NavLookup.Entities;
using Airway = SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.Airway;
using IPath = SelnoTix.Domain.ASInterfaces.EntityInterfaces.IPath;
using PointSource = SelnoTix.Utility.AtcRouteResolver.Contract.PointSource;
using PointType = SelnoTix.Utility.AtcRouteResolver.Contract.PointType;
using VHFType = SelnoTix.Domain.ASInterfaces.EntityInterfaces.VHFNavaidType;

namespace NavLookup.Converter
{
    public class NavLookupConverter
    {

        #region NavPointType

        /// <summary>
        /// Collapses the four radio-aid kinds into NAVAID; the aid kind itself is carried
        /// separately in VHFNavAidType, which GetVHFNavaidType fills from the same PointType.
        /// </summary>
        internal static NavPointType GetNavPointType(PointType type)
        {
            switch (type)
            {
                case PointType.Terminal: return NavPointType.Airport;
                case PointType.VORDME: return NavPointType.NAVAID;
                case PointType.DME: return NavPointType.NAVAID;
                case PointType.VOR: return NavPointType.NAVAID;
                case PointType.TACAN: return NavPointType.NAVAID;
                case PointType.Waypoint: return NavPointType.Waypoint;
                // NDB falls to Unknown as well, so an NDB point does not come back as
                // NAVAID.
                case PointType.Unknown:
                case PointType.NDB:
                default: return NavPointType.Unknown;
            }
        }

        /// <summary>
        /// Reverse of the PointType overload: for NAVAID points the result depends on VHFNavAidType
        /// as well as Type. For example, Type NAVAID with VHFNavAidType VOR gives PointType.VOR,
        /// and Airport gives Terminal.
        /// </summary>
        internal static PointType GetNavPointType(IATCRoutePoint atcRoutePoint)
        {
            switch (atcRoutePoint.Type)
            {
                case NavPointType.Airport:
                    return PointType.Terminal;
                case NavPointType.NAVAID:
                    switch (atcRoutePoint.VHFNavAidType)
                    {
                        case VHFType.DME:
                            return PointType.DME;
                        case VHFType.VORDME:
                            return PointType.VORDME;
                        case VHFType.VOR:
                            return PointType.VOR;
                        case VHFType.TACAN:
                            return PointType.TACAN;
                        // A NAVAID with no aid kind maps to PointType.Unknown rather than failing.
                        case VHFType.None:
                            return PointType.Unknown;
                        // Any VHFNavAidType value not listed above throws ArgumentException naming
                        // the value and the parameter, so a NAVAID point must carry one of the
                        // five listed aid kinds.
                        default:
                            throw new ArgumentException(string.Format("Invalid VHFNavAidType {0} for {1} argument",
                                                                      atcRoutePoint.VHFNavAidType,
                                                                      nameof(atcRoutePoint)));
                    }
                case NavPointType.Waypoint:
                    return PointType.Waypoint;
                // Unknown and any other domain type become Unknown without error.
                default:
                    return PointType.Unknown;
            }
        }

        #endregion

        #region NavPointSource

        /// <summary>
        /// Only SID and STAR origins carry over; Unknown and any other contract value become None.
        /// </summary>
        private static NavPointSource GetNavPointSource(PointSource source)
        {
            switch (source)
            {
                case PointSource.SIDPoint: return NavPointSource.Sid;
                case PointSource.STARPoint: return NavPointSource.Star;
                case PointSource.Unknown:
                default: return NavPointSource.None;
            }
        }

        /// <summary>
        /// Inverse of the overload above; None and any other value become PointSource.Unknown, so
        /// Sid, Star and None each survive a round trip through both overloads.
        /// </summary>
        private static PointSource GetNavPointSource(NavPointSource source)
        {
            switch (source)
            {
                case NavPointSource.Sid: return PointSource.SIDPoint;
                case NavPointSource.Star: return PointSource.STARPoint;
                case NavPointSource.None:
                default: return PointSource.Unknown;
            }
        }

        #endregion

        #region Convert Class

        /// <summary>
        /// Like ConvertToAtcRoutePoint, this overload also fills VHFNavAidType, so the NAVAID
        /// kind survives a round trip through this method.
        /// </summary>
        public static IATCRoutePoint ConvertATCRoutePoint(RoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return null;
            }

            return new AtcRoutePoint
            {
                Identifier = atcRoutePoint.Identifier,
                CruiseTable = atcRoutePoint.CruiseTable,
                FIR = atcRoutePoint.FIR,
                Lat = atcRoutePoint.Latitude,
                Lon = atcRoutePoint.Longitude,
                MagneticVariation = atcRoutePoint.MagneticVariation,
                Name = atcRoutePoint.Name,
                Type = GetNavPointType(atcRoutePoint.Type),
                VHFNavAidType = GetVHFNavaidType(atcRoutePoint.Type),
                ATCSource = atcRoutePoint.ATCSource,
                Connection = atcRoutePoint.Connection,
                Distance_previous = atcRoutePoint.DistanceFromPreviousPoint,
                Distance_accumulated = atcRoutePoint.AccumulatedDistance,
                FL = atcRoutePoint.FL,
                Speed = atcRoutePoint.Speed,
                Source = GetNavPointSource(atcRoutePoint.Source)
            };
        }

        /// <summary>
        /// Returns the aid kind for the four radio-aid point types that GetNavPointType(PointType)
        /// maps to NAVAID, and None for everything else, including NDB, Terminal and Waypoint. For
        /// example, PointType.VORDME gives VHFType.VORDME, which GetNavPointType(IATCRoutePoint)
        /// later turns back into PointType.VORDME.
        /// </summary>
        private static VHFType GetVHFNavaidType(PointType type)
        {
            if (type == PointType.DME) { return VHFType.DME; }
            if (type == PointType.VORDME) { return VHFType.VORDME; }
            if (type == PointType.VOR) { return VHFType.VOR; }
            if (type == PointType.TACAN) { return VHFType.TACAN; }

            return VHFType.None;
        }

        /// <summary>
        /// Never returns null: a null or empty input gives a new empty list, and null entries are
        /// dropped rather than kept, so the result can be shorter than the input.
        /// </summary>
        private static IEnumerable<IATCRoutePoint> ConvertToAtcRoutePoints(List<RoutePoint> routePoints)
        {
            if (routePoints == null || !routePoints.Any())
            {
                return new List<IATCRoutePoint>();
            }

            List<IATCRoutePoint> points = new List<IATCRoutePoint>();
            foreach (RoutePoint p in routePoints)
            {
                IATCRoutePoint atcRoutePoint = ConvertToAtcRoutePoint(p);
                if (atcRoutePoint != null)
                {
                    points.Add(atcRoutePoint);
                }
            }

            return points;
        }

        /// <summary>
        /// Fills VHFNavAidType from the point type, so converting a NAVAID built here back with
        /// ConvertATCRoutePoint(IATCRoutePoint) keeps the aid kind.
        /// </summary>
        private static IATCRoutePoint ConvertToAtcRoutePoint(RoutePoint routePoint)
        {
            if (routePoint == null)
            {
                return null;
            }

            return new AtcRoutePoint
            {
                Identifier = routePoint.Identifier,
                CruiseTable = routePoint.CruiseTable,
                FIR = routePoint.FIR,
                Lat = routePoint.Latitude,
                Lon = routePoint.Longitude,
                MagneticVariation = routePoint.MagneticVariation,
                Name = routePoint.Name,
                Type = GetNavPointType(routePoint.Type),
                VHFNavAidType = GetVHFNavaidType(routePoint.Type),
                ATCSource = routePoint.ATCSource,
                Connection = routePoint.Connection,
                Distance_previous = routePoint.DistanceFromPreviousPoint,
                Distance_accumulated = routePoint.AccumulatedDistance,
                FL = routePoint.FL,
                Speed = routePoint.Speed,
                Source = GetNavPointSource(routePoint.Source)
            };
        }

        /// <summary>
        /// Domain-to-contract conversion; the point type comes from the pair Type and
        /// VHFNavAidType, so this throws ArgumentException for a NAVAID whose aid kind is not one
        /// of the five handled values.
        /// </summary>
        public static RoutePoint ConvertATCRoutePoint(IATCRoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return null;
            }

            // FL is written into Altitude here. IcaoAreaCode and IsBorderCrossing start as an
            // empty string and false, and are changed only below when the input is an EWaypoint.
            RoutePoint routePoint = new RoutePoint
            {
                Identifier = atcRoutePoint.Identifier,
                CruiseTable = atcRoutePoint.CruiseTable,
                FIR = atcRoutePoint.FIR,
                Latitude = atcRoutePoint.Lat,
                Longitude = atcRoutePoint.Lon,
                MagneticVariation = atcRoutePoint.MagneticVariation,
                Name = atcRoutePoint.Name,
                Type = GetNavPointType(atcRoutePoint),
                ATCSource = atcRoutePoint.ATCSource,
                Connection = atcRoutePoint.Connection,
                DistanceFromPreviousPoint = atcRoutePoint.Distance_previous,
                AccumulatedDistance = atcRoutePoint.Distance_accumulated,
                Altitude = atcRoutePoint.FL,
                Speed = atcRoutePoint.Speed,
                Source = GetNavPointSource(atcRoutePoint.Source),
                
                IcaoAreaCode = "",
                IsBorderCrossing = false,
            };

            // Only EWaypoint inputs supply an ICAO code and a WaypointType; every other
            // IATCRoutePoint implementation keeps the defaults set above.
            EWaypoint waypoint = atcRoutePoint as EWaypoint;
            if (waypoint != null)
            {
                routePoint.IcaoAreaCode = waypoint.ICAO;
                // The second character of WaypointType, compared case-insensitively to U, marks a
                // border crossing; the length check keeps Substring(1, 1) in range. For example,
                // "RU" and "Ru" set the flag, while "R" and "RV" leave it false.
                if (!string.IsNullOrEmpty(waypoint.WaypointType) && waypoint.WaypointType.Length > 1)
                {
                    if (waypoint.WaypointType.Substring(1, 1).ToUpper() == "U")
                    {
                        routePoint.IsBorderCrossing = true;
                    }
                }
            }
            return routePoint;

        }

        /// <summary>
        /// Merges several contract airways into one by concatenating their DirectedRoutePortions in
        /// enumeration order. An empty list yields an airway with no portions, while a null list
        /// yields null.
        /// </summary>
        public static Airway ConvertToAirway(IEnumerable<Airway> airwayList)
        {
            if (airwayList == null)
            {
                return null;
            }

            List<DirectedRoutePortion> airwayrouteportionlist = new List<DirectedRoutePortion>();
            foreach (var airway in airwayList)
            {
                airwayrouteportionlist.AddRange(airway.DirectedRoutePortions);
            }

            return new Airway(airwayrouteportionlist);
        }

        /// <summary>
        /// Flattens the airway into a single point list: each portion's ConnectedPoints are
        /// converted through ConvertToAtcRoutePoints and appended in portion order. Null points are
        /// dropped, and nothing removes duplicates between portions.
        /// </summary>
        public static IAirway ConvertToIAirway(Airway airway)
        {
            if (airway == null)
            {
                return null;
            }

            List<IATCRoutePoint> airWayPoints = new List<IATCRoutePoint>();

            foreach (var portion in airway.DirectedRoutePortions)
            {
                airWayPoints.AddRange(NavLookupConverter.ConvertToAtcRoutePoints(portion.ConnectedPoints));
            }

            return new Entities.Airway(airWayPoints);
        }

        /// <summary>
        /// Converts each airway one to one, so the result has the same count and order as the
        /// input; a null entry gives a null entry because ConvertToIAirway returns null for it.
        /// </summary>
        public static List<IAirway> ConvertAirways(List<Airway> airwayList)
        {
            if (airwayList == null)
            {
                return null;
            }

            List<IAirway> res = new List<IAirway>();
            foreach (var airway in airwayList)
            {
                res.Add(ConvertToIAirway(airway));
            }

            return res;
        }

        /// <summary>
        /// Maps each SID point in order through ConvertATCRoutePoint; unlike the airway conversion,
        /// null points are kept as null entries instead of being dropped.
        /// </summary>
        public static IPath ConvertSid(SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath sid)
        {
            if (sid == null)
            {
                return null;
            }

            return new Path
            {
                Points =
                    sid.Points.Select(p => NavLookupConverter.ConvertATCRoutePoint(p))
                       .ToList()
            };
        }

        /// <summary>
        /// Same conversion as ConvertSid, applied to a STAR path.
        /// </summary>
        public static IPath ConvertStar(SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath star)
        {
            if (star == null)
            {
                return null;
            }

            return new Path
            {
                Points =
                    star.Points.Select(p => NavLookupConverter.ConvertATCRoutePoint(p))
                        .ToList()
            };
        }
        #endregion
    }
}
