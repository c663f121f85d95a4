using System;
using System.Globalization;
using SelnoTix.Domain.ASFlight.Entity.GoogleLocalTime;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.Flight
{
    /// <summary>
    /// Local time at a position: the time-zone offset of the position's nautical time zone (15
    /// degrees of longitude an hour), without daylight saving, as no time-zone service is at hand.
    /// </summary>
    public class ASLocalTimeAdapter
    {
        public LocalTime GetLocalTime(double latitude, double longitude, DateTime utcTime)
        {
            var offsetHours = (int)Math.Round(longitude / 15.0, MidpointRounding.AwayFromZero);
            return new LocalTime
            {
                Succes = true,
                TimezoneOffsetInSeconds = (offsetHours * 3600).ToString(CultureInfo.InvariantCulture),
                DaylightSavingsOffset = "0"
            };
        }

        /// <summary>Sets the local time of the flight's departure, destination and alternates that have a position.</summary>
        public void CreateLocalTimeForAirports(EFlightSpecification flightSpec)
        {
            flightSpec.DepartureLocalTime = LocalTimeAt(flightSpec.DepartureAirport, flightSpec.DepartureTime) ?? flightSpec.DepartureLocalTime;
            var arrival = flightSpec.EstimatedArrivalTime == DateTime.MinValue ? flightSpec.DepartureTime : flightSpec.EstimatedArrivalTime;
            flightSpec.DestintationLocalTime = LocalTimeAt(flightSpec.DestinationAirport, arrival) ?? flightSpec.DestintationLocalTime;
            flightSpec.ALT1LocalTime = LocalTimeAt(flightSpec.ALT1, arrival) ?? flightSpec.ALT1LocalTime;
            flightSpec.ALT2LocalTime = LocalTimeAt(flightSpec.ALT2, arrival) ?? flightSpec.ALT2LocalTime;
        }

        private LocalTime LocalTimeAt(IAirport airport, DateTime time)
        {
            return airport?.Position == null ? null : GetLocalTime(airport.Position.Latitude, airport.Position.Longitude, time);
        }
    }
}
