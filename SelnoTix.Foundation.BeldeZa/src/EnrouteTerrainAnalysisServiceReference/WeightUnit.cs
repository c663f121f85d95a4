namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents weight unit values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.WeightUnit" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WeightUnit", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract.Ent" +
        "ity")]
    public enum WeightUnit : int {
        
        /// <summary>
        /// Pound
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pound = 0,
        
        /// <summary>
        /// Kilogram
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kilogram = 1,
    }
}
