namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RWAServiceClient : System.ServiceModel.ClientBase<IRWAService>, IRWAService {
        
        public RWAServiceClient() {
        }
        
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        public RWAServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="remoteAddress">Address of the remote end point.</param>
        public RWAServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public RWAServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <param name="binding">Binding to use.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public RWAServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public RWAResponse GetRunwayAnalysis(RWARequest request) {
            return Channel.GetRunwayAnalysis(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<RWAResponse> GetRunwayAnalysisAsync(RWARequest request) {
            return Channel.GetRunwayAnalysisAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public RWAResponse GetLandingRunwayAnalysis(LandingRWARequest request) {
            return Channel.GetLandingRunwayAnalysis(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<RWAResponse> GetLandingRunwayAnalysisAsync(LandingRWARequest request) {
            return Channel.GetLandingRunwayAnalysisAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public RWAResponse GetTakeOffRunwayAnalysis(TakeOffRWARequest request) {
            return Channel.GetTakeOffRunwayAnalysis(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<RWAResponse> GetTakeOffRunwayAnalysisAsync(TakeOffRWARequest request) {
            return Channel.GetTakeOffRunwayAnalysisAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public RWAResponse GetRunwayAnalysisReport(ReportRWARequest request) {
            return Channel.GetRunwayAnalysisReport(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<RWAResponse> GetRunwayAnalysisReportAsync(ReportRWARequest request) {
            return Channel.GetRunwayAnalysisReportAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public RWACalculationResult GetRunwayAnalysisTLR(ReportRWARequest request) {
            return Channel.GetRunwayAnalysisTLR(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<RWACalculationResult> GetRunwayAnalysisTLRAsync(ReportRWARequest request) {
            return Channel.GetRunwayAnalysisTLRAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public RWARunwaysResponse GetRunwaysForAirport(RWARunwaysRequest request) {
            return Channel.GetRunwaysForAirport(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<RWARunwaysResponse> GetRunwaysForAirportAsync(RWARunwaysRequest request) {
            return Channel.GetRunwaysForAirportAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public StatusResponse GetRunwayAnalysisStatus(StatusRequest request) {
            return Channel.GetRunwayAnalysisStatus(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<StatusResponse> GetRunwayAnalysisStatusAsync(StatusRequest request) {
            return Channel.GetRunwayAnalysisStatusAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public AdvancedInitResponse GetValuesInitilzeAeroDataUI(StatusRequest request) {
            return Channel.GetValuesInitilzeAeroDataUI(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<AdvancedInitResponse> GetValuesInitilzeAeroDataUIAsync(StatusRequest request) {
            return Channel.GetValuesInitilzeAeroDataUIAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public AdvancedResultResponse SetCalculationResult(AdvancedResultRequest request) {
            return Channel.SetCalculationResult(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<AdvancedResultResponse> SetCalculationResultAsync(AdvancedResultRequest request) {
            return Channel.SetCalculationResultAsync(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public bool AddLogMessages(LogRequest request) {
            return Channel.AddLogMessages(request);
        }
        
        /// <param name="request">The request.</param>
        /// <returns>The result.</returns>
        public System.Threading.Tasks.Task<bool> AddLogMessagesAsync(LogRequest request) {
            return Channel.AddLogMessagesAsync(request);
        }
    }
}
