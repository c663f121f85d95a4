namespace SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RouteOptimizationSettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pPSNameField;
        
        private int routeCalculationMinutesBeforeSTDFirstField;
        
        private int routeCalculationMinutesBeforeSTDLastField;
        
        private int routeCalculationMinimumRouteDistanceNMField;
        
        private int routeCalculationMinimumRouteTimeMinutesField;
        
        private RouteOptimizationTrigger routeCalculationTriggerField;
        
        private double routeCalculationTriggerValueField;
        
        private RouteOptimizationUnit routeCalculationTriggerUnitField;
        
        private RouteOptimizationTrigger[] routeCalculationTriggerCollectionField;
        
        private RouteOptimizationUnit[] routeCalculationUnitCollectionField;
        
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
        public int RouteCalculationMinutesBeforeSTDFirst {
            get {
                return this.routeCalculationMinutesBeforeSTDFirstField;
            }
            set {
                this.routeCalculationMinutesBeforeSTDFirstField = value;
                this.RaisePropertyChanged("RouteCalculationMinutesBeforeSTDFirst");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int RouteCalculationMinutesBeforeSTDLast {
            get {
                return this.routeCalculationMinutesBeforeSTDLastField;
            }
            set {
                this.routeCalculationMinutesBeforeSTDLastField = value;
                this.RaisePropertyChanged("RouteCalculationMinutesBeforeSTDLast");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int RouteCalculationMinimumRouteDistanceNM {
            get {
                return this.routeCalculationMinimumRouteDistanceNMField;
            }
            set {
                this.routeCalculationMinimumRouteDistanceNMField = value;
                this.RaisePropertyChanged("RouteCalculationMinimumRouteDistanceNM");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int RouteCalculationMinimumRouteTimeMinutes {
            get {
                return this.routeCalculationMinimumRouteTimeMinutesField;
            }
            set {
                this.routeCalculationMinimumRouteTimeMinutesField = value;
                this.RaisePropertyChanged("RouteCalculationMinimumRouteTimeMinutes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public RouteOptimizationTrigger RouteCalculationTrigger {
            get {
                return this.routeCalculationTriggerField;
            }
            set {
                this.routeCalculationTriggerField = value;
                this.RaisePropertyChanged("RouteCalculationTrigger");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double RouteCalculationTriggerValue {
            get {
                return this.routeCalculationTriggerValueField;
            }
            set {
                this.routeCalculationTriggerValueField = value;
                this.RaisePropertyChanged("RouteCalculationTriggerValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public RouteOptimizationUnit RouteCalculationTriggerUnit {
            get {
                return this.routeCalculationTriggerUnitField;
            }
            set {
                this.routeCalculationTriggerUnitField = value;
                this.RaisePropertyChanged("RouteCalculationTriggerUnit");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        public RouteOptimizationTrigger[] RouteCalculationTriggerCollection {
            get {
                return this.routeCalculationTriggerCollectionField;
            }
            set {
                this.routeCalculationTriggerCollectionField = value;
                this.RaisePropertyChanged("RouteCalculationTriggerCollection");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        public RouteOptimizationUnit[] RouteCalculationUnitCollection {
            get {
                return this.routeCalculationUnitCollectionField;
            }
            set {
                this.routeCalculationUnitCollectionField = value;
                this.RaisePropertyChanged("RouteCalculationUnitCollection");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FlightUploadData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid uniqueIdField;
        
        private System.Guid gufiField;
        
        private bool isRecalcField;
        
        private string applicationVersionField;
        
        private string mainlogField;

        private int scheduledFlightIdField;

        private string externalFlightIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid UniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
                this.RaisePropertyChanged("UniqueId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Guid Gufi {
            get {
                return this.gufiField;
            }
            set {
                this.gufiField = value;
                this.RaisePropertyChanged("Gufi");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsRecalc {
            get {
                return this.isRecalcField;
            }
            set {
                this.isRecalcField = value;
                this.RaisePropertyChanged("IsRecalc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ApplicationVersion {
            get {
                return this.applicationVersionField;
            }
            set {
                this.applicationVersionField = value;
                this.RaisePropertyChanged("ApplicationVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Mainlog {
            get {
                return this.mainlogField;
            }
            set {
                this.mainlogField = value;
                this.RaisePropertyChanged("Mainlog");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public int ScheduledFlightId
        {
            get
            {
                return this.scheduledFlightIdField;
            }
            set
            {
                this.scheduledFlightIdField = value;
                this.RaisePropertyChanged("ScheduledFlightId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public string ExternalFlightId
        {
            get
            {
                return this.externalFlightIdField;
            }
            set
            {
                this.externalFlightIdField = value;
                this.RaisePropertyChanged("ExternalFlightId");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FlightStatus : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string uploadedTimeField;
        
        private string downloadedTimeField;
        
        private string downloadedUserField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UploadedTime {
            get {
                return this.uploadedTimeField;
            }
            set {
                this.uploadedTimeField = value;
                this.RaisePropertyChanged("UploadedTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DownloadedTime {
            get {
                return this.downloadedTimeField;
            }
            set {
                this.downloadedTimeField = value;
                this.RaisePropertyChanged("DownloadedTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string DownloadedUser {
            get {
                return this.downloadedUserField;
            }
            set {
                this.downloadedUserField = value;
                this.RaisePropertyChanged("DownloadedUser");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UploadFlightResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CBUploadType typeOfUploadField;
        
        private CBUploadResult resultField;
        
        private int cBFlightLogIdIntField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CBUploadType TypeOfUpload {
            get {
                return this.typeOfUploadField;
            }
            set {
                this.typeOfUploadField = value;
                this.RaisePropertyChanged("TypeOfUpload");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CBUploadResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int CBFlightLogIdInt {
            get {
                return this.cBFlightLogIdIntField;
            }
            set {
                this.cBFlightLogIdIntField = value;
                this.RaisePropertyChanged("CBFlightLogIdInt");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MissionInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int missionIDIntField;
        
        private string missionNameField;
        
        private string misValidFromTimeField;
        
        private string misValidToTimeField;
        
        private string lastUploadTimeField;
        
        private string statusHtmlField;
        
        private string pPSNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int MissionIDInt {
            get {
                return this.missionIDIntField;
            }
            set {
                this.missionIDIntField = value;
                this.RaisePropertyChanged("MissionIDInt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MissionName {
            get {
                return this.missionNameField;
            }
            set {
                this.missionNameField = value;
                this.RaisePropertyChanged("MissionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MisValidFromTime {
            get {
                return this.misValidFromTimeField;
            }
            set {
                this.misValidFromTimeField = value;
                this.RaisePropertyChanged("MisValidFromTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MisValidToTime {
            get {
                return this.misValidToTimeField;
            }
            set {
                this.misValidToTimeField = value;
                this.RaisePropertyChanged("MisValidToTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string LastUploadTime {
            get {
                return this.lastUploadTimeField;
            }
            set {
                this.lastUploadTimeField = value;
                this.RaisePropertyChanged("LastUploadTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string StatusHtml {
            get {
                return this.statusHtmlField;
            }
            set {
                this.statusHtmlField = value;
                this.RaisePropertyChanged("StatusHtml");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string PPSName {
            get {
                return this.pPSNameField;
            }
            set {
                this.pPSNameField = value;
                this.RaisePropertyChanged("PPSName");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FlightInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid gUIDidField;
        
        private bool isRecalcField;
        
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
        
        private bool routeOptimizationEnabledField;
        
        private int optimizedRouteIdField;
        
        private System.Guid gufiField;

        private int scheduledFlightIdField;

        private string externalFlightIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid GUIDid {
            get {
                return this.gUIDidField;
            }
            set {
                this.gUIDidField = value;
                this.RaisePropertyChanged("GUIDid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool IsRecalc {
            get {
                return this.isRecalcField;
            }
            set {
                this.isRecalcField = value;
                this.RaisePropertyChanged("IsRecalc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string FlightLogID {
            get {
                return this.flightLogIDField;
            }
            set {
                this.flightLogIDField = value;
                this.RaisePropertyChanged("FlightLogID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DepApt {
            get {
                return this.depAptField;
            }
            set {
                this.depAptField = value;
                this.RaisePropertyChanged("DepApt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string DestApt {
            get {
                return this.destAptField;
            }
            set {
                this.destAptField = value;
                this.RaisePropertyChanged("DestApt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string STD {
            get {
                return this.sTDField;
            }
            set {
                this.sTDField = value;
                this.RaisePropertyChanged("STD");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Crew {
            get {
                return this.crewField;
            }
            set {
                this.crewField = value;
                this.RaisePropertyChanged("Crew");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string MinFL {
            get {
                return this.minFLField;
            }
            set {
                this.minFLField = value;
                this.RaisePropertyChanged("MinFL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string MaxFL {
            get {
                return this.maxFLField;
            }
            set {
                this.maxFLField = value;
                this.RaisePropertyChanged("MaxFL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ExpirationTime {
            get {
                return this.expirationTimeField;
            }
            set {
                this.expirationTimeField = value;
                this.RaisePropertyChanged("ExpirationTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool Silent {
            get {
                return this.silentField;
            }
            set {
                this.silentField = value;
                this.RaisePropertyChanged("Silent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string RequestdMission {
            get {
                return this.requestdMissionField;
            }
            set {
                this.requestdMissionField = value;
                this.RaisePropertyChanged("RequestdMission");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string PPSName {
            get {
                return this.pPSNameField;
            }
            set {
                this.pPSNameField = value;
                this.RaisePropertyChanged("PPSName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int MissionID {
            get {
                return this.missionIDField;
            }
            set {
                this.missionIDField = value;
                this.RaisePropertyChanged("MissionID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool UseMissions {
            get {
                return this.useMissionsField;
            }
            set {
                this.useMissionsField = value;
                this.RaisePropertyChanged("UseMissions");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool UseHubs {
            get {
                return this.useHubsField;
            }
            set {
                this.useHubsField = value;
                this.RaisePropertyChanged("UseHubs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string MissionStatus {
            get {
                return this.missionStatusField;
            }
            set {
                this.missionStatusField = value;
                this.RaisePropertyChanged("MissionStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string MissionStatusList {
            get {
                return this.missionStatusListField;
            }
            set {
                this.missionStatusListField = value;
                this.RaisePropertyChanged("MissionStatusList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string SCHFLTGuid {
            get {
                return this.sCHFLTGuidField;
            }
            set {
                this.sCHFLTGuidField = value;
                this.RaisePropertyChanged("SCHFLTGuid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string AutoMan {
            get {
                return this.autoManField;
            }
            set {
                this.autoManField = value;
                this.RaisePropertyChanged("AutoMan");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int FlightLogIdInt {
            get {
                return this.flightLogIdIntField;
            }
            set {
                this.flightLogIdIntField = value;
                this.RaisePropertyChanged("FlightLogIdInt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool RouteOptimizationEnabled {
            get {
                return this.routeOptimizationEnabledField;
            }
            set {
                this.routeOptimizationEnabledField = value;
                this.RaisePropertyChanged("RouteOptimizationEnabled");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public int OptimizedRouteId {
            get {
                return this.optimizedRouteIdField;
            }
            set {
                this.optimizedRouteIdField = value;
                this.RaisePropertyChanged("OptimizedRouteId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public System.Guid Gufi {
            get {
                return this.gufiField;
            }
            set {
                this.gufiField = value;
                this.RaisePropertyChanged("Gufi");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 24)]
        public int ScheduledFlightId
        {
            get
            {
                return this.scheduledFlightIdField;
            }
            set
            {
                this.scheduledFlightIdField = value;
                this.RaisePropertyChanged("ScheduledFlightId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 25)]
        public string ExternalFlightId
        {
            get
            {
                return this.externalFlightIdField;
            }
            set
            {
                this.externalFlightIdField = value;
                this.RaisePropertyChanged("ExternalFlightId");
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
}
