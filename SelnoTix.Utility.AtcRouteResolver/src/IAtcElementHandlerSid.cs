/*
 * Handles a SID element given the departure point and SID/STAR preferences, working on the shared
 * route graph.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerSid
    {
        ElementHandlingResult Handle( AtcElement current, RoutePoint departure, SidStarInfo sidStar, Graph<RoutePoint> graph );
    }
}
