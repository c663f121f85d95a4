using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// Represents the service client for runway retrieval
    /// </summary>
    public class RunwayRetrievalClient : IASWebServiceClient, IDisposable
    {
        /// <summary>
        /// Each instance owns one WCF proxy built from the default endpoint in the configuration
        /// file, and Dispose closes it.
        /// </summary>
        readonly RunwayRetrievalServiceClient _runwayRetrievalServiceClient = new RunwayRetrievalServiceClient();
        public void Dispose()
        {
            _runwayRetrievalServiceClient?.Close();
        }

        /// <summary>
        /// Landing and take-off share one request type, so only the operation called decides which
        /// runways come back.
        /// </summary>
        public RetrieveRunwaysForLandingResponse RetrieveRunwaysForLandingResponse(RetrieveRunwaysRequest retrieveRunwaysRequest) =>
            _runwayRetrievalServiceClient.RetrieveRunwaysForLanding(retrieveRunwaysRequest);

        public RetrieveRunwaysForTakeOffResponse RetrieveRunwaysForTakeOff(RetrieveRunwaysRequest retrieveRunwaysRequest) =>
            _runwayRetrievalServiceClient.RetrieveRunwaysForTakeOff(retrieveRunwaysRequest);
    }
}
