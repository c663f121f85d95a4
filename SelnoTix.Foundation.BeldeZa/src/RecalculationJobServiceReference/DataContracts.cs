namespace SelnoTix.Foundation.BeldeZa.RecalculationJobServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecalculationParameters", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.Recalculation.JobService.DataContracts")]
    public partial class RecalculationParameters {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationFaultException", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.Recalculation.JobService.DataContracts")]
    public partial class ValidationFaultException {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RecalculationJobServiceClient : System.ServiceModel.ClientBase<IRecalculationJobService>, IRecalculationJobService {
        public RecalculationJobServiceClient() { }
        public RecalculationJobServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public RecalculationJobServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RecalculationJobServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public RecalculationJobServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public RecalculationJob GetRecalculationJob(string ppsName) { return base.Channel.GetRecalculationJob(ppsName); }
        public System.Threading.Tasks.Task<RecalculationJob> GetRecalculationJobAsync(string ppsName) { return base.Channel.GetRecalculationJobAsync(ppsName); }
        public void UpdateRecalculationJobProgress(System.Guid RecalculationJobId, string Comment) { base.Channel.UpdateRecalculationJobProgress(RecalculationJobId, Comment); }
        public System.Threading.Tasks.Task UpdateRecalculationJobProgressAsync(System.Guid RecalculationJobId, string Comment) { return base.Channel.UpdateRecalculationJobProgressAsync(RecalculationJobId, Comment); }
        public void CompleteRecalculationJob(System.Guid RecalculationJobId, string Comment) { base.Channel.CompleteRecalculationJob(RecalculationJobId, Comment); }
        public System.Threading.Tasks.Task CompleteRecalculationJobAsync(System.Guid RecalculationJobId, string Comment) { return base.Channel.CompleteRecalculationJobAsync(RecalculationJobId, Comment); }
        public void FailRecalculationJob(System.Guid RecalculationJobId, string Comment) { base.Channel.FailRecalculationJob(RecalculationJobId, Comment); }
        public System.Threading.Tasks.Task FailRecalculationJobAsync(System.Guid RecalculationJobId, string Comment) { return base.Channel.FailRecalculationJobAsync(RecalculationJobId, Comment); }
    }
}
