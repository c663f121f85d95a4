/*
 * Switches ribbon button icons and the flight view's map between light and dark appearance. It
 * also exposes the open or closed state of several child windows. Both ribbon methods look up the
 * Graphics.xaml merged dictionary in the running application's resources. For each button whose
 * label text matches a known case, they assign the icon stored under a key ending in Dark when the
 * flag is true, or the plain key when it is false. The static method walks ConstantPageSource and
 * the dynamic one walks DynamicRibbonContent, while the map update reaches the first FlightView
 * tab and asks its map preview to refresh its provider.
 */
using System.Linq;
using System.Windows.Media;
using SelnoTix.Controller.DataController;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using FlightPlanningSystem.StringResources;
using SelnoTix.FlightPlanningViewBaseClasses;

namespace FlightPlanningSystem.ViewModel
{
    public partial class MainViewModel : ASViewModelBase, IObserver
    {
        /// <summary>
        /// Sets the large icon of each known button on the fixed ribbon pages, with mode true
        /// picking the Dark variant and false the plain one. For example, a button whose Text is
        /// "Open\nRoute Data" gets IconRouteDataDark when mode is true and IconRouteData when it is
        /// false.
        /// </summary>
        private void UpdateStaticRibbonButtons(bool mode)
        {
            // Giving the loop variable the explicit type ARibbonPage casts each page, so an
            // element of any other type throws InvalidCastException.
            foreach (ARibbonPage page in ConstantPageSource.Pages)
            {
                foreach (var group in page.Groups)
                {
                    foreach (var item in group.Items)
                    {
                        // The dictionary is looked up again for every item. First throws
                        // InvalidOperationException when no merged dictionary was loaded from
                        // exactly this source string, so Graphics.xaml must already be merged into
                        // the application resources.
                        var lightDictionary = System.Windows.Application.Current.Resources.MergedDictionaries
                            .Where(x => x.Source.OriginalString == "ResourceDictionaries/Graphics.xaml").First();

                        // Labels are compared exactly, embedded line breaks included, so a button
                        // whose text differs by even one character matches no case and falls to
                        // default.
                        switch (item.Text)
                        {
                            case "Open\nBrarafen":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconOpenBrarafenDark"] as ImageSource : lightDictionary["IconOpenBrarafen"] as ImageSource;
                                break;
                            case "BraraFen\nExtra":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconOpenBrarafenExtraDark"] as ImageSource : lightDictionary["IconOpenBrarafenExtra"] as ImageSource;
                                break;
                            case "Upload\nDocuments":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconUploadDocumentDark"] as ImageSource : lightDictionary["IconUploadDocument"] as ImageSource;
                                break;
                            case "View\nFlight List":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconViewFlightListDark"] as ImageSource : lightDictionary["IconViewFlightList"] as ImageSource;
                                break;
                            // This case and the other when-guarded cases compare against
                            // RibbonStringResources values rather than literals. They therefore
                            // follow any change to those resource strings, while the literal cases
                            // do not.
                            case string text when text == RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_TelrerexItem:
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconOpenTelrerexDark"] as ImageSource : lightDictionary["IconOpenTelrerex"] as ImageSource;
                                break;
                            case "New Editable ICAO FPL":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconEditlightPlanDark"] as ImageSource : lightDictionary["IconEditlightPlan"] as ImageSource;
                                break;
                            case "New\nFlight Plan":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconNewFlightPlanDark"] as ImageSource : lightDictionary["IconNewFlightPlan"] as ImageSource;
                                break;
                            case "Open\nDataEditor":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconDataEditorDark"] as ImageSource : lightDictionary["IconDataEditor"] as ImageSource;
                                break;
                            case string text when text == RibbonStringResources.Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem:
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconEditFlightLogDark"] as ImageSource : lightDictionary["IconEditFlightLog"] as ImageSource;
                                break;
                            case string text when text == RibbonStringResources.Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem:
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconEditAircraftConfigDark"] as ImageSource : lightDictionary["IconEditAircraftConfig"] as ImageSource;
                                break;
                            case "Edit\nRWY2RWY":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconEditRWY2RWYDark"] as ImageSource : lightDictionary["IconEditRWY2RWY"] as ImageSource;
                                break;
                            case "Open\nRoute Data":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRouteDataDark"] as ImageSource : lightDictionary["IconRouteData"] as ImageSource;
                                break;
                            case "Open\nFlight Agenda":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconFlightAgendaDark"] as ImageSource : lightDictionary["IconFlightAgenda"] as ImageSource;
                                break;
                            
                            case "Google Earth\nAirborne":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconGoogleEarthDark"] as ImageSource : lightDictionary["IconGoogleEarth"] as ImageSource;
                                break;

                            case string text when text == RibbonStringResources.Ribbon_HomePage_OtherInformationGroup_GETodaysFlights:
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconGoogleEarthTodayDark"] as ImageSource : lightDictionary["IconGoogleEarthToday"] as ImageSource;
                                break;
                            case "Open\nDatabases":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconDatabasesDark"] as ImageSource : lightDictionary["IconDatabases"] as ImageSource;
                                break;
                            case "Open\nOpsControl":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconOpsControlDark"] as ImageSource : lightDictionary["IconOpsControl"] as ImageSource;
                                break;
                            case "Open\nETOPS Areas":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconETOPSAreasDark"] as ImageSource : lightDictionary["IconETOPSAreas"] as ImageSource;
                                break;
                            case "Flow Info /\nTracks":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconFlowTrackInfoDark"] as ImageSource : lightDictionary["IconFlowTrackInfo"] as ImageSource;
                                break;
                            case "Open\nAC-U-KWIK":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconAcukwikDark"] as ImageSource : lightDictionary["IconAcukwik"] as ImageSource;
                                break;
                            case "Airport\nInformation":
                                ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconAirportInformationDark"] as ImageSource : lightDictionary["IconAirportInformation"] as ImageSource;
                                break;

                            // Unmatched items keep their current icon, because the assignment
                            // writes back the value already there. This branch casts as well, so
                            // every item on the fixed pages, matched or not, must be an
                            // ARibbonBigButtonItem or the method throws InvalidCastException.
                            default:
                                ((ARibbonBigButtonItem)item).LargeImage = ((ARibbonBigButtonItem)item).LargeImage;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same light/dark icon swap to the contextual ribbon content. Unlike the
        /// fixed-page version, it tests each item's type before casting, so item types other than
        /// big buttons and menu buttons are skipped rather than causing a cast failure.
        /// </summary>
        private void UpdateDynamicRibbonButtons(bool mode)
        {

            // The dictionary is looked up once, before the null check, so a missing Graphics.xaml
            // dictionary makes First throw even when there is no dynamic content to update.
            var lightDictionary = System.Windows.Application.Current.Resources.MergedDictionaries
                            .Where(x => x.Source.OriginalString == "ResourceDictionaries/Graphics.xaml").First();
            // When no dynamic ribbon content is loaded, the method does nothing beyond the
            // dictionary lookup.
            if (DynamicRibbonContent != null)
            {
                // This structure nests one level deeper than the fixed source: each entry holds
                // its own Pages, each page its Groups, and each group its Items.
                foreach (var contextPage in DynamicRibbonContent)
                {
                    foreach (var page in contextPage.Pages)
                    {
                        foreach (var group in page.Groups)
                        {
                            // Declaring the loop variable as ARibbonBase casts each item, so a
                            // group item of any other type throws InvalidCastException.
                            foreach (ARibbonBase item in group.Items)
                            {
                                if (item is ARibbonBigButtonItem)
                                {
                                    // Matching works as in UpdateStaticRibbonButtons: the label
                                    // text must match exactly, including line breaks, and the Dark
                                    // key is chosen when mode is true.
                                    switch (item.Text)
                                    {
                                        case "ETP /\nETOPS Alts":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconEROPSAltsDark"] as ImageSource : lightDictionary["IconEROPSAlts"] as ImageSource;
                                            break;
                                        case "Adequate\nAirports":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconAdequateAirportsDark"] as ImageSource : lightDictionary["IconAdequateAirports"] as ImageSource;
                                            break;
                                        case "Runway\nAnalysis":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRunwayAnalysisDark"] as ImageSource : lightDictionary["IconRunwayAnalysis"] as ImageSource;
                                            break;
                                        case "Advanced\nAnalysis":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconAdvancedRunwayAnalysisDark"] as ImageSource : lightDictionary["IconAdvancedRunwayAnalysis"] as ImageSource;
                                            break;
                                        case "TL\nReport":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconTLReportDark"] as ImageSource : lightDictionary["IconTLReport"] as ImageSource;
                                            break;
                                        case "Next\nLeg":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconNextLegDark"] as ImageSource : lightDictionary["IconNextLeg"] as ImageSource;
                                            break;
                                        case "See\nCharts":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconChartsDark"] as ImageSource : lightDictionary["IconCharts"] as ImageSource;
                                            break;

                                        case "Recalculate\nFlight":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRecalculateFlightLogDark"] as ImageSource : lightDictionary["IconRecalculateFlightLog"] as ImageSource;
                                            break;
                                        case "Load\nView":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconLoadViewDark"] as ImageSource : lightDictionary["IconLoadView"] as ImageSource;
                                            break;
                                        case "Save\nView":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconSaveViewDark"] as ImageSource : lightDictionary["IconSaveView"] as ImageSource;
                                            break;
                                        case "Delete\nCurrent View":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconDeleteViewDark"] as ImageSource : lightDictionary["IconDeleteView"] as ImageSource;
                                            break;
                                        case "Reset\nCurrent View":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconResetViewDark"] as ImageSource : lightDictionary["IconResetView"] as ImageSource;
                                            break;
                                        case "Generate\nPDF":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconGeneratePDFDark"] as ImageSource : lightDictionary["IconGeneratePDF"] as ImageSource;
                                            break;

                                        case "Create\nNew Route":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconNewRouteDark"] as ImageSource : lightDictionary["IconNewRoute"] as ImageSource;
                                            break;
                                        case "Save\nRoute":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconSaveRouteDark"] as ImageSource : lightDictionary["IconSaveRoute"] as ImageSource;
                                            break;
                                        case "Custom\nAuto Route":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconCustomAutoRouteDark"] as ImageSource : lightDictionary["IconCustomAutoRoute"] as ImageSource;
                                            break;
                                        case "Launch\nFast Routing":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconLauchFastRoutingDark"] as ImageSource : lightDictionary["IconLauchFastRouting"] as ImageSource;
                                            break;
                                        case "Fetch\nRoutes":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRefreshFastRoutingDark"] as ImageSource : lightDictionary["IconRefreshFastRouting"] as ImageSource;
                                            break;
                                        case "Start\nRoute Compare":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRefreshRouteCompareDark"] as ImageSource : lightDictionary["IconRefreshRouteCompare"] as ImageSource;
                                            break;
                                        case "Risk\nAssessment":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRiskAssesmentDark"] as ImageSource : lightDictionary["IconRiskAssesment"] as ImageSource;
                                            break;
                                        case "Google Maps PDF or CSV":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconGoogleMapsPDForCSVDark"] as ImageSource : lightDictionary["IconGoogleMapsPDForCSV"] as ImageSource;
                                            break;
                                        case "Upload to\nCB & TELREREX":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconSendToCBAndTelrerexDark"] as ImageSource : lightDictionary["IconSendToCBAndTelrerex"] as ImageSource;
                                            break;
                                        case "Upload to\nBrarafen":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconSendToCBDark"] as ImageSource : lightDictionary["IconSendToCB"] as ImageSource;
                                            break;
                                        case "Upload to\nTELREREX":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconSendToTelrerexDark"] as ImageSource : lightDictionary["IconSendToTelrerex"] as ImageSource;
                                            break;

                                        case "ATC\nSheet":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconATCDark"] as ImageSource : lightDictionary["IconATC"] as ImageSource;
                                            break;
                                        case "Generate\nLoad Sheet":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconGenerateLoadSheetDark"] as ImageSource : lightDictionary["IconGenerateLoadSheet"] as ImageSource;
                                            break;
                                        case "Generate\nRaim Prediction":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRaimPredictionDark"] as ImageSource : lightDictionary["IconRaimPrediction"] as ImageSource;
                                            break;
                                        case "Generate\nRoute Analysis":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconRouteAnalysisDark"] as ImageSource : lightDictionary["IconRouteAnalysis"] as ImageSource;
                                            break;

                                        // A big button whose Text is the empty string gets the
                                        // same chart icon keys as See Charts. A null Text matches
                                        // no constant case and goes to default.
                                        case "":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconChartsDark"] as ImageSource : lightDictionary["IconCharts"] as ImageSource;
                                            break;

                                        case "Terrain\nAnalysis":
                                            ((ARibbonBigButtonItem)item).LargeImage = mode ? lightDictionary["IconTerrainAnalysisDark"] as ImageSource : lightDictionary["IconTerrainAnalysis"] as ImageSource;
                                            break;

                                        // Unmatched big buttons keep their current icon, because
                                        // the self-assignment changes nothing.
                                        default:
                                            ((ARibbonBigButtonItem)item).LargeImage = ((ARibbonBigButtonItem)item).LargeImage;
                                            break;
                                    }

                                }
                                else if (item is ASRibbonMenuButton)
                                {
                                    // Menu buttons are not given an icon directly here. After this
                                    // switch, every menu button gets a new binding of its large
                                    // image to the StatusMenuButtonImage property of its data
                                    // context, regardless of its text or the mode. Its icon then
                                    // follows that property rather than the mode flag.
                                    switch (item.Text)
                                    {
                                        case "Open\nDataEditor":
                                            if (mode == false)
                                            {
                                                var img = lightDictionary["IconFlightPlanStatusWaiting"];
                                            }
                                            else
                                            {
                                                var img = lightDictionary["IconFlightPlanStatusWaitingDark"];
                                            }
                                            break;
                                    }

                                    ((ASRibbonMenuButton)item).LargeImageBinding = new System.Windows.Data.Binding("StatusMenuButtonImage");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the dark-mode flag, together with the flight data controller's user, to the map
        /// preview of the first FlightView tab. Nothing happens when no tab is a FlightView or its
        /// DataContext is not a FlightViewModel. Any later FlightView tabs are not refreshed.
        /// </summary>
        private void UpdateMapUrls(bool darkMode)
        {
            var flightView = TabbedContentCollection.Where(x => x is FlightView)
                .FirstOrDefault();
            if (flightView != null)
            {
                // The as-casts turn a DataContext of the wrong type into null, which the check
                // below treats the same as a missing view.
                var flightViewModel = flightView.DataContext as FlightViewModel;
                if (flightViewModel != null)
                {
                    var whole = flightViewModel.PreviewItem_Map.UIElement as PreviewItem_MapView;
                    // FlightDataController is cast directly to CDataController, so a controller of
                    // any other type throws InvalidCastException instead of being skipped.
                    whole.RefreshMapProvider(((CDataController)flightViewModel.FlightDataController).User, darkMode);

                }
            }
        }

        /// <summary>
        /// Each window-state property in this group stores the value and then raises
        /// PropertyChanged with its own name. It does so on every set, even when the value is
        /// unchanged. The name string must equal the property name exactly as spelled, or listeners
        /// bound to the property receive no notification.
        /// </summary>
        public Microsoft.Windows.Controls.WindowState RouteValidationWindowState
        {
            get { return routeValidationWindowState; }
            set
            {
                routeValidationWindowState = value;
                RaisePropertyChanged("RouteValidationWindowState");
            }
        }

        public Microsoft.Windows.Controls.WindowState EquimentSelectorWindowState
        {
            get { return equimentSelectorWindowState; }
            set
            {
                equimentSelectorWindowState = value;
                RaisePropertyChanged("EquimentSelectorWindowState");
            }
        }


        public Microsoft.Windows.Controls.WindowState OtherInfoSelectorWindowState
        {
            get { return otherInfoSelectorWindowState; }
            set
            {
                otherInfoSelectorWindowState = value;
                RaisePropertyChanged("OtherInfoSelectorWindowState");
            }
        }

        public Microsoft.Windows.Controls.WindowState AirportInformationWindowState
        {
            get { return airportInformationWindowState; }
            set
            {
                airportInformationWindowState = value;
                RaisePropertyChanged("AirportInformationWindowState");
            }
        }
        /// <summary>
        /// Carries a module specification and a user together as one object. Both properties are
        /// settable and start out null.
        /// </summary>
        private class ModuleOpenSpecificationObject
        {
            public IModuleSpecification ModuleSpecificatin { get; set; }
            public ASInterfaces.UserInterfaces.IUser User { get; set; }
        }

        /// <summary>
        /// Sets the state through the property rather than the field, so a change notification is
        /// raised for RouteValidationWindowState. Calling this while the state is already Open
        /// simply raises the notification again.
        /// </summary>
        private void OpenValidateRouteWindow()
        {
            RouteValidationWindowState = Microsoft.Windows.Controls.WindowState.Open;
        }
	} // end MainViewModel
}
