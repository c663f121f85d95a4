/*
 * Holds static helpers that the element handlers use for route points. They move a point by a
 * heading and distance, measure spherical great-circle distance, parse latitude/longitude text
 * into a RoutePoint, and walk back through AtcElement links to find the connector ident.
 * GetLastPoint fetches a point from the graph; the STAR handler uses it to retag the connection
 * point.
 */
using System;

using SelnoTix.Geography.Calculations;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

using Destination = SelnoTix.Geography.Calculations.Destination;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal static class AtcElementHandlerUtils
    {
        public static void ChangePositionWithHeadingAndDistance(RoutePoint point, int degrees, int distance)
        {
            SelnoTix.Geography.Calculations.Position from =
                new SelnoTix.Geography.Calculations.Position()
                {
                    Latitude = point.Latitude,
                    Longitude = point.Longitude
                };
            // Destination.Offset takes the distance before the heading, the reverse of this
            // method's parameter order. The point is changed in place, and only its Latitude and
            // Longitude are replaced.
            IPosition to = Destination.Offset(from, distance, degrees);
            point.Latitude = to.Latitude;
            point.Longitude = to.Longitude;
        }

        public static double GetGCDistance(RoutePoint from, RoutePoint to)
        {
            SelnoTix.Geography.Calculations.Position positionFrom =
                new SelnoTix.Geography.Calculations.Position()
                {
                    Latitude = from.Latitude,
                    Longitude = from.Longitude
                };
            SelnoTix.Geography.Calculations.Position positionTo =
                new SelnoTix.Geography.Calculations.Position()
                {
                    Latitude = to.Latitude,
                    Longitude = to.Longitude
                };

            return GreatCircleDistance.CalculateSpherical(positionFrom, positionTo, 3440.0647948164146);
        }

        internal static RoutePoint LatLongToPoint(string latPosStr, string longPosStr)
        {
            // The hemisphere letters set the sign and are then removed wherever they appear. Any
            // leftover non-digit makes int.Parse throw a FormatException.
            int latMultiplier = latPosStr.Contains("S") ? -1 : 1;
            int longMultiplier = longPosStr.Contains("W") ? -1 : 1;

            latPosStr = latPosStr.Replace("N", string.Empty).Replace("S", string.Empty);
            longPosStr = longPosStr.Replace("E", string.Empty).Replace("W", string.Empty);

            RoutePoint result = new RoutePoint();

            // The latitude length chooses the format, and longitude is assumed to have one more
            // degree digit. For 4630N/00715E the latitude is 46 + 30/60 = 46.5 and the longitude
            // is 7 + 15/60 = 7.25. For 463015N/0071545E the result is 46.504166… and 7.2625. Any
            // other latitude length throws ArgumentException.
            if (latPosStr.Length == 2)
            {
                result.Latitude = latMultiplier * int.Parse(latPosStr);
                result.Longitude = longMultiplier * int.Parse(longPosStr);
            }
            else if (latPosStr.Length == 4)
            {
                // Process minutes.
                result.Latitude = latMultiplier * (
                    int.Parse(latPosStr.Substring(0, 2)) +
                    int.Parse(latPosStr.Substring(2, 2)) / 60.0
                    );
                result.Longitude = longMultiplier * (
                    int.Parse(longPosStr.Substring(0, 3)) +
                    int.Parse(longPosStr.Substring(3, 2)) / 60.0
                    );
            }
            else if (latPosStr.Length == 6)
            {
                // Process seconds.
                result.Latitude = latMultiplier * (
                    int.Parse(latPosStr.Substring(0, 2)) +
                    int.Parse(latPosStr.Substring(2, 2)) / 60.0 +
                    int.Parse(latPosStr.Substring(4, 2)) / 3600.0
                    );
                result.Longitude = longMultiplier * (
                    int.Parse(longPosStr.Substring(0, 3)) +
                    int.Parse(longPosStr.Substring(3, 2)) / 60.0 +
                    int.Parse(longPosStr.Substring(5, 2)) / 3600.0
                    );
            }
            else
            {
                throw new ArgumentException("Invalid argument for point position: lat = "
                                            + latPosStr + ", long = " + longPosStr);
            }

            return result;
        }

        /// <summary>
        /// Walks back from current itself. The first SID, Airway, DCT, Track or STAR element gives
        /// the connector ident. Reaching a Point first, or running out of elements, gives "DCT".
        /// Any other element type is stepped over, so Point, UN871 (Airway), STAY element yields
        /// UN871.
        /// </summary>
        internal static string GetConnectorIdent(AtcElement current)
        {
            string result = "DCT";
            for (var prev = current; prev != null; prev = prev.Previous)
            {
                if (prev.Type == AtcElementType.SID ||
                    prev.Type == AtcElementType.Airway ||
                    prev.Type == AtcElementType.DCT ||
                    prev.Type == AtcElementType.Track ||
                    prev.Type == AtcElementType.STAR)
                {
                    result = prev.Ident;
                    break;
                }
                else if (prev.Type == AtcElementType.Point)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the last point in the graph. Doesn't check for multiple nodes and
        /// assumes that the graph is a single line linked list.
        /// </summary>
        /// <param name="graph">A graph object representing a route plan.</param>
        /// <returns>A refernce to the route point representing the last element in the graph.</returns>
        internal static RoutePoint GetLastPoint(Graph<RoutePoint> graph)
        {
            var points = graph.BuildExtendList();
            if (points.Count > 0)
            {
                return graph.BuildExtendList()[0].Value;
            }

            // On an empty graph the returned RoutePoint belongs to no graph, so changes a caller
            // makes to it reach nothing.
            return new RoutePoint();
        }
    }
}
