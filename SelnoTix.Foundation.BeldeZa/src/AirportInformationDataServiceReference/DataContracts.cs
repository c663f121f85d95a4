namespace SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Airport", Namespace="http://www.airport-data.example/airportinformation")]
    public partial class Airport {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportInfoRequest", Namespace="http://www.airport-data.example/airportinformation")]
    public partial class AirportInfoRequest {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AirportIcao { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportInfoResponse", Namespace="http://www.airport-data.example/airportinformation")]
    public partial class AirportInfoResponse {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Airport Airport { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportListRequest", Namespace="http://www.airport-data.example/airportinformation")]
    public partial class AirportListRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AirportListResponse", Namespace="http://www.airport-data.example/airportinformation")]
    public partial class AirportListResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AirportInformationDataServiceClient : System.ServiceModel.ClientBase<IAirportInformationDataService>, IAirportInformationDataService {
        public AirportInformationDataServiceClient() { }
        public AirportInformationDataServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public AirportInformationDataServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public AirportInformationDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public AirportInformationDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoResponse GetAirportInformation(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoRequest request) { return base.Channel.GetAirportInformation(request); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoResponse> GetAirportInformationAsync(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoRequest request) { return base.Channel.GetAirportInformationAsync(request); }
        public SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListResponse GetAirports(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListRequest request) { return base.Channel.GetAirports(request); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListResponse> GetAirportsAsync(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListRequest request) { return base.Channel.GetAirportsAsync(request); }
        public Airport GetAirportInformation(string airportIcao)
        {
            AirportInfoResponse response = ((IAirportInformationDataService)(this)).GetAirportInformation(new AirportInfoRequest { AirportIcao = airportIcao });
            return response?.Airport;
        }
    }
}
