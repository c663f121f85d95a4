namespace SelnoTix.Foundation.BeldeZa.MelDataServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.opsvendor.example/mel", ConfigurationName="MelDataServiceReference.IMelDataService")]
    public interface IMelDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.opsvendor.example/mel/IMelDataService/GetActiveMel", ReplyAction="http://www.opsvendor.example/mel/IMelDataService/GetActiveMelResponse")]
        SelnoTix.Foundation.BeldeZa.MelDataServiceReference.ActiveMelResponse GetActiveMel(string tailNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.opsvendor.example/mel/IMelDataService/GetActiveMel", ReplyAction="http://www.opsvendor.example/mel/IMelDataService/GetActiveMelResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.MelDataServiceReference.ActiveMelResponse> GetActiveMelAsync(string tailNo);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MelType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.MEL.DataService.Contract.D" +
        "ataContract")]
    public enum MelType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNKNOWN = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEL = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CDL = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NEF = 3,
    }
}
