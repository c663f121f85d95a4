namespace SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.flightdesk.example/", ConfigurationName="LegacyScheduledFlightServiceReference.UploadScheduleFlightSoap")]
    public interface UploadScheduleFlightSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/UploadFlights", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsResponse UploadFlights(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/UploadFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsResponse> UploadFlightsAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/UploadFlightsInKilogram", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsInKilogramResponse UploadFlightsInKilogram(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsInKilogramRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/UploadFlightsInKilogram", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsInKilogramResponse> UploadFlightsInKilogramAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.UploadFlightsInKilogramRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetUploadedFlightList", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightListResponse GetUploadedFlightList(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetUploadedFlightList", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightListResponse> GetUploadedFlightListAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetUploadedFlights", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightsResponse GetUploadedFlights(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetUploadedFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightsResponse> GetUploadedFlightsAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetUploadedFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetNextLegFlightsPPS", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNextLegFlightsPPSResponse GetNextLegFlightsPPS(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNextLegFlightsPPSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetNextLegFlightsPPS", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNextLegFlightsPPSResponse> GetNextLegFlightsPPSAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNextLegFlightsPPSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetFlightsPPS", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightsPPSResponse GetFlightsPPS(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightsPPSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetFlightsPPS", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightsPPSResponse> GetFlightsPPSAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightsPPSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/ChangeAutoManOrphanedCBFlights", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.ChangeAutoManOrphanedCBFlightsResponse ChangeAutoManOrphanedCBFlights(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.ChangeAutoManOrphanedCBFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/ChangeAutoManOrphanedCBFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.ChangeAutoManOrphanedCBFlightsResponse> ChangeAutoManOrphanedCBFlightsAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.ChangeAutoManOrphanedCBFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/RemoveOrphanedCBFlights", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.RemoveOrphanedCBFlightsResponse RemoveOrphanedCBFlights(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.RemoveOrphanedCBFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/RemoveOrphanedCBFlights", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.RemoveOrphanedCBFlightsResponse> RemoveOrphanedCBFlightsAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.RemoveOrphanedCBFlightsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/SetUniqueID", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetUniqueIDResponse SetUniqueID(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetUniqueIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/SetUniqueID", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetUniqueIDResponse> SetUniqueIDAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetUniqueIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/SetAUTOMAN", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetAUTOMANResponse SetAUTOMAN(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetAUTOMANRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/SetAUTOMAN", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetAUTOMANResponse> SetAUTOMANAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.SetAUTOMANRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetBasicFlightInfo", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetBasicFlightInfoResponse GetBasicFlightInfo(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetBasicFlightInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetBasicFlightInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetBasicFlightInfoResponse> GetBasicFlightInfoAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetBasicFlightInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetFlightInfo", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightInfoResponse GetFlightInfo(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetFlightInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightInfoResponse> GetFlightInfoAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetFlightInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetNotam", ReplyAction="*")]
        SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNotamResponse GetNotam(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNotamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.flightdesk.example/GetNotam", ReplyAction="*")]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNotamResponse> GetNotamAsync(SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference.GetNotamRequest request);
    }
}
