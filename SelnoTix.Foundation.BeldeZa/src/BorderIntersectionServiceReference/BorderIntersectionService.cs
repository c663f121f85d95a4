namespace SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntersectionNodeType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Busin" +
        "ess.Contracts")]
    public enum IntersectionNodeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Airport = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Runway = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SID = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STAR = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CountryIntersection = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirIntersection = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WayPoint = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LengthUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.BorderIntersection.Busin" +
        "ess.Contracts")]
    public enum LengthUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Feet = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Meter = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kilometer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NauticalMile = 3,
    }
}
