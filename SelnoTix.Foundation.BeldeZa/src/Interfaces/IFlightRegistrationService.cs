/*
 * Declares a disposable service that lists registered flights in a time window, either in full or
 * as slim FlightListItem entries, or fetches one flight by account name and Guid.
 */
using System;
using SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightRegistrationService : IDisposable
    {
        RegisteredFlight[] GetRegisteredFlights(DateTime fromDateTime, DateTime toDateTime);
        RegisteredFlight GetRegisteredFlight(string currentAccountName, Guid gufi);
        FlightListItem[] GetSlimRegisteredFlights(DateTime fromDateTime, DateTime toDateTime);
    }
}
