namespace SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FltInfoPdf_WSSoapClient : System.ServiceModel.ClientBase<SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap>, SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap {
        
        public FltInfoPdf_WSSoapClient() {
        }

        public FltInfoPdf_WSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FltInfoPdf_WSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FltInfoPdf_WSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FltInfoPdf_WSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestConnectResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.TestConnect(TestConnectRequest request) {
            return base.Channel.TestConnect(request);
        }
        public string TestConnect(string sInputOutput) {
            TestConnectRequest inValue = new TestConnectRequest();
            inValue.Body = new TestConnectRequestBody();
            inValue.Body.sInputOutput = sInputOutput;
            TestConnectResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).TestConnect(inValue);
            return retVal.Body.TestConnectResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TestConnectResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.TestConnectAsync(TestConnectRequest request) {
            return base.Channel.TestConnectAsync(request);
        }
        public System.Threading.Tasks.Task<TestConnectResponse> TestConnectAsync(string sInputOutput) {
            TestConnectRequest inValue = new TestConnectRequest();
            inValue.Body = new TestConnectRequestBody();
            inValue.Body.sInputOutput = sInputOutput;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).TestConnectAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFlightLogResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetFlightLog(GetFlightLogRequest request) {
            return base.Channel.GetFlightLog(request);
        }
        public byte[] GetFlightLog(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID) {
            GetFlightLogRequest inValue = new GetFlightLogRequest();
            inValue.Body = new GetFlightLogRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.sMissionID = sMissionID;
            GetFlightLogResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetFlightLog(inValue);
            return retVal.Body.GetFlightLogResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFlightLogResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetFlightLogAsync(GetFlightLogRequest request) {
            return base.Channel.GetFlightLogAsync(request);
        }
        public System.Threading.Tasks.Task<GetFlightLogResponse> GetFlightLogAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID) {
            GetFlightLogRequest inValue = new GetFlightLogRequest();
            inValue.Body = new GetFlightLogRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.sMissionID = sMissionID;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetFlightLogAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWXResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetWX(GetWXRequest request) {
            return base.Channel.GetWX(request);
        }
        public byte[] GetWX(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, bool boHalfSizePages, string sMissionID) {
            GetWXRequest inValue = new GetWXRequest();
            inValue.Body = new GetWXRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sMissionID = sMissionID;
            GetWXResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetWX(inValue);
            return retVal.Body.GetWXResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetWXResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetWXAsync(GetWXRequest request) {
            return base.Channel.GetWXAsync(request);
        }
        public System.Threading.Tasks.Task<GetWXResponse> GetWXAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, bool boHalfSizePages, string sMissionID) {
            GetWXRequest inValue = new GetWXRequest();
            inValue.Body = new GetWXRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sMissionID = sMissionID;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetWXAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWX_AdHocFltResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetWX_AdHocFlt(GetWX_AdHocFltRequest request) {
            return base.Channel.GetWX_AdHocFlt(request);
        }
        public byte[] GetWX_AdHocFlt(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHalfSizePages, string sEXOPSAltAptICAOs, string sAdeqAptICAOs) {
            GetWX_AdHocFltRequest inValue = new GetWX_AdHocFltRequest();
            inValue.Body = new GetWX_AdHocFltRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sDepAPT = sDepAPT;
            inValue.Body.sDestAPT = sDestAPT;
            inValue.Body.sAlternAptICAOs = sAlternAptICAOs;
            inValue.Body.sFIRICAOs = sFIRICAOs;
            inValue.Body.sMinFL = sMinFL;
            inValue.Body.sMaxFL = sMaxFL;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            inValue.Body.sAdeqAptICAOs = sAdeqAptICAOs;
            GetWX_AdHocFltResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetWX_AdHocFlt(inValue);
            return retVal.Body.GetWX_AdHocFltResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetWX_AdHocFltResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetWX_AdHocFltAsync(GetWX_AdHocFltRequest request) {
            return base.Channel.GetWX_AdHocFltAsync(request);
        }
        public System.Threading.Tasks.Task<GetWX_AdHocFltResponse> GetWX_AdHocFltAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHalfSizePages, string sEXOPSAltAptICAOs, string sAdeqAptICAOs) {
            GetWX_AdHocFltRequest inValue = new GetWX_AdHocFltRequest();
            inValue.Body = new GetWX_AdHocFltRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sDepAPT = sDepAPT;
            inValue.Body.sDestAPT = sDestAPT;
            inValue.Body.sAlternAptICAOs = sAlternAptICAOs;
            inValue.Body.sFIRICAOs = sFIRICAOs;
            inValue.Body.sMinFL = sMinFL;
            inValue.Body.sMaxFL = sMaxFL;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            inValue.Body.sAdeqAptICAOs = sAdeqAptICAOs;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetWX_AdHocFltAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNOTAMsResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetNOTAMs(GetNOTAMsRequest request) {
            return base.Channel.GetNOTAMs(request);
        }
        public byte[] GetNOTAMs(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, bool boHideFIRNOTAMs, bool boHalfSizePages, string sMissionID) {
            GetNOTAMsRequest inValue = new GetNOTAMsRequest();
            inValue.Body = new GetNOTAMsRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.boHideFIRNOTAMs = boHideFIRNOTAMs;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sMissionID = sMissionID;
            GetNOTAMsResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetNOTAMs(inValue);
            return retVal.Body.GetNOTAMsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNOTAMsResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetNOTAMsAsync(GetNOTAMsRequest request) {
            return base.Channel.GetNOTAMsAsync(request);
        }
        public System.Threading.Tasks.Task<GetNOTAMsResponse> GetNOTAMsAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, bool boHideFIRNOTAMs, bool boHalfSizePages, string sMissionID) {
            GetNOTAMsRequest inValue = new GetNOTAMsRequest();
            inValue.Body = new GetNOTAMsRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.boHideFIRNOTAMs = boHideFIRNOTAMs;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sMissionID = sMissionID;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetNOTAMsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNOTAMs_AdHocFltResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetNOTAMs_AdHocFlt(GetNOTAMs_AdHocFltRequest request) {
            return base.Channel.GetNOTAMs_AdHocFlt(request);
        }
        public byte[] GetNOTAMs_AdHocFlt(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHalfSizePages, string sEXOPSAltAptICAOs, string sAdeqAptICAOs, bool boHideFIRNOTAMs) {
            GetNOTAMs_AdHocFltRequest inValue = new GetNOTAMs_AdHocFltRequest();
            inValue.Body = new GetNOTAMs_AdHocFltRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sDepAPT = sDepAPT;
            inValue.Body.sDestAPT = sDestAPT;
            inValue.Body.sAlternAptICAOs = sAlternAptICAOs;
            inValue.Body.sFIRICAOs = sFIRICAOs;
            inValue.Body.sMinFL = sMinFL;
            inValue.Body.sMaxFL = sMaxFL;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            inValue.Body.sAdeqAptICAOs = sAdeqAptICAOs;
            inValue.Body.boHideFIRNOTAMs = boHideFIRNOTAMs;
            GetNOTAMs_AdHocFltResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetNOTAMs_AdHocFlt(inValue);
            return retVal.Body.GetNOTAMs_AdHocFltResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNOTAMs_AdHocFltResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetNOTAMs_AdHocFltAsync(GetNOTAMs_AdHocFltRequest request) {
            return base.Channel.GetNOTAMs_AdHocFltAsync(request);
        }
        public System.Threading.Tasks.Task<GetNOTAMs_AdHocFltResponse> GetNOTAMs_AdHocFltAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHalfSizePages, string sEXOPSAltAptICAOs, string sAdeqAptICAOs, bool boHideFIRNOTAMs) {
            GetNOTAMs_AdHocFltRequest inValue = new GetNOTAMs_AdHocFltRequest();
            inValue.Body = new GetNOTAMs_AdHocFltRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sDepAPT = sDepAPT;
            inValue.Body.sDestAPT = sDestAPT;
            inValue.Body.sAlternAptICAOs = sAlternAptICAOs;
            inValue.Body.sFIRICAOs = sFIRICAOs;
            inValue.Body.sMinFL = sMinFL;
            inValue.Body.sMaxFL = sMaxFL;
            inValue.Body.boHalfSizePages = boHalfSizePages;
            inValue.Body.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            inValue.Body.sAdeqAptICAOs = sAdeqAptICAOs;
            inValue.Body.boHideFIRNOTAMs = boHideFIRNOTAMs;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetNOTAMs_AdHocFltAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNOTAMs_AdHocFlightResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetNOTAMs_AdHocFlight(GetNOTAMs_AdHocFlightRequest request) {
            return base.Channel.GetNOTAMs_AdHocFlight(request);
        }
        public byte[] GetNOTAMs_AdHocFlight(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, string sEXOPSAltAptICAOs, string sAdeqAptICAOs, NotamBriefingCustomerSettings settings) {
            GetNOTAMs_AdHocFlightRequest inValue = new GetNOTAMs_AdHocFlightRequest();
            inValue.Body = new GetNOTAMs_AdHocFlightRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sDepAPT = sDepAPT;
            inValue.Body.sDestAPT = sDestAPT;
            inValue.Body.sAlternAptICAOs = sAlternAptICAOs;
            inValue.Body.sFIRICAOs = sFIRICAOs;
            inValue.Body.sMinFL = sMinFL;
            inValue.Body.sMaxFL = sMaxFL;
            inValue.Body.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            inValue.Body.sAdeqAptICAOs = sAdeqAptICAOs;
            inValue.Body.settings = settings;
            GetNOTAMs_AdHocFlightResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetNOTAMs_AdHocFlight(inValue);
            return retVal.Body.GetNOTAMs_AdHocFlightResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNOTAMs_AdHocFlightResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetNOTAMs_AdHocFlightAsync(GetNOTAMs_AdHocFlightRequest request) {
            return base.Channel.GetNOTAMs_AdHocFlightAsync(request);
        }
        public System.Threading.Tasks.Task<GetNOTAMs_AdHocFlightResponse> GetNOTAMs_AdHocFlightAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sDepAPT, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, string sEXOPSAltAptICAOs, string sAdeqAptICAOs, NotamBriefingCustomerSettings settings) {
            GetNOTAMs_AdHocFlightRequest inValue = new GetNOTAMs_AdHocFlightRequest();
            inValue.Body = new GetNOTAMs_AdHocFlightRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sDepAPT = sDepAPT;
            inValue.Body.sDestAPT = sDestAPT;
            inValue.Body.sAlternAptICAOs = sAlternAptICAOs;
            inValue.Body.sFIRICAOs = sFIRICAOs;
            inValue.Body.sMinFL = sMinFL;
            inValue.Body.sMaxFL = sMaxFL;
            inValue.Body.sEXOPSAltAptICAOs = sEXOPSAltAptICAOs;
            inValue.Body.sAdeqAptICAOs = sAdeqAptICAOs;
            inValue.Body.settings = settings;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetNOTAMs_AdHocFlightAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetShortATCResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetShortATC(GetShortATCRequest request) {
            return base.Channel.GetShortATC(request);
        }
        public byte[] GetShortATC(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID, bool boUseCompanyICAOFlightLogPrefix) {
            GetShortATCRequest inValue = new GetShortATCRequest();
            inValue.Body = new GetShortATCRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.sMissionID = sMissionID;
            inValue.Body.boUseCompanyICAOFlightLogPrefix = boUseCompanyICAOFlightLogPrefix;
            GetShortATCResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetShortATC(inValue);
            return retVal.Body.GetShortATCResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetShortATCResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetShortATCAsync(GetShortATCRequest request) {
            return base.Channel.GetShortATCAsync(request);
        }
        public System.Threading.Tasks.Task<GetShortATCResponse> GetShortATCAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID, bool boUseCompanyICAOFlightLogPrefix) {
            GetShortATCRequest inValue = new GetShortATCRequest();
            inValue.Body = new GetShortATCRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.sMissionID = sMissionID;
            inValue.Body.boUseCompanyICAOFlightLogPrefix = boUseCompanyICAOFlightLogPrefix;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetShortATCAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFullATCResponse SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetFullATC(GetFullATCRequest request) {
            return base.Channel.GetFullATC(request);
        }
        public byte[] GetFullATC(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID) {
            GetFullATCRequest inValue = new GetFullATCRequest();
            inValue.Body = new GetFullATCRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.sMissionID = sMissionID;
            GetFullATCResponse retVal = ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetFullATC(inValue);
            return retVal.Body.GetFullATCResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFullATCResponse> SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap.GetFullATCAsync(GetFullATCRequest request) {
            return base.Channel.GetFullATCAsync(request);
        }
        public System.Threading.Tasks.Task<GetFullATCResponse> GetFullATCAsync(string sCBUser, string sPW, string sPPSName, string sFltName, string sSTD, string sFltIDInt, string sMissionID) {
            GetFullATCRequest inValue = new GetFullATCRequest();
            inValue.Body = new GetFullATCRequestBody();
            inValue.Body.sCBUser = sCBUser;
            inValue.Body.sPW = sPW;
            inValue.Body.sPPSName = sPPSName;
            inValue.Body.sFltName = sFltName;
            inValue.Body.sSTD = sSTD;
            inValue.Body.sFltIDInt = sFltIDInt;
            inValue.Body.sMissionID = sMissionID;
            return ((SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference.FltInfoPdf_WSSoap)(this)).GetFullATCAsync(inValue);
        }
    }
}
