/*
 * Airway element handler that, besides the common Handle, resolves an airway's points between
 * named entry and exit points.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Models;
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerAirway : IAtcElementHandlerCommon
    {
        IEnumerable<RoutePoint> ResolveAirway( string identifier, string entryPoint, string exitPoint );
    }
}
