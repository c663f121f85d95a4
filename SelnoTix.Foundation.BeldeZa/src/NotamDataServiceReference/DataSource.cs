namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataSource", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.Data" +
        "Service.Contract.Data")]
    public enum DataSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ead = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Faa = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wsi = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Navcanada = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
    }
}
