namespace SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Request", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public partial class Request {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Credentials Credentials { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Credentials", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public partial class Credentials {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Response", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public partial class Response {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RTFEquipment", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public partial class RTFEquipment {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RouteControllerClient : System.ServiceModel.ClientBase<IRouteController>, IRouteController {
        public RouteControllerClient() { }
        public RouteControllerClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public RouteControllerClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RouteControllerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RouteControllerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public Response GetRoutes(Request request) { return base.Channel.GetRoutes(request); }
        public System.Threading.Tasks.Task<Response> GetRoutesAsync(Request request) { return base.Channel.GetRoutesAsync(request); }
    }
}
