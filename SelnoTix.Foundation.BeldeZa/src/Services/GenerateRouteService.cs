/*
 * Sends route generation requests through the injected client after filling in fixed service
 * credentials. It can also write a request to a file through RouteRequestSerializer.
 */
using System.Xml.Serialization;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference;
using SelnoTix.Foundation.BeldeZa.Helpers;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class GenerateRouteService : IGenerateRouteService
    {
        private readonly RouteControllerClient m_Client;

        public GenerateRouteService(RouteControllerClient client)
        {
            m_Client = client;
        }

        #region netFPL Generate Route Service

        public Response GetRoutes(Request routeRequest)
        {
            // Any credentials set by the caller are overwritten, and Credentials must already be
            // non-null or this line throws.
            routeRequest.Credentials.Username = "PPS8";
            routeRequest.Credentials.Password = "<password>";

            return m_Client.GetRoutes(routeRequest);
        }

        /// <summary>
        /// Static, so it needs no client; the file contents are whatever RouteRequestSerializer
        /// writes.
        /// </summary>
        public static void SerializeRouteRequest(Request routeRequest, string fileName)
        {
            RouteRequestSerializer routeRequestSerializer = new RouteRequestSerializer();
            routeRequestSerializer.Serialize(routeRequest, fileName);
        }

        #endregion
    }
}
