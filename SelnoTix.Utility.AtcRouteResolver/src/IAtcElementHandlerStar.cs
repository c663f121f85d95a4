/*
 * Handles a STAR element given the destination point and SID/STAR preferences, working on the
 * shared route graph.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerStar
    {
        ElementHandlingResult Handle( AtcElement current, RoutePoint destination, SidStarInfo sidStar, Graph<RoutePoint> graph );
    }
}
