namespace SelnoTix.RoutesOpenAPI.Client
{
    #pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class Equipment 
    {
        [Newtonsoft.Json.JsonProperty("aircraftEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public AircraftEquipment AircraftEquipment { get; set; } = new AircraftEquipment();
    
        [Newtonsoft.Json.JsonProperty("aircraftSurveillanceEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public AircraftSurveillanceEquipment AircraftSurveillanceEquipment { get; set; } = new AircraftSurveillanceEquipment();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class AircraftEquipment 
    {
        [Newtonsoft.Json.JsonProperty("performanceBasedNavigation", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public PerformanceBasedNavigation PerformanceBasedNavigation { get; set; } = new PerformanceBasedNavigation();
    
        [Newtonsoft.Json.JsonProperty("radioAndNavEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public RadioAndNavEquipment RadioAndNavEquipment { get; set; } = new RadioAndNavEquipment();
    
        [Newtonsoft.Json.JsonProperty("navigationEquipment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NavigationEquipment { get; set; }
    
        [Newtonsoft.Json.JsonProperty("communicationEquipment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CommunicationEquipment { get; set; }
    
        [Newtonsoft.Json.JsonProperty("datalink", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DatalinkCapabilities Datalink { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class DatalinkCapabilities 
    {
        [Newtonsoft.Json.JsonProperty("capabilities", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Capabilities { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class AircraftSurveillanceEquipment 
    {
        [Newtonsoft.Json.JsonProperty("adsCapabilities", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public ADSCapabilities AdsCapabilities { get; set; } = new ADSCapabilities();
    
        [Newtonsoft.Json.JsonProperty("modeA", Required = Newtonsoft.Json.Required.Always)]
        public bool ModeA { get; set; }
    
        [Newtonsoft.Json.JsonProperty("modeAC", Required = Newtonsoft.Json.Required.Always)]
        public bool ModeAC { get; set; }
    
        [Newtonsoft.Json.JsonProperty("modeS", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public AircraftModeSCapabilities ModeS { get; set; } = new AircraftModeSCapabilities();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ADSCapabilities 
    {
        [Newtonsoft.Json.JsonProperty("adsb_1090_Out", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsb_1090_Out { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsb_1090_InOut", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsb_1090_InOut { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsb_UAT_Out", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsb_UAT_Out { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsb_UAT_InOut", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsb_UAT_InOut { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsb_VDL_Mode4_Out", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsb_VDL_Mode4_Out { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsb_VDL_Mode4_OutIn", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsb_VDL_Mode4_OutIn { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsc_FANS1A", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsc_FANS1A { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adsc_ATN", Required = Newtonsoft.Json.Required.Always)]
        public bool Adsc_ATN { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class AircraftModeSCapabilities 
    {
        [Newtonsoft.Json.JsonProperty("modeSCapable", Required = Newtonsoft.Json.Required.Always)]
        public bool ModeSCapable { get; set; }
    
        [Newtonsoft.Json.JsonProperty("aircraftIdentification", Required = Newtonsoft.Json.Required.Always)]
        public bool AircraftIdentification { get; set; }
    
        [Newtonsoft.Json.JsonProperty("pressureAltitude", Required = Newtonsoft.Json.Required.Always)]
        public bool PressureAltitude { get; set; }
    
        [Newtonsoft.Json.JsonProperty("extendedSquitterADSB", Required = Newtonsoft.Json.Required.Always)]
        public bool ExtendedSquitterADSB { get; set; }
    
        [Newtonsoft.Json.JsonProperty("enhancedSurveillance", Required = Newtonsoft.Json.Required.Always)]
        public bool EnhancedSurveillance { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ACARSEquipment 
    {
        [Newtonsoft.Json.JsonProperty("fMCWPR", Required = Newtonsoft.Json.Required.Always)]
        public bool FMCWPR { get; set; }
    
        [Newtonsoft.Json.JsonProperty("dFIS", Required = Newtonsoft.Json.Required.Always)]
        public bool DFIS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("pDC", Required = Newtonsoft.Json.Required.Always)]
        public bool PDC { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class CPDLCEquipment 
    {
        [Newtonsoft.Json.JsonProperty("atn_VDL_Mode2", Required = Newtonsoft.Json.Required.Always)]
        public bool Atn_VDL_Mode2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fans1a_HFDL", Required = Newtonsoft.Json.Required.Always)]
        public bool Fans1a_HFDL { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fans1a_VDL_ModeA", Required = Newtonsoft.Json.Required.Always)]
        public bool Fans1a_VDL_ModeA { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fans1a_VDL_Mode2", Required = Newtonsoft.Json.Required.Always)]
        public bool Fans1a_VDL_Mode2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fans1a_SATCOM_INMARSAT", Required = Newtonsoft.Json.Required.Always)]
        public bool Fans1a_SATCOM_INMARSAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fans1a_SATCOM_MTSAT", Required = Newtonsoft.Json.Required.Always)]
        public bool Fans1a_SATCOM_MTSAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fans1a_SATCOM_IRDIUM", Required = Newtonsoft.Json.Required.Always)]
        public bool Fans1a_SATCOM_IRDIUM { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class Aircraft 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class Airport 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class FlightTime 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class FlightLevelConfiguration 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class AirspaceConfiguration 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class CountryConfiguration 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RouteConstraint 
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum FlightRule
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum FlightType
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum DistanceConfiguration
    {
    }
}
