namespace SelnoTix.Foundation.BeldeZa.MelDataServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveMelResponse", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.MEL.DataService.Contract.DataContracts")]
    public partial class ActiveMelResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MelDataServiceClient : System.ServiceModel.ClientBase<IMelDataService>, IMelDataService {
        public MelDataServiceClient() { }
        public MelDataServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public MelDataServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public MelDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public MelDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public SelnoTix.Foundation.BeldeZa.MelDataServiceReference.ActiveMelResponse GetActiveMel(string tailNo) { return base.Channel.GetActiveMel(tailNo); }
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.MelDataServiceReference.ActiveMelResponse> GetActiveMelAsync(string tailNo) { return base.Channel.GetActiveMelAsync(tailNo); }
    }
}
