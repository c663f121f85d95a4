/*
 * Keeps the route points of an airway in a new linked list, filled in order from the sequence
 * given at construction.
 */
using SelnoTix.Domain.ASInterfaces.NavLookup;
using System.Collections.Generic;

namespace NavLookup.Entities
{
    public class Airway : SelnoTix.Domain.ASInterfaces.EntityInterfaces.IAirway
    {
        public LinkedList<IATCRoutePoint> Points { get; }
        public Airway(IEnumerable<IATCRoutePoint> points)
        {
            Points = new LinkedList<IATCRoutePoint>(points);
        }
    }
}
