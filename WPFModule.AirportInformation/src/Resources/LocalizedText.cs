/*
 * Exposes every localized string of the module as a public static property that reads the
 * same-named property of the internal generated LocalizationResources class. Callers outside the
 * assembly can get the texts this way, because the generated class itself is internal. No value is
 * cached here. Each read goes through LocalizationResources, which calls ResourceManager.GetString
 * with its Culture setting. If that setting is null, the current UI culture is used, so a culture
 * switch shows up on the next read. A key missing from the resource file yields null rather than
 * an exception.
 */
using WPFModule.AirportInformation.Resources;

namespace WPFModule.AirportInformation.Resources
{ 
    /// <summary>
    /// The property names match the generated ones one for one. A string added to the .resx file is
    /// only reachable from outside the assembly once a matching pass-through line is added here.
    /// Member order is free, since each line stands alone.
    /// </summary>
    public static class LocalizedText
    {
        /// <summary>
        /// Labels for the airport information view come first, grouped by the view section the name
        /// prefix gives: general data, runways, contacts, additional info and the search and PDF
        /// actions.
        /// </summary>
        public static string AirportInformationView_ACUKWIK { get { return LocalizationResources.AirportInformationView_ACUKWIK; } }
        public static string AirportInformationView_AdditionalInfo { get { return LocalizationResources.AirportInformationView_AdditionalInfo; } }
        public static string AirportInformationView_AdditionalInfo_Remarks { get { return LocalizationResources.AirportInformationView_AdditionalInfo_Remarks; } }
        public static string AirportInformationView_Contacts { get { return LocalizationResources.AirportInformationView_Contacts; } }
        public static string AirportInformationView_Contacts_Email { get { return LocalizationResources.AirportInformationView_Contacts_Email; } }
        public static string AirportInformationView_Contacts_Fax { get { return LocalizationResources.AirportInformationView_Contacts_Fax; } }
        public static string AirportInformationView_Contacts_Header { get { return LocalizationResources.AirportInformationView_Contacts_Header; } }
        public static string AirportInformationView_Contacts_Mobile { get { return LocalizationResources.AirportInformationView_Contacts_Mobile; } }
        public static string AirportInformationView_Contacts_Name { get { return LocalizationResources.AirportInformationView_Contacts_Name; } }
        public static string AirportInformationView_Contacts_NewContact { get { return LocalizationResources.AirportInformationView_Contacts_NewContact; } }
        /// <summary>
        /// This sits between the Email and Phone entries, but it still maps to the resource key of
        /// the same name, so its place in the list has no effect.
        /// </summary>
        public static string AirportInformationView_Contacts_UpdateContact { get { return LocalizationResources.AirportInformationView_Contacts_UpdateContact; } }
        public static string AirportInformationView_Contacts_Phone { get { return LocalizationResources.AirportInformationView_Contacts_Phone; } }
        public static string AirportInformationView_Contacts_Remarks { get { return LocalizationResources.AirportInformationView_Contacts_Remarks; } }
        public static string AirportInformationView_General { get { return LocalizationResources.AirportInformationView_General; } }
        public static string AirportInformationView_General_Elevation { get { return LocalizationResources.AirportInformationView_General_Elevation; } }
        public static string AirportInformationView_General_FireCat { get { return LocalizationResources.AirportInformationView_General_FireCat; } }
        public static string AirportInformationView_General_IATA { get { return LocalizationResources.AirportInformationView_General_IATA; } }
        public static string AirportInformationView_General_ICAO { get { return LocalizationResources.AirportInformationView_General_ICAO; } }
        public static string AirportInformationView_General_Latitude { get { return LocalizationResources.AirportInformationView_General_Latitude; } }
        public static string AirportInformationView_General_Longitude { get { return LocalizationResources.AirportInformationView_General_Longitude; } }
        public static string AirportInformationView_General_Name { get { return LocalizationResources.AirportInformationView_General_Name; } }
        public static string AirportInformationView_General_PCN { get { return LocalizationResources.AirportInformationView_General_PCN; } }
        public static string AirportInformationView_General_RunwayLength { get { return LocalizationResources.AirportInformationView_General_RunwayLength; } }
        public static string AirportInformationView_General_Var { get { return LocalizationResources.AirportInformationView_General_Var; } }
        public static string AirportInformationView_GeneratePDF { get { return LocalizationResources.AirportInformationView_GeneratePDF; } }
        public static string AirportInformationView_Runways { get { return LocalizationResources.AirportInformationView_Runways; } }
        public static string AirportInformationView_Runways_Length { get { return LocalizationResources.AirportInformationView_Runways_Length; } }
        public static string AirportInformationView_Runways_Name { get { return LocalizationResources.AirportInformationView_Runways_Name; } }
        public static string AirportInformationView_SearchText { get { return LocalizationResources.AirportInformationView_SearchText; } }
        public static string AirportInformationView_Search { get { return LocalizationResources.AirportInformationView_Search; } }
        public static string AirportInformationView_Title { get { return LocalizationResources.AirportInformationView_Title; } }
        /// <summary>
        /// These three are status texts for loading, saving and a failed lookup, rather than field
        /// labels.
        /// </summary>
        public static string AirportInformationView_AirportLoaded { get { return LocalizationResources.AirportInformationView_AirportLoaded; } }
        public static string AirportInformationView_AirportSaved { get { return LocalizationResources.AirportInformationView_AirportSaved; } }
        public static string AirportInformationView_AirportNotFound { get { return LocalizationResources.AirportInformationView_AirportNotFound; } }

        /// <summary>
        /// Shared texts such as the button captions and the unsaved-changes prompt carry no view
        /// prefix, so one resource entry serves every place that uses them.
        /// </summary>
        public static string Cancel { get { return LocalizationResources.Cancel; } }
        public static string Confirm { get { return LocalizationResources.Confirm; } }
        public static string Delete { get { return LocalizationResources.Delete; } }
        public static string SaveChanges { get { return LocalizationResources.SaveChanges; } }
        public static string ModuleName { get { return LocalizationResources.ModuleName; } }
        public static string WouldYouLikeToSaveChanges { get { return LocalizationResources.WouldYouLikeToSaveChanges; } }
        public static string ChangesHasBeenDetected { get { return LocalizationResources.ChangesHasBeenDetected; } }
        /// <summary>
        /// Messages named after DataProvider methods, to be reported when a lookup or a service
        /// call returns nothing.
        /// </summary>
        public static string DataProvider_GetAcuKwikLink_NoDataFound { get { return LocalizationResources.DataProvider_GetAcuKwikLink_NoDataFound; } }
        public static string DataProvider_GetWebServiceData_ServiceNotFound { get { return LocalizationResources.DataProvider_GetWebServiceData_ServiceNotFound; } }
        public static string DataProvider_GetWebServiceData_NoDataFound { get { return LocalizationResources.DataProvider_GetWebServiceData_NoDataFound; } }
        
        /// <summary>
        /// Captions for the contact popup, one for creating a contact and one for updating it.
        /// </summary>
        public static string PopUpContactView_CreateContact { get { return LocalizationResources.PopUpContactView_CreateContact; } }
        public static string PopUpContactView_UpdateContact { get { return LocalizationResources.PopUpContactView_UpdateContact; } }

    }
}
