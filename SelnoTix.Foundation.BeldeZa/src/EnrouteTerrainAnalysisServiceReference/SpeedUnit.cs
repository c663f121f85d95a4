namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents speed unit values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.HeightLossSpeedUnit" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeedUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Ent" +
        "ity")]
    public enum SpeedUnit : int {
        
        /// <summary>
        /// Knots
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Knots = 0,
        
        /// <summary>
        /// Mach
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mach = 1,
        
        /// <summary>
        /// Kilometer/hours
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KilometersHour = 2,
    }
}
