/*
 * Settable description of one flight: ATC route text, tail number, both airports, a nullable
 * flight level, ident, departure time, aircraft type and calculation options.
 */
using System;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightSpecification
    {
        string ATCRoute { get; set; }
        string AircraftTailNumber { get; set; }
        string DepartureAirport { get; set; }
        string DestinationAirport { get; set; }
        int? FlightLevel { get; set; }
        string ICAOIdent { get; set; }
        DateTime ScheduledTimeOfDeparture { get; set; }
        string TypeOfAircraft { get; set; }
        IFlightCalculationOptions CalculationOptions { get; set; }
    }
}
