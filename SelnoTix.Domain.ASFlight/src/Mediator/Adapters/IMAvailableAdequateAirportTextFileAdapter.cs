/*
 * Contract that returns the available adequate airports as navigation database IAirport objects.
 */
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters
{
    public interface IMAvailableAdequateAirportTextFileAdapter
    {
        IEnumerable<IAirport> GetAvailableAdequateAirports();
    }
}
