namespace SelnoTix.Foundation.BeldeZa.BraraFenAirportServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.airportdata.example/")]
    public partial class Airport {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AirportServiceSoap", Namespace="http://www.airportdata.example/")]
    public partial class AirportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AirportService() {
            this.Url = "http://www.airportdata.example/AirportService.asmx";
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.airportdata.example/GetAirport", RequestNamespace="http://www.airportdata.example/", ResponseNamespace="http://www.airportdata.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Airport GetAirport(string username, string password, string icao) {
            object[] results = this.Invoke("GetAirport", new object[] { username, password, icao });
            return ((Airport)(results[0]));
        }
    }

    public partial class GetAirportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetAirportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Airport Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Airport)(this.results[0]));
            }
        }
    }

    public partial class CheckOnetimeGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CheckOnetimeGuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class GetOnetimeGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOnetimeGuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
}
