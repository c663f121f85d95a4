namespace SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.airport-data.example/airportinformation", ConfigurationName="AirportInformationDataServiceReference.IAirportInformationDataService")]
    public interface IAirportInformationDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "tInformation", ReplyAction="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "tInformationResponse")]
        SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoResponse GetAirportInformation(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "tInformation", ReplyAction="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "tInformationResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoResponse> GetAirportInformationAsync(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "ts", ReplyAction="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "tsResponse")]
        SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListResponse GetAirports(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "ts", ReplyAction="http://www.airport-data.example/airportinformation/IAirportInformationDataService/GetAirpor" +
            "tsResponse")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListResponse> GetAirportsAsync(SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference.AirportListRequest request);
    }
}
