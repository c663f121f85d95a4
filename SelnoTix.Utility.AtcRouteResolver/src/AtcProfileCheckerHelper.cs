/*
 * Decides whether a flight can move from one flight level to the next within a leg's lower and
 * upper limits, and which level it reaches. GetTransitionInfo first accepts any level inside the
 * limits, or within the 12-level tolerance of them. Otherwise it turns fixed climb and descent
 * rates in feet per minute into flight levels per nautical mile, using the fixed 5 NM per minute
 * from GetAircraftSpeedNMPerMin. It then tests small level changes, full climbs and full descents
 * against the distance available.
 */
using System;

namespace SelnoTix.Utility.AtcRouteResolver {
    static class AtcProfileCheckerHelper {
        const double fastClimbRateFtPerMin   = 4500;
        const double slowClimbRateFtPerMin   =  250;
        const double fastDescentRateFtPerMin = 3000;
        const double slowDescentRateFtPerMin =  500;
        /// <summary>
        /// Tolerance in flight levels, used both to widen the limits and to mark a level change as
        /// small.
        /// </summary>
        const short altitudeChangeTolerance  =   12;

        public static ProfileTransitionInfo GetTransitionInfo(
            int lastFL, double prevDistance, int currFL, double currDistance,
            double remainingDistance, int currLowerLimit, int currUpperLimit) {
            ProfileTransitionInfo transitionInfo = new ProfileTransitionInfo {
                IsPossible = true,
                AchievedFL = currFL,
            };

            if (IsWithinLimits(currFL, currLowerLimit, currUpperLimit)) {
                return transitionInfo;
            }

            if (IsWithinLimits(currFL - altitudeChangeTolerance, currLowerLimit, currUpperLimit) ||
                IsWithinLimits(currFL + altitudeChangeTolerance, currLowerLimit, currUpperLimit)) {
                return transitionInfo;
            }

            double aircraftSpeedNM = GetAircraftSpeedNMPerMin(lastFL, currFL);
            // At 5 NM per minute, a fast climb is 4500 / 5 / 100 = 9 levels per NM and a slow one
            // 0.5, so the mean climb rate is 4.75; descent gives 6 and 1, with a mean of 3.5.
            double fastClimbRatePerNM = fastClimbRateFtPerMin / aircraftSpeedNM / 100;
            double slowClimbRatePerNM = slowClimbRateFtPerMin / aircraftSpeedNM / 100;
            double climbRatePerNM = (slowClimbRatePerNM + fastClimbRatePerNM) / 2;
            double fastDescentRatePerNM = fastDescentRateFtPerMin / aircraftSpeedNM / 100;
            double slowDescentRatePerNM = slowDescentRateFtPerMin / aircraftSpeedNM / 100;
            double descentRatePerNM = (slowDescentRatePerNM + fastDescentRatePerNM) / 2;
            double achievableDistance;

            // Just a small change in altitude can be made without further ado
            if (Math.Abs(currFL - lastFL) <= altitudeChangeTolerance) {
                // The needed distance is a descent from currFL at the mean rate, e.g. FL350 / 3.5
                // = 100 NM. The change passes only when the remaining distance less half the
                // current leg is no more than that.
                double reqDistance = currFL / descentRatePerNM;
                if (remainingDistance - currDistance/2 <= reqDistance) {
                    return transitionInfo;
                }

                transitionInfo.IsPossible = false;
                return transitionInfo;
            }

            // When we do a proper climb or descent... this is the distance we can use
            achievableDistance = Math.Min(prevDistance / 4, 3) + currDistance;
            if (currFL > lastFL) {
                // The reached level uses the mean climb rate and is capped at the upper limit,
                // e.g. from FL200 over 13 NM it is 200 + ceil(61.75) = 262.
                transitionInfo.AchievedFL = Math.Min(lastFL + (int)Math.Ceiling(achievableDistance * climbRatePerNM), currUpperLimit);
                if (IsWithinLimits(lastFL, currLowerLimit, currUpperLimit)) {
                    return transitionInfo; // Planes can start in the middle of a transition
                }
                if (lastFL < currLowerLimit) { // Well, it has to do a proper climb then
                    // Feasibility is judged at the fast rate, so the transition can be reported
                    // possible while the mean-rate AchievedFL stays below the lower limit.
                    int lowPossible = (int)Math.Ceiling(achievableDistance * fastClimbRatePerNM);
                    if (lastFL + lowPossible >= currLowerLimit - altitudeChangeTolerance) {
                        return transitionInfo;
                    }
                }
            }
            else if (currFL < lastFL) {
                // Mirrors the climb: the mean descent rate is used and the result is floored at
                // the lower limit.
                transitionInfo.AchievedFL = Math.Max(lastFL - (int)Math.Ceiling(achievableDistance * descentRatePerNM), currLowerLimit);
                if (IsWithinLimits(lastFL, currLowerLimit, currUpperLimit)) {
                    return transitionInfo; // Planes can start in the middle of a transition
                }
                if (lastFL > currUpperLimit) { // Well, it has to do a proper descent then
                    int lowPossible = (int)Math.Ceiling(achievableDistance * fastDescentRatePerNM);
                    if (lastFL - lowPossible <= currUpperLimit + altitudeChangeTolerance) {
                        return transitionInfo;
                    }
                }
            }

            // Any case not accepted above ends here as impossible, for example a climb that cannot
            // reach the lower limit even at the fast rate. AchievedFL keeps the estimate computed
            // above.
            transitionInfo.IsPossible = false;
            return transitionInfo;
        }

        static bool IsWithinLimits(int fl, int lowerLimit, int upperLimit) => fl >= lowerLimit && fl <= upperLimit;

        /// <summary>
        /// Returns 5 NM per minute whatever the two levels are.
        /// </summary>
        static double GetAircraftSpeedNMPerMin(int prevFL, int currFL) {
            return 5;
        }
    }
}
