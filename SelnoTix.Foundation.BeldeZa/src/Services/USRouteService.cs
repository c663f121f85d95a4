/*
 * Wraps a stored-routes service client, returning the US routes between two airports as a list, or
 * an empty list in offline mode, and shuts the channel down on disposal.
 */
using System;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.USRouteServiceReference;
using System.Collections.Generic;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class USRouteService : IUSRouteService, IDisposable
    {
        private readonly StoredRoutesRetrievalServiceClient m_Client;

        public USRouteService(StoredRoutesRetrievalServiceClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            // A faulted channel cannot be closed cleanly, so it is aborted; otherwise Close ends
            // it, and a null client skips both.
            if (m_Client?.State == CommunicationState.Faulted) m_Client.Abort();
            else m_Client?.Close();
            (m_Client as IDisposable)?.Dispose();
        }

        public List<StoredRoute> FindRoutes(string departureAirport, string destinationAirport)
        {
            var result = new List<StoredRoute>();
            // Offline mode skips the service call and yields an empty list, never null.
            if (Settings.OfflineModeEnabled) return result;
            foreach (var route in m_Client.RetrieveStoredRoutes(departureAirport, destinationAirport, RouteType.USRoutes))
            {
                result.Add(route);
            }
            return result;
        }
    }
}
