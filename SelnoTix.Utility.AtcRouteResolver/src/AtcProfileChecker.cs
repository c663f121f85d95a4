/*
 * Walks the route points as consecutive triples, so the first and last points (departure and
 * destination) are never the middle one. A point with no altitude inherits the previous point's
 * altitude. For each middle point with a non-VFR altitude, it passes the previous and current
 * flight levels, both adjacent leg distances, the distance still to fly and the point's limits to
 * AtcProfileCheckerHelper.GetTransitionInfo. It returns the same list it was given.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal class AtcProfileChecker : IAtcProfileChecker
    {
        public AtcProfileChecker()
        {
            
        }
        
        public IList<SelnoTix.Utility.AtcRouteResolver.Contract.RoutePoint> CheckProfile(IList<SelnoTix.Utility.AtcRouteResolver.Contract.RoutePoint> routePoints)
        {
            // The first point is the departure.
			double remainingDistance = routePoints.Sum(rp => rp.DistanceFromPreviousPoint); // This includes departure and destination.
			double flownDistance = 0.0;

            string previousAltitude = string.Empty;
            int previousFL = 0;
            ProfileTransitionInfo info = null;

            // With fewer than three points this loop never runs.
            for (int i = 1; i < routePoints.Count - 1; i++)
            {
                SelnoTix.Utility.AtcRouteResolver.Contract.RoutePoint firstPoint = routePoints[i - 1];

                // DepartureAltitude for first iteration
				if (i == 1)
                {
                    previousAltitude = firstPoint.Altitude;
                    previousFL = AtcUtils.AltitudeToFL(previousAltitude);
                }

				SelnoTix.Utility.AtcRouteResolver.Contract.RoutePoint secondPoint = routePoints[i];
                SelnoTix.Utility.AtcRouteResolver.Contract.RoutePoint thirdPoint = routePoints[i + 1];

				// With leg distances 0, 10, 20, 30 the total is 60, so the distance still to fly
				// is 50 at i = 1 and 30 at i = 2.
				flownDistance += secondPoint.DistanceFromPreviousPoint;
                string altitude = previousAltitude;

				// Together these checks accept any non-empty altitude, VFR included; an empty one
				// keeps the carried-forward value.
				if (IsProfileAvailable(secondPoint.Altitude) || IsVfrProfile(secondPoint.Altitude))
                {
                    altitude = secondPoint.Altitude;
                }

                int fl = AtcUtils.AltitudeToFL(altitude);
                if (IsProfileAvailable(altitude))
                {
                    // After a VFR segment the starting level is set equal to the current level, so
                    // no climb or descent out of VFR is passed on.
                    if (IsVfrProfile(previousAltitude))
                    {
                        previousFL = fl;
                    }

                    int fl1 = previousFL;

                    ProfileTransitionInfo transitionInfo =
                        AtcProfileCheckerHelper.GetTransitionInfo(
                            fl1, secondPoint.DistanceFromPreviousPoint,
                            fl, thirdPoint.DistanceFromPreviousPoint,
                            remainingDistance - flownDistance, 
                            secondPoint.LowerLimit, secondPoint.UpperLimit
                        );

					info = transitionInfo;
				}

				previousAltitude = altitude;
				previousFL = fl;
            }

            return routePoints;
        }

        private bool IsProfileAvailable(string altitude)
        {
            if (!string.IsNullOrEmpty(altitude) && !IsVfrProfile(altitude))
            {
                return true;
            }

            return false;
        }

        private bool IsVfrProfile(string altitude)
        {
            if (altitude == "VFR")
            {
                return true;
            }

            return false;
        }

        private bool IsSpeedAvailable(string speed)
        {
            if (!string.IsNullOrEmpty(speed))
            {
                return true;
            }

            return false;
        }
    }
}
