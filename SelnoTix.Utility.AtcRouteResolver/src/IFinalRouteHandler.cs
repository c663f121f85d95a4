/*
 * Final-stage operations: composing the output route from route points plus current speed and
 * altitude, and producing a string list from parsed ATC elements through AddMissingDirects.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Models;
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IFinalRouteHandler
    {
        List<RoutePoint> ComposeFinalRoute( IList<RoutePoint> routePoints, string currentSpeed, string currentAltitude );

        List<string> AddMissingDirects( List<AtcElement> atcElements );
    }
}
