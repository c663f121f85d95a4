/*
 * Wraps a weather SOAP client: it offers a connection test, a single-airport weather lookup by
 * ICAO code and an area-wide asynchronous load, and the last two pass the user's name and
 * password. Only the single-airport lookup honors offline mode. Disposal aborts a faulted channel
 * and closes any other.
 */
using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.WXDataServiceReference;
using System.Data;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class WXDataService : IWXDataService, IDisposable
    {
        private readonly WebServiceEROPSAltsSpecifierSoapClient m_Client;

        public WXDataService(WebServiceEROPSAltsSpecifierSoapClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == CommunicationState.Faulted) m_Client.Abort();
            else m_Client?.Close();
            (m_Client as IDisposable)?.Dispose();
        }

        /// <summary>
        /// The area load returns nothing here, so any result has to be reached through this client.
        /// </summary>
        public WebServiceEROPSAltsSpecifierSoapClient Client => m_Client;
        public string TestConnect(string inputOutput)
        {
            return m_Client.TestConnect(inputOutput);
        }

        public string GetWXForAptICAO(IUser user, string airportICAOCod)
        {
            // Stays empty in offline mode, so callers get an empty string and no call is made.
            var output = string.Empty;
            if(!Settings.OfflineModeEnabled) output = m_Client.LoadWXForAptICAO(airportICAOCod, user.UserNameString, user.Password);
            return output;
        }

        public void LoadWXForAllAptICAOsInAnAreaAsync(DataSet areaAirportICAOs, IUser user)
        {
            // Runs even in offline mode, unlike the single-airport lookup, and hands no result
            // back to the caller.
            m_Client.LoadWXForAllAptICAOsInAnAreaAsync(areaAirportICAOs, user.UserNameString, user.Password);
        }       
    }
}
