namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents applicability values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.Applicability" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Applicability", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract" +
        "")]
    public enum Applicability : int {
        
        /// <summary>
        /// Driftdown Applicability
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Driftdown = 0,
        
        /// <summary>
        /// OxygenEscape Applicability
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OxygenEscape = 1,
        
        /// <summary>
        /// 	Both
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 2,
    }
}
