#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisAeroDataServiceReference {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://selnotix.rwaservices.servicecontract/2014/08", ConfigurationName="RunwayAnalysisAeroDataServiceReference.IRWAService")]
    public interface IRWAService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysis", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnaly" +
            "sisResponse")]
        RWAResponse GetRunwayAnalysis(RWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysis", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnaly" +
            "sisResponse")]
        System.Threading.Tasks.Task<RWAResponse> GetRunwayAnalysisAsync(RWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetLandingRunwayAna" +
            "lysis", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetLandingRunwayAnal" +
            "ysisResponse")]
        RWAResponse GetLandingRunwayAnalysis(LandingRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetLandingRunwayAna" +
            "lysis", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetLandingRunwayAnal" +
            "ysisResponse")]
        System.Threading.Tasks.Task<RWAResponse> GetLandingRunwayAnalysisAsync(LandingRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetTakeOffRunwayAna" +
            "lysis", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetTakeOffRunwayAnal" +
            "ysisResponse")]
        RWAResponse GetTakeOffRunwayAnalysis(TakeOffRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetTakeOffRunwayAna" +
            "lysis", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetTakeOffRunwayAnal" +
            "ysisResponse")]
        System.Threading.Tasks.Task<RWAResponse> GetTakeOffRunwayAnalysisAsync(TakeOffRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisRe" +
            "port", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisR" +
            "eportResponse")]
        RWAResponse GetRunwayAnalysisReport(ReportRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisRe" +
            "port", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisR" +
            "eportResponse")]
        System.Threading.Tasks.Task<RWAResponse> GetRunwayAnalysisReportAsync(ReportRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisTL" +
            "R", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisT" +
            "LRResponse")]
        RWACalculationResult GetRunwayAnalysisTLR(ReportRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisTL" +
            "R", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisT" +
            "LRResponse")]
        System.Threading.Tasks.Task<RWACalculationResult> GetRunwayAnalysisTLRAsync(ReportRWARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwaysForAirpor" +
            "t", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwaysForAirpor" +
            "tResponse")]
        RWARunwaysResponse GetRunwaysForAirport(RWARunwaysRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwaysForAirpor" +
            "t", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwaysForAirpor" +
            "tResponse")]
        System.Threading.Tasks.Task<RWARunwaysResponse> GetRunwaysForAirportAsync(RWARunwaysRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisSt" +
            "atus", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisS" +
            "tatusResponse")]
        StatusResponse GetRunwayAnalysisStatus(StatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisSt" +
            "atus", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetRunwayAnalysisS" +
            "tatusResponse")]
        System.Threading.Tasks.Task<StatusResponse> GetRunwayAnalysisStatusAsync(StatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetValuesInitilzeAero" +
            "DataUI", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetValuesInitilzeA" +
            "eroDataUIResponse")]
        AdvancedInitResponse GetValuesInitilzeAeroDataUI(StatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetValuesInitilzeAero" +
            "DataUI", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/GetValuesInitilzeA" +
            "eroDataUIResponse")]
        System.Threading.Tasks.Task<AdvancedInitResponse> GetValuesInitilzeAeroDataUIAsync(StatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/SetCalculationResul" +
            "t", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/SetCalculationResultR" +
            "esponse")]
        AdvancedResultResponse SetCalculationResult(AdvancedResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/SetCalculationResul" +
            "t", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/SetCalculationResultR" +
            "esponse")]
        System.Threading.Tasks.Task<AdvancedResultResponse> SetCalculationResultAsync(AdvancedResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/AddLogMessages", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/AddLogMessagesRe" +
            "sponse")]
        bool AddLogMessages(LogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/AddLogMessages", ReplyAction="http://selnotix.rwaservices.servicecontract/2014/08/IRWAService/AddLogMessagesRe" +
            "sponse")]
        System.Threading.Tasks.Task<bool> AddLogMessagesAsync(LogRequest request);
    }

  
    /// <remarks/>
    [System.Runtime.Serialization.DataContractAttribute(Name="KindOfAirport", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RWAServices.DataContracts.C" +
        "ontracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum KindOfAirport {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dep = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dest = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alt1 = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alt2 = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dalt = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAValue = 5,
    }
}

#pragma warning restore 1591
