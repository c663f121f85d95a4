/*
 * Builds an AirportInformationService around a freshly configured AirportService client. A proxy
 * from ASProxy is attached unless the UseProxy setting is exactly "NO", which is a case-sensitive
 * match, so "no" still attaches one. The timeout and the host part of the URL come from
 * PPS2CBSettings.
 */
using SelnoTix.Foundation.BeldeZa.BraraFenAirportServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Legacy;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    public class AirportInformationServiceFactory : IAirportInformationServiceFactory
    {
        public IAirportInformationService GetAirportInformationService()
        {
            return new AirportInformationService(GetAirportService());
        }

        private AirportService GetAirportService()
        {
            AirportService result = new AirportService();
            if (PPS2CBSettings.UseProxy != "NO")
            {
                result.Proxy = ASProxy.GetProxy();
            }

            result.Timeout = PPS2CBSettings.IPTimeout;
            // Only the literal default host text is swapped for HTTPPath; if Url does not contain
            // it, the URL is left as it was.
            result.Url = result.Url.Replace("http://www.airportdata.example", PPS2CBSettings.HTTPPath);
            return result;
        }
    }
}
