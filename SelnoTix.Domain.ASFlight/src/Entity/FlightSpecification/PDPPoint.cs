using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// The decision point of a PDP (point of no return) flight: a NAV point or a coordinate
    /// point, and for a coordinate its index in the route.
    /// </summary>
    public class PDPPoint
    {
        public IPoint Point { get; set; }
        public int RoutePointIndex { get; set; }
        public string Identifier => Point?.Identifier;
        public ISphericalCoordinate Position => Point?.Position;
    }
}
