namespace WPFModule.AirportInformation.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizationResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WPFModule.AirportInformation.Resources.LocalizationResources", typeof(LocalizationResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AirportInformationView_ACUKWIK {
            get {
                return ResourceManager.GetString("AirportInformationView_ACUKWIK", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_AdditionalInfo {
            get {
                return ResourceManager.GetString("AirportInformationView_AdditionalInfo", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_AdditionalInfo_Remarks {
            get {
                return ResourceManager.GetString("AirportInformationView_AdditionalInfo_Remarks", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_AirportLoaded {
            get {
                return ResourceManager.GetString("AirportInformationView_AirportLoaded", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_AirportNotFound {
            get {
                return ResourceManager.GetString("AirportInformationView_AirportNotFound", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_AirportSaved {
            get {
                return ResourceManager.GetString("AirportInformationView_AirportSaved", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Email {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Email", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Fax {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Fax", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Header {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Header", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Mobile {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Mobile", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Name {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Name", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_NewContact {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_NewContact", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Phone {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Phone", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_Remarks {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_Remarks", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Contacts_UpdateContact {
            get {
                return ResourceManager.GetString("AirportInformationView_Contacts_UpdateContact", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General {
            get {
                return ResourceManager.GetString("AirportInformationView_General", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_Elevation {
            get {
                return ResourceManager.GetString("AirportInformationView_General_Elevation", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_FireCat {
            get {
                return ResourceManager.GetString("AirportInformationView_General_FireCat", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_IATA {
            get {
                return ResourceManager.GetString("AirportInformationView_General_IATA", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_ICAO {
            get {
                return ResourceManager.GetString("AirportInformationView_General_ICAO", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_Latitude {
            get {
                return ResourceManager.GetString("AirportInformationView_General_Latitude", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_Longitude {
            get {
                return ResourceManager.GetString("AirportInformationView_General_Longitude", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_Name {
            get {
                return ResourceManager.GetString("AirportInformationView_General_Name", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_PCN {
            get {
                return ResourceManager.GetString("AirportInformationView_General_PCN", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_RunwayLength {
            get {
                return ResourceManager.GetString("AirportInformationView_General_RunwayLength", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_General_Var {
            get {
                return ResourceManager.GetString("AirportInformationView_General_Var", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_GeneratePDF {
            get {
                return ResourceManager.GetString("AirportInformationView_GeneratePDF", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Runways {
            get {
                return ResourceManager.GetString("AirportInformationView_Runways", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Runways_Length {
            get {
                return ResourceManager.GetString("AirportInformationView_Runways_Length", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Runways_Name {
            get {
                return ResourceManager.GetString("AirportInformationView_Runways_Name", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Search {
            get {
                return ResourceManager.GetString("AirportInformationView_Search", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_SearchText {
            get {
                return ResourceManager.GetString("AirportInformationView_SearchText", resourceCulture);
            }
        }
        
        internal static string AirportInformationView_Title {
            get {
                return ResourceManager.GetString("AirportInformationView_Title", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string ChangesHasBeenDetected {
            get {
                return ResourceManager.GetString("ChangesHasBeenDetected", resourceCulture);
            }
        }
        
        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        internal static string DataProvider_GetAcuKwikLink_NoDataFound {
            get {
                return ResourceManager.GetString("DataProvider_GetAcuKwikLink_NoDataFound", resourceCulture);
            }
        }
        
        internal static string DataProvider_GetWebServiceData_NoDataFound {
            get {
                return ResourceManager.GetString("DataProvider_GetWebServiceData_NoDataFound", resourceCulture);
            }
        }
        
        internal static string DataProvider_GetWebServiceData_ServiceNotFound {
            get {
                return ResourceManager.GetString("DataProvider_GetWebServiceData_ServiceNotFound", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string ModuleName {
            get {
                return ResourceManager.GetString("ModuleName", resourceCulture);
            }
        }
        
        internal static string PopUpContactView_CreateContact {
            get {
                return ResourceManager.GetString("PopUpContactView_CreateContact", resourceCulture);
            }
        }
        
        internal static string PopUpContactView_UpdateContact {
            get {
                return ResourceManager.GetString("PopUpContactView_UpdateContact", resourceCulture);
            }
        }
        
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        internal static string WouldYouLikeToSaveChanges {
            get {
                return ResourceManager.GetString("WouldYouLikeToSaveChanges", resourceCulture);
            }
        }
    }
}
