namespace SelnoTix.Foundation.BeldeZa.NotamDataServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirNotamFilter", Namespace="http://schemas.datacontract.org/2004/07/SelnoTix.NotamInformation.DataService.Co" +
        "ntract.Data")]
    public class FirNotamFilter : AirfieldNotamFilter {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeTfrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] FirNotamsOnlySeriesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FromLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ToLevelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeTfr {
            get {
                return this.IncludeTfrField;
            }
            set {
                if ((this.IncludeTfrField.Equals(value) != true)) {
                    this.IncludeTfrField = value;
                    this.RaisePropertyChanged("IncludeTfr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string[] FirNotamsOnlySeries {
            get {
                return this.FirNotamsOnlySeriesField;
            }
            set {
                if ((object.ReferenceEquals(this.FirNotamsOnlySeriesField, value) != true)) {
                    this.FirNotamsOnlySeriesField = value;
                    this.RaisePropertyChanged("FirNotamsOnlySeries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int FromLevel {
            get {
                return this.FromLevelField;
            }
            set {
                if ((this.FromLevelField.Equals(value) != true)) {
                    this.FromLevelField = value;
                    this.RaisePropertyChanged("FromLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int ToLevel {
            get {
                return this.ToLevelField;
            }
            set {
                if ((this.ToLevelField.Equals(value) != true)) {
                    this.ToLevelField = value;
                    this.RaisePropertyChanged("ToLevel");
                }
            }
        }
    }
}
