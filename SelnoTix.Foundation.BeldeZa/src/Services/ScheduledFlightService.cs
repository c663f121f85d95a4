/*
 * Uploads scheduled flights for a partner account and returns the service's task of flight
 * changes. The partner's credentials travel as a SOAP header, because the operation itself takes
 * only the flights.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference;
using SelnoTix.Services.Security;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class ScheduledFlightService : IScheduledFlightService, IDisposable
    {
        private readonly UploadScheduledFlightsServiceClient m_Client;

        public ScheduledFlightService(UploadScheduledFlightsServiceClient client)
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

        public Task<FlightChanges> UploadScheduledFlightsAsync(
            string partnerUsername,
            string partnerPassword,
            string ppsName,
            Flight[] flights)
        {
            // OperationContextScope makes OperationContext.Current refer to this client's channel,
            // so headers added below go on the outgoing upload message.
            using (new OperationContextScope((IContextChannel)m_Client.InnerChannel))
            {
                // The PPS name is sent as the account, and the type marks these as SelnoTix
                // credentials.
                var credentials = new SelnoTixCredentials
                {
                    Username = partnerUsername,
                    Password = partnerPassword,
                    Account = ppsName,
                    Type = CredentialType.SelnoTix
                };
                // The header is serialized from the credentials object. Its last argument sets
                // mustUnderstand, so the receiving side must process the header or fault.
                var messageHeader = MessageHeader.CreateHeader("SelnoTixCredentials", "http://www.selnotix.dk/security", credentials, true);
                OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader);
                return m_Client.UploadScheduledFlightsAsync(flights);
            }
        }
    }
}
