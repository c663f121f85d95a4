/*
 * Builds a next-leg flight specification from the current flight's log and opens it for editing.
 * It also provides the two runway analysis ribbon commands and the ribbon groups that bind to this
 * view model. CreateNextLeg reads FlightDataController.FlightLog, whose parent specification
 * supplies airports, aircraft, loads and crew, while the log itself supplies arrival time and
 * fuel. The new specification gets the program version and is published as an "EditFlight"
 * application event. The ribbon is built into a new collection and assigned to RibbonItems in one
 * step, and its option checkboxes bind two-way to properties under Flight.
 */
using Infrastructure.BaseClasses;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.FlightPlanning.View;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.Utility.ASUnits.ASMass;
using log4net;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SelnoTix.UIInfrastructure.ViewModels;
using System.Windows.Data;
using SelnoTix.Domain.ASRoute.ExtentionMethods;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.UIInfrastructure;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using System.Linq.Expressions;
using System.Windows.Threading;
using System.Windows.Media;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using ASConfiguration;
using CErrorController;
using System.Windows;
using Telerik.Windows.Controls;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, Utilities.ASDesignPatterns.ASObserverPattern.IObserver, IGuideEnabledViewModel
    {
        /// <summary>
        /// Created lazily on first get and then reused, so every binding shares one command
        /// instance and one CanExecute predicate.
        /// </summary>
        private RelayCommand _createRWATLRCommand;
        public RelayCommand CreateRWATLRCommand
        {
            get
            {
                if (this._createRWATLRCommand == null)
                {
                    this._createRWATLRCommand = new RelayCommand(ExecuteTLRReport, CanExecuteTLRReport);
                }
                return this._createRWATLRCommand;
            }
        }

        /// <summary>
        /// Passes the request to the runway analysis view model; CanExecuteTLRReport enables the
        /// command only when the same cast succeeds and the application is online.
        /// </summary>
        private void ExecuteTLRReport()
        {
            (RunwayAnalysisViewModel as AeroDataRunwayAnalysisViewModel).CreateTLReport();
        }

        private bool CanExecuteTLRReport()
        {
            // Offline mode disables the report no matter what state the runway analysis view model
            // is in.
            if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
                return false;

            var vm = RunwayAnalysisViewModel as AeroDataRunwayAnalysisViewModel;

            // Returns false when the runway analysis view model is absent or of another type,
            // because the `as` cast yields null.
            return vm != null && vm.CanExecuteTLRReport;
        }

        /// <summary>
        /// Created lazily like the TLR command; the command's enabled state comes from
        /// CanExecuteAdvancedAnalysis.
        /// </summary>
        private RelayCommand _createAdvancedRWACommand;
        public RelayCommand CreateAdvancedRWACommand
        {
            get
            {
                if (this._createAdvancedRWACommand == null)
                {
                    this._createAdvancedRWACommand = new RelayCommand(ExecuteAdvancedAnalysis, CanExecuteAdvancedAnalysis);
                }
                return this._createAdvancedRWACommand;
            }
        }

        /// <summary>
        /// The null case and any exception both lead to the same ErrorStop message for the user,
        /// tagged with the flight's UniqueId or null, plus a critical log entry. The two log texts
        /// differ, so the log shows which case happened.
        /// </summary>
        private void ExecuteAdvancedAnalysis()
        {
            try
            {
                var vm = RunwayAnalysisViewModel as AeroDataRunwayAnalysisViewModel;

                if (vm == null)
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ErrorStop, "An error occurred during Advanced Runway Analysis. For troubleshooting details, please refer to the log file.", FlightDataController?.FlightSpec?.UniqueId);
                    m_log.CriticalError("An error occurred during Advanced Runway Analysis. AnalysisViewModel is null.");
                    return;
                }

                vm.DoAdvancedRWAnalysis();
            }
            catch (Exception ex)
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.ErrorStop, "An error occurred during Advanced Runway Analysis. For troubleshooting details, please refer to the log file.", FlightDataController?.FlightSpec?.UniqueId);
                m_log.CriticalError("An error occurred during Advanced Runway Analysis.", ex);
            }
        }

        /// <summary>
        /// Follows the same rules as CanExecuteTLRReport: it returns false when offline and
        /// otherwise reads the analysis view model's own flag.
        /// </summary>
        private bool CanExecuteAdvancedAnalysis()
        {
            if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
                return false;

            var vm = RunwayAnalysisViewModel as AeroDataRunwayAnalysisViewModel;

            return vm != null && vm.CanExecuteAdvancedAnalysis;
        }

        public string CompanyFuelAlias { get; private set; }

        public string HoldingFuelAlias { get; private set; }

        public string ExtraFuelAlias { get; private set; }

        /// <summary>
        /// Builds the next leg from the current flight log, stamps it with the controller's program
        /// version, and raises the edit event. Any exception from CreateNextLegFlight reaches the
        /// caller, because only RaiseEditFlightEvent catches errors.
        /// </summary>
        private void CreateNextLeg()
        {
            var nextLegFlightSpec = CreateNextLegFlight(FlightDataController.FlightLog);
            nextLegFlightSpec.ApplicationVersion = FlightDataController.PPS8ProgramVersion;
            RaiseEditFlightEvent(nextLegFlightSpec);
        }

        /// <summary>
        /// Starts a new specification with a fresh Guid for the same user and fills it from the
        /// previous flight in a fixed order. InitializeAircraft must run before the cargo, pax and
        /// crew steps, because they read nextLegFlightSpec.AircraftState. InitializeSTD must run
        /// before the local time block, which reads DepartureTime.
        /// </summary>
        private EFlightSpecification CreateNextLegFlight(EFlightLog flightLog)
        {
            // The flight log's parent must be an EFlightSpecification; if it is not, the whole
            // operation fails with an exception.
            var flightSpec = flightLog.Parrent as EFlightSpecification;

            if (flightSpec == null)
            {
                throw new Exception("Error creating Next Leg Flight - source Flightspecification is missing");
            }

            var nextLegFlightSpec = new EFlightSpecification(flightSpec.User, Guid.NewGuid());
            InitializeAirports(flightSpec, nextLegFlightSpec);
            InitializeAircraft(flightSpec, nextLegFlightSpec);
            // The next leg gets a recalculated flight level rather than the previous one, while
            // the FMS upload and ATC flight type flags are copied.
            nextLegFlightSpec.ShouldInitializeFlightlevel = true;
            nextLegFlightSpec.ShouldUploadFMS = flightSpec.ShouldUploadFMS;
            nextLegFlightSpec.ATCTypeOfFlight = flightSpec.ATCTypeOfFlight;
            InitializeSTD(flightLog, nextLegFlightSpec);
            InitializeFuelAndFuelPolicy(flightLog, nextLegFlightSpec);
            nextLegFlightSpec.IncludeSIDSTARInATCRoute = flightSpec.IncludeSIDSTARInATCRoute;
            nextLegFlightSpec.IncludeSIDInATCRoute = flightSpec.IncludeSIDInATCRoute;
            nextLegFlightSpec.IncludeSTARInATCRoute = flightSpec.IncludeSTARInATCRoute;
            InitializeCargoLuggage(flightSpec, nextLegFlightSpec);
            InitializePAX(flightSpec, nextLegFlightSpec);
            InitializeCrew(flightSpec, nextLegFlightSpec);
            nextLegFlightSpec.AutoManual = flightSpec.AutoManual;
            nextLegFlightSpec.IsCreatedAsNextLegFlight = true;

            // Local departure time is set only when the user's configuration turns on local time
            // and the new departure airport has a known position. Otherwise DepartureLocalTime is
            // left untouched.
            if (ConfigurationUtilities.ConfigurationHelper.GetConfiguration(flightSpec.User).Features.LocalTimeOnBool && nextLegFlightSpec.DepartureAirport != null && nextLegFlightSpec.DepartureAirport.Position != null)
            {
                ISphericalCoordinate coord = nextLegFlightSpec.DepartureAirport.Position;
                nextLegFlightSpec.DepartureLocalTime = new SelnoTix.Domain.Flight.ASLocalTimeAdapter().GetLocalTime(coord.Latitude, coord.Longitude, nextLegFlightSpec.DepartureTime);
            }

            // Marks the specification as next-leg planning, together with IsCreatedAsNextLegFlight
            // set above.
            nextLegFlightSpec.FlightPlanningUseCase = SelnoTix.Domain.ASInterfaces.Enums.EFlightPlanningUseCase.NextLeg;
            return nextLegFlightSpec;
        }

        /// <summary>
        /// Gives the next leg a manually specified fuel policy. It uses the previous flight's
        /// NextLegFuel when that is set and not zero. Otherwise it uses the total fuel left in the
        /// tanks at on-block. If neither yields fuel, no policy is assigned and the new
        /// specification keeps its default.
        /// </summary>
        private void InitializeFuelAndFuelPolicy(EFlightLog flightLog, EFlightSpecification nextLegFlightSpec)
        {
            m_log.Debug("InitializeFuelAndFuelPolicy");

            // Either missing parent or a non-specification parent ends the method quietly, unlike
            // CreateNextLegFlight, which throws in that case.
            if (flightLog == null || flightLog.Parrent == null)
            {
                return;
            }

            var flightSpec = flightLog.Parrent as EFlightSpecification;

            if (flightSpec == null)
            {
                return;
            }

            var fuelConsumed = ASMass.Create();

            // A value entered by the user takes priority. For example, NextLegFuel = 0 falls
            // through to the on-block tank total, while NextLegFuel = 3 t is used as it is.
            if (flightSpec.NextLegFuel == null || flightSpec.NextLegFuel.IsZero())
            {
                if (flightLog != null)
                {
                    fuelConsumed = flightLog.AircraftOnBlockState.Structure.FuelTankList.TotalFuelWeight();
                }
            }
            else
            {
                fuelConsumed = flightSpec.NextLegFuel;
            }

            // A zero result, such as empty tanks at on-block with no NextLegFuel, leaves the fuel
            // policy unchanged.
            if (fuelConsumed == null || fuelConsumed.IsZero())
            {
                return;
            }

            Domain.ASInterfaces.EntityInterfaces.FuelLoadPolicyType policyType = Domain.ASInterfaces.EntityInterfaces.FuelLoadPolicyType.ManuallySpecifiedPolicy;
            ASMass unitReserves = flightSpec.CompanyFuel;
            // Company fuel from the previous flight becomes the unit reserves, and
            // ReferenceFlightFuelOut is passed as the next-leg setting.
            Domain.ASFlight.Entity.EFuelPolicy fuelPolicy = Domain.ASFlight.Entity.EFuelPolicyFactory.CreateFuelPolicy(policyType, fuelConsumed, unitReserves, Domain.ASInterfaces.Enums.NextLegFuelPolicySettings.ReferenceFlightFuelOut);
            m_log.DebugFormat("NextLeg FuelPolicy set to ManuallySpecifiedPolicy and fuel: {0}", fuelConsumed.ToString());                                 
            nextLegFlightSpec.FuelPolicy = fuelPolicy;
            // Under-fuel is allowed, so the fixed fuel amount is accepted even if it falls short
            // of what the next leg calculates.
            nextLegFlightSpec.AllowUnderFuel = true;

            // Only the holding fuel type is carried over, and only when both specifications
            // already have a holding fuel specification.
            if (flightSpec.HoldingFuelSpecification != null && nextLegFlightSpec.HoldingFuelSpecification != null)
            {
                nextLegFlightSpec.HoldingFuelSpecification.HoldingFuelType = flightSpec.HoldingFuelSpecification.HoldingFuelType;
            }

            m_log.DebugFormat("Fuel and FuelPolicy set");
        }

        /// <summary>
        /// The previous destination becomes the next departure, and the ZZZZ designator flag moves
        /// from the destination side to the departure side.
        /// </summary>
        private void InitializeAirports(EFlightSpecification flightSpec, EFlightSpecification nextLegFlightSpec)
        {
            m_log.Debug("InitializeAirports");

            nextLegFlightSpec.DepartureAirport = flightSpec.DestinationAirport;
            nextLegFlightSpec.ShouldZZZZBeUsedAsDepartureAirportDesignator = flightSpec.ShouldZZZZBeUsedAsDestinationAirportDesignator;

            // A missing destination runway gives an empty runway name. The SID/STAR options are
            // then derived from the previous specification using that name and the default STAR
            // string.
            var runwayName = flightSpec == null || flightSpec.DestinationRunway == null ? string.Empty : flightSpec.DestinationRunway.Identifier;
            nextLegFlightSpec.SIDSTARCalculationOptions = flightSpec.GetSidStarCalculationSpecification(runwayName, Strings.DefaultStar);

            m_log.DebugFormat("Departure airport and SIDSTARCalculationOptions set");
        }

        /// <summary>
        /// Creates a new aircraft state from the previous flight's aircraft, then copies the
        /// previous state's current configuration into it. A missing aircraft stops next-leg
        /// creation with an ErrorStop ASFlightException.
        /// </summary>
        private void InitializeAircraft(EFlightSpecification flightSpec, EFlightSpecification nextLegFlightSpec)
        {
            m_log.Debug("InitializeAircraft");

            if (flightSpec.Aircraft != null)
            {
                nextLegFlightSpec.AircraftState = flightSpec.Aircraft.CreateStateObject() as Domain.Aircraft.EAircraftState;
            }
            else
            {
                throw new Utility.ASErrorHandling.ASFlightException("Error initializing aircraft", Utility.ASErrorHandling.SeverityLevel.ErrorStop);
            }

            nextLegFlightSpec.AircraftState.CurrentConfiguration = flightSpec.AircraftState.CurrentConfiguration;
            m_log.DebugFormat("Aircraft, State and CurrentConfiguration set");
        }

        /// <summary>
        /// The next departure is the previous departure plus the destination time from the log's
        /// trip package, plus the user's ground time. For example, 10:00 + 2:30 + 45 minutes gives
        /// 13:15. If the log, its parent or FlightDuration is null, DepartureTime keeps its
        /// default.
        /// </summary>
        private void InitializeSTD(EFlightLog flightLog, EFlightSpecification nextLegFlightSpec)
        {
            m_log.Debug("InitializeSTD");

            if (flightLog == null || flightLog.Parrent == null || flightLog.FlightDuration == null)
            {
                return;
            }

            // The user's settings are looked up through the `user` member.
            int groundTimeMinutes = EApplication.GenericInstance.UserInstance(user).UserSettings.GroundTimeMinutes;
            TimeSpan landingTimeToDestination = flightLog.TripPackage.TimePackage.DestinationTime.AsTimeSpan();
            nextLegFlightSpec.DepartureTime = (flightLog.Parrent.DepartureTime + landingTimeToDestination).AddMinutes(groundTimeMinutes);
            m_log.DebugFormat("DepartureTime set");
        }

        /// <summary>
        /// Copies cargo and luggage weight for each compartment by index. If the previous flight
        /// carried maximum cargo, only that flag is copied and the method returns before
        /// AllowCargoOffLoad is copied.
        /// </summary>
        private void InitializeCargoLuggage(EFlightSpecification flightSpec, EFlightSpecification nextLegFlightSpec)
        {
            if (flightSpec.ShouldCarryMaxCargo)
            {
                nextLegFlightSpec.ShouldCarryMaxCargo = flightSpec.ShouldCarryMaxCargo;
                return;
            }

            var previousCargoCompartments = flightSpec.AircraftState.Structure.CargoCompartmentList;

            if (previousCargoCompartments != null)
            {
                var nextLegCargoCompartments = nextLegFlightSpec.AircraftState.Structure.CargoCompartmentList;

                if (nextLegCargoCompartments != null)
                {
                    // The loop runs over the previous flight's compartment count and indexes the
                    // new list at the same position, so both lists must line up item by item.
                    for (int i = 0; i < previousCargoCompartments.StructuralItems.Count; i++)
                    {
                        nextLegCargoCompartments.StructuralItems[i].CargoWeight = previousCargoCompartments.StructuralItems[i].CargoWeight;
                        nextLegCargoCompartments.StructuralItems[i].LuggageWeight = previousCargoCompartments.StructuralItems[i].LuggageWeight;
                    }
                }
            }

            nextLegFlightSpec.AllowCargoOffLoad = flightSpec.AllowCargoOffLoad;
        }

        /// <summary>
        /// Copies the pax load and custom weight for each compartment by index, plus the
        /// standard-luggage flag and AllowPaxOffLoad.
        /// </summary>
        private void InitializePAX(EFlightSpecification flightSpec, EFlightSpecification nextLegFlightSpec)
        {
            var paxCompartments = flightSpec.AircraftState.Structure.PaxCompartmentList;

            if (paxCompartments != null)
            {
                var nextLegPaxCompartments = nextLegFlightSpec.AircraftState.Structure.PaxCompartmentList;

                if (nextLegPaxCompartments != null)
                {
                    nextLegPaxCompartments.StandardLuggageEnabled = paxCompartments.StandardLuggageEnabled;

                    for (int i = 0; i < paxCompartments.StructuralItems.Count; i++)
                    {
                        // EPaxLoad.CreateCopy builds the load for the target compartment from the
                        // source compartment, instead of sharing the source's PaxLoad object.
                        nextLegPaxCompartments.StructuralItems[i].PaxLoad = Domain.Aircraft.EPaxLoad.CreateCopy(paxCompartments.StructuralItems[i], nextLegPaxCompartments.StructuralItems[i]);
                        // The custom weight is rebuilt as a new ASMass from its value in its own
                        // unit, so the next leg does not hold the previous flight's mass object.
                        nextLegPaxCompartments.StructuralItems[i].CustomWeight = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create((paxCompartments.StructuralItems[i].CustomWeight).In((paxCompartments.StructuralItems[i].CustomWeight).Unit, -1), (paxCompartments.StructuralItems[i].CustomWeight).Unit);
                    }
                }
            }

            nextLegFlightSpec.AllowPaxOffLoad = flightSpec.AllowPaxOffLoad;

            // Standard luggage is recalculated after the pax loads are copied, so it reflects the
            // copied passengers.
            if (nextLegFlightSpec.AircraftState.Structure.PaxCompartmentList.StandardLuggageEnabled)
            {
                nextLegFlightSpec.AircraftState.Structure.PaxCompartmentList.UpdateStandardLuggage();
            }
        }

        /// <summary>
        /// Adds each crew role and crew member of every previous compartment to the matching
        /// compartment by index. AddCrew adds to whatever crew the new aircraft state already
        /// holds.
        /// </summary>
        private void InitializeCrew(EFlightSpecification flightSpec, EFlightSpecification nextLegFlightSpec)
        {
            var crewCompartments = flightSpec.AircraftState.Structure.CrewCompartmentList;

            if (crewCompartments != null)
            {
                var nextLegCrewCompartments = nextLegFlightSpec.AircraftState.Structure.CrewCompartmentList;

                if (nextLegCrewCompartments != null)
                {
                    for (int i = 0; i < crewCompartments.StructuralItems.Count; i++)
                    {
                        foreach (Domain.ASInterfaces.EntityInterfaces.IECrew item in crewCompartments.StructuralItems[i].Crew)
                        {
                            nextLegCrewCompartments.StructuralItems[i].AddCrew(item.CrewRole, item.CrewMember);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The wait cursor stays for the whole call, including the error dialog. A null
        /// specification returns without raising anything.
        /// </summary>
        private void RaiseEditFlightEvent(EFlightSpecification flightSpec)
        {
            using (new WindowWaitCursor())
            {
                if (flightSpec == null)
                {
                    return;
                }

                try
                {
                    // The "EditFlight" application event carries the new specification as its
                    // data.
                    Module.RaiseApplicationEvent(new ApplicationEvent{ EventIdentifier = "EditFlight", Data = flightSpec });
                }
                catch (Exception ex)
                {
                    // A failure while handling the event is logged as critical and shown in an
                    // error message box, so CreateNextLeg does not see the exception.
                    m_log.CriticalError(Strings.Error_creating_next_leg_caption, ex);
                    UIUtilities.ASMessageBox.WpfMessageBox.Show(Strings.Error_creating_next_leg_text, Strings.Error_creating_next_leg_caption, System.Windows.MessageBoxButton.OK, UIUtilities.ASMessageBox.MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Starts out as an empty collection, so the ribbon binding has a non-null source before
        /// InitializeRibbon runs.
        /// </summary>
        private ObservableCollection<ASRibbonContextPageGroup> _ribbonItems = new ObservableCollection<ASRibbonContextPageGroup>();
        public ObservableCollection<ASRibbonContextPageGroup> RibbonItems
        {
            get
            {
                return _ribbonItems;
            }
            // The setter replaces the whole collection and raises the change, so the view rebinds
            // to the new set of groups.
            set
            {
                _ribbonItems = value;
                RaisePropertyChanged(() => RibbonItems);
            }
        }

        /// <summary>
        /// Each of the four route summary sections starts expanded; each setter raises a change
        /// notification with the property's own name.
        /// </summary>
        private bool _isDestinationRouteSummaryExpanded = true;
        public bool IsDestinationRouteSummaryExpanded
        {
            get { return this._isDestinationRouteSummaryExpanded; }
            set
            {
                this._isDestinationRouteSummaryExpanded = value;
                this.RaisePropertyChanged($"{nameof(IsDestinationRouteSummaryExpanded)}");
            }
        }

        private bool _isAlternate1RouteSummaryExpanded = true;
        public bool IsAlternate1RouteSummaryExpanded
        {
            get { return this._isAlternate1RouteSummaryExpanded; }
            set
            {
                this._isAlternate1RouteSummaryExpanded = value;
                this.RaisePropertyChanged($"{nameof(IsAlternate1RouteSummaryExpanded)}");
            }
        }

        private bool _isAlternate2RouteSummaryExpanded = true;
        public bool IsAlternate2RouteSummaryExpanded
        {
            get { return this._isAlternate2RouteSummaryExpanded; }
            set
            {
                this._isAlternate2RouteSummaryExpanded = value;
                this.RaisePropertyChanged($"{nameof(IsAlternate2RouteSummaryExpanded)}");
            }
        }

        private bool _isDepartureAlternateRouteSummaryExpanded = true;
        public bool IsDepartureAlternateRouteSummaryExpanded
        {
            get { return this._isDepartureAlternateRouteSummaryExpanded; }
            set
            {
                this._isDepartureAlternateRouteSummaryExpanded = value;
                this.RaisePropertyChanged($"{nameof(IsDepartureAlternateRouteSummaryExpanded)}");
            }
        }

        /// <summary>
        /// Fills a local collection and assigns it to RibbonItems once at the end, so bindings see
        /// the complete ribbon in one notification. Group order is main, route, border
        /// intersection, then dispatch.
        /// </summary>
        private void InitializeRibbon()
        {
            var items = new ObservableCollection<ASRibbonContextPageGroup>();

            m_mainGroup = CreateMainPageGroup();
            items.Add(m_mainGroup);

            // The route ribbon receives m_FlightPlanDataGroup and m_ChartsDataGroup as they stand
            // after the main page group has been built.
            m_RouteRibbonGroup = RouteViewModel.CreateRibbon(m_FlightPlanDataGroup, m_ChartsDataGroup);
            items.Add(m_RouteRibbonGroup);

            m_BorderIntersectionRibbonGroup = GetBorderIntersectionViewModel().CreateRibbon();
            items.Add(m_BorderIntersectionRibbonGroup);

            m_DispatchRibbonGroup = DispatchViewModel.CreateRibbon();
            items.Add(m_DispatchRibbonGroup);

            RibbonItems = items;
        }

        /// <summary>
        /// Builds the light-green main context group with two pages: flight planning first, then
        /// options.
        /// </summary>
        private ASRibbonContextPageGroup CreateMainPageGroup()
        {
            var group = new ASRibbonContextPageGroup
            {
                Header = RibbonStringResources.Ribbon_MainPageGroup,
                ContextColor = Colors.LightGreen
            };

            group.Pages.Add(CreateFlightPlanningPage());
            group.Pages.Add(CreateOptionsPage());

            return group;
        }

        private ARibbonPage CreateFlightPlanningPage()
        {
            var page = new ARibbonPage(RibbonStringResources.Ribbon_FlightPlanningPage, true);
            page.Groups.Add(CreateDraftFlightGroup());
            page.Groups.Add(CreateFlightPlanDataGroup());

            // The runway analysis group appears only with an AeroData or APG license. Without one,
            // that page shows just the draft flight, flight plan data, next leg and charts groups.
            if (IsAeroDataLicenseEnabled() || IsAPGLicenseEnabled())
                page.Groups.Add(CreateRWAsGroup());

            page.Groups.Add(CreateNextLegGroup());
            page.Groups.Add(CreateChartsGroup());

            return page;
        }

        /// <summary>
        /// The collection initializer adds seven option groups in the listed order, and that order
        /// is the order the groups appear.
        /// </summary>
        private ARibbonPage CreateOptionsPage()
        {
            var page = new ARibbonPage(RibbonStringResources.Ribbon_OptionsPage, false)
            {
                Groups = { CreateCalculationGroup(), CreateViewGroup(), CreateMainRouteFlightlogOptionGroup(),
                    CreateAlternateRouteFlightlogOptionGroup(),
                    CreateFuelCalculationOptionsGroup(), 
                    CreateOtherOptionsGroup(), 
                    CreateATCFilingOptionsGroup()}
            };

            return page;
        }

        /// <summary>
        /// The three checkboxes bind two-way to string paths on this view model's Flight, so
        /// toggling one writes straight to that flight property. A renamed property is not caught
        /// at compile time.
        /// </summary>
        private ARibbonGroup CreateOtherOptionsGroup()
        {
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_Options_OtherOptionsGroup_Name);
            var option1 = new ASRibbonCheckBoxItem { Text = RibbonStringResources.Ribbon_Options_OtherOptionsGroup_ALTN2AsInfoOnlyItem, IsCheckedBinding = new Binding("Flight.ShouldAlternate2BeUsedAsInfoOnly") { Source = this, Mode = BindingMode.TwoWay } };
            var option2 = new ASRibbonCheckBoxItem { Text = RibbonStringResources.Ribbon_Options_OtherOptionsGroup_DisableETOPS_E_ENT_E_EXT, IsCheckedBinding = new Binding("Flight.DisableETOPS_E_ENT_E_EXT") { Source = this, Mode = BindingMode.TwoWay } };
            var option3 = new ASRibbonCheckBoxItem { Text = RibbonStringResources.Ribbon_Options_OtherOptionsGroup_DisableETPPoints, IsCheckedBinding = new Binding("Flight.DisableETPPoints") { Source = this, Mode = BindingMode.TwoWay } };
            group.Items.Add(option1);
            group.Items.Add(option2);
            group.Items.Add(option3);
            return group;
        }

        /// <summary>
        /// A single checkbox binds two-way to Flight.UseSpecifiedATCRoutingForFiling.
        /// </summary>
        private ARibbonGroup CreateATCFilingOptionsGroup()
        {
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_Options_ATCFilingOptionsGroup_Name);
            var option1 = new ASRibbonCheckBoxItem { Text = RibbonStringResources.Ribbon_Options_ATCFilingOptionsGroup_UsedSpecATCItem, IsCheckedBinding = new Binding("Flight.UseSpecifiedATCRoutingForFiling") { Source = this, Mode = BindingMode.TwoWay } };
            group.Items.Add(option1);
            return group;
        }

        /// <summary>
        /// Binds the fuel-check and FAA-rules checkboxes two-way to Flight.DisableFuelChecks and
        /// Flight.UseNONJARCalculation.
        /// </summary>
        private ARibbonGroup CreateFuelCalculationOptionsGroup()
        {
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_Options_FuelOptionsGroup_Name);
            var option1 = new ASRibbonCheckBoxItem { Text = RibbonStringResources.Ribbon_Options_FuelOptionsGroup_DisableFuelChecks, IsCheckedBinding = new Binding("Flight.DisableFuelChecks") { Source = this, Mode = BindingMode.TwoWay } };
            var option2 = new ASRibbonCheckBoxItem { Text = RibbonStringResources.Ribbon_Options_FuelOptionsGroup_ALTN2WithFAARules, IsCheckedBinding = new Binding("Flight.UseNONJARCalculation") { Source = this, Mode = BindingMode.TwoWay } };
            group.Items.Add(option1);
            group.Items.Add(option2);
            return group;
        }
    }
}
