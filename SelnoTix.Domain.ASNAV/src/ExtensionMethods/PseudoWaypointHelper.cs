using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASNAV.ExtensionMethods
{
    /// <summary>
    /// Replaces pseudo waypoints in an ATC route (names shaped like coordinates: "5520N", "55N20",
    /// "N5520", "5N520") by the ICAO coordinate string of the one waypoint of that name
    /// </summary>
    public class PseudoWaypointHelper
    {
        private readonly IEnumerable<IPoint> m_Waypoints;

        public PseudoWaypointHelper(IEnumerable<IPoint> waypoints)
        {
            m_Waypoints = waypoints ?? new List<IPoint>();
        }

        /// <summary>
        /// A name with no waypoint or with several stays as it is; a waypoint without a position
        /// removes the name from the route
        /// </summary>
        public string ReplacePseudoWaypoints(string atcRoute)
        {
            if (string.IsNullOrEmpty(atcRoute))
                return string.Empty;

            string replacedRoute = atcRoute;
            foreach (Match match in Regex.Matches(atcRoute, @"(\d{4}[NEWS])|(\d{2}[NEWS]\d{2})|([NEWS]\d{4})|(\d{1}[NEWS]\d{3})", RegexOptions.IgnoreCase))
            {
                var foundPoints = m_Waypoints.Where(w => (w.Identifier ?? "") == match.Value).ToList();
                if (foundPoints.Count != 1)
                    continue;
                string latLon = foundPoints[0].Position == null ? string.Empty : foundPoints[0].Position.ToIcaoString();
                replacedRoute = replacedRoute.Replace(match.Value, latLon);
            }
            return replacedRoute;
        }
    }
}
