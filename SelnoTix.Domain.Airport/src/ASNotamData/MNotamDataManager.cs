/*
 * Singleton that asks the NOTAM data service for the airfield NOTAMs, not tied to a flight, of a
 * list of ICAO codes and returns them as one string. Each call opens its own service instance and
 * disposes it when the call ends.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace ASNotamData.Mediator
{
    /// <summary>
    /// Airfield NOTAMs from the NOTAM data service
    /// </summary>
    public class MNotamDataManager
    {
        public static MNotamDataManager Instance { get; } = new MNotamDataManager();

        private MNotamDataManager()
        {
        }

        public string GetNonFlightAirfieldNotams(IUser user, string[] airportIcaoList, bool useCompanyFilter)
        {
            // The using block disposes the service even when the call throws.
            using (INotamDataService service = WebServiceFactoryFacade.GetNotamDataService())
                return service.GetNonFlightAirfieldNotams(user, airportIcaoList, useCompanyFilter);
        }
    }
}
