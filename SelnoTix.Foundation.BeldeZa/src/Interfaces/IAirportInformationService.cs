/*
 * Declares an airport lookup by ICAO code that takes a username and password on every call.
 */
using SelnoTix.Foundation.BeldeZa.BraraFenAirportServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IAirportInformationService
    {
        Airport GetAirportInformation(string username, string password, string icao);
    }
}
