/*
 * Error-free resolution outcome holding the resolved points and formatted ATC route;
 * BuildRouteResult returns it when its error list is null or empty.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    public class ResolveSuccess : ResolveResult
    {
        public IReadOnlyList<RoutePoint> Route { get; }
        public string FormattedAtcRoute { get; }

        public ResolveSuccess(IReadOnlyList<RoutePoint> route, string formattedAtcRoute)
        {
            Route = route;
            FormattedAtcRoute = formattedAtcRoute;
        }
    }
}
