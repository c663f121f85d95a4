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
        /// file, and Dispose closes it, or aborts it when it cannot be closed.
        /// </summary>
        readonly RunwayRetrievalServiceClient _runwayRetrievalServiceClient = new RunwayRetrievalServiceClient();
        public void Dispose()
        {
            if (_runwayRetrievalServiceClient == null)
            {
                return;
            }

            if (_runwayRetrievalServiceClient.State == CommunicationState.Faulted)
            {
                _runwayRetrievalServiceClient.Abort();
                return;
            }

            try
            {
                _runwayRetrievalServiceClient.Close();
            }
            catch (CommunicationException)
            {
                _runwayRetrievalServiceClient.Abort();
            }
            catch (TimeoutException)
            {
                _runwayRetrievalServiceClient.Abort();
            }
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
