/*
 * Contract for handling one parsed ATC element against the shared route graph, returning an
 * ElementHandlingResult.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerCommon
    {
        ElementHandlingResult Handle( AtcElement current, Graph<RoutePoint> graph );
    }
}
