using SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference;
namespace SelnoTix.Foundation.BeldeZa.WXDataServiceReference {
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WebServiceEROPSAltsSpecifierSoapClient : System.ServiceModel.ClientBase<WebServiceEROPSAltsSpecifierSoap>, WebServiceEROPSAltsSpecifierSoap {
        
        private BeginOperationDelegate onBeginTestConnectDelegate;
        
        private EndOperationDelegate onEndTestConnectDelegate;
        
        private System.Threading.SendOrPostCallback onTestConnectCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetEROPSAreaNamesFromDBDelegate;
        
        private EndOperationDelegate onEndGetEROPSAreaNamesFromDBDelegate;
        
        private System.Threading.SendOrPostCallback onGetEROPSAreaNamesFromDBCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetEROPSAreaAptICAOsFromDBDelegate;
        
        private EndOperationDelegate onEndGetEROPSAreaAptICAOsFromDBDelegate;
        
        private System.Threading.SendOrPostCallback onGetEROPSAreaAptICAOsFromDBCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadAreaAptsCodesAndNamesDelegate;
        
        private EndOperationDelegate onEndLoadAreaAptsCodesAndNamesDelegate;
        
        private System.Threading.SendOrPostCallback onLoadAreaAptsCodesAndNamesCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadWXForAllAptICAOsInAnAreaDelegate;
        
        private EndOperationDelegate onEndLoadWXForAllAptICAOsInAnAreaDelegate;
        
        private System.Threading.SendOrPostCallback onLoadWXForAllAptICAOsInAnAreaCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadWXForAptICAODelegate;
        
        private EndOperationDelegate onEndLoadWXForAptICAODelegate;
        
        private System.Threading.SendOrPostCallback onLoadWXForAptICAOCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadNOTAMsForAllAptICAOsInAnAreaDelegate;
        
        private EndOperationDelegate onEndLoadNOTAMsForAllAptICAOsInAnAreaDelegate;
        
        private System.Threading.SendOrPostCallback onLoadNOTAMsForAllAptICAOsInAnAreaCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadNOTAMsForAptICAODelegate;
        
        private EndOperationDelegate onEndLoadNOTAMsForAptICAODelegate;
        
        private System.Threading.SendOrPostCallback onLoadNOTAMsForAptICAOCompletedDelegate;
        
        private BeginOperationDelegate onBeginAptCodeValidationAndLookupDelegate;
        
        private EndOperationDelegate onEndAptCodeValidationAndLookupDelegate;
        
        private System.Threading.SendOrPostCallback onAptCodeValidationAndLookupCompletedDelegate;
        
        private BeginOperationDelegate onBeginInsertAreaNameInDBDelegate;
        
        private EndOperationDelegate onEndInsertAreaNameInDBDelegate;
        
        private System.Threading.SendOrPostCallback onInsertAreaNameInDBCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteAreaNameInDBDelegate;
        
        private EndOperationDelegate onEndDeleteAreaNameInDBDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteAreaNameInDBCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateAreaNameInDBDelegate;
        
        private EndOperationDelegate onEndUpdateAreaNameInDBDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateAreaNameInDBCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateAreaNameAptsInDBDelegate;
        
        private EndOperationDelegate onEndUpdateAreaNameAptsInDBDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateAreaNameAptsInDBCompletedDelegate;
        
        public WebServiceEROPSAltsSpecifierSoapClient() {
        }
        
        public WebServiceEROPSAltsSpecifierSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WebServiceEROPSAltsSpecifierSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebServiceEROPSAltsSpecifierSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebServiceEROPSAltsSpecifierSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<TestConnectCompletedEventArgs> TestConnectCompleted;
        
        public event System.EventHandler<GetEROPSAreaNamesFromDBCompletedEventArgs> GetEROPSAreaNamesFromDBCompleted;
        
        public event System.EventHandler<GetEROPSAreaAptICAOsFromDBCompletedEventArgs> GetEROPSAreaAptICAOsFromDBCompleted;
        
        public event System.EventHandler<LoadAreaAptsCodesAndNamesCompletedEventArgs> LoadAreaAptsCodesAndNamesCompleted;
        
        public event System.EventHandler<LoadWXForAllAptICAOsInAnAreaCompletedEventArgs> LoadWXForAllAptICAOsInAnAreaCompleted;
        
        public event System.EventHandler<LoadWXForAptICAOCompletedEventArgs> LoadWXForAptICAOCompleted;
        
        public event System.EventHandler<LoadNOTAMsForAllAptICAOsInAnAreaCompletedEventArgs> LoadNOTAMsForAllAptICAOsInAnAreaCompleted;
        
        public event System.EventHandler<LoadNOTAMsForAptICAOCompletedEventArgs> LoadNOTAMsForAptICAOCompleted;
        
        public event System.EventHandler<AptCodeValidationAndLookupCompletedEventArgs> AptCodeValidationAndLookupCompleted;
        
        public event System.EventHandler<InsertAreaNameInDBCompletedEventArgs> InsertAreaNameInDBCompleted;
        
        public event System.EventHandler<DeleteAreaNameInDBCompletedEventArgs> DeleteAreaNameInDBCompleted;
        
        public event System.EventHandler<UpdateAreaNameInDBCompletedEventArgs> UpdateAreaNameInDBCompleted;
        
        public event System.EventHandler<UpdateAreaNameAptsInDBCompletedEventArgs> UpdateAreaNameAptsInDBCompleted;
        
        public string TestConnect(string sInputOutput) {
            return this.Channel.TestConnect(sInputOutput);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTestConnect(string sInputOutput, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginTestConnect(sInputOutput, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndTestConnect(System.IAsyncResult result) {
            return this.Channel.EndTestConnect(result);
        }
        
        private System.IAsyncResult OnBeginTestConnect(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sInputOutput = ((string)(inValues[0]));
            return this.BeginTestConnect(sInputOutput, callback, asyncState);
        }
        
        private object[] OnEndTestConnect(System.IAsyncResult result) {
            string retVal = this.EndTestConnect(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTestConnectCompleted(object state) {
            if ((this.TestConnectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TestConnectCompleted(this, new TestConnectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TestConnectAsync(string sInputOutput) {
            this.TestConnectAsync(sInputOutput, null);
        }
        
        public void TestConnectAsync(string sInputOutput, object userState) {
            if ((this.onBeginTestConnectDelegate == null)) {
                this.onBeginTestConnectDelegate = new BeginOperationDelegate(this.OnBeginTestConnect);
            }
            if ((this.onEndTestConnectDelegate == null)) {
                this.onEndTestConnectDelegate = new EndOperationDelegate(this.OnEndTestConnect);
            }
            if ((this.onTestConnectCompletedDelegate == null)) {
                this.onTestConnectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestConnectCompleted);
            }
            base.InvokeAsync(this.onBeginTestConnectDelegate, new object[] {
                        sInputOutput}, this.onEndTestConnectDelegate, this.onTestConnectCompletedDelegate, userState);
        }
        
        public System.Data.DataSet GetEROPSAreaNamesFromDB(bool boIncludeCommonAreaNames, string sUserName, string sPW, string sPPSName) {
            return this.Channel.GetEROPSAreaNamesFromDB(boIncludeCommonAreaNames, sUserName, sPW, sPPSName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEROPSAreaNamesFromDB(bool boIncludeCommonAreaNames, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetEROPSAreaNamesFromDB(boIncludeCommonAreaNames, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Data.DataSet EndGetEROPSAreaNamesFromDB(System.IAsyncResult result) {
            return this.Channel.EndGetEROPSAreaNamesFromDB(result);
        }
        
        private System.IAsyncResult OnBeginGetEROPSAreaNamesFromDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            bool boIncludeCommonAreaNames = ((bool)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            string sPPSName = ((string)(inValues[3]));
            return this.BeginGetEROPSAreaNamesFromDB(boIncludeCommonAreaNames, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        private object[] OnEndGetEROPSAreaNamesFromDB(System.IAsyncResult result) {
            System.Data.DataSet retVal = this.EndGetEROPSAreaNamesFromDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEROPSAreaNamesFromDBCompleted(object state) {
            if ((this.GetEROPSAreaNamesFromDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEROPSAreaNamesFromDBCompleted(this, new GetEROPSAreaNamesFromDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEROPSAreaNamesFromDBAsync(bool boIncludeCommonAreaNames, string sUserName, string sPW, string sPPSName) {
            this.GetEROPSAreaNamesFromDBAsync(boIncludeCommonAreaNames, sUserName, sPW, sPPSName, null);
        }
        
        public void GetEROPSAreaNamesFromDBAsync(bool boIncludeCommonAreaNames, string sUserName, string sPW, string sPPSName, object userState) {
            if ((this.onBeginGetEROPSAreaNamesFromDBDelegate == null)) {
                this.onBeginGetEROPSAreaNamesFromDBDelegate = new BeginOperationDelegate(this.OnBeginGetEROPSAreaNamesFromDB);
            }
            if ((this.onEndGetEROPSAreaNamesFromDBDelegate == null)) {
                this.onEndGetEROPSAreaNamesFromDBDelegate = new EndOperationDelegate(this.OnEndGetEROPSAreaNamesFromDB);
            }
            if ((this.onGetEROPSAreaNamesFromDBCompletedDelegate == null)) {
                this.onGetEROPSAreaNamesFromDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEROPSAreaNamesFromDBCompleted);
            }
            base.InvokeAsync(this.onBeginGetEROPSAreaNamesFromDBDelegate, new object[] {
                        boIncludeCommonAreaNames,
                        sUserName,
                        sPW,
                        sPPSName}, this.onEndGetEROPSAreaNamesFromDBDelegate, this.onGetEROPSAreaNamesFromDBCompletedDelegate, userState);
        }
        
        public string GetEROPSAreaAptICAOsFromDB(string sTheArea, string sUserName, string sPW, string sPPSName) {
            return this.Channel.GetEROPSAreaAptICAOsFromDB(sTheArea, sUserName, sPW, sPPSName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEROPSAreaAptICAOsFromDB(string sTheArea, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetEROPSAreaAptICAOsFromDB(sTheArea, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetEROPSAreaAptICAOsFromDB(System.IAsyncResult result) {
            return this.Channel.EndGetEROPSAreaAptICAOsFromDB(result);
        }
        
        private System.IAsyncResult OnBeginGetEROPSAreaAptICAOsFromDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sTheArea = ((string)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            string sPPSName = ((string)(inValues[3]));
            return this.BeginGetEROPSAreaAptICAOsFromDB(sTheArea, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        private object[] OnEndGetEROPSAreaAptICAOsFromDB(System.IAsyncResult result) {
            string retVal = this.EndGetEROPSAreaAptICAOsFromDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEROPSAreaAptICAOsFromDBCompleted(object state) {
            if ((this.GetEROPSAreaAptICAOsFromDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEROPSAreaAptICAOsFromDBCompleted(this, new GetEROPSAreaAptICAOsFromDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEROPSAreaAptICAOsFromDBAsync(string sTheArea, string sUserName, string sPW, string sPPSName) {
            this.GetEROPSAreaAptICAOsFromDBAsync(sTheArea, sUserName, sPW, sPPSName, null);
        }
        
        public void GetEROPSAreaAptICAOsFromDBAsync(string sTheArea, string sUserName, string sPW, string sPPSName, object userState) {
            if ((this.onBeginGetEROPSAreaAptICAOsFromDBDelegate == null)) {
                this.onBeginGetEROPSAreaAptICAOsFromDBDelegate = new BeginOperationDelegate(this.OnBeginGetEROPSAreaAptICAOsFromDB);
            }
            if ((this.onEndGetEROPSAreaAptICAOsFromDBDelegate == null)) {
                this.onEndGetEROPSAreaAptICAOsFromDBDelegate = new EndOperationDelegate(this.OnEndGetEROPSAreaAptICAOsFromDB);
            }
            if ((this.onGetEROPSAreaAptICAOsFromDBCompletedDelegate == null)) {
                this.onGetEROPSAreaAptICAOsFromDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEROPSAreaAptICAOsFromDBCompleted);
            }
            base.InvokeAsync(this.onBeginGetEROPSAreaAptICAOsFromDBDelegate, new object[] {
                        sTheArea,
                        sUserName,
                        sPW,
                        sPPSName}, this.onEndGetEROPSAreaAptICAOsFromDBDelegate, this.onGetEROPSAreaAptICAOsFromDBCompletedDelegate, userState);
        }
        
        public System.Data.DataSet LoadAreaAptsCodesAndNames(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts, string sUserName, string sPW) {
            return this.Channel.LoadAreaAptsCodesAndNames(sEROPSAreaAptICAOsDelimited, boForm_SpecifyApts, sUserName, sPW);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadAreaAptsCodesAndNames(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts, string sUserName, string sPW, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginLoadAreaAptsCodesAndNames(sEROPSAreaAptICAOsDelimited, boForm_SpecifyApts, sUserName, sPW, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Data.DataSet EndLoadAreaAptsCodesAndNames(System.IAsyncResult result) {
            return this.Channel.EndLoadAreaAptsCodesAndNames(result);
        }
        
        private System.IAsyncResult OnBeginLoadAreaAptsCodesAndNames(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sEROPSAreaAptICAOsDelimited = ((string)(inValues[0]));
            bool boForm_SpecifyApts = ((bool)(inValues[1]));
            string sUserName = ((string)(inValues[2]));
            string sPW = ((string)(inValues[3]));
            return this.BeginLoadAreaAptsCodesAndNames(sEROPSAreaAptICAOsDelimited, boForm_SpecifyApts, sUserName, sPW, callback, asyncState);
        }
        
        private object[] OnEndLoadAreaAptsCodesAndNames(System.IAsyncResult result) {
            System.Data.DataSet retVal = this.EndLoadAreaAptsCodesAndNames(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadAreaAptsCodesAndNamesCompleted(object state) {
            if ((this.LoadAreaAptsCodesAndNamesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadAreaAptsCodesAndNamesCompleted(this, new LoadAreaAptsCodesAndNamesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadAreaAptsCodesAndNamesAsync(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts, string sUserName, string sPW) {
            this.LoadAreaAptsCodesAndNamesAsync(sEROPSAreaAptICAOsDelimited, boForm_SpecifyApts, sUserName, sPW, null);
        }
        
        public void LoadAreaAptsCodesAndNamesAsync(string sEROPSAreaAptICAOsDelimited, bool boForm_SpecifyApts, string sUserName, string sPW, object userState) {
            if ((this.onBeginLoadAreaAptsCodesAndNamesDelegate == null)) {
                this.onBeginLoadAreaAptsCodesAndNamesDelegate = new BeginOperationDelegate(this.OnBeginLoadAreaAptsCodesAndNames);
            }
            if ((this.onEndLoadAreaAptsCodesAndNamesDelegate == null)) {
                this.onEndLoadAreaAptsCodesAndNamesDelegate = new EndOperationDelegate(this.OnEndLoadAreaAptsCodesAndNames);
            }
            if ((this.onLoadAreaAptsCodesAndNamesCompletedDelegate == null)) {
                this.onLoadAreaAptsCodesAndNamesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadAreaAptsCodesAndNamesCompleted);
            }
            base.InvokeAsync(this.onBeginLoadAreaAptsCodesAndNamesDelegate, new object[] {
                        sEROPSAreaAptICAOsDelimited,
                        boForm_SpecifyApts,
                        sUserName,
                        sPW}, this.onEndLoadAreaAptsCodesAndNamesDelegate, this.onLoadAreaAptsCodesAndNamesCompletedDelegate, userState);
        }
        
        public System.Data.DataSet LoadWXForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW) {
            return this.Channel.LoadWXForAllAptICAOsInAnArea(dsEROPSAreaAptICAOs, sUserName, sPW);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadWXForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginLoadWXForAllAptICAOsInAnArea(dsEROPSAreaAptICAOs, sUserName, sPW, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Data.DataSet EndLoadWXForAllAptICAOsInAnArea(System.IAsyncResult result) {
            return this.Channel.EndLoadWXForAllAptICAOsInAnArea(result);
        }
        
        private System.IAsyncResult OnBeginLoadWXForAllAptICAOsInAnArea(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Data.DataSet dsEROPSAreaAptICAOs = ((System.Data.DataSet)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            return this.BeginLoadWXForAllAptICAOsInAnArea(dsEROPSAreaAptICAOs, sUserName, sPW, callback, asyncState);
        }
        
        private object[] OnEndLoadWXForAllAptICAOsInAnArea(System.IAsyncResult result) {
            System.Data.DataSet retVal = this.EndLoadWXForAllAptICAOsInAnArea(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadWXForAllAptICAOsInAnAreaCompleted(object state) {
            if ((this.LoadWXForAllAptICAOsInAnAreaCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadWXForAllAptICAOsInAnAreaCompleted(this, new LoadWXForAllAptICAOsInAnAreaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadWXForAllAptICAOsInAnAreaAsync(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW) {
            this.LoadWXForAllAptICAOsInAnAreaAsync(dsEROPSAreaAptICAOs, sUserName, sPW, null);
        }
        
        public void LoadWXForAllAptICAOsInAnAreaAsync(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW, object userState) {
            if ((this.onBeginLoadWXForAllAptICAOsInAnAreaDelegate == null)) {
                this.onBeginLoadWXForAllAptICAOsInAnAreaDelegate = new BeginOperationDelegate(this.OnBeginLoadWXForAllAptICAOsInAnArea);
            }
            if ((this.onEndLoadWXForAllAptICAOsInAnAreaDelegate == null)) {
                this.onEndLoadWXForAllAptICAOsInAnAreaDelegate = new EndOperationDelegate(this.OnEndLoadWXForAllAptICAOsInAnArea);
            }
            if ((this.onLoadWXForAllAptICAOsInAnAreaCompletedDelegate == null)) {
                this.onLoadWXForAllAptICAOsInAnAreaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadWXForAllAptICAOsInAnAreaCompleted);
            }
            base.InvokeAsync(this.onBeginLoadWXForAllAptICAOsInAnAreaDelegate, new object[] {
                        dsEROPSAreaAptICAOs,
                        sUserName,
                        sPW}, this.onEndLoadWXForAllAptICAOsInAnAreaDelegate, this.onLoadWXForAllAptICAOsInAnAreaCompletedDelegate, userState);
        }
        
        public string LoadWXForAptICAO(string sAptICAO, string sUserName, string sPW) {
            return this.Channel.LoadWXForAptICAO(sAptICAO, sUserName, sPW);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadWXForAptICAO(string sAptICAO, string sUserName, string sPW, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginLoadWXForAptICAO(sAptICAO, sUserName, sPW, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndLoadWXForAptICAO(System.IAsyncResult result) {
            return this.Channel.EndLoadWXForAptICAO(result);
        }
        
        private System.IAsyncResult OnBeginLoadWXForAptICAO(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sAptICAO = ((string)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            return this.BeginLoadWXForAptICAO(sAptICAO, sUserName, sPW, callback, asyncState);
        }
        
        private object[] OnEndLoadWXForAptICAO(System.IAsyncResult result) {
            string retVal = this.EndLoadWXForAptICAO(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadWXForAptICAOCompleted(object state) {
            if ((this.LoadWXForAptICAOCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadWXForAptICAOCompleted(this, new LoadWXForAptICAOCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadWXForAptICAOAsync(string sAptICAO, string sUserName, string sPW) {
            this.LoadWXForAptICAOAsync(sAptICAO, sUserName, sPW, null);
        }
        
        public void LoadWXForAptICAOAsync(string sAptICAO, string sUserName, string sPW, object userState) {
            if ((this.onBeginLoadWXForAptICAODelegate == null)) {
                this.onBeginLoadWXForAptICAODelegate = new BeginOperationDelegate(this.OnBeginLoadWXForAptICAO);
            }
            if ((this.onEndLoadWXForAptICAODelegate == null)) {
                this.onEndLoadWXForAptICAODelegate = new EndOperationDelegate(this.OnEndLoadWXForAptICAO);
            }
            if ((this.onLoadWXForAptICAOCompletedDelegate == null)) {
                this.onLoadWXForAptICAOCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadWXForAptICAOCompleted);
            }
            base.InvokeAsync(this.onBeginLoadWXForAptICAODelegate, new object[] {
                        sAptICAO,
                        sUserName,
                        sPW}, this.onEndLoadWXForAptICAODelegate, this.onLoadWXForAptICAOCompletedDelegate, userState);
        }
        
        public System.Data.DataSet LoadNOTAMsForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW) {
            return this.Channel.LoadNOTAMsForAllAptICAOsInAnArea(dsEROPSAreaAptICAOs, sUserName, sPW);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadNOTAMsForAllAptICAOsInAnArea(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginLoadNOTAMsForAllAptICAOsInAnArea(dsEROPSAreaAptICAOs, sUserName, sPW, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Data.DataSet EndLoadNOTAMsForAllAptICAOsInAnArea(System.IAsyncResult result) {
            return this.Channel.EndLoadNOTAMsForAllAptICAOsInAnArea(result);
        }
        
        private System.IAsyncResult OnBeginLoadNOTAMsForAllAptICAOsInAnArea(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Data.DataSet dsEROPSAreaAptICAOs = ((System.Data.DataSet)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            return this.BeginLoadNOTAMsForAllAptICAOsInAnArea(dsEROPSAreaAptICAOs, sUserName, sPW, callback, asyncState);
        }
        
        private object[] OnEndLoadNOTAMsForAllAptICAOsInAnArea(System.IAsyncResult result) {
            System.Data.DataSet retVal = this.EndLoadNOTAMsForAllAptICAOsInAnArea(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadNOTAMsForAllAptICAOsInAnAreaCompleted(object state) {
            if ((this.LoadNOTAMsForAllAptICAOsInAnAreaCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadNOTAMsForAllAptICAOsInAnAreaCompleted(this, new LoadNOTAMsForAllAptICAOsInAnAreaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadNOTAMsForAllAptICAOsInAnAreaAsync(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW) {
            this.LoadNOTAMsForAllAptICAOsInAnAreaAsync(dsEROPSAreaAptICAOs, sUserName, sPW, null);
        }
        
        public void LoadNOTAMsForAllAptICAOsInAnAreaAsync(System.Data.DataSet dsEROPSAreaAptICAOs, string sUserName, string sPW, object userState) {
            if ((this.onBeginLoadNOTAMsForAllAptICAOsInAnAreaDelegate == null)) {
                this.onBeginLoadNOTAMsForAllAptICAOsInAnAreaDelegate = new BeginOperationDelegate(this.OnBeginLoadNOTAMsForAllAptICAOsInAnArea);
            }
            if ((this.onEndLoadNOTAMsForAllAptICAOsInAnAreaDelegate == null)) {
                this.onEndLoadNOTAMsForAllAptICAOsInAnAreaDelegate = new EndOperationDelegate(this.OnEndLoadNOTAMsForAllAptICAOsInAnArea);
            }
            if ((this.onLoadNOTAMsForAllAptICAOsInAnAreaCompletedDelegate == null)) {
                this.onLoadNOTAMsForAllAptICAOsInAnAreaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadNOTAMsForAllAptICAOsInAnAreaCompleted);
            }
            base.InvokeAsync(this.onBeginLoadNOTAMsForAllAptICAOsInAnAreaDelegate, new object[] {
                        dsEROPSAreaAptICAOs,
                        sUserName,
                        sPW}, this.onEndLoadNOTAMsForAllAptICAOsInAnAreaDelegate, this.onLoadNOTAMsForAllAptICAOsInAnAreaCompletedDelegate, userState);
        }
        
        public string LoadNOTAMsForAptICAO(string sAptICAO, string sUserName, string sPW) {
            return this.Channel.LoadNOTAMsForAptICAO(sAptICAO, sUserName, sPW);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadNOTAMsForAptICAO(string sAptICAO, string sUserName, string sPW, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginLoadNOTAMsForAptICAO(sAptICAO, sUserName, sPW, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndLoadNOTAMsForAptICAO(System.IAsyncResult result) {
            return this.Channel.EndLoadNOTAMsForAptICAO(result);
        }
        
        private System.IAsyncResult OnBeginLoadNOTAMsForAptICAO(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sAptICAO = ((string)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            return this.BeginLoadNOTAMsForAptICAO(sAptICAO, sUserName, sPW, callback, asyncState);
        }
        
        private object[] OnEndLoadNOTAMsForAptICAO(System.IAsyncResult result) {
            string retVal = this.EndLoadNOTAMsForAptICAO(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadNOTAMsForAptICAOCompleted(object state) {
            if ((this.LoadNOTAMsForAptICAOCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadNOTAMsForAptICAOCompleted(this, new LoadNOTAMsForAptICAOCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadNOTAMsForAptICAOAsync(string sAptICAO, string sUserName, string sPW) {
            this.LoadNOTAMsForAptICAOAsync(sAptICAO, sUserName, sPW, null);
        }
        
        public void LoadNOTAMsForAptICAOAsync(string sAptICAO, string sUserName, string sPW, object userState) {
            if ((this.onBeginLoadNOTAMsForAptICAODelegate == null)) {
                this.onBeginLoadNOTAMsForAptICAODelegate = new BeginOperationDelegate(this.OnBeginLoadNOTAMsForAptICAO);
            }
            if ((this.onEndLoadNOTAMsForAptICAODelegate == null)) {
                this.onEndLoadNOTAMsForAptICAODelegate = new EndOperationDelegate(this.OnEndLoadNOTAMsForAptICAO);
            }
            if ((this.onLoadNOTAMsForAptICAOCompletedDelegate == null)) {
                this.onLoadNOTAMsForAptICAOCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadNOTAMsForAptICAOCompleted);
            }
            base.InvokeAsync(this.onBeginLoadNOTAMsForAptICAODelegate, new object[] {
                        sAptICAO,
                        sUserName,
                        sPW}, this.onEndLoadNOTAMsForAptICAODelegate, this.onLoadNOTAMsForAptICAOCompletedDelegate, userState);
        }
        
        public System.Data.DataSet AptCodeValidationAndLookup(string sAptICAOorIATA, string sUserName, string sPW) {
            return this.Channel.AptCodeValidationAndLookup(sAptICAOorIATA, sUserName, sPW);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAptCodeValidationAndLookup(string sAptICAOorIATA, string sUserName, string sPW, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginAptCodeValidationAndLookup(sAptICAOorIATA, sUserName, sPW, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Data.DataSet EndAptCodeValidationAndLookup(System.IAsyncResult result) {
            return this.Channel.EndAptCodeValidationAndLookup(result);
        }
        
        private System.IAsyncResult OnBeginAptCodeValidationAndLookup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sAptICAOorIATA = ((string)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            return this.BeginAptCodeValidationAndLookup(sAptICAOorIATA, sUserName, sPW, callback, asyncState);
        }
        
        private object[] OnEndAptCodeValidationAndLookup(System.IAsyncResult result) {
            System.Data.DataSet retVal = this.EndAptCodeValidationAndLookup(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAptCodeValidationAndLookupCompleted(object state) {
            if ((this.AptCodeValidationAndLookupCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AptCodeValidationAndLookupCompleted(this, new AptCodeValidationAndLookupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AptCodeValidationAndLookupAsync(string sAptICAOorIATA, string sUserName, string sPW) {
            this.AptCodeValidationAndLookupAsync(sAptICAOorIATA, sUserName, sPW, null);
        }
        
        public void AptCodeValidationAndLookupAsync(string sAptICAOorIATA, string sUserName, string sPW, object userState) {
            if ((this.onBeginAptCodeValidationAndLookupDelegate == null)) {
                this.onBeginAptCodeValidationAndLookupDelegate = new BeginOperationDelegate(this.OnBeginAptCodeValidationAndLookup);
            }
            if ((this.onEndAptCodeValidationAndLookupDelegate == null)) {
                this.onEndAptCodeValidationAndLookupDelegate = new EndOperationDelegate(this.OnEndAptCodeValidationAndLookup);
            }
            if ((this.onAptCodeValidationAndLookupCompletedDelegate == null)) {
                this.onAptCodeValidationAndLookupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAptCodeValidationAndLookupCompleted);
            }
            base.InvokeAsync(this.onBeginAptCodeValidationAndLookupDelegate, new object[] {
                        sAptICAOorIATA,
                        sUserName,
                        sPW}, this.onEndAptCodeValidationAndLookupDelegate, this.onAptCodeValidationAndLookupCompletedDelegate, userState);
        }
        
        public int InsertAreaNameInDB(string sNewAreaName, string sUserName, string sPW, string sPPSName) {
            return this.Channel.InsertAreaNameInDB(sNewAreaName, sUserName, sPW, sPPSName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginInsertAreaNameInDB(string sNewAreaName, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginInsertAreaNameInDB(sNewAreaName, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndInsertAreaNameInDB(System.IAsyncResult result) {
            return this.Channel.EndInsertAreaNameInDB(result);
        }
        
        private System.IAsyncResult OnBeginInsertAreaNameInDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sNewAreaName = ((string)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            string sPPSName = ((string)(inValues[3]));
            return this.BeginInsertAreaNameInDB(sNewAreaName, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        private object[] OnEndInsertAreaNameInDB(System.IAsyncResult result) {
            int retVal = this.EndInsertAreaNameInDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertAreaNameInDBCompleted(object state) {
            if ((this.InsertAreaNameInDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InsertAreaNameInDBCompleted(this, new InsertAreaNameInDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InsertAreaNameInDBAsync(string sNewAreaName, string sUserName, string sPW, string sPPSName) {
            this.InsertAreaNameInDBAsync(sNewAreaName, sUserName, sPW, sPPSName, null);
        }
        
        public void InsertAreaNameInDBAsync(string sNewAreaName, string sUserName, string sPW, string sPPSName, object userState) {
            if ((this.onBeginInsertAreaNameInDBDelegate == null)) {
                this.onBeginInsertAreaNameInDBDelegate = new BeginOperationDelegate(this.OnBeginInsertAreaNameInDB);
            }
            if ((this.onEndInsertAreaNameInDBDelegate == null)) {
                this.onEndInsertAreaNameInDBDelegate = new EndOperationDelegate(this.OnEndInsertAreaNameInDB);
            }
            if ((this.onInsertAreaNameInDBCompletedDelegate == null)) {
                this.onInsertAreaNameInDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertAreaNameInDBCompleted);
            }
            base.InvokeAsync(this.onBeginInsertAreaNameInDBDelegate, new object[] {
                        sNewAreaName,
                        sUserName,
                        sPW,
                        sPPSName}, this.onEndInsertAreaNameInDBDelegate, this.onInsertAreaNameInDBCompletedDelegate, userState);
        }
        
        public int DeleteAreaNameInDB(string sAreaName, string sUserName, string sPW, string sPPSName) {
            return this.Channel.DeleteAreaNameInDB(sAreaName, sUserName, sPW, sPPSName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteAreaNameInDB(string sAreaName, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginDeleteAreaNameInDB(sAreaName, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndDeleteAreaNameInDB(System.IAsyncResult result) {
            return this.Channel.EndDeleteAreaNameInDB(result);
        }
        
        private System.IAsyncResult OnBeginDeleteAreaNameInDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sAreaName = ((string)(inValues[0]));
            string sUserName = ((string)(inValues[1]));
            string sPW = ((string)(inValues[2]));
            string sPPSName = ((string)(inValues[3]));
            return this.BeginDeleteAreaNameInDB(sAreaName, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        private object[] OnEndDeleteAreaNameInDB(System.IAsyncResult result) {
            int retVal = this.EndDeleteAreaNameInDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteAreaNameInDBCompleted(object state) {
            if ((this.DeleteAreaNameInDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteAreaNameInDBCompleted(this, new DeleteAreaNameInDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteAreaNameInDBAsync(string sAreaName, string sUserName, string sPW, string sPPSName) {
            this.DeleteAreaNameInDBAsync(sAreaName, sUserName, sPW, sPPSName, null);
        }
        
        public void DeleteAreaNameInDBAsync(string sAreaName, string sUserName, string sPW, string sPPSName, object userState) {
            if ((this.onBeginDeleteAreaNameInDBDelegate == null)) {
                this.onBeginDeleteAreaNameInDBDelegate = new BeginOperationDelegate(this.OnBeginDeleteAreaNameInDB);
            }
            if ((this.onEndDeleteAreaNameInDBDelegate == null)) {
                this.onEndDeleteAreaNameInDBDelegate = new EndOperationDelegate(this.OnEndDeleteAreaNameInDB);
            }
            if ((this.onDeleteAreaNameInDBCompletedDelegate == null)) {
                this.onDeleteAreaNameInDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteAreaNameInDBCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteAreaNameInDBDelegate, new object[] {
                        sAreaName,
                        sUserName,
                        sPW,
                        sPPSName}, this.onEndDeleteAreaNameInDBDelegate, this.onDeleteAreaNameInDBCompletedDelegate, userState);
        }
        
        public object UpdateAreaNameInDB(string sOldAreaName, string sNewAreaName, string sUserName, string sPW, string sPPSName) {
            return this.Channel.UpdateAreaNameInDB(sOldAreaName, sNewAreaName, sUserName, sPW, sPPSName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateAreaNameInDB(string sOldAreaName, string sNewAreaName, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginUpdateAreaNameInDB(sOldAreaName, sNewAreaName, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public object EndUpdateAreaNameInDB(System.IAsyncResult result) {
            return this.Channel.EndUpdateAreaNameInDB(result);
        }
        
        private System.IAsyncResult OnBeginUpdateAreaNameInDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sOldAreaName = ((string)(inValues[0]));
            string sNewAreaName = ((string)(inValues[1]));
            string sUserName = ((string)(inValues[2]));
            string sPW = ((string)(inValues[3]));
            string sPPSName = ((string)(inValues[4]));
            return this.BeginUpdateAreaNameInDB(sOldAreaName, sNewAreaName, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        private object[] OnEndUpdateAreaNameInDB(System.IAsyncResult result) {
            object retVal = this.EndUpdateAreaNameInDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateAreaNameInDBCompleted(object state) {
            if ((this.UpdateAreaNameInDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateAreaNameInDBCompleted(this, new UpdateAreaNameInDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateAreaNameInDBAsync(string sOldAreaName, string sNewAreaName, string sUserName, string sPW, string sPPSName) {
            this.UpdateAreaNameInDBAsync(sOldAreaName, sNewAreaName, sUserName, sPW, sPPSName, null);
        }
        
        public void UpdateAreaNameInDBAsync(string sOldAreaName, string sNewAreaName, string sUserName, string sPW, string sPPSName, object userState) {
            if ((this.onBeginUpdateAreaNameInDBDelegate == null)) {
                this.onBeginUpdateAreaNameInDBDelegate = new BeginOperationDelegate(this.OnBeginUpdateAreaNameInDB);
            }
            if ((this.onEndUpdateAreaNameInDBDelegate == null)) {
                this.onEndUpdateAreaNameInDBDelegate = new EndOperationDelegate(this.OnEndUpdateAreaNameInDB);
            }
            if ((this.onUpdateAreaNameInDBCompletedDelegate == null)) {
                this.onUpdateAreaNameInDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateAreaNameInDBCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateAreaNameInDBDelegate, new object[] {
                        sOldAreaName,
                        sNewAreaName,
                        sUserName,
                        sPW,
                        sPPSName}, this.onEndUpdateAreaNameInDBDelegate, this.onUpdateAreaNameInDBCompletedDelegate, userState);
        }
        
        public int UpdateAreaNameAptsInDB(string sAreaName, string sAptICAOsDelimited, string sUserName, string sPW, string sPPSName) {
            return this.Channel.UpdateAreaNameAptsInDB(sAreaName, sAptICAOsDelimited, sUserName, sPW, sPPSName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateAreaNameAptsInDB(string sAreaName, string sAptICAOsDelimited, string sUserName, string sPW, string sPPSName, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginUpdateAreaNameAptsInDB(sAreaName, sAptICAOsDelimited, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndUpdateAreaNameAptsInDB(System.IAsyncResult result) {
            return this.Channel.EndUpdateAreaNameAptsInDB(result);
        }
        
        private System.IAsyncResult OnBeginUpdateAreaNameAptsInDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sAreaName = ((string)(inValues[0]));
            string sAptICAOsDelimited = ((string)(inValues[1]));
            string sUserName = ((string)(inValues[2]));
            string sPW = ((string)(inValues[3]));
            string sPPSName = ((string)(inValues[4]));
            return this.BeginUpdateAreaNameAptsInDB(sAreaName, sAptICAOsDelimited, sUserName, sPW, sPPSName, callback, asyncState);
        }
        
        private object[] OnEndUpdateAreaNameAptsInDB(System.IAsyncResult result) {
            int retVal = this.EndUpdateAreaNameAptsInDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateAreaNameAptsInDBCompleted(object state) {
            if ((this.UpdateAreaNameAptsInDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateAreaNameAptsInDBCompleted(this, new UpdateAreaNameAptsInDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateAreaNameAptsInDBAsync(string sAreaName, string sAptICAOsDelimited, string sUserName, string sPW, string sPPSName) {
            this.UpdateAreaNameAptsInDBAsync(sAreaName, sAptICAOsDelimited, sUserName, sPW, sPPSName, null);
        }
        
        public void UpdateAreaNameAptsInDBAsync(string sAreaName, string sAptICAOsDelimited, string sUserName, string sPW, string sPPSName, object userState) {
            if ((this.onBeginUpdateAreaNameAptsInDBDelegate == null)) {
                this.onBeginUpdateAreaNameAptsInDBDelegate = new BeginOperationDelegate(this.OnBeginUpdateAreaNameAptsInDB);
            }
            if ((this.onEndUpdateAreaNameAptsInDBDelegate == null)) {
                this.onEndUpdateAreaNameAptsInDBDelegate = new EndOperationDelegate(this.OnEndUpdateAreaNameAptsInDB);
            }
            if ((this.onUpdateAreaNameAptsInDBCompletedDelegate == null)) {
                this.onUpdateAreaNameAptsInDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateAreaNameAptsInDBCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateAreaNameAptsInDBDelegate, new object[] {
                        sAreaName,
                        sAptICAOsDelimited,
                        sUserName,
                        sPW,
                        sPPSName}, this.onEndUpdateAreaNameAptsInDBDelegate, this.onUpdateAreaNameAptsInDBCompletedDelegate, userState);
        }
    }
}
