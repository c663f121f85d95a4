/*
 * Represents a missed approach procedure for one runway that ends at the wrapper's enroute point.
 * It reuses the SidStarWrapper base and replaces its path and length with missed approach lookups
 * on the underlying procedure.
 */
using SelnoTix.NavigationDatabase.Entity;
using NavigationDatabase.Route;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Route
{
    public class MissedApproachWrapper : SidStarWrapper, IMissedApproachWrapper
    {
        public MissedApproachWrapper(ESIDSTAR sidStar, IRunway runway, IPoint point) : base(sidStar, runway, point)
        {

        }

        public virtual ASLength Distance
        {
            get
            {
                // Uses the missed approach path for this runway that ends at the enroute point,
                // measured without that last point; if no path ends there, the procedure's
                // distance to the point is used instead.
                var missedApproachPaths = this.SidStar.GetMissedApproachPaths(this.Runway);
                foreach (var path in missedApproachPaths)
                {
                    if (path.LastPoint().Identifier == this.EnroutePoint.Identifier)
                    {
                        bool includeLastPoint = false;
                        return this.SidStar.CalculateLength(path, this.Runway, includeLastPoint, false);
                    }
                }

                return this.SidStar.Distance(this.Runway, this.EnroutePoint, false);
            }
        }

        public override ESIDSTARMultiPartPath Path
        {
            get
            {
                // Builds a new single-part path on every read, holding only the missed approach
                // path for this runway and enroute point.
                var path = new ESIDSTARMultiPartPath();
                path.AddPath(this.SidStar.GetSpecificMissedApproachPath(this.Runway, this.EnroutePoint));
                return path;
            }
        }
    }
}
