/*
 * Collects feature switches, fuel options, route loading limits and display flags as plain
 * settable properties. It also keeps two per-key tables that decide whether Data Editor CSV
 * headers are shown and can be edited. Unset properties keep their language defaults: false for
 * flags, zero for numbers, and null for strings and for the MiniMapLayers set. SelectedFuelCheck
 * turns TypeOfFuelCheck and SelectedValueToFuelCheck into display text. The CSV tables stay null
 * until the first Set call creates them, and any header without an entry counts as visible and
 * editable.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class EFeaturesSettings : IEFeaturesSettings
    {
        // CSV editor header visible
        private Dictionary<string, bool> m_DataEditorCsvVisible;

        // CSV editor header editable
        private Dictionary<string, bool> m_DataEditorCsvEditable;

        // Countries / FIRs to avoid
        public string AvoidFIRCommaSeparated
        {
            get;
            set;
        }

        /// <summary>
        /// One string holding a comma separated list; nothing in this class splits, trims or checks
        /// the entries.
        /// </summary>
        public string AvoidCountryCommaSeparated
        {
            get;
            set;
        }

        /// <summary>
        /// Plain integer with no range check; it reads as zero until a value is set.
        /// </summary>
        public int PPSConsoleTimeoutSeconds
        {
            get;
            set;
        }

        public bool OptimumFlDefaultOn
        {
            get;
            set;
        }

        public SignatureSettings SignatureSetting
        {
            get;
            set;
        }

        public bool PerformGridMoraCheck
        {
            get;
            set;
        }

        public bool PerformTerrainAnalysisCheck
        {
            get;
            set;
        }

        public bool UseEasaFuelScheme
        {
            get;
            set;
        }

        public bool EnableCustomContingencyFuel
        {
            get;
            set;
        }

        public bool MelServiceEnabled
        {
            get;
            set;
        }

        public bool RouteDatabaseLocking
        {
            get;
            set;
        }

        public bool LocalTimeOn
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned. As a HashSet it holds each layer at most once.
        /// </summary>
        public HashSet<MiniMapLayers> MiniMapLayers
        {
            get;
            set;
        }

        /// <summary>
        /// Each Visible/Editable pair is two separate flags; nothing here stops a field from being
        /// editable while it is hidden.
        /// </summary>
        public bool CompanyFuelVisible
        {
            get;
            set;
        }

        public bool CompanyFuelEditable
        {
            get;
            set;
        }

        /// <summary>
        /// The alias strings stay null unless set, and no default text is supplied here.
        /// </summary>
        public string CompanyFuelAlias
        {
            get;
            set;
        }

        public bool HoldingFuelVisible
        {
            get;
            set;
        }

        public bool HoldingFuelEditable
        {
            get;
            set;
        }

        public string HoldingFuelAlias
        {
            get;
            set;
        }

        public string ExtraFuelAlias
        {
            get;
            set;
        }

        public bool DisableAutomaticETOPSAddFuel
        {
            get;
            set;
        }

        public bool ExtraFuelTimeOn
        {
            get;
            set;
        }

        public bool UseNewWebservice
        {
            get;
            set;
        }

        // Automatic loading of routes
        public bool AutomaticLoadingOfCompanyRoutes
        {
            get;
            set;
        }

        /// <summary>
        /// The route limits are plain integers with no bounds check; unset limits read as zero.
        /// </summary>
        public int MaxNumberOfCompanyRoutes
        {
            get;
            set;
        }

        public bool AutomaticLoadingOfRouteServiceRoutes
        {
            get;
            set;
        }

        public int MaxNumberOfRouteServiceRoutes
        {
            get;
            set;
        }

        public int MaxNumberOfCustomAutoRoutes
        {
            get;
            set;
        }

        // Edit selected route during plan route compare
        public bool CanSelectRouteDuringRouteCompare
        {
            get;
            set;
        }

        public string SelectedRouteViewColumnName
        {
            get;
            set;
        }

        public bool ShouldAddETOPSAirportsAsAdequates
        {
            get;
            set;
        }

        public bool ShouldAddADEPAirportAsAdequate
        {
            get;
            set;
        }

        public bool ShouldAddDESTAirportAsAdequate
        {
            get;
            set;
        }

        public bool ShouldAllowFilterAdequates
        {
            get;
            set;
        }

        public bool ShouldIncludeRifInAtcFpl
        {
            get;
            set;
        }
        
        public bool ShouldIncludeTaxiInAtcFpl
        {
            get;
            set;
        }

        public bool ShouldIncludeTOWInAtcFpl
        {
            get;
            set;
        }

        public AutoLogInSettings AutoLogInSettings
        {
            get;
            set;
        }
        public TypeOfOperationSettings TypeOfOperation
        {
            get;
            set;
        }

        public bool IncludeContingencyFuelInRcfHeader
        {
            get;
            set;
        }

        public bool IncludeTimeForContingencyFuel
        {
            get;
            set;
        }
        /// <summary>
        /// The contingency and RCF fuel values are plain integers; this class enforces no unit or
        /// range for them.
        /// </summary>
        public int ContingencyFuelDepDest
        {
            get;
            set;
        }
        public int ContingencyFuelDepDestIfERAEnabled
        {
            get;
            set;
        }

        public bool IsERAAirportRequired
        {
            get;
            set;
        }

        public int ContingencyFuelDESTALTN
        {
            get;
            set;
        }

        public int RCFFuelDPDest
        {
            get;
            set;
        }

        public int RCFFuelDepRCFDest2
        {
            get;
            set;
        }

        public int RCFFuelDepDest2IfERAEnabled
        {
            get;
            set;
        }

        public bool IsRCFERAAirportRequired
        {
            get;
            set;
        }

        public int RCFFuelDEST2ALTN
        {
            get;
            set;
        }

        /// <summary>
        /// Five separate strings, one for each letter at the end of the property names; no mapping
        /// between them is built here.
        /// </summary>
        public string CustomTypeOfFlightS
        {
            get;
            set;
        }

        public string CustomTypeOfFlightN
        {
            get;
            set;
        }

        public string CustomTypeOfFlightM
        {
            get;
            set;
        }

        public string CustomTypeOfFlightG
        {
            get;
            set;
        }

        public string CustomTypeOfFlightX
        {
            get;
            set;
        }

        public bool DisableETOPS_EENT_EEXT
        {
            get;
            set;
        }

        public bool DisableETPPoints
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the fuel check text from TypeOfFuelCheck and SelectedValueToFuelCheck. For
        /// example, Distance with a value of 50 gives "50 MILES", and Time with 50 gives "50
        /// MINUTES".
        /// </summary>
        public string SelectedFuelCheck()
        {
            string selectedFuelCheck = "";

            // Any other enum value matches no case, so the method returns the empty string instead
            // of throwing.
            switch (TypeOfFuelCheck)
            {
                case TypeOfFuelCheckSettings.Distance:
                    selectedFuelCheck = string.Format("{0} MILES", SelectedValueToFuelCheck);
                    break;
                case TypeOfFuelCheckSettings.Time:
                    selectedFuelCheck = string.Format("{0} MINUTES", SelectedValueToFuelCheck);
                    break;

            }
            return selectedFuelCheck;
        }

        /// <summary>
        /// SelectedFuelCheck reads this together with SelectedValueToFuelCheck, so set both before
        /// asking for the text.
        /// </summary>
        public TypeOfFuelCheckSettings TypeOfFuelCheck
        {
            get;
            set;
        }

        public int SelectedValueToFuelCheck
        {
            get;
            set;
        }

        public bool FuelAndSpeedBiasVisible
        {
            get;
            set;
        }

        public bool FuelAndSpeedBiasEditable
        {
            get;
            set;
        }

        public bool ShouldUseMissedApproachForAlternateRoutes
        {
            get;
            set;
        }
        public bool AllowUsingEnrouteTransitionApproachesInsteadOfSTARs
        {
            get;
            set;
        }

        public bool ShouldAlwaysConnectApproachesToStars
        {
            get;
            set;
        }

        public bool IsolatedAerodromePNRVisible
        {
            get;
            set;
        }

        public bool AirportBelowMinReqRwyLengthVisible
        {
            get;
            set;
        }

        public bool ClimbDescendSpeedsHide
        {
            get;
            set;
        }

        public bool CollapseMainRouteSID
        {
            get;
            set;
        }

        public bool CollapseMainRouteSTAR
        {
            get;
            set;
        }

        public bool CollapseAlternateRouteSID
        {
            get;
            set;
        }

        public bool CollapseAlternateRouteSTAR
        {
            get;
            set;
        }

        public bool TaxiFuelTimeVisible
        {
            get;
            set;
        }

        public bool TaxiFuelTimeEditable
        {
            get;
            set;
        }
        
        public bool CommercialFlightNoVisible
        {
            get;
            set;
        }

        public bool CommercialFlightNoEditable
        {
            get;
            set;
        }

        public bool IsDryOperatingMassVisible
        {
            get;
            set;
        }

        public bool IsDryOperatingMassEditable
        {
            get;
            set;
        }

        // Data Editor, CSV popup
        public bool IsDataEditorCsvVisible(string iCsvKey)
        {
            // Starts as true, so a header is visible unless SetDataEditorCsvVisible stored false
            // for it.
            bool visible = true;

            // The key is lowercased here and in the setter, so "Name" and "NAME" share one entry.
            // ToLower follows the current culture, and a null key throws NullReferenceException
            // before the table is checked.
            string csvKeyToLower = iCsvKey.ToLower();

            // The table is null until the first Set call, and this check lets lookups run safely
            // before that point.
            if (m_DataEditorCsvVisible != null && m_DataEditorCsvVisible.ContainsKey(csvKeyToLower))
            {
                visible = m_DataEditorCsvVisible[csvKeyToLower];
            }

            return visible;
        }

        public void SetDataEditorCsvVisible(string iCsvKey, bool iVisible)
        {
            string lowerKey = iCsvKey.ToLower();

            if (m_DataEditorCsvVisible == null)
            {
                // The table is created on first use, so a settings object that never gets a Set
                // call keeps it null.
                m_DataEditorCsvVisible = new Dictionary<string, bool>();
            }

            // An existing entry is overwritten and a new key is added, so each lowercased key has
            // at most one entry.
            if (m_DataEditorCsvVisible.ContainsKey(lowerKey))
            {
                m_DataEditorCsvVisible[lowerKey] = iVisible;
            }
            else
            {
                m_DataEditorCsvVisible.Add(lowerKey, iVisible);
            }
        }

        public bool IsDataEditorCsvEditable(string iCsvKey)
        {
            // Same default as visibility: a header is editable unless false was stored for its
            // lowercased key.
            bool editable = true;

            // The key must be lowercased the same way SetDataEditorCsvEditable does it, or stored
            // entries would never be found.
            string csvKeyToLower = iCsvKey.ToLower();

            if (m_DataEditorCsvEditable != null && m_DataEditorCsvEditable.ContainsKey(csvKeyToLower))
            {
                editable = m_DataEditorCsvEditable[csvKeyToLower];
            }

            return editable;
        }

        public void SetDataEditorCsvEditable(string iCsvKey, bool iEditable)
        {
            string lowerKey = iCsvKey.ToLower();

            if (m_DataEditorCsvEditable == null)
            {
                // Created on first use, independently of the visibility table.
                m_DataEditorCsvEditable = new Dictionary<string, bool>();
            }

            // Replaces the stored flag when the key is present, otherwise adds it, so setting a
            // key twice keeps only the later value.
            if (m_DataEditorCsvEditable.ContainsKey(lowerKey))
            {
                m_DataEditorCsvEditable[lowerKey] = iEditable;
            }
            else
            {
                m_DataEditorCsvEditable.Add(lowerKey, iEditable);
            }
        }

        public bool URFMilitaryIdVisible
        {
            get;
            set;
        }

        public bool URFMilitaryIdEditable
        {
            get;
            set;
        }

        public bool URFIdVisible
        {
            get;
            set;
        }

        public bool URFIdEditable
        {
            get;
            set;
        }

        /// <summary>
        /// Plain string that stays null unless set; nothing here checks it against other field
        /// names.
        /// </summary>
        public string URFIdFieldName
        {
            get;
            set;
        }

        public bool EnableAutomaticRouteCompareCalculations
        {
            get;
            set;
        }

        public bool SaveSIDIdentInRouteDatabase
        {
            get;
            set;
        }

        public bool SaveSTARIdentInRouteDatabase
        {
            get;
            set;
        }
    }
}
