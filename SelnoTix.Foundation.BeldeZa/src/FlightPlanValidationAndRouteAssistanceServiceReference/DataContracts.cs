namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ASEDTOMessages2Choice", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class ASEDTOMessages2Choice {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ASEDTOMessagesChoice", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class ASEDTOMessagesChoice {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ASEDTORouteParameters", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class ASEDTORouteParameters {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOACARSEquipment", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOACARSEquipment {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool FMCWPRACARS { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool DFIS { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool PDC { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOCPDLCEquipment", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOCPDLCEquipment {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ATNVDLMode2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool FANS1AHFDL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool FANS1AVDLModeA { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool FANS1AVDLMode2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool FANS1ASATCOMINMARSAT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool FANS1ASATCOMMTSAT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool FANS1ASATCOMIRDIUM { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTORTFEquipment", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTORTFEquipment {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool RTFSATCOMINMARSAT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool RTFSATCOMMTSAT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool RTFSATCOMIRDIUM { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOModeSCapabilities", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOModeSCapabilities {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ModeSCapable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool AircraftIdentification { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool PressureAltitude { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool EnhancedSurveillance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool ExtendedSquitterADSB { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOADSCapabilities", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOADSCapabilities {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ADSB1090Out { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool ADSB1090InOut { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool ADSBUATOut { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool ADSBUATInOut { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool ADSVDLMode4Out { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool ADSVDLMode4OutIn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool ADSCFANS1A { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool ADSCATN { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOATCOtherItemField", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOATCOtherItemField {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOATCOtherItemFieldList", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOATCOtherItemFieldList {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EDTOATCOtherItemFieldCollection ATCOtherItemFields { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAccount", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAccount {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AccountICAO { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AccountName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOUser", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOUser {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOAccount Account { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraft", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAircraft {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AircraftTailNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOAircraftTypeSpecification AircraftTypeSpecification { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EDTOAircraftATCInfo AircraftATCInfo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public EDTOSpeed TrueAirSpeed { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraftATCInfo", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAircraftATCInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AircraftColorAndMarkings { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOAircraftEquipment AircraftEquipment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EDTOAircraftFrequencyAvaliability AircraftFrequencyAvailability { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public EDTOAircraftLifeJacketEquipment AircraftLifeJacketEquipment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public EDTOAircraftSurvivalEquipment AircraftSurvivalEquipment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int NumberOfDinghies { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int DinghiesCapacity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string DinghiesColor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool DinghiesCovered { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraftEquipment", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAircraftEquipment {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EDTORadioAndNavigationEquipment RadioAndNavEquipment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOSSREquipment SurveillanceEquipment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EDTOPerformanceBasedNavigationCapabilities PerformanceBasedNavigation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraftType", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAircraftType {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AircraftICAOId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string AircraftTypeName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EDTOAircraftWakeTurbulenceCategory WakeTurbulenceCategory { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraftTypeSpecification", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAircraftTypeSpecification {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EDTOAircraftType AircraftType { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAircraftWeights", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAircraftWeights {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOAirport", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOAirport {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ICAOCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOCargoCompartmentList", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOCargoCompartmentList {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOCrewCompartmentList", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOCrewCompartmentList {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOPaxCompartmentList", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOPaxCompartmentList {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOCruiseProfile", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOCruiseProfile {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOFlightATCData", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOFlightATCData {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int NumberOfAircrafts { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EDTOATCFlightRules FlightRules { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EDTOATCFlightType ATCFlightType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public EDTOATCOtherItemFieldList ATCOtherItemFieldList { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOFlightTimes", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOFlightTimes {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EDTOTime ActualTime { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOFuel", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOFuel {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOLegacyFlightData", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOLegacyFlightData {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOPathwayData", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOPathwayData {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTORoute", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTORoute {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ATCRoute { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOSpeed", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOSpeed {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SpeedUnit Unit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOTime", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class EDTOTime {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TimeUnit Unit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDTOWindType", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public enum EDTOWindType {
        // the value a flight log holds when no wind type is chosen (the ICAO FPL lite form's logs)
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtensionDataObject", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class ExtensionDataObject {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IFPSError", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class IFPSError {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Description { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputValidationError", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class InputValidationError {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Description { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="clsFlightPlanValidationReply", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class clsFlightPlanValidationReply {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsValid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public IFPSError[] IfpsErrors { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public InputValidationError[] InputValidationErrors { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="clsRouteAssistanceReply", Namespace="http://SelnoTix/TrayWS/NMService/201312")]
    public partial class clsRouteAssistanceReply {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://SelnoTix/TrayWS/NMService/201312", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class NMServiceSoapClient : System.ServiceModel.ClientBase<NMServiceSoap>, NMServiceSoap {
        public NMServiceSoapClient() { }
        public NMServiceSoapClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public NMServiceSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public NMServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public NMServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public int GetActiveVersion() { return base.Channel.GetActiveVersion(); }
        public System.Threading.Tasks.Task<int> GetActiveVersionAsync() { return base.Channel.GetActiveVersionAsync(); }
        FPLValidationResponse NMServiceSoap.FPLValidation(FPLValidationRequest request) { return base.Channel.FPLValidation(request); }
        System.Threading.Tasks.Task<FPLValidationResponse> NMServiceSoap.FPLValidationAsync(FPLValidationRequest request) { return base.Channel.FPLValidationAsync(request); }
        RouteAssistanceResponse NMServiceSoap.RouteAssistance(RouteAssistanceRequest request) { return base.Channel.RouteAssistance(request); }
        System.Threading.Tasks.Task<RouteAssistanceResponse> NMServiceSoap.RouteAssistanceAsync(RouteAssistanceRequest request) { return base.Channel.RouteAssistanceAsync(request); }
        RegisterRouteRequestResponse NMServiceSoap.RegisterRouteRequest(RegisterRouteRequestRequest request) { return base.Channel.RegisterRouteRequest(request); }
        System.Threading.Tasks.Task<RegisterRouteRequestResponse> NMServiceSoap.RegisterRouteRequestAsync(RegisterRouteRequestRequest request) { return base.Channel.RegisterRouteRequestAsync(request); }
        public clsFlightPlanValidationReply FPLValidation(string PPSName, EDTOFlightLog FlightLog, string FPLText)
        {
            FPLValidationRequest inValue = new FPLValidationRequest();
            inValue.Body = new FPLValidationRequestBody();
            inValue.Body.PPSName = PPSName;
            inValue.Body.FlightLog = FlightLog;
            inValue.Body.FPLText = FPLText;
            FPLValidationResponse retVal = ((NMServiceSoap)(this)).FPLValidation(inValue);
            return retVal.Body.FPLValidationResult;
        }
        public clsRouteAssistanceReply RouteAssistance(EDTOFlightLog FlightLog, int Speed, ArrayOfString ViaPoints, ArrayOfString NotViaPoints, int NumberOfRoutes)
        {
            RouteAssistanceRequest inValue = new RouteAssistanceRequest();
            inValue.Body = new RouteAssistanceRequestBody();
            inValue.Body.FlightLog = FlightLog;
            inValue.Body.Speed = Speed;
            inValue.Body.ViaPoints = ViaPoints;
            inValue.Body.NotViaPoints = NotViaPoints;
            inValue.Body.NumberOfRoutes = NumberOfRoutes;
            RouteAssistanceResponse retVal = ((NMServiceSoap)(this)).RouteAssistance(inValue);
            return retVal.Body.RouteAssistanceResult;
        }
    }
}
