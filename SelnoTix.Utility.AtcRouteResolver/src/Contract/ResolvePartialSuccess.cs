/*
 * Outcome of a resolution that produced a route and a formatted ATC route but also collected token
 * errors; BuildRouteResult returns it whenever its error list is non-empty.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    public class ResolvePartialSuccess : ResolveResult
    {
        public IReadOnlyList<RoutePoint> Route { get; }
        public string FormattedAtcRoute { get; }
        public IReadOnlyList<AtcTokenError> Errors { get; }

        public ResolvePartialSuccess( IReadOnlyList<RoutePoint> route, string formattedAtcRoute, IReadOnlyList<AtcTokenError> errors )
        {
            Route = route;
            FormattedAtcRoute = formattedAtcRoute;
            Errors = errors;
        }
    }
}
