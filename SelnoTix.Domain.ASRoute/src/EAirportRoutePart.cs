using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// The departure or destination airport of a route
    /// </summary>
    public class EAirportRoutePart : ERoutePart
    {
        public EAirportRoutePart(EFlightRoute flightBase, IAirport airport) : base(flightBase)
        {
            Airport = airport;
        }

        public IAirport Airport { get; }

        protected override bool assert()
        {
            return base.assert() && Airport != null;
        }
    }

    /// <summary>
    /// A navigation or mappoint item flown over on a flight path
    /// </summary>
    public class EInflightNode : ERoutePart
    {
        public EInflightNode(EFlightRoute flightBase, IPoint point) : base(flightBase)
        {
            Point = point;
        }

        public IPoint Point { get; }

        public ISphericalCoordinate Position => Point?.Position;

        protected override bool assert()
        {
            return base.assert() && Position != null;
        }
    }
}
