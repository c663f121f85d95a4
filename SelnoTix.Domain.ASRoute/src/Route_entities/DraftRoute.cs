/*
 * Pairs a resolved ATC route with its specific route type; both are fixed at construction, since
 * the properties are get-only.
 */
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;

namespace SelnoTix.Domain.ASRoute.Route_entities
{
    public class DraftRoute
    {
        public ResolvedATCRoute ResolvedRoute { get; }
        public SpecificRouteType SpecificRoutetype { get; }
        /// <summary>
        /// Stores both arguments as given, with no null checks, so either property can be null.
        /// </summary>
        public DraftRoute(ResolvedATCRoute resolvedRoute, SpecificRouteType specificRoutetype)
        {
            ResolvedRoute = resolvedRoute;
            SpecificRoutetype = specificRoutetype;
        }
    }
}
