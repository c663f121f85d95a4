/*
 * Groups the flight-specification values used for single-engine operations: aircraft, both
 * airports, route and flight level. ATCRoute is read-only and the rest can be reassigned.
 */
namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.NavigationDatabase.Interfaces;

    public interface ISingleEngineOpsFlightSpecData
    {
        IEAircraft Aircraft { get; set; }

        IAirport DepartureAirport { get; set; }

        IAirport DestinationAirport { get; set; }

        IEFlightRoute FlightRoute { get; set; }

        string ATCRoute { get; }

        int Flightlevel { get; set; }
    }
}
