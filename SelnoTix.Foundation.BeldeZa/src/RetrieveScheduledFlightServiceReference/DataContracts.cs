namespace SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Airport", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    public partial class Airport {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Crew", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    public partial class Crew {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Load", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    public partial class Load {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Mass", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    public partial class Mass {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassThrough", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    public partial class PassThrough {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Pax", Namespace="http://www.selnotix.example/scheduledflight/internal")]
    public partial class Pax {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ScheduledFlightInternalClient : System.ServiceModel.ClientBase<IScheduledFlightInternal>, IScheduledFlightInternal {
        public ScheduledFlightInternalClient() { }
        public ScheduledFlightInternalClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public ScheduledFlightInternalClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public ScheduledFlightInternalClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public ScheduledFlightInternalClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public ScheduledFlightCollection GetScheduledFlights(System.DateTime From, System.DateTime To) { return base.Channel.GetScheduledFlights(From, To); }
        public System.Threading.Tasks.Task<ScheduledFlightCollection> GetScheduledFlightsAsync(System.DateTime From, System.DateTime To) { return base.Channel.GetScheduledFlightsAsync(From, To); }
    }
}
