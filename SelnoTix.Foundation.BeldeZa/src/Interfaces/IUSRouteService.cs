/*
 * Finds stored routes between a departure and a destination airport; instances are disposable.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa.USRouteServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IUSRouteService : IDisposable {
        List<StoredRoute> FindRoutes(string departureAirport, string destinationAirport);
    }
}
