namespace SelnoTix.Foundation.BeldeZa.USRouteServiceReference{
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.StoredRoutesRetrievalServ" +
        "ice.Contracts.ServiceContracts")]
    public enum RouteType {
            
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USRoutes,
    }

}
