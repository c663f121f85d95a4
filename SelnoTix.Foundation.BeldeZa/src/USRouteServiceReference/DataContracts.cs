namespace SelnoTix.Foundation.BeldeZa.USRouteServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StoredRoute", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.StoredRoutesRetrievalService")]
    public partial class StoredRoute {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class StoredRoutesRetrievalServiceClient : System.ServiceModel.ClientBase<IStoredRoutesRetrievalService>, IStoredRoutesRetrievalService {
        public StoredRoutesRetrievalServiceClient() { }
        public StoredRoutesRetrievalServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public StoredRoutesRetrievalServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public StoredRoutesRetrievalServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public StoredRoutesRetrievalServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public SelnoTix.Foundation.BeldeZa.USRouteServiceReference.StoredRoute[] RetrieveStoredRoutes(string departureAirport, string destinationAirport, SelnoTix.Foundation.BeldeZa.USRouteServiceReference.RouteType routeType) { return base.Channel.RetrieveStoredRoutes(departureAirport, destinationAirport, routeType); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.USRouteServiceReference.StoredRoute[]> RetrieveStoredRoutesAsync(string departureAirport, string destinationAirport, SelnoTix.Foundation.BeldeZa.USRouteServiceReference.RouteType routeType) { return base.Channel.RetrieveStoredRoutesAsync(departureAirport, destinationAirport, routeType); }
    }
}
