#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DistanceConfiguration", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public enum DistanceConfiguration {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Distance = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CALVELIA = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightRule", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public enum FlightRule {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IFR = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VFR = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IFR_THEN_VFR = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VFR_THEN_IFR = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlightType", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public enum FlightType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GENERAL = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MILITARY = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NOT_SCHEDULED = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SCHEDULED = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OTHER = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/Internal/RouteService", ConfigurationName="GenerateRouteServiceReference.IRouteController")]
    public interface IRouteController {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/Internal/RouteService/IRouteController/GetRoutes", ReplyAction="http://www.selnotix.dk/Internal/RouteService/IRouteController/GetRoutesResponse" +
            "")]
        Response GetRoutes(Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/Internal/RouteService/IRouteController/GetRoutes", ReplyAction="http://www.selnotix.dk/Internal/RouteService/IRouteController/GetRoutesResponse" +
            "")]
        System.Threading.Tasks.Task<Response> GetRoutesAsync(Request request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Type", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public enum Type {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FIR = 0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WakeTurbolenceCategory", Namespace="http://www.selnotix.dk/Internal/RouteService")]
    public enum WakeTurbolenceCategory {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LIGHT = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEDIUM = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HEAVY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUPER = 3,
    }
}
#pragma warning restore 1591
