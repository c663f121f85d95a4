/*
 * Wraps runway analysis calls. General, landing and take-off requests return an RWAResponse. A
 * ReportRWARequest yields either an RWAResponse or an RWACalculationResult, depending on the
 * member called. Further members fetch status, add log messages, load initial values for the aero
 * data UI and store a calculation result. The endpoint string and IClientChannel expose the
 * underlying WCF channel, and instances are disposable.
 */
using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayAnalysisAeroDataService : IDisposable {
        string RunwayAnalysisAeroDataServiceEndpoint { get; }
        IClientChannel RunwayAnalysisAeroDataServiceInnerChannel { get; }
        RWAResponse GetRunwayAnalysis(RWARequest request);
        RWAResponse GetLandingRunwayAnalysis(LandingRWARequest request);
        RWAResponse GetTakeOffRunwayAnalysis(TakeOffRWARequest request);
        RWAResponse GetRunwayAnalysisReport(ReportRWARequest request);
        RWACalculationResult GetRunwayAnalysisTLR(ReportRWARequest request);
        StatusResponse GetRunwayAnalysisStatus(StatusRequest request);
        bool AddLogMessages(LogRequest request);
        AdvancedInitResponse GetValuesInitilzeAeroDataUI(StatusRequest request);
        AdvancedResultResponse SetCalculationResult(AdvancedResultRequest request);
    }
}
