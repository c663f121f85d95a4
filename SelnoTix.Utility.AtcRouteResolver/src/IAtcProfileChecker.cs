/*
 * Checks the profile of a list of route points and returns a resulting point list.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcProfileChecker
    {
        IList<RoutePoint> CheckProfile( IList<RoutePoint> routePoints );
    }
}
