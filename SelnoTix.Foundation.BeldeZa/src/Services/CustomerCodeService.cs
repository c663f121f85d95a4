/*
 * Forwards a PPS name to the Customer Code SOAP client and returns its CustomerCodes reply
 * unchanged; the injected client is neither checked nor closed here.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Exposes properties and methods of the Customer Code SOAP Web Service.
    /// </summary>
    public class CustomerCodeService : ICustomerCodeService
    {
        private readonly CustomerCodeServiceSoapClient m_Client;

        public CustomerCodeService(CustomerCodeServiceSoapClient client)
        {
            m_Client = client;
        }

        #region ICustomerCodeService Members

        public CustomerCodes GetCustomerCodes(string PPSName)
        {
            // There is no offline check or error handling, so service faults reach the caller.
            return m_Client.GetCustomerCodes(PPSName);
        }

        #endregion
    }
}
