/*
 * Wraps the runway analysis SOAP client, passing each request straight to the matching service
 * operation and returning its reply unchanged. It owns the client's lifetime through Dispose,
 * which aborts a faulted channel, closes any other, and then disposes the client.
 */
using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class RunwayAnalysisAeroDataService : IRunwayAnalysisAeroDataService, IDisposable
    {
        private readonly RWAServiceClient m_Client;

        public RunwayAnalysisAeroDataService(RWAServiceClient client)
        {
            m_Client = client;
        }

        #region IRunwayAnalysisAeroDataService members

        public string RunwayAnalysisAeroDataServiceEndpoint
        {
            get { return m_Client.Endpoint.Address.ToString(); }
        }

        /// <summary>
        /// Exposes the raw WCF channel so callers can attach per-call context to it, the way
        /// NotamDataService passes its channel to SelnoTixSecurityContext.User.
        /// </summary>
        public IClientChannel RunwayAnalysisAeroDataServiceInnerChannel
        {
            get { return m_Client.InnerChannel; }
        }

        public bool AddLogMessages(LogRequest request)
        {
            // This and the other operations have no offline check or error handling, so service
            // faults propagate to the caller.
            return m_Client.AddLogMessages(request);
        }

        public RWAResponse GetLandingRunwayAnalysis(LandingRWARequest request)
        {
            return m_Client.GetLandingRunwayAnalysis(request);
        }

        public RWAResponse GetRunwayAnalysis(RWARequest request)
        {
            return m_Client.GetRunwayAnalysis(request);
        }

        public RWAResponse GetRunwayAnalysisReport(ReportRWARequest request)
        {
            return m_Client.GetRunwayAnalysisReport(request);
        }

        public StatusResponse GetRunwayAnalysisStatus(StatusRequest request)
        {
            return m_Client.GetRunwayAnalysisStatus(request);
        }

        public RWACalculationResult GetRunwayAnalysisTLR(ReportRWARequest request)
        {
            return m_Client.GetRunwayAnalysisTLR(request);
        }

        public RWAResponse GetTakeOffRunwayAnalysis(TakeOffRWARequest request)
        {   
            return m_Client.GetTakeOffRunwayAnalysis(request);
        }

        public AdvancedInitResponse GetValuesInitilzeAeroDataUI(StatusRequest request)
        {
            return m_Client.GetValuesInitilzeAeroDataUI(request);
        }

        public AdvancedResultResponse SetCalculationResult(AdvancedResultRequest request)
        {
            return m_Client.SetCalculationResult(request);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Close on a faulted WCF channel throws CommunicationObjectFaultedException, so a
            // faulted client is aborted instead.
            if (m_Client?.State == CommunicationState.Faulted)
            {
                m_Client.Abort();
            }
            else
            {
                // The null-conditional calls let Dispose run on a null client without throwing.
                m_Client?.Close(); 
            }
            (m_Client as IDisposable)?.Dispose();
        }

        #endregion
    }
}
