using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Controller.FlightDataController.Validation
{
    /// <summary>
    /// The two ends of one of the flight's routes: the destination route from departure to
    /// destination, ALT1 from the destination, ALT2 from where its route starts, the take-off
    /// alternate from departure.
    /// </summary>
    internal static class SpecificRouteAirports
    {
        internal static IAirport DepartureAirportOf(this EFlightSpecification flightSpec, SpecificRouteType specificRouteType)
        {
            switch (specificRouteType)
            {
                case SpecificRouteType.First:
                    return flightSpec.DestinationAirport;
                case SpecificRouteType.Second:
                    return flightSpec.GetAlt2RouteDepartureAirport();
                default:
                    return flightSpec.DepartureAirport;
            }
        }

        internal static IAirport DestinationAirportOf(this EFlightSpecification flightSpec, SpecificRouteType specificRouteType)
        {
            switch (specificRouteType)
            {
                case SpecificRouteType.First:
                    return flightSpec.ALT1;
                case SpecificRouteType.Second:
                    return flightSpec.ALT2;
                case SpecificRouteType.Decision:
                    return flightSpec.DALT;
                default:
                    return flightSpec.DestinationAirport;
            }
        }
    }
}
