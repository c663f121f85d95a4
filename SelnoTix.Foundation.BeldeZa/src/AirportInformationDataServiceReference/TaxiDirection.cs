namespace SelnoTix.Foundation.BeldeZa.AirportInformationDataServiceReference {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxiDirection", Namespace="http://www.airport-data.example/airportinformation")]
    public enum TaxiDirection : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Out = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        In = 2,
    }
}
