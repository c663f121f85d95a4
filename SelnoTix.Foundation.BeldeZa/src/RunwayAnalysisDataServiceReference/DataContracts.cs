namespace SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportTypeInfo", Namespace="http://www.selnotix.example/apg/data")]
    public partial class AirportTypeInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public AirportType AirportType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int Sequence { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnalysisExecutionResultInfo", Namespace="http://www.selnotix.example/apg/data")]
    public partial class AnalysisExecutionResultInfo {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnalysisReportInfo", Namespace="http://www.selnotix.example/apg/data")]
    public partial class AnalysisReportInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] ReportData { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerSettings", Namespace="http://www.selnotix.example/apg/data")]
    public partial class CustomerSettings {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightAssociatedReportsInfo", Namespace="http://www.selnotix.example/apg/data")]
    public partial class FlightAssociatedReportsInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ReportAssociationInfo[] AssociatedReports { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportAssociationInfo", Namespace="http://www.selnotix.example/apg/data")]
    public partial class ReportAssociationInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public AirportTypeInfo AirportType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public AnalysisReportInfo Report { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunAnalysisRequest", Namespace="http://www.selnotix.example/apg/data")]
    public partial class RunAnalysisRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomTailConfigurations", Namespace="http://www.selnotix.example/apg/data")]
    public partial class CustomTailConfigurations {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnalysisServiceType", Namespace="http://www.selnotix.example/apg/data")]
    public enum AnalysisServiceType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostureType", Namespace="http://www.selnotix.example/apg/data")]
    public enum PostureType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class APGDataServiceClient : System.ServiceModel.ClientBase<IAPGDataService>, IAPGDataService {
        public APGDataServiceClient() { }
        public APGDataServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public APGDataServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public APGDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public APGDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AnalysisReportInfo GetReport(System.Guid reportId) { return base.Channel.GetReport(reportId); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.AnalysisReportInfo> GetReportAsync(System.Guid reportId) { return base.Channel.GetReportAsync(reportId); }
        public SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.FlightAssociatedReportsInfo GetFlightReports(System.Guid gufi, bool includeData) { return base.Channel.GetFlightReports(gufi, includeData); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference.FlightAssociatedReportsInfo> GetFlightReportsAsync(System.Guid gufi, bool includeData) { return base.Channel.GetFlightReportsAsync(gufi, includeData); }
        public bool HasActiveIntegration() { return base.Channel.HasActiveIntegration(); }
        public System.Threading.Tasks.Task<bool> HasActiveIntegrationAsync() { return base.Channel.HasActiveIntegrationAsync(); }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.example/apg/runwayanalysis", ConfigurationName="RunwayAnalysisDataServiceReference.RunwayAnalysisPort")]
    public interface RunwayAnalysisPort {
        [System.ServiceModel.OperationContractAttribute(Action="GetWeatherForAirport", ReplyAction="*")]
        Weather GetWeatherForAirport(string airport);
        [System.ServiceModel.OperationContractAttribute(Action="GetLandingAnalysis", ReplyAction="*")]
        string GetLandingAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail);
        [System.ServiceModel.OperationContractAttribute(Action="GetTakeOffAnalysis", ReplyAction="*")]
        string GetTakeOffAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RunwayAnalysisPortClient : System.ServiceModel.ClientBase<RunwayAnalysisPort>, RunwayAnalysisPort {
        public RunwayAnalysisPortClient() { }
        public RunwayAnalysisPortClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public RunwayAnalysisPortClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RunwayAnalysisPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RunwayAnalysisPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public Weather GetWeatherForAirport(string airport) { return base.Channel.GetWeatherForAirport(airport); }
        public string GetLandingAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail) { return base.Channel.GetLandingAnalysis(customAirport, thickness, posture, temp, qnh, firstTail); }
        public string GetTakeOffAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail) { return base.Channel.GetTakeOffAnalysis(customAirport, thickness, posture, temp, qnh, firstTail); }
    }
}
