namespace SelnoTix.Foundation.BeldeZa.USRouteServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.selnotix.dk/storedroutes/", ConfigurationName="USRouteServiceReference.IStoredRoutesRetrievalService")]
    public interface IStoredRoutesRetrievalService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/storedroutes/IStoredRoutesRetrievalService/RetrieveStore" +
            "dRoutes", ReplyAction="http://www.selnotix.dk/storedroutes/IStoredRoutesRetrievalService/RetrieveStore" +
            "dRoutesResponse")]
        SelnoTix.Foundation.BeldeZa.USRouteServiceReference.StoredRoute[] RetrieveStoredRoutes(string departureAirport, string destinationAirport, SelnoTix.Foundation.BeldeZa.USRouteServiceReference.RouteType routeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.selnotix.dk/storedroutes/IStoredRoutesRetrievalService/RetrieveStore" +
            "dRoutes", ReplyAction="http://www.selnotix.dk/storedroutes/IStoredRoutesRetrievalService/RetrieveStore" +
            "dRoutesResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.USRouteServiceReference.StoredRoute[]> RetrieveStoredRoutesAsync(string departureAirport, string destinationAirport, SelnoTix.Foundation.BeldeZa.USRouteServiceReference.RouteType routeType);
    }
    
}
