#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.GoogleEarthFlightServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GoogleEarthFlightServiceReference.GEFlightsSoap")]
    public interface GEFlightsSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCustomerAirborneFlights", ReplyAction="*")]
        GetCustomerAirborneFlightsResponse GetCustomerAirborneFlights(GetCustomerAirborneFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCustomerAirborneFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCustomerAirborneFlightsResponse> GetCustomerAirborneFlightsAsync(GetCustomerAirborneFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCustomerTodayFlights", ReplyAction="*")]
        GetCustomerTodayFlightsResponse GetCustomerTodayFlights(GetCustomerTodayFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCustomerTodayFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCustomerTodayFlightsResponse> GetCustomerTodayFlightsAsync(GetCustomerTodayFlightsRequest request);
    }
}

#pragma warning restore 1591
