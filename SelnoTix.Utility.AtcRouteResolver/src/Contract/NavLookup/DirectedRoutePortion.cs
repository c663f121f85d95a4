/*
 * One airway portion: a list of connected points, empty until callers fill it.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup
{
    public class DirectedRoutePortion
    {
        public List<RoutePoint> ConnectedPoints { get; } = new List<RoutePoint>();
    }
}
