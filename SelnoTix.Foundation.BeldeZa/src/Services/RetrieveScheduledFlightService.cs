/*
 * Fetches scheduled flights in a time range from the scheduled-flight service. Each call runs
 * inside a SelnoTixSecurityContext scope built from the user's credentials, and Dispose closes or
 * aborts the owned client.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference;
using ASInterfaces.UserInterfaces;
using SelnoTix.Services.Security;
using System;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class RetrieveScheduledFlightService : IRetrieveScheduledFlightService, IDisposable
    {
        private readonly ScheduledFlightInternalClient m_Client;

        public RetrieveScheduledFlightService(ScheduledFlightInternalClient client)
        {
            m_Client = client;
        }

        public void Dispose()
        {
            if (m_Client?.State == System.ServiceModel.CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else
            {
                m_Client?.Close();
            }

            (m_Client as IDisposable)?.Dispose();
        }

        public ScheduledFlightCollection GetScheduledFlights(IUser user, DateTime fromDatetime, DateTime toDateTime)
        {
            ScheduledFlightCollection result = null;
            // The scope is built on the client's inner channel from the user's name, the password
            // and a null fourth argument. It is disposed right after the call, including when the
            // call throws.
            using (SelnoTixSecurityContext.User(
                m_Client.InnerChannel,
                user.UserName.UserName,
                user.Password,
                (string)null))
            {
                result = m_Client.GetScheduledFlights(fromDatetime, toDateTime);
            }

            return result;
        }
    }
}
