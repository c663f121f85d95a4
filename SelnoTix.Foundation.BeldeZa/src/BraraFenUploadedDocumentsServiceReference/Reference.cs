namespace SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.selnotix.dk/Doc2CB/")]
    public partial class UploadedDocumentsCustomerInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pPSNameField;
        
        private short uploadedDocumentsCountField;
        
        private short uploadedDocumentsTotalSizeMBField;
        
        private short uploadedDocumentsAllowedSizeMBField;
        
        private short uploadedDocumentsBlockSizeMBField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PPSName {
            get {
                return this.pPSNameField;
            }
            set {
                this.pPSNameField = value;
                this.RaisePropertyChanged("PPSName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public short UploadedDocumentsCount {
            get {
                return this.uploadedDocumentsCountField;
            }
            set {
                this.uploadedDocumentsCountField = value;
                this.RaisePropertyChanged("UploadedDocumentsCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short UploadedDocumentsTotalSizeMB {
            get {
                return this.uploadedDocumentsTotalSizeMBField;
            }
            set {
                this.uploadedDocumentsTotalSizeMBField = value;
                this.RaisePropertyChanged("UploadedDocumentsTotalSizeMB");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short UploadedDocumentsAllowedSizeMB {
            get {
                return this.uploadedDocumentsAllowedSizeMBField;
            }
            set {
                this.uploadedDocumentsAllowedSizeMBField = value;
                this.RaisePropertyChanged("UploadedDocumentsAllowedSizeMB");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public short UploadedDocumentsBlockSizeMB {
            get {
                return this.uploadedDocumentsBlockSizeMBField;
            }
            set {
                this.uploadedDocumentsBlockSizeMBField = value;
                this.RaisePropertyChanged("UploadedDocumentsBlockSizeMB");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.selnotix.dk/Doc2CB/")]
    public partial class UploadInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string usernameField;
        
        private string passwordField;
        
        private string guidField;
        
        private string ppsnameField;
        
        private int missionIDIntField;
        
        private string flightlogIDField;
        
        private string schTimeDepField;
        
        private string descriptionField;
        
        private string fileNameField;
        
        private string tailNumberField;
        
        private string acftTypeField;
        
        private string airportICAOField;
        
        private System.DateTime expiresAtField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
                this.RaisePropertyChanged("Username");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("Password");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
                this.RaisePropertyChanged("Guid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ppsname {
            get {
                return this.ppsnameField;
            }
            set {
                this.ppsnameField = value;
                this.RaisePropertyChanged("ppsname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int MissionIDInt {
            get {
                return this.missionIDIntField;
            }
            set {
                this.missionIDIntField = value;
                this.RaisePropertyChanged("MissionIDInt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FlightlogID {
            get {
                return this.flightlogIDField;
            }
            set {
                this.flightlogIDField = value;
                this.RaisePropertyChanged("FlightlogID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SchTimeDep {
            get {
                return this.schTimeDepField;
            }
            set {
                this.schTimeDepField = value;
                this.RaisePropertyChanged("SchTimeDep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("FileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string TailNumber {
            get {
                return this.tailNumberField;
            }
            set {
                this.tailNumberField = value;
                this.RaisePropertyChanged("TailNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string AcftType {
            get {
                return this.acftTypeField;
            }
            set {
                this.acftTypeField = value;
                this.RaisePropertyChanged("AcftType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string AirportICAO {
            get {
                return this.airportICAOField;
            }
            set {
                this.airportICAOField = value;
                this.RaisePropertyChanged("AirportICAO");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public System.DateTime ExpiresAt {
            get {
                return this.expiresAtField;
            }
            set {
                this.expiresAtField = value;
                this.RaisePropertyChanged("ExpiresAt");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IOWriteBuffer", WrapperNamespace="http://www.selnotix.dk/Doc2CB/", IsWrapped=true)]
    public partial class IOWriteBufferRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.selnotix.dk/Doc2CB/", Order=0)]
        public string FilePath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.selnotix.dk/Doc2CB/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] b;
        
        public IOWriteBufferRequest() {
        }
        
        public IOWriteBufferRequest(string FilePath, byte[] b) {
            this.FilePath = FilePath;
            this.b = b;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IOWriteBufferResponse", WrapperNamespace="http://www.selnotix.dk/Doc2CB/", IsWrapped=true)]
    public partial class IOWriteBufferResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.selnotix.dk/Doc2CB/", Order=0)]
        public bool IOWriteBufferResult;
        
        public IOWriteBufferResponse() {
        }
        
        public IOWriteBufferResponse(bool IOWriteBufferResult) {
            this.IOWriteBufferResult = IOWriteBufferResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Doc2CBSoapClient : System.ServiceModel.ClientBase<SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.Doc2CBSoap>, SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.Doc2CBSoap {
        
        public Doc2CBSoapClient() {
        }
        
        public Doc2CBSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Doc2CBSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Doc2CBSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Doc2CBSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet GetStandardDocumentList() {
            return base.Channel.GetStandardDocumentList();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetStandardDocumentListAsync() {
            return base.Channel.GetStandardDocumentListAsync();
        }
        
        public System.Data.DataSet GetTails(string username, string password) {
            return base.Channel.GetTails(username, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetTailsAsync(string username, string password) {
            return base.Channel.GetTailsAsync(username, password);
        }

		public System.Data.DataSet GetAcftTypes(string username, string password)
		{
			return base.Channel.GetAcftTypes(username, password);
		}

		public System.Threading.Tasks.Task<System.Data.DataSet> GetAcftTypesAsync(string username, string password)
		{
			return base.Channel.GetAcftTypesAsync(username, password);
		}

		public System.Data.DataSet GetAirports(string username, string password)
		{
			return base.Channel.GetAirports(username, password);
		}

		public System.Threading.Tasks.Task<System.Data.DataSet> GetAirportsAsync(string username, string password)
		{
			return base.Channel.GetAirportsAsync(username, password);
		}
		
        public System.Data.DataSet GetMissions(string username, string password) {
            return base.Channel.GetMissions(username, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetMissionsAsync(string username, string password) {
            return base.Channel.GetMissionsAsync(username, password);
        }

        public System.Data.DataSet GetSpecificFlights(string username, string password)
        {
            return base.Channel.GetSpecificFlights(username, password);
        }
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSpecificFlightsAsync(string username, string password)
        {
            return base.Channel.GetSpecificFlightsAsync(username, password);
        }

        public System.Data.DataSet GetGenericFlights(string username, string password)
        {
            return base.Channel.GetGenericFlights(username, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGenericFlightsAsync(string username, string password) {
            return base.Channel.GetGenericFlightsAsync(username, password);
        }
        
        public UploadedDocumentsCustomerInfo GetUploadedDocumentsCustomerInfo(string username, string password) {
            return base.Channel.GetUploadedDocumentsCustomerInfo(username, password);
        }
        
        public System.Threading.Tasks.Task<UploadedDocumentsCustomerInfo> GetUploadedDocumentsCustomerInfoAsync(string username, string password) {
            return base.Channel.GetUploadedDocumentsCustomerInfoAsync(username, password);
        }
        
        public void UploadDocumentPart(string ID, string Chunk) {
            base.Channel.UploadDocumentPart(ID, Chunk);
        }
        
        public System.Threading.Tasks.Task UploadDocumentPartAsync(string ID, string Chunk) {
            return base.Channel.UploadDocumentPartAsync(ID, Chunk);
        }
        
        public bool UploadStandardDocument2(UploadInfo DocumentInfo) {
            return base.Channel.UploadStandardDocument2(DocumentInfo);
        }
        
        public System.Threading.Tasks.Task<bool> UploadStandardDocument2Async(UploadInfo DocumentInfo) {
            return base.Channel.UploadStandardDocument2Async(DocumentInfo);
        }
        
        public bool AssembleUploadedDocument2(UploadInfo DocumentInfo) {
            return base.Channel.AssembleUploadedDocument2(DocumentInfo);
        }
        
        public System.Threading.Tasks.Task<bool> AssembleUploadedDocument2Async(UploadInfo DocumentInfo) {
            return base.Channel.AssembleUploadedDocument2Async(DocumentInfo);
        }
        
        public void AssembleUploadedDocument(string ID, string PPSName, int MissionID, string FlightLogID, string STD, string Description) {
            base.Channel.AssembleUploadedDocument(ID, PPSName, MissionID, FlightLogID, STD, Description);
        }
        
        public System.Threading.Tasks.Task AssembleUploadedDocumentAsync(string ID, string PPSName, int MissionID, string FlightLogID, string STD, string Description) {
            return base.Channel.AssembleUploadedDocumentAsync(ID, PPSName, MissionID, FlightLogID, STD, Description);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferResponse SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.Doc2CBSoap.IOWriteBuffer(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest request) {
            return base.Channel.IOWriteBuffer(request);
        }
        
        public bool IOWriteBuffer(string FilePath, byte[] b) {
            SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest inValue = new SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest();
            inValue.FilePath = FilePath;
            inValue.b = b;
            SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferResponse retVal = ((SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.Doc2CBSoap)(this)).IOWriteBuffer(inValue);
            return retVal.IOWriteBufferResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferResponse> SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.Doc2CBSoap.IOWriteBufferAsync(SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest request) {
            return base.Channel.IOWriteBufferAsync(request);
        }
        
        public System.Threading.Tasks.Task<SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferResponse> IOWriteBufferAsync(string FilePath, byte[] b) {
            SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest inValue = new SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.IOWriteBufferRequest();
            inValue.FilePath = FilePath;
            inValue.b = b;
            return ((SelnoTix.Foundation.BeldeZa.BraraFenUploadedDocumentsServiceReference.Doc2CBSoap)(this)).IOWriteBufferAsync(inValue);
        }
        
        public bool DeleteDocument(string username, string password, string DocumentGuid) {
            return base.Channel.DeleteDocument(username, password, DocumentGuid);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDocumentAsync(string username, string password, string DocumentGuid) {
            return base.Channel.DeleteDocumentAsync(username, password, DocumentGuid);
        }
        
        public System.Data.DataSet GetDocuments(string Username, string Password) {
            return base.Channel.GetDocuments(Username, Password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetDocumentsAsync(string Username, string Password) {
            return base.Channel.GetDocumentsAsync(Username, Password);
        }
        
        public System.Data.DataSet GetGeneralDocuments(string username, string password) {
            return base.Channel.GetGeneralDocuments(username, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGeneralDocumentsAsync(string username, string password) {
            return base.Channel.GetGeneralDocumentsAsync(username, password);
        }

        public System.Data.DataSet GetValidFlights(string username, string password)
        {
            return base.Channel.GetValidFlights(username, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetValidFlightsAsync(string username, string password)
        {
            return base.Channel.GetValidFlightsAsync(username, password);
        }

        public System.Data.DataSet GetFlights(string username, string password) {
            return base.Channel.GetFlights(username, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetFlightsAsync(string username, string password) {
            return base.Channel.GetFlightsAsync(username, password);
        }
        
        public string ValidatePassword(string Username, string Password) {
            return base.Channel.ValidatePassword(Username, Password);
        }
        
        public System.Threading.Tasks.Task<string> ValidatePasswordAsync(string Username, string Password) {
            return base.Channel.ValidatePasswordAsync(Username, Password);
        }
    }
}
