/*
 * Declares a lookup of one airport by ICAO code, scoped by a PPS name and a Guid.
 */
using SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IAirportInformationDataService
    {
        Airport GetAirportInformation(string ppsname, System.Guid guid, string airportIcao);
    }
}
