/*
 * Declares a disposable service that returns a user's airborne flights, or today's flights, as
 * strings.
 */
using System;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IGoogleEarthFlightService : IDisposable
    {
        string GetCustomerAirborneFlights(IUser user);
        string GetCustomerTodayFlights(IUser user);
    }
}
