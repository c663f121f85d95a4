namespace SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents ETA parameter values of <see cref="P:SelnoTix.EnrouteTerrainAnalysis.Contract.Entity.CalculateEnrouteTerrainAnalysisParameter.ParameterType" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParmType", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.EnrouteTerrainAnalysis.Contract" +
        "")]
    public enum ParmType : int {
        
        /// <summary>
        /// NoValue
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoValue = 0,
        
        /// <summary>
        /// EngineInop
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EngineInop = 1,
        
        /// <summary>
        /// Depress
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Depress = 2,
        
        /// <summary>
        /// Combined
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Combined = 3,
        
        /// <summary>
        /// Split
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Split = 4,
    }
}
