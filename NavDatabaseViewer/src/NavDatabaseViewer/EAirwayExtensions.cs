using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavDatabaseViewer
{
    /// <summary>What the airways tab asks of an airway (SelnoTix.NavigationDatabase's EAirway has no such member).</summary>
    public static class EAirwayExtensions
    {
        /// <summary>Whether both points are points of the airway's segments.</summary>
        public static bool DoesAirwayCrossBothWaypoints(this EAirway airway, IPoint first, IPoint second)
        {
            var points = airway.Segments.SelectMany(s => new[] { s.From, s.To }).Where(p => p != null).ToList();
            return points.Any(p => IsSame(p, first)) && points.Any(p => IsSame(p, second));
        }

        private static bool IsSame(IPoint point, IPoint other)
        {
            return point.PointId == other.PointId && point.Identifier == other.Identifier;
        }
    }
}
