namespace SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BorderIntersectionServiceReference.IBorderIntersectionService")]
    public interface IBorderIntersectionService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBorderIntersectionService/RetrieveBorderIntersectionTimeoutIn" +
            "Seconds", ReplyAction="http://tempuri.org/IBorderIntersectionService/RetrieveBorderIntersectionTimeoutIn" +
            "SecondsResponse")]
        int RetrieveBorderIntersectionTimeoutInSeconds();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBorderIntersectionService/RetrieveBorderIntersectionTimeoutIn" +
            "Seconds", ReplyAction="http://tempuri.org/IBorderIntersectionService/RetrieveBorderIntersectionTimeoutIn" +
            "SecondsResponse")]
        System.Threading.Tasks.Task<int> RetrieveBorderIntersectionTimeoutInSecondsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBorderIntersectionService/CalculateBorderIntersection", ReplyAction="http://tempuri.org/IBorderIntersectionService/CalculateBorderIntersectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.InvalidRequestFault), Action="http://tempuri.org/IBorderIntersectionService/CalculateBorderIntersectionInvalidReque" +
            "stFaultFault", Name="InvalidRequestFault", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Business.Contracts")]
        SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionResponse CalculateBorderIntersection(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBorderIntersectionService/CalculateBorderIntersection", ReplyAction="http://tempuri.org/IBorderIntersectionService/CalculateBorderIntersectionResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionResponse> CalculateBorderIntersectionAsync(SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.BorderIntersectionRequest request);
    }
}
