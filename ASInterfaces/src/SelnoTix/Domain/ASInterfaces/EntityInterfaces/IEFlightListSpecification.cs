/*
 * Summarises a flight for a list: number, aircraft, airports, Pic, and the Std and Sta times.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightListSpecification
    {
        string FlightNumber { get; }
        string Aircraft { get; }
        string DepartureAirport { get; }
        string ArrivalAirport { get; }
        string Pic { get; }
        DateTime Std { get; }
        DateTime Sta { get; }
    }
}
