namespace SelnoTix.RoutesOpenAPI.Client
{
    #pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class FlightSpecification 
    {
        [Newtonsoft.Json.JsonProperty("flightRule", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FlightRule FlightRule { get; set; }
    
        [Newtonsoft.Json.JsonProperty("flightType", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FlightType FlightType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("distanceConfiguration", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DistanceConfiguration DistanceConfiguration { get; set; }
    
        [Newtonsoft.Json.JsonProperty("cruiseSpeed", Required = Newtonsoft.Json.Required.Always)]
        public int CruiseSpeed { get; set; }
    
        [Newtonsoft.Json.JsonProperty("flightLevelConfiguration", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public FlightLevelConfiguration FlightLevelConfiguration { get; set; } = new FlightLevelConfiguration();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class PerformanceBasedNavigation 
    {
        [Newtonsoft.Json.JsonProperty("rnav10", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav10 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav5_All", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav5_All { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav5_GNSS", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav5_GNSS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav5_DME", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav5_DME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav5_VORDME", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav5_VORDME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav5_INS_Or_IRS", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav5_INS_Or_IRS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav5_LoranC", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav5_LoranC { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav2_All", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav2_All { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav2_GNSS", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav2_GNSS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav2_DMEDME", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav2_DMEDME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav2_DMEDMEIRU", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav2_DMEDMEIRU { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav1_All", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav1_All { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav1_GNSS", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav1_GNSS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav1_DMEDME", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav1_DMEDME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnav1_DMEDMEIRU", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnav1_DMEDMEIRU { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp4", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp4 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp1_All", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp1_All { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp1_GNSS", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp1_GNSS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp1_DME", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp1_DME { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp1_DMEIRU", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp1_DMEIRU { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp_Approach", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp_Approach { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp_Approach_BAROVNAV", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp_Approach_BAROVNAV { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp_AR_Approach_WithRF", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp_AR_Approach_WithRF { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rnp_AR_Approach_WithoutRF", Required = Newtonsoft.Json.Required.Always)]
        public bool Rnp_AR_Approach_WithoutRF { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class Point 
    {
        [Newtonsoft.Json.JsonProperty("icao", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Icao { get; set; }
    
        [Newtonsoft.Json.JsonProperty("latitude", Required = Newtonsoft.Json.Required.Always)]
        public double Latitude { get; set; }
    
        [Newtonsoft.Json.JsonProperty("longitude", Required = Newtonsoft.Json.Required.Always)]
        public double Longitude { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class PointConfiguration 
    {
        [Newtonsoft.Json.JsonProperty("viaPoints", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Point> ViaPoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("avoidPoints", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Point> AvoidPoints { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RadioAndNavEquipment 
    {
        [Newtonsoft.Json.JsonProperty("gbasLandingSystem", Required = Newtonsoft.Json.Required.Always)]
        public bool GbasLandingSystem { get; set; }
    
        [Newtonsoft.Json.JsonProperty("lpv", Required = Newtonsoft.Json.Required.Always)]
        public bool Lpv { get; set; }
    
        [Newtonsoft.Json.JsonProperty("loran", Required = Newtonsoft.Json.Required.Always)]
        public bool Loran { get; set; }
    
        [Newtonsoft.Json.JsonProperty("dme", Required = Newtonsoft.Json.Required.Always)]
        public bool Dme { get; set; }
    
        [Newtonsoft.Json.JsonProperty("adf", Required = Newtonsoft.Json.Required.Always)]
        public bool Adf { get; set; }
    
        [Newtonsoft.Json.JsonProperty("gnss", Required = Newtonsoft.Json.Required.Always)]
        public bool Gnss { get; set; }
    
        [Newtonsoft.Json.JsonProperty("hfrtf", Required = Newtonsoft.Json.Required.Always)]
        public bool Hfrtf { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ins", Required = Newtonsoft.Json.Required.Always)]
        public bool Ins { get; set; }
    
        [Newtonsoft.Json.JsonProperty("mls", Required = Newtonsoft.Json.Required.Always)]
        public bool Mls { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ils", Required = Newtonsoft.Json.Required.Always)]
        public bool Ils { get; set; }
    
        [Newtonsoft.Json.JsonProperty("vor", Required = Newtonsoft.Json.Required.Always)]
        public bool Vor { get; set; }
    
        [Newtonsoft.Json.JsonProperty("pbn", Required = Newtonsoft.Json.Required.Always)]
        public bool Pbn { get; set; }
    
        [Newtonsoft.Json.JsonProperty("standardEquipment", Required = Newtonsoft.Json.Required.Always)]
        public bool StandardEquipment { get; set; }
    
        [Newtonsoft.Json.JsonProperty("uhf", Required = Newtonsoft.Json.Required.Always)]
        public bool Uhf { get; set; }
    
        [Newtonsoft.Json.JsonProperty("vhf", Required = Newtonsoft.Json.Required.Always)]
        public bool Vhf { get; set; }
    
        [Newtonsoft.Json.JsonProperty("mnps", Required = Newtonsoft.Json.Required.Always)]
        public bool Mnps { get; set; }
    
        [Newtonsoft.Json.JsonProperty("tacan", Required = Newtonsoft.Json.Required.Always)]
        public bool Tacan { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rvsm", Required = Newtonsoft.Json.Required.Always)]
        public bool Rvsm { get; set; }
    
        [Newtonsoft.Json.JsonProperty("vhf833Spacing", Required = Newtonsoft.Json.Required.Always)]
        public bool Vhf833Spacing { get; set; }
    
        [Newtonsoft.Json.JsonProperty("other", Required = Newtonsoft.Json.Required.Always)]
        public bool Other { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcpEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public RCPEquipment RcpEquipment { get; set; } = new RCPEquipment();
    
        [Newtonsoft.Json.JsonProperty("acarsEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public ACARSEquipment AcarsEquipment { get; set; } = new ACARSEquipment();
    
        [Newtonsoft.Json.JsonProperty("cpdlcEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public CPDLCEquipment CpdlcEquipment { get; set; } = new CPDLCEquipment();
    
        [Newtonsoft.Json.JsonProperty("rtfEquipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public RTFEquipment RtfEquipment { get; set; } = new RTFEquipment();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RCPEquipment 
    {
        [Newtonsoft.Json.JsonProperty("rcp1", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp1 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp2", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp3", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp3 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp4", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp4 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp5", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp5 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp6", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp6 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp7", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp7 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp8", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp8 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rcp9", Required = Newtonsoft.Json.Required.Always)]
        public bool Rcp9 { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class Route 
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("atcRoute", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AtcRoute { get; set; }
    
        [Newtonsoft.Json.JsonProperty("routeSource", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RouteSource { get; set; }
    
        [Newtonsoft.Json.JsonProperty("groundDistance", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double GroundDistance { get; set; }
    
        [Newtonsoft.Json.JsonProperty("airDistance", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double AirDistance { get; set; }
    
        [Newtonsoft.Json.JsonProperty("maxCruisingFlightLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double MaxCruisingFlightLevel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("maxCruisingSpeed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double MaxCruisingSpeed { get; set; }
    
        [Newtonsoft.Json.JsonProperty("estimatedFlightTimeInMinutes", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int EstimatedFlightTimeInMinutes { get; set; }
    
        [Newtonsoft.Json.JsonProperty("routePoints", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RoutePoint> RoutePoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("remarks", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RouteRemarks Remarks { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RoutePoint 
    {
        [Newtonsoft.Json.JsonProperty("connectionToNext", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ConnectionToNext { get; set; }
    
        [Newtonsoft.Json.JsonProperty("point", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Point { get; set; }
    
        [Newtonsoft.Json.JsonProperty("latitude", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Latitude { get; set; }
    
        [Newtonsoft.Json.JsonProperty("longitude", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Longitude { get; set; }
    
        [Newtonsoft.Json.JsonProperty("flightLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int FlightLevel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("trueAirSpeed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int TrueAirSpeed { get; set; }
    
        [Newtonsoft.Json.JsonProperty("groundDistance", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double GroundDistance { get; set; }
    
        [Newtonsoft.Json.JsonProperty("airDistance", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double AirDistance { get; set; }
    
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RouteRemarks 
    {
        [Newtonsoft.Json.JsonProperty("errors", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Errors { get; set; }
    
        [Newtonsoft.Json.JsonProperty("warnings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Warnings { get; set; }
    
        [Newtonsoft.Json.JsonProperty("info", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Info { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RoutesRequest 
    {
        [Newtonsoft.Json.JsonProperty("pointConfigurations", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PointConfiguration PointConfigurations { get; set; }
    
        [Newtonsoft.Json.JsonProperty("airspaceConfigurations", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AirspaceConfiguration AirspaceConfigurations { get; set; }
    
        [Newtonsoft.Json.JsonProperty("countryConfigurations", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CountryConfiguration CountryConfigurations { get; set; }
    
        [Newtonsoft.Json.JsonProperty("routeConstraints", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RouteConstraint RouteConstraints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("aircraft", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Aircraft Aircraft { get; set; } = new Aircraft();
    
        [Newtonsoft.Json.JsonProperty("departureAirport", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Airport DepartureAirport { get; set; } = new Airport();
    
        [Newtonsoft.Json.JsonProperty("destinationAirport", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Airport DestinationAirport { get; set; } = new Airport();
    
        [Newtonsoft.Json.JsonProperty("flightTime", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public FlightTime FlightTime { get; set; } = new FlightTime();
    
        [Newtonsoft.Json.JsonProperty("flightSpecification", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public FlightSpecification FlightSpecification { get; set; } = new FlightSpecification();
    
        [Newtonsoft.Json.JsonProperty("equipment", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Equipment Equipment { get; set; } = new Equipment();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class RTFEquipment 
    {
        [Newtonsoft.Json.JsonProperty("SATCOM_INMARSAT", Required = Newtonsoft.Json.Required.Always)]
        public bool SATCOM_INMARSAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SATCOM_MTSAT", Required = Newtonsoft.Json.Required.Always)]
        public bool SATCOM_MTSAT { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SATCOM_IRDIUM", Required = Newtonsoft.Json.Required.Always)]
        public bool SATCOM_IRDIUM { get; set; }
    
    }
}
