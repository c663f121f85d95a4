namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents drift-down method values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.DriftdownMethod" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DriftDownMethod", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract" +
        "")]
    public enum DriftDownMethod : int {
        
        /// <summary>
        /// NoValue
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoValue = 0,
        
        /// <summary>
        /// Method 1
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        One = 1,
        
        /// <summary>
        /// Method 2
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Two = 2,
        
        /// <summary>
        /// Optimum
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Optimum = 3,
    }
}
