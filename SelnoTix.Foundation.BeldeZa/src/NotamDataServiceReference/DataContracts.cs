namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotamItem", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Contract")]
    public partial class NotamItem {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RawText { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class NotamDataServiceClient : System.ServiceModel.ClientBase<INotamDataService>, INotamDataService {
        public NotamDataServiceClient() { }
        public NotamDataServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public NotamDataServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public NotamDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public NotamDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public NotamCollection[] GetAirfieldNotams(string[] AirfieldICAOList, AirfieldNotamFilter AirfieldNotamFilter) { return base.Channel.GetAirfieldNotams(AirfieldICAOList, AirfieldNotamFilter); }
        public System.Threading.Tasks.Task<NotamCollection[]> GetAirfieldNotamsAsync(string[] AirfieldICAOList, AirfieldNotamFilter AirfieldNotamFilter) { return base.Channel.GetAirfieldNotamsAsync(AirfieldICAOList, AirfieldNotamFilter); }
        public NotamCollection[] GetEnrouteNotams(string[] FirICAOList, FirNotamFilter EnrouteNotamFilter) { return base.Channel.GetEnrouteNotams(FirICAOList, EnrouteNotamFilter); }
        public System.Threading.Tasks.Task<NotamCollection[]> GetEnrouteNotamsAsync(string[] FirICAOList, FirNotamFilter EnrouteNotamFilter) { return base.Channel.GetEnrouteNotamsAsync(FirICAOList, EnrouteNotamFilter); }
        public NotamCollection[] GetNonFlightAirfieldNotams(string[] AirfieldICAOList, bool UseCompanyFilter) { return base.Channel.GetNonFlightAirfieldNotams(AirfieldICAOList, UseCompanyFilter); }
        public System.Threading.Tasks.Task<NotamCollection[]> GetNonFlightAirfieldNotamsAsync(string[] AirfieldICAOList, bool UseCompanyFilter) { return base.Channel.GetNonFlightAirfieldNotamsAsync(AirfieldICAOList, UseCompanyFilter); }
        public NotamCollection[] GetNonFlightEnrouteNotams(string[] FirICAOList, bool UseCompanyFilter) { return base.Channel.GetNonFlightEnrouteNotams(FirICAOList, UseCompanyFilter); }
        public System.Threading.Tasks.Task<NotamCollection[]> GetNonFlightEnrouteNotamsAsync(string[] FirICAOList, bool UseCompanyFilter) { return base.Channel.GetNonFlightEnrouteNotamsAsync(FirICAOList, UseCompanyFilter); }
        public System.Collections.Generic.Dictionary<string, string[]> GetRoutePhaseFirCollection(int FlightId) { return base.Channel.GetRoutePhaseFirCollection(FlightId); }
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string[]>> GetRoutePhaseFirCollectionAsync(int FlightId) { return base.Channel.GetRoutePhaseFirCollectionAsync(FlightId); }
    }
}
