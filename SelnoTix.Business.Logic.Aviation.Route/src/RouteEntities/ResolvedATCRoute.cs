using System.Collections.Generic;

namespace SelnoTix.Business.Logic.Aviation.Route.RouteEntities
{
    /// <summary>
    /// The points of a resolved ATC route in flown order.
    /// </summary>
    public class ResolvedATCRoute
    {
        public List<ResolvedATCRoutePoint> Route { get; } = new List<ResolvedATCRoutePoint>();

        public void Add(ResolvedATCRoutePoint point)
        {
            Route.Add(point);
        }
    }
}
