/*
 * Presents the loaded flight to the planning screen as bindable properties, reading from and
 * writing to Flight and FlightDataController and raising change notifications after each write. A
 * set of view flags stays mutually exclusive: each setter first calls ClearVisibleViews, and
 * ChangeVisibility maps a view name to one flag and records it as VisibleHeader. Wind selection
 * stores the chosen type on Flight and then re-checks forecast availability, which drives
 * IsWindWarningVisible and WindWarningContent. Route, title, hover-text and special-condition
 * properties are computed on each read from the same flight state. The can-execute predicates
 * decide whether the ETOPS, PDP and risk-assessment actions may run.
 */
using System;
using System.Collections.ObjectModel;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.ComponentModel;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using SelnoTix.FlightPlanning.ViewModel.Map;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Domain.ASRoute;
using Infrastructure.BaseClasses;
using Microsoft.SqlServer.Types;
using SelnoTix.FlightPlanning.View;
using SelnoTix.UIUtilities.ASAirportSelector;

#pragma warning disable 1591

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel
    {
        #region Selected LoadType
        /// <summary>
        /// Gets or sets the selected loadType.
        /// </summary>
        /// <value>The type of the selected load.</value>
        public IELoadType SelectedLoadType
        {
            get
            {
                // A null result here lets bindings show no selection before a flight is loaded.
                if (Flight == null) return null;

                return Flight.SelectedLoadType;

            }

            set
            {
                if (Flight == null) return;

                // The current passenger count is kept here so it can be written back after the
                // load type changes.
                var crewCount = TotalPax;
                // TotalPax is zeroed while the type is switched and then set back, so the same
                // count goes through the TotalPax setter again under the new load type.
                TotalPax = 0;

                Flight.SelectedLoadType = value;

                TotalPax = crewCount;

                // A new load type clears the entered load value and turns off maximum cargo, so
                // the user enters the load again for the new type.
                LoadValue = 0;
                UseMaxCargo = false;
                RaisePropertyChanged(() => SelectedLoadType);
                RaisePropertyChanged(() => SelectedLoadTypeName);
                RaisePropertyChanged(() => TotalPax);
            }
        }

        public string SelectedLoadTypeName
        {
            // Reads Name from SelectedLoadType with no null check, so the getter needs a flight
            // with a load type selected.
            get { return SelectedLoadType.Name; }
        }
        #endregion

        #region crewPopup
        /// <summary>
        /// Backing field for ShowCrewPopup, which is the only code that changes it; it starts
        /// hidden.
        /// </summary>
        bool _showCrewPopup = false;

        public bool ShowCrewPopup
        {
            get { return _showCrewPopup; }
            set
            {
                _showCrewPopup = value;
                RaisePropertyChanged(() => ShowCrewPopup);
            }
        }

        /// <summary>
        /// Pilot in command, held by FlightDataController rather than by this view model.
        /// </summary>
        public ICrewMember PIC
        {
            get
            {
                return FlightDataController.PIC;
            }
            set
            {
                // The cast means the value must be a SelnoTix.Domain.Crew.ECrewMember or null; any
                // other ICrewMember implementation throws InvalidCastException.
                FlightDataController.PIC = (SelnoTix.Domain.Crew.ECrewMember)value;
                RaisePropertyChanged(() => PIC);

            }
        }

        public ICrewMember FO
        {
            get
            {
                return FlightDataController.FO;
            }
            set
            {
                // Same cast as PIC: only ECrewMember instances or null can be stored as first
                // officer.
                FlightDataController.FO = (SelnoTix.Domain.Crew.ECrewMember)value;
                RaisePropertyChanged(() => FO);

            }
        }
        /// <summary>
        /// Builds the crew member IDs of every CA-type crew entry in the aircraft structure as one
        /// space-separated string.
        /// </summary>
        public string CAList
        {
            get
            {
                // The string is rebuilt from scratch on each read, so a value assigned through the
                // setter lasts only until the next get.
                _CAList = string.Empty;
                if (AircraftState != null)
                {
                    // The structure must be an EStructure, or this cast throws; the result can be
                    // null or empty, and both give an empty string.
                    List<IECrew> caCrew = ((SelnoTix.Domain.Aircraft.EStructure)AircraftState.Structure).CrewCompartmentList.GetCrewByType(CrewType.CA);

                    if (caCrew != null && caCrew.Count > 0)
                    {
                        foreach (IECrew crew in caCrew)
                        {
                            SelnoTix.Domain.Crew.ECrew ecrew = (SelnoTix.Domain.Crew.ECrew)crew;
                            // Each ID gets a trailing space, so crew members with IDs 12 and 40
                            // yield "12 40 " with the final space kept.
                            _CAList += ecrew.CrewMember.CrewMemberID + " ";
                        }
                    }
                }

                return _CAList;
            }
            set { _CAList = value; }
        }
        public string ACMList
        {
            get
            {
                // This works the same way as CAList, but for crew of type ACM.
                _ACMList = string.Empty;
                if (AircraftState != null)
                {
                    List<IECrew> acmCrew = ((SelnoTix.Domain.Aircraft.EStructure)AircraftState.Structure).CrewCompartmentList.GetCrewByType(CrewType.ACM);

                    if (acmCrew != null && acmCrew.Count > 0)
                    {
                        foreach (IECrew crew in acmCrew)
                        {
                            SelnoTix.Domain.Crew.ECrew ecrew = (SelnoTix.Domain.Crew.ECrew)crew;
                            _ACMList += ecrew.CrewMember.CrewMemberID + " ";
                        }
                    }
                }

                return _ACMList;
            }
            set { _ACMList = value; }
        }

        /// <summary>
        /// Great-circle distance to the destination, passed through formatDistance before display;
        /// the three properties below do the same for the alternates and departure alternate.
        /// </summary>
        public ASLength GreatcircleDistance
        {
            get
            {
                return formatDistance(FlightDataController.GreatcircleDistance);
            }
        }
        public ASLength ALT1GreatcircleDistance
        {
            get
            {
                return formatDistance(FlightDataController.ALT1GreatcircleDistance);
            }
        }


        public ASLength ALT2GreatcircleDistance
        {
            get
            {
                return formatDistance(FlightDataController.ALT2GreatcircleDistance);
            }
        }


        public ASLength DALTGreatcircleDistance
        {
            get
            {
                return formatDistance(FlightDataController.DALTGreatcircleDistance);
            }
        }

        #endregion

        #region Visibility Views

        public RelayCommand<string> VisibilityCommand
        {
            get
            {
                return this.visibilityCommand;
            }
        }

        /// <summary>
        /// Turns on the view named by source; the strings must match the cases exactly, including
        /// spaces and capitals, e.g. "Flight Envelope" or "ATC Sheet".
        /// </summary>
        private void ChangeVisibility(string source)
        {
            switch (source)
            {
                case "Map":
                    MapVisible = true;
                    break;
                case "Flightlog":
                    FlightLogVisible = true;
                    break;
                case "WX":
                    WXVisible = true;
                    break;
                case "NOTAMS":
                    NotamsVisible = true;
                    break;
                case "Charts":
                    RsChartsVisible = true;
                    break;
                case "ATC Sheet":
                    ATCSheetVisible = true;
                    break;
                case "Flight Envelope":
                    EnvelopeVisibile = true;
                    break;
                case "MEL":
                    MELVisible = true;
                    break;
                case "Risk Assessment":
                    RiskAssessmentVisible = true;
                    break;
                case "Runway Analysis":
                    RunwayAnalysisVisible = true;
                    break;
                case "Single Engine Operations":
                    SingleEngineOpsVisible = true;
                    break;
                case "Log":
                    FlightMessageLogVisible = true;
                    break;

                // An unknown name changes no view flag, but the header below is still set to it.
                default:
                    break;
            }

            // The header is set even when the chosen view was already visible and its setter
            // therefore did nothing.
            VisibleHeader = source;
        }

        public string VisibleHeader
        {
            get
            {
                return this.visibleHeader;
            }
            set
            {
                this.visibleHeader = value;
                this.RaisePropertyChanged("VisibleHeader");
            }
        }

        /// <summary>
        /// Each view flag setter follows one pattern: when the value changes, all flags are cleared
        /// and notified first, and then this flag takes the new value. For example, setting
        /// WXVisible while MapVisible is true clears Map, raises twelve notifications, sets WX true
        /// and raises WXVisible once more.
        /// </summary>
        public bool MapVisible
        {
            get { return this.mapVisible; }
            set
            {
                // Setting a visible flag to false also goes through ClearVisibleViews, so the
                // result is that no view is visible.
                if (this.mapVisible != value)
                {
                    ClearVisibleViews();
                    this.mapVisible = value;
                    this.RaisePropertyChanged("MapVisible");
                }
            }
        }

        public bool FlightLogVisible
        {
            get { return this.flightLogVisible; }
            set
            {
                if (this.flightLogVisible != value)
                {
                    ClearVisibleViews();
                    this.flightLogVisible = value;
                    this.RaisePropertyChanged("FlightLogVisible");
                }
            }
        }

        public bool WXVisible
        {
            get { return this.wxVisible; }
            set
            {
                if (this.wxVisible != value)
                {
                    ClearVisibleViews();
                    this.wxVisible = value;
                    this.RaisePropertyChanged("WXVisible");
                }
            }
        }

        public bool NotamsVisible
        {
            get { return this.notamsVisible; }
            set
            {
                if (this.notamsVisible != value)
                {
                    ClearVisibleViews();
                    this.notamsVisible = value;
                    this.RaisePropertyChanged("NotamsVisible");
                }
            }
        }

        public bool RsChartsVisible
        {
            get { return this.rsChartsVisible; }
            set
            {
                if (this.rsChartsVisible != value)
                {
                    ClearVisibleViews();
                    this.rsChartsVisible = value;
                    this.RaisePropertyChanged("RsChartsVisible");
                }
            }
        }

        public bool ATCSheetVisible
        {
            get { return this.atcSheetVisible; }
            set
            {
                if (this.atcSheetVisible != value)
                {
                    ClearVisibleViews();
                    this.atcSheetVisible = value;
                    this.RaisePropertyChanged("ATCSheetVisible");
                }
            }
        }

        public bool EnvelopeVisibile
        {
            get { return this.envelopeVisibile; }
            set
            {
                if (this.envelopeVisibile != value)
                {
                    ClearVisibleViews();
                    this.envelopeVisibile = value;
                    this.RaisePropertyChanged("EnvelopeVisibile");
                }
            }
        }

        public bool MELVisible
        {
            get { return this.melVisible; }
            set
            {
                if (this.melVisible != value)
                {
                    ClearVisibleViews();
                    this.melVisible = value;
                    this.RaisePropertyChanged("MELVisible");
                }
            }
        }

        public bool RiskAssessmentVisible
        {
            get { return this.riskAssessmentVisible; }
            set
            {
                if (this.riskAssessmentVisible != value)
                {
                    ClearVisibleViews();
                    this.riskAssessmentVisible = value;
                    this.RaisePropertyChanged("RiskAssessmentVisible");
                }
            }
        }

        public bool RunwayAnalysisVisible
        {
            get { return this.runwayAnalysisVisible; }
            set
            {
                if (this.runwayAnalysisVisible != value)
                {
                    ClearVisibleViews();
                    this.runwayAnalysisVisible = value;
                    this.RaisePropertyChanged("RunwayAnalysisVisible");
                }
            }
        }

        public bool SingleEngineOpsVisible
        {
            get { return this.singleEngineOpsVisible; }
            set
            {
                if (this.singleEngineOpsVisible != value)
                {
                    ClearVisibleViews();
                    this.singleEngineOpsVisible = value;
                    this.RaisePropertyChanged("SingleEngineOpsVisible");
                }
            }
        }

        public bool FlightMessageLogVisible
        {
            get { return this.flightMessageLogVisible; }
            set
            {
                if (this.flightMessageLogVisible != value)
                {
                    ClearVisibleViews();
                    this.flightMessageLogVisible = value;
                    this.RaisePropertyChanged("FlightMessageLogVisible");
                }
            }
        }
        /// <summary>
        /// Writes the backing fields directly rather than the properties, so the setters' own
        /// clear-and-notify logic is not run again for each flag.
        /// </summary>
        private void ClearVisibleViews()
        {
            this.mapVisible = false;
            this.flightLogVisible = false;
            this.wxVisible = false;
            this.notamsVisible = false;
            this.rsChartsVisible = false;
            this.atcSheetVisible = false;
            this.envelopeVisibile = false;
            this.melVisible = false;
            this.riskAssessmentVisible = false;
            this.runwayAnalysisVisible = false;
            this.singleEngineOpsVisible = false;
            this.flightMessageLogVisible = false;

            // Bindings get a notification for every flag, because any of them may have been true
            // before the clear.
            this.RaisePropertyChanged("MapVisible");
            this.RaisePropertyChanged("FlightLogVisible");
            this.RaisePropertyChanged("WXVisible");
            this.RaisePropertyChanged("NotamsVisible");
            this.RaisePropertyChanged("RsChartsVisible");
            this.RaisePropertyChanged("ATCSheetVisible");
            this.RaisePropertyChanged("EnvelopeVisibile");
            this.RaisePropertyChanged("MELVisible");
            this.RaisePropertyChanged("RiskAssessmentVisible");
            this.RaisePropertyChanged("RunwayAnalysisVisible");
            this.RaisePropertyChanged("SingleEngineOpsVisible");
            this.RaisePropertyChanged("FlightMessageLogVisible");
        }



        #endregion

        #region Enabled View Flags

        /// <summary>
        /// Gates the fields that identify a flight (number, date, departure time, airports): they
        /// are editable only while a flight is loaded and WasUploadedToBrarafen is false.
        /// </summary>
        public bool AreUniqueFieldsEnabled
        {
            get
            {
                // A missing flight counts as disabled, so the hover strings below show their
                // locked variant when no flight is loaded.
                return Flight != null && Flight.WasUploadedToBrarafen == false;                
            }
        }

        public bool IsDepartureAirportEnabled
        {
            get
            {
                // The departure airport is locked under the same rule and also for reclearance
                // flights, whose departure is fixed.
                return Flight != null && Flight.WasUploadedToBrarafen == false && Flight.IsReclearenceFlight == false;
            }
        }

        #endregion

        /// <summary>
        /// Creates a new DispatchView on each call and binds it to the shared DispatchViewModel
        /// instance.
        /// </summary>
        private SelnoTix.FlightPlanning.View.DispatchView InitializeDispatchView()
        {
            var dispatchView = new SelnoTix.FlightPlanning.View.DispatchView();
            dispatchView.DataContext = DispatchViewModel;
            return dispatchView;
        }

        /// <summary>
        /// Converts the current flight log to a DTO and hands it to the application-wide event bus
        /// for manual ATC editing, with the wait cursor shown for the whole time.
        /// </summary>
        private void EditATCManuallyClicked(object sender, EventArgs e)
        {            
            using (new WindowWaitCursor())
            {
                var flightLog = DTOFlightLogConverter.ToDTOFlightLog(Flight, FlightDataController.FlightLog);

                // Handlers read Data by position: index 0 is the flight log DTO, 1 the AFTN
                // addresses of the log, and 2 the flight's user; the identifier string must match
                // the subscriber exactly.
                Module.RaiseApplicationEvent(new ApplicationEvent
                {
                    Data = new object[] { flightLog, FlightDataController.FlightLog.AFTNAddresses, Flight.User },
                    EventIdentifier = "EditFlightManually"
                });
            }           
        }

        #region WindSelector

        /// <summary>
        /// to be called when aircraft is changed.  Check if winds are valid and
        /// decide to show them
        /// </summary>
        private void CheckWindOptions()
        {
            // With no controller, flight or wind type there is nothing to check, so the warning
            // keeps whatever state it had.
            if ((FlightDataController == null) || (Flight == null) || SelectedWindType == null)
            {
                return;
            }
            else if (IsWindStatusValid(Flight))
            {
                // IsWindStatusValid already sets this flag itself; these branches write the same
                // value again.
                IsWindWarningVisible = false;
            }
            else
            {
                IsWindWarningVisible = true;
            }
        }


        // Check if winds are OK
        private bool IsWindStatusValid(EFlightSpecification flightSpec)
        {
            // A missing specification counts as valid, so no warning is shown.
            if (flightSpec == null) return true;

            // Only forecasted wind types can fail: historical, fixed-component and customized
            // types always pass. A forecasted type fails when the controller has no forecast for
            // the flight's departure time.
            if (flightSpec.SelectedWindType.IsForecastedType && !FlightDataController.AreForecastedWindsAvailable(flightSpec.DepartureTime))
            {
                // The content is replaced rather than appended on each failed check, so an earlier
                // message does not pile up.
                WindWarningContent = "No valid wind data for the time of this flight";
                var material = FlightDataController.GetForecastedWindsAvailability();
                if (!string.IsNullOrEmpty(material))
                {
                    // Any availability text the controller reports goes on a new line beneath the
                    // main message.
                    WindWarningContent += String.Format("\r\n{0}", material);
                }

                IsWindWarningVisible = true;
                return false;
            }            

            // On success only the visibility is reset; the last warning text stays in
            // WindWarningContent but is hidden.
            IsWindWarningVisible = false;
            return true;
        }

        public IEWindType SelectedWindType
        {
            get
            {
                if (Flight == null) return null;

                return Flight.SelectedWindType;
            }

            set
            {
                if (Flight == null) return;

                // The type is stored before the check so CheckWindOptions tests the new type
                // against the departure time.
                Flight.SelectedWindType = value;

                CheckWindOptions();
                // Choosing the customized historical type opens its options panel; choosing
                // another type leaves the panel as it was.
                if (value is CustomizedHistoricalWindType)
                {
                    CustomizedWindsViewModel.Show = true;  
                }

                RaisePropertyChanged(() => SelectedWindType);
                // The name is notified as well because SelectedWindTypeName is derived from this
                // property and has no setter.
                RaisePropertyChanged(() => SelectedWindTypeName);
            }
        }

        public int SelectedWindTypeValue
        {
            get
            {
                // Without a flight the numeric value reads as 0 and writes are ignored.
                if (Flight == null) return 0;

                return Flight.SelectedWindTypeValue;
            }

            set
            {
                if (Flight == null) return;

                Flight.SelectedWindTypeValue = value;

                RaisePropertyChanged(() => SelectedWindTypeValue);
            }
        }

        public string SelectedWindTypeName
        {
            get
            {
                // Returns an empty string rather than null so bound text fields show nothing when
                // no flight or type is set.
                if (SelectedWindType == null) return "";

                return SelectedWindType.Name;
            }
        }

        /// <summary>
        /// Unlike the view flags, this setter and the one for WindWarningContent raise change
        /// notifications even when the value is unchanged.
        /// </summary>
        bool m_IsWindWarningVisible = false;
        public bool IsWindWarningVisible
        {
            get
            {
                return m_IsWindWarningVisible;
            }
            set
            {
                m_IsWindWarningVisible = value;
                RaisePropertyChanged(() => IsWindWarningVisible);
            }
        }
        string m_WindWarningContent = string.Empty;
        public string WindWarningContent
        {
            get
            {
                return m_WindWarningContent;
            }
            set
            {
                m_WindWarningContent = value;
                RaisePropertyChanged(() => WindWarningContent);
            }
        }

        public ObservableCollection<IEWindType> WindOptions { get; set; }

        /// <summary>
        /// Fills the wind selector with one new instance of each of the four wind types, in this
        /// fixed display order; each call replaces the collection with fresh instances.
        /// </summary>
        private void InitializeWindOptionSelector()
        {
            WindOptions = new ObservableCollection<IEWindType>{
                            new SelnoTix.Domain.ASFlight.FlightSpecification.ForecastedWindType(),
                            new SelnoTix.Domain.ASFlight.FlightSpecification.HistoricalWindType(),
                            new SelnoTix.Domain.ASFlight.FlightSpecification.FixedComponentWindType(),
                            new SelnoTix.Domain.ASFlight.FlightSpecification.CustomizedHistoricalWindType()
            };
        }

        /// <summary>
        /// Shares the same Show flag as the customized winds view model, so the SelectedWindType
        /// setter and this property open and close the same panel.
        /// </summary>
        public bool ShowCustomizedWindOptions
        {
            get
            {
                return CustomizedWindsViewModel.Show;
            }
            set
            {
                CustomizedWindsViewModel.Show = value;
                RaisePropertyChanged(() => ShowCustomizedWindOptions);
            }
        }

        /// <summary>
        /// Returns the CustWindsViewModel instance; CustomizedWindsViewModel reads through this
        /// method, so both give the same object.
        /// </summary>
        public CustomizedHistoricalWindsViewModel GetCustomizedHistoricalWindsViewModel()
        {
            return CustWindsViewModel;
        }
        public CustomizedHistoricalWindsViewModel CustomizedWindsViewModel
        {
            get { return GetCustomizedHistoricalWindsViewModel(); }
        }

        /// <summary>
        /// Month range of the customized historical wind, or empty for any other wind type; Flight
        /// is dereferenced without a check, so a flight must be loaded.
        /// </summary>
        public string CustomizedHistoricalWindsSelectedMonths
        {
            get
            {
                var data = string.Empty;
                if (Flight.SelectedWindType is CustomizedHistoricalWindType)
                {                                       
                   data = ((CustomizedHistoricalWindType)Flight.SelectedWindType).IncludedMonthsRange;
                }
                return data;
            }
            
        }

        public string CustomizedHistoricalWindsProbability
        {
            get
            {
                var data = string.Empty;
                if (Flight.SelectedWindType is CustomizedHistoricalWindType)
                {
                    var customizedHistoricalWind = ((CustomizedHistoricalWindType) Flight.SelectedWindType);
                    // A probability is shown only when at least one month is included, e.g.
                    // Probability 75 with months selected gives "75 %", and no months gives an
                    // empty string.
                    if (customizedHistoricalWind.IncludedMonths.Count > 0)
                    {
                        data = customizedHistoricalWind.Probability + " %";
                    }                    
                }
                return data;
            }
            
        }

        #endregion

        /// <summary>
        /// Gets the special conditions text.
        /// </summary>
        /// <value>The special conditions text.</value>
        public string SpecialConditionsText
        {
            get
            {
                // Builds a short label of the flight's special conditions, joined with " & ".
                string special = string.Empty;

                if (Flight.IsExOPSFlight)
                {
                    // The ETOPS part carries the icing percentage, e.g. an icing percentage of 5
                    // gives "ETP/ETOPS (5%)".
                    special = "ETP/ETOPS";

                    special += string.Format(" ({0}%)", Flight.IcingPercentage);
                }

                // Only the first of RCF, ERA and IAP that applies is added, because each branch
                // returns at once. For example, an ETOPS flight with both RCF and ERA reads
                // "ETP/ETOPS (5%) & RCF".
                if (Flight.IsReducedContingencyFuel)
                {
                    if (!string.IsNullOrEmpty(special))
                    {
                        special += " & ";
                    }
                    special += "RCF";
                    return special;
                }

                if (Flight.IsERAFlight)
                {
                    if (!string.IsNullOrEmpty(special))
                    {
                        special += " & ";
                    }
                    special += "ERA";
                    return special;
                }

                if (Flight.ShouldUseIsolatedAerodromeProcedure)
                {
                    if (!string.IsNullOrEmpty(special))
                    {
                        special += " & ";
                    }

                    special += "IAP";

                    return special;
                }

                // Reached when none of RCF, ERA or IAP applies, giving either the ETOPS part alone
                // or an empty string.
                return special;
            }
        }

        /// <summary>
        /// Picks the window title by priority: reclearance, then ETOPS, then a plain route, and
        /// falls back to a generic title when airports or the departure date are missing.
        /// </summary>
        private void SetTitle()
        {
            // A departure date still at DateTime.MinValue counts as not yet entered, so no
            // airport-and-date title is built from it.
            if (Flight != null && Flight.IsReclearenceFlight && DestinationAirport != null && DepartureDate > DateTime.MinValue)
            {
                // Reclearance titles show only the destination identifier and the departure time
                // in the "yyyyMMdd HH:mm" format.
                Title = string.Format("RIF - {0} - {1}", DestinationAirport.Airport.Identifier,DepartureDate.ToString("yyyyMMdd HH:mm"));                
            }
            else if (DepartureAirport != null && DestinationAirport != null && DepartureDate > DateTime.MinValue && FlightDataController.FlightSpec.IsExOPSFlight)
            {                
                // The ETOPS check reads the controller's FlightSpec rather than Flight, and adds
                // the "(ETOPS)" prefix before the usual airport-and-time title.
                Title = string.Format("({3}) {0} - {1} - {2}", DepartureAirport.Airport.Identifier, DestinationAirport.Airport.Identifier, DepartureDate.ToString("yyyyMMdd HH:mm"),"ETOPS");                
            }
            else if (DepartureAirport != null && DestinationAirport != null && DepartureDate > DateTime.MinValue)
            {
                Title = string.Format("{0} - {1} - {2}", DepartureAirport.Airport.Identifier, DestinationAirport.Airport.Identifier, DepartureDate.ToString("yyyyMMdd HH:mm"));
            }
            else
            {
                Title = "Flight Planning";
                
            }

            // The title is notified even when the chosen text has not changed.
            RaisePropertyChanged(() => Title);
        }

        /// <summary>
        /// Hover text for the flight number label; the four properties below follow the same rule
        /// for their own fields.
        /// </summary>
        public string FLTNumberLabelHoverString
        {
            get
            {
                var message = HoverStrings.FlightViewModel_FltNumberLabelContent_Hover;
                if (this.AreUniqueFieldsEnabled == false)
                {
                    // When the field is locked, {3} is a newline used twice, so the text reads:
                    // lock reason, blank line, normal hover text, blank line, then the hint about
                    // creating a copy.
                    message = string.Format("{0}{3}{3}{1}{3}{3}{2}", HoverStrings.FieldIsLockedDueToFlightDispatchedLabelHoverText, message, HoverStrings.FieldIsLockedLabelHoverTextCreateCopyHint, Environment.NewLine);
                }

                return message;
            }
        }

        public string DateOfFlightLabelHoverString
        {
            get
            {
                var message = HoverStrings.FlightViewModel_DOFLabelContent_Hover;
                if (this.AreUniqueFieldsEnabled == false)
                {
                    message = string.Format("{0}{3}{3}{1}{3}{3}{2}", HoverStrings.FieldIsLockedDueToFlightDispatchedLabelHoverText, message, HoverStrings.FieldIsLockedLabelHoverTextCreateCopyHint, Environment.NewLine);
                }

                return message;
            }
        }

        public string ScheduledTimeOfDepartureLabelHoverString
        {
            get
            {
                var message = HoverStrings.FlightViewModel_STDLabelContent_Hover;
                if (this.AreUniqueFieldsEnabled == false)
                {
                    message = string.Format("{0}{3}{3}{1}{3}{3}{2}", HoverStrings.FieldIsLockedDueToFlightDispatchedLabelHoverText, message, HoverStrings.FieldIsLockedLabelHoverTextCreateCopyHint,Environment.NewLine);
                }

                return message;
            }
        }

        public string DepartureAirportLabelHoverString
        {
            get
            {
                var message = HoverStrings.FlightViewModel_ADEPLabelContent_Hover;
                if (this.AreUniqueFieldsEnabled == false)
                {
                    message = string.Format("{0}{3}{3}{1}{3}{3}{2}", HoverStrings.FieldIsLockedDueToFlightDispatchedLabelHoverText, message, HoverStrings.FieldIsLockedLabelHoverTextCreateCopyHint, Environment.NewLine);
                }

                return message;
            }
        }

        public string DestinationAirportLabelHoverString
        {
            get
            {
                var message = HoverStrings.FlightViewModel_DESTLabelContent_Hover;
                if (this.AreUniqueFieldsEnabled == false)
                {
                    message = string.Format("{0}{3}{3}{1}{3}{3}{2}", HoverStrings.FieldIsLockedDueToFlightDispatchedLabelHoverText, message, HoverStrings.FieldIsLockedLabelHoverTextCreateCopyHint, Environment.NewLine);
                }

                return message;
            }
        }


        #region RouteSelectors

        /// <summary>
        /// Each route selector for an alternate is enabled only while that alternate airport is
        /// set.
        /// </summary>
        public bool EnableRouteSelectorRouteToAlternate1
        {
            get
            {
                return ALT1 != null;
            }

        }

        public bool EnableRouteSelectorRouteToAlternate2
        {
            get
            {
                return ALT2 != null;
            }
        }

        public bool EnableRouteSelectorRouteToDepartureAlternate
        {
            get
            {
                return DALT != null;
            }
        }

        /// <summary>
        /// Gets or sets the selected route to destination.
        /// </summary>
        /// <value>
        /// The selected route to destination.
        /// </value>
        /// 
        public EFlightRoute SelectedRoute
        {
            // The selected routes live on FlightDataController; this view model only forwards them
            // and raises notifications.
            get
            {
                return FlightDataController.SelectedRoute;
            }
            set
            {
                // Uses != so that assigning the route the controller already holds does not write
                // it again or raise a notification.
                if (FlightDataController.SelectedRoute != value)
                {
                    FlightDataController.SelectedRoute = value;
                    RaisePropertyChanged(() => SelectedRoute);
                }
            }
        }

        public string ATCRoute
        {
            get
            {
                // The route calculated into the flight log takes precedence unless the
                // specification asks to file the specified ATC routing.
                if (FlightDataController.FlightLog != null 
                    && !string.IsNullOrEmpty(FlightDataController.FlightLog.CalculatedATCRoute) 
                    && !FlightDataController.FlightSpec.UseSpecifiedATCRoutingForFiling) 
                {
                    return FlightDataController.FlightLog.CalculatedATCRoute;
                }

                EFlightSpecification spec = FlightDataController.FlightSpec;
                // Falls back to an empty string when there is no specification, no selected route,
                // or the route has no ATC text.
                if (spec == null || SelectedRoute == null || SelectedRoute.ATCRoute == null)
                {
                    return string.Empty;
                }

                // The specification builds the ATC string from the selected route, passing along
                // the same filing flag that was checked above.
                return spec.GetATCRoute(SelectedRoute, spec.UseSpecifiedATCRoutingForFiling);
            }
        }
        /// <summary>
        /// Gets or sets the selected route to alternate1.
        /// </summary>
        /// <value>
        /// The selected route to alternate1.
        /// </value>
        public EFlightRoute SelectedRouteToAlternate1
        {
            get
            {
                return FlightDataController.SelectedRouteToAlternate1;
            }
            set
            {
                if (FlightDataController.SelectedRouteToAlternate1 != value)
                {
                    FlightDataController.SelectedRouteToAlternate1 = value;
                    RaisePropertyChanged(() => SelectedRouteToAlternate1);
                }
            }
        }

        /// <summary>
        /// ATC text of the first alternate's route, or empty when no route or no text exists; the
        /// second alternate and departure alternate properties below work the same way.
        /// </summary>
        public string ALT1ATCRoute
        {
            get
            {
                if (SelectedRouteToAlternate1 == null || SelectedRouteToAlternate1.ATCRoute == null)
                {
                    return string.Empty;
                }
                return SelectedRouteToAlternate1.ATCRoute;
            }
        }

        /// <summary>
        /// Gets or sets the selected route to alternate2.
        /// </summary>
        /// <value>
        /// The selected route to alternate2.
        /// </value>
        public EFlightRoute SelectedRouteToAlternate2
        {
            get
            {
                return FlightDataController.SelectedRouteToAlternate2;
            }
            set
            {
                if (FlightDataController.SelectedRouteToAlternate2 != value)
                {
                    FlightDataController.SelectedRouteToAlternate2 = value;
                    RaisePropertyChanged(() => SelectedRouteToAlternate2);
                }
            }
        }

        public string ALT2ATCRoute
        {
            get
            {
                if (SelectedRouteToAlternate2 == null || SelectedRouteToAlternate2.ATCRoute == null)
                {
                    return string.Empty;
                }
                return SelectedRouteToAlternate2.ATCRoute;
            }
        }

        /// <summary>
        /// Gets or sets the selected route to departure alternate.
        /// </summary>
        /// <value>
        /// The selected route to departure alternate.
        /// </value>
        public EFlightRoute SelectedRouteToDepartureAlternate
        {
            get
            {
                return FlightDataController.SelectedRouteToDAlternate;
            }
            set
            {
                if (FlightDataController.SelectedRouteToDAlternate != value)
                {
                    FlightDataController.SelectedRouteToDAlternate = value;
                    RaisePropertyChanged(() => SelectedRouteToDepartureAlternate);
                }
            }
        }

        public string DALTATCRoute
        {
            get
            {
                if (SelectedRouteToDepartureAlternate == null || SelectedRouteToDepartureAlternate.ATCRoute == null)
                {
                    return string.Empty;
                }
                return SelectedRouteToDepartureAlternate.ATCRoute;
            }
        }

        /// <summary>
        /// These three are plain auto-properties and raise no change notifications.
        /// </summary>
        public bool JAASelected { get; set; }
        public bool FAASelected { get; set; }
        public bool ETPSelected { get; set; }
        #endregion

        public void LoadFlight()
        {
           
        }

        /// <summary>
        /// Draft calculation is allowed only when IsFlightValid reports the flight as valid.
        /// </summary>
        private bool CanPerformDraftCalculation
        {
            get
            {
                return IsFlightValid();
            }
        }

        public void LaunchEropsEtopsAlts()
        {
            // The selector is marked visible before the window is built with the same view model
            // and shown modally.
            ETPETOPSAirportSelectorViewModel.ShowETPETOPSAirportSelectorWindow = true;
            var etpetopsAltlWindow = new ETPETOPSAirportSelectorView(ETPETOPSAirportSelectorViewModel);
            etpetopsAltlWindow.ShowModal();
        }

        public void LaunchRiskAssessment()
        {         
        }
        
	    /// <summary>
	    /// Makes the isolated aerodrome procedure flag follow the PDP planning flag, so turning PDP
	    /// off also clears that procedure.
	    /// </summary>
	    public void LaunchPDPPlanning()
        {
            var spec = FlightDataController?.FlightSpec;

            if(spec == null) return;

            spec.ShouldUseIsolatedAerodromeProcedure = spec.IsPDPPlanningFlight;

            if (spec.IsPDPPlanningFlight)
            {
                // Only an EAirport can be used for the PDP airport, so an ALT1 of another type, or
                // null, leaves the selection alone.
                var alternate1 = spec.ALT1 as EAirport;
                // Preselects ALT1 as the PDP airport only when no en-route alternate has been
                // chosen yet, so a choice the user has already made is not overwritten.
                if (spec.PDPEnrouteAlternateAirport == null && alternate1 != null && RouteViewModel != null)
                {
                    RouteViewModel.SelectedPDPAirport = ConvertSingleAirportToAirportDisplayItem(spec.User, alternate1, FlightDataController.Aircraft);
                }
            }
        }

        /// <summary>
        /// Checks run in order: a missing controller or specification, or a reclearance flight,
        /// blocks at once; then the MEL may turn ETOPS off; then aircraft set to print the
        /// single-engine report, or a missing departure or destination, block regardless of the
        /// MEL.
        /// </summary>
        public bool DoLaunchEropsEtopsAltsCanExecute()
        {
            // ETOPS is allowed by default when the MEL specification has no ETOPS setting.
            var isAllowed = true;

            if (FlightDataController == null || FlightDataController.FlightSpec == null || FlightDataController.FlightSpec.IsReclearenceFlight)
            {
                return false;
            }

            if (FlightDataController.FlightSpec.MelSpecification != null && FlightDataController.FlightSpec.MelSpecification.EtopsAllowed != null)
            {
                // EtopsAllowed wraps a nullable value, so this reads two Value levels; for
                // example, a MEL setting of false makes the command unavailable even with both
                // airports set.
                isAllowed = FlightDataController.FlightSpec.MelSpecification.EtopsAllowed.Value.Value;
            }

            if (FlightDataController.FlightSpec.Aircraft != null && FlightDataController.FlightSpec.Aircraft.ShouldPrintSingleEngineOpsReport)
            {
                return false;
            }

            if (FlightDataController.FlightSpec.DepartureAirport == null || FlightDataController.FlightSpec.DestinationAirport == null)
            {
                return false;
            }

            return isAllowed;
        }
	    public bool DoLaunchPDPPlanningCanExecute()
	    {
	        {
	            // Null-conditional access turns a missing controller or specification into null,
	            // which GetValueOrDefault reads as false, so PDP planning stays available without
	            // a loaded flight.
	            bool? reclearenceFlight = FlightDataController?.FlightSpec?.IsReclearenceFlight;
	            if (reclearenceFlight.GetValueOrDefault())
	            {
	                return false;
	            }
	        }

	        return true;
	    }
        public bool DoLaunchRiskAssessment_CanExecute()
        {
            if (FlightDataController?.FlightSpec == null)
            {
                return false;
            }

            // Credentials come from the user's configuration; the configuration is looked up once
            // for each field.
            var user = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(FlightDataController.FlightSpec.User).RiskAssessment.User;
            var password = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(FlightDataController.FlightSpec.User).RiskAssessment.Password;

            // Risk assessment needs a non-local, non-reclearance flight with both credentials
            // non-empty and a flight route set; any one missing makes the command unavailable.
            return !FlightDataController.FlightSpec.IsLocalFlight && !FlightDataController.FlightSpec.IsReclearenceFlight  
                && !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password) 
                && FlightDataController.FlightSpec.FlightRoute !=null;
        }
        
        /// <summary>
        /// Mass unit for the aircraft's weights: the aircraft type's weight unit when the aircraft,
        /// its type and that unit are all set, otherwise s_DefaultMassUnit.
        /// </summary>
        protected IMassUnit getACMassUnit()
        {

            if (Aircraft?.Type?.WeightUnit != null)
            {
                return Aircraft.Type.WeightUnit;
            }

            return s_DefaultMassUnit;
        }
	}
}
