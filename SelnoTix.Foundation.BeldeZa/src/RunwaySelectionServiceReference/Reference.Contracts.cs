namespace SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/RunwaySelection", ConfigurationName="RunwaySelectionServiceReference.IRunwayRetrievalService")]
    public interface IRunwayRetrievalService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rLanding", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rLandingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.InternalServiceFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rLandingInternalServiceFaultFault", Name="InternalServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.ValidationFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rLandingValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysForLandingResponse RetrieveRunwaysForLanding(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysRequest retrieveRunwaysRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rLanding", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rLandingResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysForLandingResponse> RetrieveRunwaysForLandingAsync(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysRequest retrieveRunwaysRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rTakeOff", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rTakeOffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.InternalServiceFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rTakeOffInternalServiceFaultFault", Name="InternalServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.ValidationFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rTakeOffValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysForTakeOffResponse RetrieveRunwaysForTakeOff(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysRequest retrieveRunwaysRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rTakeOff", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwayRetrievalService/RetrieveRunwaysFo" +
            "rTakeOffResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysForTakeOffResponse> RetrieveRunwaysForTakeOffAsync(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.RetrieveRunwaysRequest retrieveRunwaysRequest);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/RunwaySelection", ConfigurationName="RunwaySelectionServiceReference.IRunwaySelectionService")]
    public interface IRunwaySelectionService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForLanding", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForLandingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.InternalServiceFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForLandingInternalServiceFaultFault", Name="InternalServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.ValidationFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForLandingValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.LandingRunwaySelectionResponse CalculateSelectedRunwayForLanding(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.LandingRunwaySelectionRequest runwaySelectionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForLanding", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForLandingResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.LandingRunwaySelectionResponse> CalculateSelectedRunwayForLandingAsync(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.LandingRunwaySelectionRequest runwaySelectionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForTakeOff", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForTakeOffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.InternalServiceFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForTakeOffInternalServiceFaultFault", Name="InternalServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.ValidationFault), Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForTakeOffValidationFaultFault", Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.RunwaySelectionService.Contract.Ex" +
            "ceptions")]
        SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.TakeOffRunwaySelectionResponse CalculateSelectedRunwayForTakeOff(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.TakeOffRunwaySelectionRequest runwaySelectionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForTakeOff", ReplyAction="http://www.selnotix.dk/RunwaySelection/IRunwaySelectionService/CalculateSelecte" +
            "dRunwayForTakeOffResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.TakeOffRunwaySelectionResponse> CalculateSelectedRunwayForTakeOffAsync(SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference.TakeOffRunwaySelectionRequest runwaySelectionRequest);
    }
}
