/*
 * Element handler that can also apply a flight rule string to the route graph.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerFlightRule : IAtcElementHandlerCommon
    {
        void AddFlightRule( string rule, Graph<RoutePoint> graph );
    }
}
