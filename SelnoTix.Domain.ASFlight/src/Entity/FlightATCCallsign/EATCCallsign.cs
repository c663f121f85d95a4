using System;

namespace SelnoTix.Domain.ASFlight.Entity.FlightATCCallsign
{
    /// <summary>
    /// An ATC callsign rule of the account (callsign.csv): the callsign flights with this flight
    /// number from this departure airport (any when empty) use on the days from ValidFrom to ValidTo.
    /// </summary>
    public class EATCCallsign
    {
        public string FlightNumber { get; set; }
        public string DepartureAirport { get; set; }
        public DateTime ValidFrom { get; set; } = DateTime.MinValue;
        public DateTime ValidTo { get; set; } = DateTime.MaxValue;
        public string ATCCallsign { get; set; }
        public string ScheduledATCCallsign { get; set; }
        public string Remark { get; set; }
    }
}
