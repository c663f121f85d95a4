namespace SelnoTix.FlightPlanningViewBaseClasses {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RibbonStringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonStringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources", typeof(RibbonStringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyse.
        /// </summary>
        public static string Ribbon_DispatchPage_AttachGroup {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_AttachGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis (Beta).
        /// </summary>
        public static string Ribbon_DispatchPage_AttachGroup_RWA {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_AttachGroup_RWA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ATC.
        /// </summary>
        public static string Ribbon_DispatchPage_ICAOGroup {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_ICAOGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Short ATC.
        /// </summary>
        public static string Ribbon_DispatchPage_ICAOGroup_CopyShortATC {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_ICAOGroup_CopyShortATC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit ATC.
        /// </summary>
        public static string Ribbon_DispatchPage_ICAOGroup_EditATC {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_ICAOGroup_EditATC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        public static string Ribbon_DispatchPage_UploadGroup {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_UploadGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send during
        ///active/test period.
        /// </summary>
        public static string Ribbon_DispatchPage_UploadGroup_TelrerexItem {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_UploadGroup_TelrerexItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send during test period.
        /// </summary>
        public static string Ribbon_DispatchPage_UploadGroup_TelrerexTestItem {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_UploadGroup_TelrerexTestItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send during
        ///active/test period .
        /// </summary>
        public static string Ribbon_DispatchPage_UploadGroup_CBAndTelrerexItem {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_UploadGroup_CBAndTelrerexItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send while
        ///PPROC is active.
        /// </summary>
        public static string Ribbon_DispatchPage_UploadGroup_CBItem {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_UploadGroup_CBItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string Ribbon_DispatchPage_ViewGroup {
            get {
                return ResourceManager.GetString("Ribbon_DispatchPage_ViewGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flight Planning.
        /// </summary>
        public static string Ribbon_FlightPlanningPage {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanningPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charts.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ChartGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ChartGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View All Default Charts.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ChartGroup_ViewAllDefaultCharts {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ChartGroup_ViewAllDefaultCharts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Cross Section Chart.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ChartGroup_ViewCrossSectionChart {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ChartGroup_ViewCrossSectionChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Default Wind &amp; Temperature Chart.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ChartGroup_ViewDefaultWindTemperatureChart {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ChartGroup_ViewDefaultWindTemperatureChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Significant Wx Chart.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ChartGroup_ViewSignificantWXChart {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ChartGroup_ViewSignificantWXChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DataGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DataGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attach Document.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DataGroup_AttachDocumentItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DataGroup_AttachDocumentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit
        ///ER-OPS.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DataGroup_EropsEtopsItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DataGroup_EropsEtopsItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit PDP.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DataGroup_PDPItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DataGroup_PDPItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Risk Assessment.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DataGroup_RiskAssessmentItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DataGroup_RiskAssessmentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dispatch.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DispatchGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DispatchGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send during
        ///test period.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DispatchGroup_SendToTelrerexItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DispatchGroup_SendToTelrerexItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DispatchGroup_SendToCBAndTelrerexItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DispatchGroup_SendToCBAndTelrerexItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send to CB between 30 and
        ///90 minutes before the scheduled departure.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DispatchGroup_SendToCbItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DispatchGroup_SendToCbItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Driftdown.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_AdvancedDriftdown {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_AdvancedDriftdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driftdown.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_Driftdown {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_Driftdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Load Sheet.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_GenerateLoadSheet {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_GenerateLoadSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate RAIM Prediction.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_GenerateRaimPrediction {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_GenerateRaimPrediction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Adequate Airports.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_ShowAdequateAirports {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_ShowAdequateAirports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Load Sheet.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_UploadLoadSheet {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_UploadLoadSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Generate Load Sheet.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_UploadLoadSheet_Tooltip_Disabled {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_UploadLoadSheet_Tooltip_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload RAIM Prediction.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DocumentGroup_UploadRaimPrediction {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DocumentGroup_UploadRaimPrediction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_SaveItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_SaveItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export As...
        ///
        ///
        ///Exports to a user chosen file location (without linking it to the current plan).
        ///.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_SaveItem_ExportAsItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_SaveItem_ExportAsItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As...
        ///
        ///
        ///Save as a draft with a filename defined by the user.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_SaveItem_SaveAsItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_SaveItem_SaveAsItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share...
        ///
        ///
        ///Share the current plan with a colleague (via email).
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_SaveItem_ShareItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_SaveItem_ShareItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to FL...
        ///
        ///
        /// Upload a draft route to the Flight Levels web service. Flight Levels will open the draft route in an instance of Flight Planner.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_SaveItem_UploadToFL {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_SaveItem_UploadToFL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_StatusItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_StatusItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply to draft.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_StatusItem_ApplyDraftNote {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_StatusItem_ApplyDraftNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft Note:.
        /// </summary>
        public static string Ribbon_FlightPlanPage_DraftGroup_StatusItem_DraftNoteHeader {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_DraftGroup_StatusItem_DraftNoteHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legs.
        /// </summary>
        public static string Ribbon_FlightPlanPage_NextLegGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_NextLegGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Leg.
        /// </summary>
        public static string Ribbon_FlightPlanPage_NextLegGroup_NextLeg {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_NextLegGroup_NextLeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis (Beta).
        /// </summary>
        public static string Ribbon_FlightPlanPage_RWAGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_RWAGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change
        ///Input (Adv.).
        /// </summary>
        public static string Ribbon_FlightPlanPage_RWAGroup_Advanced {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_RWAGroup_Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis.
        /// </summary>
        public static string Ribbon_FlightPlanPage_RWAGroup_RWA {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_RWAGroup_RWA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check
        ///Single Point.
        /// </summary>
        public static string Ribbon_FlightPlanPage_RWAGroup_SinglePoint {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_RWAGroup_SinglePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ViewGroup {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ViewGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen
        ///Configuration.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ViewGroup_PerspectivesItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ViewGroup_PerspectivesItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Zoom.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ViewGroup_ResetItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ViewGroup_ResetItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Zoom
        ///Factor.
        /// </summary>
        public static string Ribbon_FlightPlanPage_ViewGroup_SaveViewStateItem {
            get {
                return ResourceManager.GetString("Ribbon_FlightPlanPage_ViewGroup_SaveViewStateItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        public static string Ribbon_MainPageGroup {
            get {
                return ResourceManager.GetString("Ribbon_MainPageGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collapse SID.
        /// </summary>
        public static string Ribbon_Options_AlternateRouteOptionsGroup_CollapseSID {
            get {
                return ResourceManager.GetString("Ribbon_Options_AlternateRouteOptionsGroup_CollapseSID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collapse STAR.
        /// </summary>
        public static string Ribbon_Options_AlternateRouteOptionsGroup_CollapseSTAR {
            get {
                return ResourceManager.GetString("Ribbon_Options_AlternateRouteOptionsGroup_CollapseSTAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate Route Options.
        /// </summary>
        public static string Ribbon_Options_AlternateRouteOptionsGroup_Name {
            get {
                return ResourceManager.GetString("Ribbon_Options_AlternateRouteOptionsGroup_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ATC Filing Options.
        /// </summary>
        public static string Ribbon_Options_ATCFilingOptionsGroup_Name {
            get {
                return ResourceManager.GetString("Ribbon_Options_ATCFilingOptionsGroup_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Special
        ///ATC Remarks.
        /// </summary>
        public static string Ribbon_Options_ATCFilingOptionsGroup_UsedSpecATCItem {
            get {
                return ResourceManager.GetString("Ribbon_Options_ATCFilingOptionsGroup_UsedSpecATCItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculation.
        /// </summary>
        public static string Ribbon_Options_CalculationGroup {
            get {
                return ResourceManager.GetString("Ribbon_Options_CalculationGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Autocalculation.
        /// </summary>
        public static string Ribbon_Options_CalculationGroup_AutocalcItem {
            get {
                return ResourceManager.GetString("Ribbon_Options_CalculationGroup_AutocalcItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recalculate.
        /// </summary>
        public static string Ribbon_Options_CalculationGroup_RecalcItem {
            get {
                return ResourceManager.GetString("Ribbon_Options_CalculationGroup_RecalcItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALTN2 With FAA Rules.
        /// </summary>
        public static string Ribbon_Options_FuelOptionsGroup_ALTN2WithFAARules {
            get {
                return ResourceManager.GetString("Ribbon_Options_FuelOptionsGroup_ALTN2WithFAARules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable Fuel Checks.
        /// </summary>
        public static string Ribbon_Options_FuelOptionsGroup_DisableFuelChecks {
            get {
                return ResourceManager.GetString("Ribbon_Options_FuelOptionsGroup_DisableFuelChecks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isolated Aerodrome Procedure.
        /// </summary>
        public static string Ribbon_Options_FuelOptionsGroup_IsolatedAerodromeProcedure {
            get {
                return ResourceManager.GetString("Ribbon_Options_FuelOptionsGroup_IsolatedAerodromeProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuel Individual Output Options.
        /// </summary>
        public static string Ribbon_Options_FuelOptionsGroup_Name {
            get {
                return ResourceManager.GetString("Ribbon_Options_FuelOptionsGroup_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collapse SID.
        /// </summary>
        public static string Ribbon_Options_MainRouteOptionsGroup_CollapseSID {
            get {
                return ResourceManager.GetString("Ribbon_Options_MainRouteOptionsGroup_CollapseSID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collapse STAR.
        /// </summary>
        public static string Ribbon_Options_MainRouteOptionsGroup_CollapseSTAR {
            get {
                return ResourceManager.GetString("Ribbon_Options_MainRouteOptionsGroup_CollapseSTAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main Route Options.
        /// </summary>
        public static string Ribbon_Options_MainRouteOptionsGroup_Name {
            get {
                return ResourceManager.GetString("Ribbon_Options_MainRouteOptionsGroup_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALTN2 As Info Only.
        /// </summary>
        public static string Ribbon_Options_OtherOptionsGroup_ALTN2AsInfoOnlyItem {
            get {
                return ResourceManager.GetString("Ribbon_Options_OtherOptionsGroup_ALTN2AsInfoOnlyItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable ETOPS /
        ///E-ENT / E-EXT.
        /// </summary>
        public static string Ribbon_Options_OtherOptionsGroup_DisableETOPS_E_ENT_E_EXT {
            get {
                return ResourceManager.GetString("Ribbon_Options_OtherOptionsGroup_DisableETOPS_E-ENT_E-EXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable ETPs.
        /// </summary>
        public static string Ribbon_Options_OtherOptionsGroup_DisableETPPoints {
            get {
                return ResourceManager.GetString("Ribbon_Options_OtherOptionsGroup_DisableETPPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Options.
        /// </summary>
        public static string Ribbon_Options_OtherOptionsGroup_Name {
            get {
                return ResourceManager.GetString("Ribbon_Options_OtherOptionsGroup_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Ribbon_OptionsPage {
            get {
                return ResourceManager.GetString("Ribbon_OptionsPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BraraFen.
        /// </summary>
        public static string Ribbon_BraraFenPage_BraraFenGroup {
            get {
                return ResourceManager.GetString("Ribbon_BraraFenPage_BraraFenGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_BraraFenPage_BraraFenGroup_OpenCBItem_User {
            get {
                return ResourceManager.GetString("Ribbon_BraraFenPage_BraraFenGroup_OpenCBItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Extra for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_BraraFenPage_BraraFenGroup_OpenCBXItem_User {
            get {
                return ResourceManager.GetString("Ribbon_BraraFenPage_BraraFenGroup_OpenCBXItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        public static string Ribbon_DataPage {
            get {
                return ResourceManager.GetString("Ribbon_DataPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Airport Info.
        /// </summary>
        public static string Ribbon_DataPage_AirportInfoGroup {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_AirportInfoGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Ribbon_DataPage_EditGroup {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_EditGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Aircraft
        ///Configurations.
        /// </summary>
        public static string Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem_User {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Flight
        ///Log Layout.
        /// </summary>
        public static string Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem_User {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_DataPage_EditGroup_EditRWY2RWYConfigurationsItem_User {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_EditGroup_EditRWY2RWYConfigurationsItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nav Data.
        /// </summary>
        public static string Ribbon_DataPage_NavDataGroup {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_NavDataGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ETOPS Areas.
        /// </summary>
        public static string Ribbon_DataPage_NavDataGroup_EtopsAreas {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_NavDataGroup_EtopsAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_DataPage_NavDataGroup_EtopsAreas_User {
            get {
                return ResourceManager.GetString("Ribbon_DataPage_NavDataGroup_EtopsAreas_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Draft Flight.
        /// </summary>
        public static string Ribbon_DraftFlight_OpenDialogTitle {
            get {
                return ResourceManager.GetString("Ribbon_DraftFlight_OpenDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        public static string Ribbon_HomePage {
            get {
                return ResourceManager.GetString("Ribbon_HomePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flight Planning.
        /// </summary>
        public static string Ribbon_HomePage_FlightPlanningGroup {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_FlightPlanningGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_HomePage_FlightPlanningGroup_NewFlightPlanItem_User {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_FlightPlanningGroup_NewFlightPlanItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open
        ///Flight Plan.
        /// </summary>
        public static string Ribbon_HomePage_FlightPlanningGroup_OpenFlightPlanItem {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_FlightPlanningGroup_OpenFlightPlanItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open
        ///Telrerex.
        /// </summary>
        public static string Ribbon_HomePage_FlightPlanningGroup_TelrerexItem {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_FlightPlanningGroup_TelrerexItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open for &lt;USER&gt;.
        /// </summary>
        public static string Ribbon_HomePage_FlightPlanningGroup_TelrerexItem_User {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_FlightPlanningGroup_TelrerexItem_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ops Control.
        /// </summary>
        public static string Ribbon_HomePage_OpsControlGroup {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_OpsControlGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Google Earth
        ///Today's Flights.
        /// </summary>
        public static string Ribbon_HomePage_OtherInformationGroup_GETodaysFlights {
            get {
                return ResourceManager.GetString("Ribbon_HomePage_OtherInformationGroup_GETodaysFlights", resourceCulture);
            }
        }
    }
}
