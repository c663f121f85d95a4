namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents mandatory depressurization values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.OxygenComputationDepressMandatory" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DepressMandatory", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract" +
        "")]
    public enum DepressMandatory : int {
        
        /// <summary>
        /// NoValue
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoValue = 0,
        
        /// <summary>
        /// True
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        True = 1,
        
        /// <summary>
        /// False
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        False = 2,
    }
}
