/*
 * Requests chart data from the RSCharts SOAP service, passing the IUser's user name and password
 * along with the requested chart types and the recalculated-route XML. Dispose closes or aborts
 * the owned client.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RSChartsServiceReference;
using ASInterfaces.UserInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class RSChartsService : SelnoTix.Foundation.BeldeZa.Interfaces.IRSChartsService, IDisposable
    {
        private readonly RSChartsSoapClient m_Client;

        public RSChartsService(RSChartsSoapClient client)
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

        public Array GetDefaultChartSet(IUser user, eChartType[] requestList, string recalcRouteXML)
        {
            // The result is cast to IEnumerable<object> and copied, so the caller receives an
            // object array; a null result makes ToArray throw.
            return ((IEnumerable<object>)m_Client.GetDefaultChartSet_PPS(user.UserNameString, user.Password, requestList, recalcRouteXML)).ToArray();
        }

        public List<OutputItem> GetSelectedChartItemList(IUser user, eChartType[] requestList, string recalcRouteXML)
        {
            // Copies the returned items into a new List, so changes the caller makes to the list
            // do not alter the service's result.
            return m_Client.GetSelectedChartItemList_PPS(user.UserNameString, user.Password, requestList, recalcRouteXML).ToList();
        }
    }
}
