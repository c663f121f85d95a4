namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CalculateEnrouteTerrainAnalysisRequest", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract")]
    public partial class CalculateEnrouteTerrainAnalysisRequest {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PPSName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AircraftType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string TailNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string DepartureAirport { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string DestinationAirport { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime ScheduledTimeOfDeparture { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double TakeOffWeight { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string[] DriftdownAirports { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public TerrainAnalysisRoutePoint[] RoutePoints { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public CalculateEnrouteTerrainAnalysisParameter Parameter { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CalculateEnrouteTerrainAnalysisParameter", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Entity")]
    public partial class CalculateEnrouteTerrainAnalysisParameter {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Applicability Applicability { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ParmType ParameterType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public DriftDownMethod DriftdownMethod { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public DepressMandatory OxygenComputationDepressMandatory { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public WeightUnit WeightUnit { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerrainAnalysisRoutePoint", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Entity")]
    public partial class TerrainAnalysisRoutePoint {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double Latitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Longitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int FlightLevel { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double AccumulatedDistance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double Weight { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerrainAnalysisResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract")]
    public partial class TerrainAnalysisResponse {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Report { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double TakeOffWeightLimit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Conclusion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ErrorMessage { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract")]
    public partial class ValidationFault {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AeroDataFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract")]
    public partial class AeroDataFault {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class EnrouteTerrainAnalysisServiceClient : System.ServiceModel.ClientBase<IEnrouteTerrainAnalysisService>, IEnrouteTerrainAnalysisService {
        public EnrouteTerrainAnalysisServiceClient() { }
        public EnrouteTerrainAnalysisServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public EnrouteTerrainAnalysisServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public EnrouteTerrainAnalysisServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public EnrouteTerrainAnalysisServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.TerrainAnalysisResponse CalculateEnrouteTerrainAnalysis(SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.CalculateEnrouteTerrainAnalysisRequest request) { return base.Channel.CalculateEnrouteTerrainAnalysis(request); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.TerrainAnalysisResponse> CalculateEnrouteTerrainAnalysisAsync(SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference.CalculateEnrouteTerrainAnalysisRequest request) { return base.Channel.CalculateEnrouteTerrainAnalysisAsync(request); }
    }
}
