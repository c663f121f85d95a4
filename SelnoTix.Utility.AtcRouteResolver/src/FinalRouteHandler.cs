/*
 * Finishes a resolved route and rebuilds the route text. ComposeFinalRoute walks the shortest-path
 * points in order and carries speed and level forward. It applies any change that GetSpeedAltitude
 * parses from a point's ATC source and fills in leg and accumulated great-circle distances.
 * AddMissingDirects writes the element list back as text with DCT inserted between adjacent
 * points.
 */
using System.Collections.Generic;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    class FinalRouteHandler : IFinalRouteHandler
    {
        readonly IAtcElementHandlerSpeedAltitude speedAltHandler;

        public FinalRouteHandler(IAtcElementHandlerSpeedAltitude speedAltHandler) {
            this.speedAltHandler = speedAltHandler;
        }

        /// <summary>
        /// Points are updated in place, and the same objects are returned in a new list. A VFR
        /// change marks the point VFR unless it is IFR. A VFR point clears the level carried to
        /// later points until another level change, so F350 followed by VFR at point 3 leaves point
        /// 3 onward without a level.
        /// </summary>
        public List<RoutePoint> ComposeFinalRoute(
            IList<RoutePoint> routePoints, string currentSpeed, string currentAltitude)
        {
            List<RoutePoint> finalRoute = new List<RoutePoint>();

            for (int i = 0; i < routePoints.Count; i++) {
                string altRule = string.Empty;
                this.GetSpeedAltitude(routePoints[i].ATCSource, ref currentSpeed, ref currentAltitude, ref altRule);
                if (altRule == "VFR" && routePoints[i].FlightRule != "IFR") {
                    routePoints[i].FlightRule = altRule;
                    currentAltitude = "";
                }
                if (i == routePoints.Count - 1) {
                    currentAltitude = string.Empty; // Last point does not have an altitude
                    currentSpeed = string.Empty; // Last point does not have a speed either
                }
                routePoints[i].Altitude = currentAltitude;
                routePoints[i].Speed = currentSpeed;
                if (routePoints[i].FlightRule == "VFR") {
                    currentAltitude = string.Empty;
                }

                // The first point has distance 0; each later point adds its leg to the previous
                // total, e.g. legs of 10 and 25 give 35 at the third point.
                if (i > 0) {
                    double distance = AtcElementHandlerUtils.GetGCDistance(routePoints[i-1], routePoints[i]);
                    routePoints[i].DistanceFromPreviousPoint = distance;
                    routePoints[i].AccumulatedDistance = routePoints[i-1].AccumulatedDistance + distance;
                }
                else {
                    routePoints[i].DistanceFromPreviousPoint = 0.0;
                    routePoints[i].AccumulatedDistance = 0.0;
                }

                finalRoute.Add(routePoints[i]);
            }
            return finalRoute;
        }

        /// <summary>
        /// DCT is inserted before a point element whose previous element is a point or a flight
        /// rule, so "A B" becomes "A DCT B". Every element keeps its raw text in order.
        /// </summary>
        public List<string> AddMissingDirects(List<AtcElement> atcElements) {
            List<string> fastCheckRoute = new List<string>();

            for (int i = 0; i < atcElements.Count; i++) {
                AtcElement elem = atcElements[i];
                if (elem.Type == AtcElementType.Point) {
                    AtcElement prevElem = elem.Previous;
                    if (prevElem != null) {
                        switch (prevElem.Type) {
                            case AtcElementType.Point:
                            case AtcElementType.Rule:
                                fastCheckRoute.Add("DCT");
                                break;
                        }
                    }
                }
                fastCheckRoute.Add(elem.Source);
            }

            return fastCheckRoute;
        }

        /// <summary>
        /// rule is reset on every call, so only a VFR on this item is reported. A VFR change leaves
        /// altitude as it is, for the caller to clear.
        /// </summary>
        void GetSpeedAltitude(string atcItem, ref string speed, ref string altitude, ref string rule) {
            rule = string.Empty;
            string changedSpeed = this.speedAltHandler.ExtractChangedSpeedComponent(atcItem);
            string changedAltitude = this.speedAltHandler.ExtractChangedAltitudeComponent(atcItem);
            if (!string.IsNullOrEmpty(changedSpeed)) {
                speed = changedSpeed;
            }
            if (!string.IsNullOrEmpty(changedAltitude)) {
                if (changedAltitude == "VFR") {
                    rule = "VFR";
                }
                else {
                    altitude = changedAltitude;
                }
            }
        }
    }
}
