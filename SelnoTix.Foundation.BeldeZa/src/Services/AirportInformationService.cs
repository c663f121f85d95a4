/*
 * Looks up airport details by ICAO code. It forwards the caller's user name, password and code
 * unchanged to the injected airport service and returns its Airport result as is.
 */
using SelnoTix.Foundation.BeldeZa.BraraFenAirportServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class AirportInformationService : IAirportInformationService
    {
        private AirportService _airportService;

        public AirportInformationService(AirportService airportService)
        {
            _airportService = airportService;
        }

        public Airport GetAirportInformation(string username, string password, string icao)
        {
            return _airportService.GetAirport(username, password, icao);
        }
    }
}
