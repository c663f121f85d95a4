namespace SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference {
    using System.ServiceModel;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.briefingservice.example/", ConfigurationName="BraraFenUserServiceReference.WebServiceCBUserSoap")]
    public interface WebServiceCBUserSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/TestConnect", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectResponse TestConnect(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/TestConnect", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectResponse> TestConnectAsync(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.TestConnectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/GetCBUser", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserResponse GetCBUser(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.briefingservice.example/GetCBUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserResponse> GetCBUserAsync(SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference.GetCBUserRequest request);
    }
    
}
