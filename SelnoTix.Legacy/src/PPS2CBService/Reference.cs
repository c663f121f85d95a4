namespace SelnoTix.Legacy.PPS2CBService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UploadFMSResult {
        
        private CBUploadResult resultField;
        
        private string resultDescriptionField;
        
        /// <remarks/>
        public CBUploadResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string ResultDescription {
            get {
                return this.resultDescriptionField;
            }
            set {
                this.resultDescriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FlightStatus {
        
        private string uploadedTimeField;
        
        private string downloadedTimeField;
        
        private string downloadedUserField;
        
        /// <remarks/>
        public string UploadedTime {
            get {
                return this.uploadedTimeField;
            }
            set {
                this.uploadedTimeField = value;
            }
        }
        
        /// <remarks/>
        public string DownloadedTime {
            get {
                return this.downloadedTimeField;
            }
            set {
                this.downloadedTimeField = value;
            }
        }
        
        /// <remarks/>
        public string DownloadedUser {
            get {
                return this.downloadedUserField;
            }
            set {
                this.downloadedUserField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UploadFlightResult {
        
        private CBUploadType typeOfUploadField;
        
        private CBUploadResult resultField;
        
        private int cBFlightLogIdIntField;
        
        /// <remarks/>
        public CBUploadType TypeOfUpload {
            get {
                return this.typeOfUploadField;
            }
            set {
                this.typeOfUploadField = value;
            }
        }
        
        /// <remarks/>
        public CBUploadResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public int CBFlightLogIdInt {
            get {
                return this.cBFlightLogIdIntField;
            }
            set {
                this.cBFlightLogIdIntField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MissionInfo {
        
        private int missionIDIntField;
        
        private string missionNameField;
        
        private string misValidFromTimeField;
        
        private string misValidToTimeField;
        
        private string lastUploadTimeField;
        
        private string statusHtmlField;
        
        private string pPSNameField;
        
        /// <remarks/>
        public int MissionIDInt {
            get {
                return this.missionIDIntField;
            }
            set {
                this.missionIDIntField = value;
            }
        }
        
        /// <remarks/>
        public string MissionName {
            get {
                return this.missionNameField;
            }
            set {
                this.missionNameField = value;
            }
        }
        
        /// <remarks/>
        public string MisValidFromTime {
            get {
                return this.misValidFromTimeField;
            }
            set {
                this.misValidFromTimeField = value;
            }
        }
        
        /// <remarks/>
        public string MisValidToTime {
            get {
                return this.misValidToTimeField;
            }
            set {
                this.misValidToTimeField = value;
            }
        }
        
        /// <remarks/>
        public string LastUploadTime {
            get {
                return this.lastUploadTimeField;
            }
            set {
                this.lastUploadTimeField = value;
            }
        }
        
        /// <remarks/>
        public string StatusHtml {
            get {
                return this.statusHtmlField;
            }
            set {
                this.statusHtmlField = value;
            }
        }
        
        /// <remarks/>
        public string PPSName {
            get {
                return this.pPSNameField;
            }
            set {
                this.pPSNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FlightInfo {
        
        private string gUIDidField;
        
        private string flightLogIDField;
        
        private string depAptField;
        
        private string destAptField;
        
        private string sTDField;
        
        private string crewField;
        
        private string minFLField;
        
        private string maxFLField;
        
        private string expirationTimeField;
        
        private bool silentField;
        
        private string requestdMissionField;
        
        private string pPSNameField;
        
        private int missionIDField;
        
        private bool useMissionsField;
        
        private bool useHubsField;
        
        private string missionStatusField;
        
        private string missionStatusListField;
        
        private string sCHFLTGuidField;
        
        private string autoManField;
        
        private int flightLogIdIntField;
        
        /// <remarks/>
        public string GUIDid {
            get {
                return this.gUIDidField;
            }
            set {
                this.gUIDidField = value;
            }
        }
        
        /// <remarks/>
        public string FlightLogID {
            get {
                return this.flightLogIDField;
            }
            set {
                this.flightLogIDField = value;
            }
        }
        
        /// <remarks/>
        public string DepApt {
            get {
                return this.depAptField;
            }
            set {
                this.depAptField = value;
            }
        }
        
        /// <remarks/>
        public string DestApt {
            get {
                return this.destAptField;
            }
            set {
                this.destAptField = value;
            }
        }
        
        /// <remarks/>
        public string STD {
            get {
                return this.sTDField;
            }
            set {
                this.sTDField = value;
            }
        }
        
        /// <remarks/>
        public string Crew {
            get {
                return this.crewField;
            }
            set {
                this.crewField = value;
            }
        }
        
        /// <remarks/>
        public string MinFL {
            get {
                return this.minFLField;
            }
            set {
                this.minFLField = value;
            }
        }
        
        /// <remarks/>
        public string MaxFL {
            get {
                return this.maxFLField;
            }
            set {
                this.maxFLField = value;
            }
        }
        
        /// <remarks/>
        public string ExpirationTime {
            get {
                return this.expirationTimeField;
            }
            set {
                this.expirationTimeField = value;
            }
        }
        
        /// <remarks/>
        public bool Silent {
            get {
                return this.silentField;
            }
            set {
                this.silentField = value;
            }
        }
        
        /// <remarks/>
        public string RequestdMission {
            get {
                return this.requestdMissionField;
            }
            set {
                this.requestdMissionField = value;
            }
        }
        
        /// <remarks/>
        public string PPSName {
            get {
                return this.pPSNameField;
            }
            set {
                this.pPSNameField = value;
            }
        }
        
        /// <remarks/>
        public int MissionID {
            get {
                return this.missionIDField;
            }
            set {
                this.missionIDField = value;
            }
        }
        
        /// <remarks/>
        public bool UseMissions {
            get {
                return this.useMissionsField;
            }
            set {
                this.useMissionsField = value;
            }
        }
        
        /// <remarks/>
        public bool UseHubs {
            get {
                return this.useHubsField;
            }
            set {
                this.useHubsField = value;
            }
        }
        
        /// <remarks/>
        public string MissionStatus {
            get {
                return this.missionStatusField;
            }
            set {
                this.missionStatusField = value;
            }
        }
        
        /// <remarks/>
        public string MissionStatusList {
            get {
                return this.missionStatusListField;
            }
            set {
                this.missionStatusListField = value;
            }
        }
        
        /// <remarks/>
        public string SCHFLTGuid {
            get {
                return this.sCHFLTGuidField;
            }
            set {
                this.sCHFLTGuidField = value;
            }
        }
        
        /// <remarks/>
        public string AutoMan {
            get {
                return this.autoManField;
            }
            set {
                this.autoManField = value;
            }
        }
        
        /// <remarks/>
        public int FlightLogIdInt {
            get {
                return this.flightLogIdIntField;
            }
            set {
                this.flightLogIdIntField = value;
            }
        }

    }
}
