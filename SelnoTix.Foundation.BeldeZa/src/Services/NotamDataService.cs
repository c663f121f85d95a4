using System;
using System.Text;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.NotamDataServiceReference;
using SelnoTix.Services.Security;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Owns the WCF client; Dispose closes or aborts it depending on its faulted state, and a NOTAM
    /// call aborts it only when the channel has faulted.
    /// </summary>
    public class NotamDataService : Interfaces.INotamDataService, IDisposable
    {
        private readonly NotamDataServiceClient m_Client;
        
        public NotamDataService(NotamDataServiceClient client)
        {
            m_Client = client;
        }

        public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(NotamDataService));

        public void Dispose()
        {
            // A faulted channel must be aborted, because calling Close on it throws.
            if(m_Client?.State == System.ServiceModel.CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else
            {
                m_Client?.Close();
            }
            (m_Client as IDisposable)?.Dispose();
        }

        #region INotamDataService Members

        /// <summary>
        /// Get NON Flight Airfield NOTAMs
        /// </summary>
        /// <param name="user">User performing the call.</param>
        /// <param name="airportIcaoList">List of airport IACO codes, or an empty list to get items from all airports.</param>
        /// <param name="useCompanyFilter">Filter call using company or not</param>
        /// <returns>The raw texts of the NOTAMs, each followed by an empty line.</returns>
        public string GetNonFlightAirfieldNotams(IUser user, string[] airportIcaoList, bool useCompanyFilter)
        {
            // Offline returns an empty string without touching the client.
            if (Settings.OfflineModeEnabled)
                return String.Empty;

            StringBuilder texts = new StringBuilder("");
            char[] charsToTrim = new char[] {'\r', '\n'}; //The service returns returns text in DOS format (carriage return, line feed - \r\n).

            try
            {
                // A null user gives an empty result and no service call.
                if (user != null)
                {
                    try
                    {
                        // Credentials are attached to the channel only for the duration of this
                        // call.
                        using (SelnoTixSecurityContext.User(m_Client.InnerChannel, user.UserName.UserName, user.Password, null))
                        {
                            var notamColections = m_Client.GetNonFlightAirfieldNotams(airportIcaoList, useCompanyFilter);
                            if (notamColections != null && notamColections.Length > 0)
                            {                            
                                foreach (var collection in notamColections)
                                {
                                    foreach (var item in collection.NotamItemList)
                                    {
                                        // Trailing CR/LF is trimmed so each NOTAM ends with
                                        // exactly one line break plus one blank line.
                                        texts.AppendLine(item.RawText.TrimEnd(charsToTrim));
                                        texts.AppendLine();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The client stays open for further calls and is closed by Dispose; only a
                        // faulted channel is aborted here.
                        if (m_Client.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            m_Client.Abort();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and rethrown, so a failure is not taken for an airport without
                // NOTAMs.
                s_Log.FatalError("Failed to get airfield NOTAMS: ", e);
                throw;
            }

            return texts.ToString();
        }

        #endregion
    }
}
