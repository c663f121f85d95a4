/*
 * Declares a disposable call that returns non-flight airfield NOTAMs as one string for a list of
 * airport ICAO codes, with an optional company filter.
 */
using ASInterfaces.UserInterfaces;
using System;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface INotamDataService : IDisposable
    {
        string GetNonFlightAirfieldNotams(IUser user, string[] airportIcaoList, bool useCompanyFilter);
    }
}
