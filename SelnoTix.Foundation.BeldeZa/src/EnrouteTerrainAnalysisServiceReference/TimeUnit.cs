namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents time unit values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.HeightLossTimeUnit" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Ent" +
        "ity")]
    public enum TimeUnit : int {
        
        /// <summary>
        /// Seconds
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Seconds = 0,
        
        /// <summary>
        /// Minutes
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minutes = 1,
        
        /// <summary>
        /// Hours
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hours = 2,
    }
}
