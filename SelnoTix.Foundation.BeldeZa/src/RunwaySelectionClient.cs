/*
 * Wraps one RunwaySelectionServiceClient WCF proxy, built from the default endpoint in
 * configuration, and forwards the landing and take-off selection calls to it synchronously.
 */
using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// Represents the service client for runway selection
    /// </summary>
    public class RunwaySelectionClient : IASWebServiceClient, IDisposable
    {
        readonly RunwaySelectionServiceClient _etr = new RunwaySelectionServiceClient();
        public void Dispose()
        {
            if (_etr == null) return;
            try
            {
                // A faulted WCF channel cannot be closed, so it is aborted. Otherwise Close is
                // tried, and a CommunicationException or TimeoutException from it falls back to
                // Abort; any other exception propagates.
                if (_etr.State == CommunicationState.Faulted) _etr.Abort();
                else _etr.Close();
            }
            catch (CommunicationException) { _etr.Abort(); }
            catch (TimeoutException) { _etr.Abort(); }
        }

        /// <summary>
        /// Both methods return the proxy's response as-is and let its exceptions reach the caller.
        /// </summary>
        public LandingRunwaySelectionResponse CalculateSelectedRunwayForLanding(LandingRunwaySelectionRequest runwaySelectionRequest) =>
            _etr.CalculateSelectedRunwayForLanding(runwaySelectionRequest);

        public TakeOffRunwaySelectionResponse CalculateSelectedRunwayForTakeOff(TakeOffRunwaySelectionRequest runwaySelectionRequest) =>
            _etr.CalculateSelectedRunwayForTakeOff(runwaySelectionRequest);
    }
}
