namespace SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference {
    using System.ServiceModel;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.briefingservice.example", ConfigurationName="CustomerCodeServiceReference.CustomerCodeServiceSoap")]
    public interface CustomerCodeServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/GetCustomerCodes", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesResponse GetCustomerCodes(SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/GetCustomerCodes", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesResponse> GetCustomerCodesAsync(SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference.GetCustomerCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/isConnected", ReplyAction="*")]
        bool isConnected();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/isConnected", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> isConnectedAsync();
    }
}
