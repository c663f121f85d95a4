/*
 * Holds an airway as the caller's list of directed route portions, stored by reference rather than
 * copied.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup
{
    public class Airway
    {
        public List<DirectedRoutePortion> DirectedRoutePortions { get; }

        public Airway(List<DirectedRoutePortion> routePortions)
        {
            DirectedRoutePortions = routePortions;
        }
    }
}
