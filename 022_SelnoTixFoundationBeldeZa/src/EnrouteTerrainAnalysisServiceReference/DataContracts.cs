namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CalculateEnrouteTerrainAnalysisRequest", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract")]
    public partial class CalculateEnrouteTerrainAnalysisRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerrainAnalysisResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract")]
    public partial class TerrainAnalysisResponse {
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
