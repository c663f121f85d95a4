#pragma warning disable 1591

namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotamType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataSer" +
        "vice.Contract.Data")]
    public enum NotamType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        International = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Snowtam = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ashtam = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianIcao = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsDomestic = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianDomestic = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianJ = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsFdc = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsMilitary = 9,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tfr = 10,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OmittedNotamRule", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataSer" +
        "vice.Contract.Data")]
    public enum OmittedNotamRule : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OmitQcode = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OmitIndividualNotam = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OmitOldNotams = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncludeOnlySeries = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsChecklist = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OmitPurposeQualifiers = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OmitTrafficQalifiers = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.notamservice.example/notam", ConfigurationName="NotamDataServiceReference.INotamDataService")]
    public interface INotamDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetAirfieldNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetAirfieldNotamsResponse")]
        NotamCollection[] GetAirfieldNotams(string[] AirfieldICAOList, AirfieldNotamFilter AirfieldNotamFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetAirfieldNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetAirfieldNotamsResponse")]
        System.Threading.Tasks.Task<NotamCollection[]> GetAirfieldNotamsAsync(string[] AirfieldICAOList, AirfieldNotamFilter AirfieldNotamFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetEnrouteNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetEnrouteNotamsResponse")]
        NotamCollection[] GetEnrouteNotams(string[] FirICAOList, FirNotamFilter EnrouteNotamFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetEnrouteNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetEnrouteNotamsResponse")]
        System.Threading.Tasks.Task<NotamCollection[]> GetEnrouteNotamsAsync(string[] FirICAOList, FirNotamFilter EnrouteNotamFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetNonFlightAirfieldNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetNonFlightAirfieldNotamsResponse" +
            "")]
        NotamCollection[] GetNonFlightAirfieldNotams(string[] AirfieldICAOList, bool UseCompanyFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetNonFlightAirfieldNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetNonFlightAirfieldNotamsResponse" +
            "")]
        System.Threading.Tasks.Task<NotamCollection[]> GetNonFlightAirfieldNotamsAsync(string[] AirfieldICAOList, bool UseCompanyFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetNonFlightEnrouteNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetNonFlightEnrouteNotamsResponse")]
        NotamCollection[] GetNonFlightEnrouteNotams(string[] FirICAOList, bool UseCompanyFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetNonFlightEnrouteNotams", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetNonFlightEnrouteNotamsResponse")]
        System.Threading.Tasks.Task<NotamCollection[]> GetNonFlightEnrouteNotamsAsync(string[] FirICAOList, bool UseCompanyFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetRoutePhaseFirCollection", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetRoutePhaseFirCollectionResponse")]
        System.Collections.Generic.Dictionary<string, string[]> GetRoutePhaseFirCollection(int FlightId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.notamservice.example/notam/INotamDataService/GetRoutePhaseFirCollection", ReplyAction="http://www.notamservice.example/notam/INotamDataService/GetRoutePhaseFirCollectionResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string[]>> GetRoutePhaseFirCollectionAsync(int FlightId);
    }
}
#pragma warning restore 1591
