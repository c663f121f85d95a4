using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>What an ATC callsign is looked up by: flight number, departure airport and time, and the callsign the flight has.</summary>
    public class ATCCallSignSpecification
    {
        public ATCCallSignSpecification(string flightNumber, string departureAirport, DateTime departureTime, string atcCallsign)
        {
            FlightNumber = flightNumber;
            DepartureAirport = departureAirport;
            DepartureTime = departureTime;
            ATCCallsign = atcCallsign;
        }

        public string FlightNumber { get; }
        public string DepartureAirport { get; }
        public DateTime DepartureTime { get; }
        public string ATCCallsign { get; }
    }
}
