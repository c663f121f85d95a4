/*
 * Wraps the generated airport information client behind IAirportInformationDataService, so an
 * airport can be looked up by its ICAO code; the factory supplies the client and each lookup is
 * forwarded straight to it.
 */
using ASLog = SelnoTix.Utility.ASErrorHandling.ASLog;
using ASLogManager = SelnoTix.Utility.ASErrorHandling.ASLogManager;
using AWSB = SelnoTix.Foundation.BeldeZa;
using Exception = System.Exception;
using Guid = System.Guid;

namespace BeldeZa.Services
{
    public class AirportInformationDataService : SelnoTix.Foundation.BeldeZa.Interfaces.IAirportInformationDataService
    {
        #region Instance Variables

        /// <summary>
        /// Generated client set once by the constructor; every lookup goes through it.
        /// </summary>
        private readonly AWSB.AirportInformationDataServiceReference.AirportInformationDataServiceClient m_Client;

        #endregion

        #region Constructors

        public AirportInformationDataService(AWSB.AirportInformationDataServiceReference.AirportInformationDataServiceClient client)
        {
            m_Client = client;
        }

        #endregion


        #region Interface Implementation IAirportInformationDataService

        /// <summary>
        /// Only airportIcao reaches the remote call; ppsname and guid are accepted for the
        /// interface but not used here.
        /// </summary>
        public AWSB.AirportInformationDataServiceReference.Airport GetAirportInformation(string ppsname, Guid guid, string airportIcao)
        {
            return (m_Client.GetAirportInformation(airportIcao));
        }



        #endregion
    }
}
