/*
 * Exposes the flight view model's flight levels, flight identity, route distances and times, and
 * load to the view. Most of it passes straight through to FlightDataController and its FlightSpec,
 * raising property-changed notifications after each write. Flight-level setters run an MEL check
 * and, for the alternates, an even/odd legalization, then store the result tagged as a manual
 * change. A group of private predicates reads LatestFlightLevelSource, the route source and the
 * first token of the ATC route to decide which input should drive the main flight level. The load
 * setters clamp the typed mass against the zero-fuel mass limit and the dry operating mass,
 * depending on the selected load type.
 */
#region Using Directives

using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity.FlightLoad;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.NavigationDatabase;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASPerformanceReport;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using CErrorController;
using ConfigurationUtilities;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Infrastructure;
using SelnoTix.UIInfrastructure.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.Domain.ASFlight.FlightSpecification;

#endregion

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel

    {
        #region Properties

        /// <summary>
        /// Gets or sets the flight level for the alt1.
        /// </summary>
        /// <value>
        /// The flight level alt1.
        /// </value>
        public int FlightlevelAlt1
        {
            // Reads FlightSpec directly, so the view also shows values written elsewhere, not only
            // those set through this property.
            get { return FlightDataController.FlightSpec.FlightlevelAlt1; }
            set
            {
                // An unchanged value skips validation and notification entirely.
                if (FlightDataController.FlightSpec.FlightlevelAlt1 != value)
                {
                    // A level rejected by the MEL check is dropped: FlightSpec keeps its old value
                    // and no notification is raised.
                    if (!FlightDataController.ValidateMelFlightLevel(value))
                    {
                        return;
                    }
                    // Turns the requested level into a legal one under the even/odd rule, with the
                    // destination airport as the start of the ALT1 leg. The last argument is true
                    // when the new value is below the stored one, e.g. stored 350 and typed 340
                    // gives true.
                    int legalFL = MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(
                        value,
                        FlightDataController.Aircraft,
                        FlightDataController.DestinationAirport,
                        FlightDataController.ALT1,
                        FlightDataController.FlightSpec.FlightlevelAlt1 > value);

                    // The legalized level is stored with the manual source, and the route-change
                    // flag for ALT1 is then set to false on FlightSpec.
                    FlightDataController.FlightSpec.SetFlightLevelAlt1(legalFL, EFlightLevelSource.ManualFlightLevelChangeHasOccuredSource);
                    FlightDataController.FlightSpec.ShouldFlightlevelAlt1ChangeDueToRouteChange = false;
                    // The getter returns the stored legalFL, so after this notification the view
                    // shows the legalized level rather than the typed one.
                    RaisePropertyChanged(() => FlightlevelAlt1);
                }
            }
        }

        /// <summary>
        /// Gets or sets the flight level for the alt2.
        /// </summary>
        /// <value>
        /// The flight level alt2.
        /// </value>
        public int FlightlevelAlt2
        {
            get { return FlightDataController.FlightSpec.FlightlevelAlt2; }
            set
            {
                if (FlightDataController.FlightSpec.FlightlevelAlt2 != value)
                {
                    if (!FlightDataController.ValidateMelFlightLevel(value))
                    {
                        return;
                    }
                    // Same steps as ALT1, except that the leg starts at the airport returned by
                    // GetAlt2RouteDepartureAirport and the target is ALT2.
                    int legalFL = MFlightLevelCalculator.GetLegalFlightLevelInAccordanceWithEvenOdd(
                        value,
                        FlightDataController.Aircraft,
                        FlightDataController.FlightSpec.GetAlt2RouteDepartureAirport(),
                        FlightDataController.ALT2,
                        FlightDataController.FlightSpec.FlightlevelAlt2 > value);
                    FlightDataController.FlightSpec.SetFlightLevelAlt2(legalFL, EFlightLevelSource.ManualFlightLevelChangeHasOccuredSource);
                    FlightDataController.FlightSpec.ShouldFlightlevelAlt2ChangeDueToRouteChange = false;
                    RaisePropertyChanged(() => FlightlevelAlt2);
                }
            }

        }

        /// <summary>
        /// Gets or sets the flight level for the dalt.
        /// </summary>
        /// <value>
        /// The flight level dalt.
        /// </value>
        public int FlightlevelDAlt
        {
            get { return FlightDataController.FlightSpec.FlightlevelDAlt; }
            set
            {
                // Unlike ALT1 and ALT2, this level has no MEL check and no even/odd adjustment, so
                // the value is stored exactly as given.
                if (FlightDataController.FlightSpec.FlightlevelDAlt != value)
                {
                    FlightDataController.FlightSpec.SetFlightLevelDAlt(value, EFlightLevelSource.ManualFlightLevelChangeHasOccuredSource);
                    RaisePropertyChanged(() => FlightlevelDAlt);
                }
            }
        }

        /// <summary>
        /// ComboBox ID
        /// </summary>
        /// <value>
        /// ID for the ComboBox
        /// </value>
        public int CBFlightlevel
        {
            get
            {
                return _cbFlightLevel;
            }
            set
            {
                // MvvmLight's Set assigns and raises a notification only when the value differs.
                // FlightLevelShouldBeSetBy_AlreadyFiledData reads this value, and any positive
                // value stops the filed-data source from applying.
                Set(() => CBFlightlevel, ref _cbFlightLevel, value);
            }
        }
        /// <summary>
        /// True only when the flight log, aircraft, departure and destination are all present; the
        /// first one found null returns false.
        /// </summary>
        private bool FlightLevelCanBeSet()
        {
            if (FlightDataController.FlightLog == null)
            {
                return false;
            }

            if (FlightDataController.Aircraft == null)
            {
                return false;
            }

            if (FlightDataController.DepartureAirport == null)
            {
                return false;
            }

            if (FlightDataController.DestinationAirport == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when ShowUploadedToBrarafenFlightlevel is on, the latest source is
        /// AlreadyQuickFiledDataHasOccuredSource, and CBFlightlevel is zero or negative.
        /// </summary>
        private bool FlightLevelShouldBeSetBy_AlreadyFiledData()
        {
            if (!ShowUploadedToBrarafenFlightlevel)
            {
                return false;
            }

            if (FlightDataController.FlightSpec.LatestFlightLevelSource != EFlightLevelSource.AlreadyQuickFiledDataHasOccuredSource)
            {
                return false;
            }

            if (CBFlightlevel > 0)
            {
                return false;
            }

            return true;
        }

        private bool FlightLevelShouldBeSetBy_OptimalRestrictedByCompanyRouteRestrictions()
        {
            // Rejects only when optimization is off and the ATC route's first space-separated
            // token lacks F999. A null route gives null, which is not equal to false, so it falls
            // through to the route-source check, where it fails.
            if (!FlightDataController.FlightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization && FlightDataController?.FlightSpec?.FlightRoute?.ATCRoute?.Split(' ')?.FirstOrDefault()?.Contains("F999") == false)
            {
                return false;
            }

            // Only routes whose RouteSource is CompanyRouteSource can restrict the optimal level.
            if(FlightDataController?.FlightSpec?.FlightRoute?.RouteSource != ERouteSource.CompanyRouteSource)
            {
                return false;
            } 

            // Both bounds must exceed -1. The lifted comparisons are false when any link in the
            // chain is null, so a missing route returns false. Example: min 250 and max 370 gives
            // true; min -1 gives false.
            if (FlightDataController?.FlightSpec?.FlightRoute?.MinimumFlightLevel > -1 && FlightDataController?.FlightSpec?.FlightRoute?.MaximumFlightLevel > -1)
            {
                return true;
            }

            return false;
        }

        private bool FlightLevelShouldBeSetBy_ForcedOptimal()
        {
            // Case table traced through the checks. Optimization on with route "ABC F999" gives
            // false, because F999 appears but not in the first token. On with "ABC DEF" gives
            // true. Off with "F999 ABC" gives true. Off with "ABC F999" gives false.
            if (FlightDataController.FlightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization &&
                FlightDataController?.FlightSpec?.FlightRoute?.ATCRoute?.Split(' ')?.FirstOrDefault()?.Contains("F999") == false)
            {
                if (FlightDataController?.FlightSpec?.FlightRoute?.ATCRoute?.Contains("F999") == true)
                {
                    return false;
                }
            }

            // With optimization on, every route not caught by the check above forces the optimal
            // level.
            if (FlightDataController.FlightSpec.FlightLevelOptimizationSpecification.EnableFlightlevelOptimization)
            {
                return true;
            }

            if (FlightDataController?.FlightSpec?.FlightRoute?.ATCRoute?.Split(' ')?.FirstOrDefault()?.Contains("F999") == true)
            {
                return true; 
            }

            return false;
        }

        /// <summary>
        /// True only when a route is selected, its level differs from the current selection, the
        /// latest source is RouteSource, and the route's level passes both range checks.
        /// </summary>
        private bool FlightLevelShouldBeSetBy_RouteSelected()
        {
            // Has to be a selected route
            if (SelectedRoute == null)
            {
                return false;
            }

            // Has to be a flight
            if (FlightDataController?.FlightSpec?.Flightlevel is not int)
            {
                return false;
            }

            // Has to be a flight level that differs from the currently selected flightlevel
            if (SelectedOptFL.FlightLevel == SelectedRoute.FlightLevel)
            {
                return false;
            }

            if (FlightDataController.FlightSpec.LatestFlightLevelSource != EFlightLevelSource.RouteSource)
            {
                return false;
            }

            // Each range failure sends a warning through CInfoErrorController, tagged with the
            // FlightSpec UniqueId, and returns false. The message is formatted with
            // FlightDataController.Flightlevel.
            if (EFlightSpecification.IsFlightlevelOutOfRange(SelectedRoute.FlightLevel))
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, string.Format(Strings.FlightgViewModel_RouteSetFlightLevelNotPossible, FlightDataController.Flightlevel), FlightDataController?.FlightSpec?.UniqueId.ToString());
                return false;
            }

            // Second check is against the limits derived from the FlightSpec AircraftState, e.g. a
            // level inside the general range but above the aircraft's ceiling lands here.
            if (EFlightSpecification.IsFlightlevelOutOfACRange(SelectedRoute.FlightLevel, FlightDataController.FlightSpec.AircraftState))
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, string.Format(Strings.FlightgViewModel_RouteSetFlightLevelNotPossible, FlightDataController.Flightlevel), FlightDataController?.FlightSpec?.UniqueId.ToString());
                return false;
            }

            return true;
        }

        private bool FlightLevelShouldBeSetBy_UserChange()
        {
            // Reclearance flights return true before any other check, including both range checks
            // below.
            if(FlightDataController?.FlightSpec?.IsReclearenceFlight == true)
            {
                return true;
            }

            // Has to be a selected route
            if (SelectedRoute == null)
            {
                return false;
            }

            // Has to be a flight
            if (FlightDataController?.FlightSpec?.Flightlevel is not int)
            {
                return false;
            }

            // Only a level whose latest source is a manual change qualifies.
            if (FlightDataController.FlightSpec.LatestFlightLevelSource != EFlightLevelSource.ManualFlightLevelChangeHasOccuredSource)
            {
                return false;
            }

            // Both checks test the controller's current Flightlevel, warning and returning false
            // on failure, just as the route path does.
            if (EFlightSpecification.IsFlightlevelOutOfRange(FlightDataController.Flightlevel))
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, string.Format(Strings.FlightgViewModel_ManuallySetFlightLevelNotPossible, FlightDataController.Flightlevel), FlightDataController?.FlightSpec?.UniqueId.ToString());
                return false;
            }

            if (EFlightSpecification.IsFlightlevelOutOfACRange(FlightDataController.Flightlevel, FlightDataController.FlightSpec.AircraftState))
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, string.Format(Strings.FlightgViewModel_ManuallySetFlightLevelNotPossible, FlightDataController.Flightlevel), FlightDataController?.FlightSpec?.UniqueId.ToString());
                return false;
            }

            return true;
        }


        /// <summary>
        /// True only when the current optimal selection has level 0.
        /// </summary>
        private bool FlightLevelShouldBeSetBy_Default()
        {

            if (SelectedOptFL.FlightLevel != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the cost database.
        /// </summary>
        /// <value>
        /// The cost database.
        /// </value>
        private IOrderedEnumerable<OptFlightlevel> GetOrderedFlightLevels()
        {
            // Highest flight level first. The LINQ ordering is deferred, so each foreach below
            // re-reads and re-sorts the dictionary values.
            IOrderedEnumerable<OptFlightlevel> costs = FlightDataController.FlightLog.FlightLevelOptimizationData.MainData.AllItems.Values.OrderByDescending(f => f.FlightLevel);

            if (costs != null)
            {
                var fromCurrency = FlightDataController.FlightSpec.DefaultCurrencyUnit;
                // The per-user configuration decides whether costs are converted into the spec's
                // default currency or only relabelled.
                if (ConfigurationUtilities.ConfigurationHelper.GetConfiguration(FlightDataController.FlightSpec.User).FuelPrices.ShouldUseGlobalFuelPriceForRouteCompareBool == false)
                {
                    // Entries are changed in place on the objects held by MainData.AllItems, so
                    // anything else holding those entries sees the new cost values.
                    foreach (OptFlightlevel c in costs)
                    {
                        // The new amount is BaseValue times 1 / BaseRatio, created in
                        // fromCurrency. Example: BaseValue 100 and BaseRatio 0.5 pass 200 to
                        // Create. CostValue then copies the new Cost's BaseValue.
                        c.Cost = SelnoTix.Utility.ASUnits.Currency.ASMoney.Create(fromCurrency, c.Cost.BaseValue * (1 / fromCurrency.BaseRatio));
                        c.CostCurrencyUnit = fromCurrency;
                        c.CostValue = c.Cost.BaseValue;
                    }
                }
                else
                {
                    // With global fuel prices, the amounts stay as they are and only the currency
                    // unit label is replaced.
                    foreach (OptFlightlevel c in costs)
                    {
                        c.CostCurrencyUnit = fromCurrency;
                    }
                }
            }

            return costs;
        }

        private void RefreshFlightLevels()
        {
            // BeginInvoke queues the work, so SelectedOptFL changes later on the UI thread. It
            // goes through the public setter, with all its guards and the manual source.
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                SelectedOptFL = SuggestInitFL();
            }));

        }

        /// <summary>
        /// Returns the current selection unless the flight log has optimization items, in which
        /// case it returns GetValidLowestCostEntry's result. A null result is ignored by the
        /// SelectedOptFL setter.
        /// </summary>
        private OptFlightlevel SuggestInitFL()
        {
            OptFlightlevel flSelectedOptFL = SelectedOptFL;

            if (FlightDataController.FlightLog != null)
            {
                if (FlightDataController.FlightLog.FlightLevelOptimizationData.MainData.AllItems.Count > 0) //need at least one item for the following calculations
                {
                    flSelectedOptFL = FlightDataController.FlightLog.FlightLevelOptimizationData.MainData.GetValidLowestCostEntry();
                }
            }
            return flSelectedOptFL;
        }


        /// <summary>
        /// Copies the aircraft type's weight unit onto every entry. A null collection is skipped.
        /// </summary>
        private void UpdateFuelMassUnit()
        {
            // Have to set the FuelMassUnit after adding the elements to the FLOptVM, as it gets the mass unit by checking the first item.
            if (m_OptFlightLevels != null)
            {
                foreach (OptFlightlevel ofl in m_OptFlightLevels)
                {
                    ofl.WeightUnit = this.Aircraft.Type.WeightUnit;
                }
            }
        }

        /// <summary>
        /// Gets or sets the optimal flight levels.
        /// </summary>
        /// <value>
        /// The optimal flight levels.
        /// </value>
        public ObservableCollection<OptFlightlevel> OptFlightLevels
        {
            get
            {
                // Every read of the collection rewrites the weight unit on all entries before
                // returning them.
                UpdateFuelMassUnit();

                return m_OptFlightLevels;
            }
            set
            {
                m_OptFlightLevels = value;
                RaisePropertyChanged(() => OptFlightLevels);
            }
        }

        /// <summary>
        /// Sets the selection with a caller-chosen source. It skips the airport, validity and MEL
        /// checks that the public setter applies, and returns early when the value equals the
        /// current selection.
        /// </summary>
        private void SetSelectedOptFL(OptFlightlevel value, EFlightLevelSource source)
        {
            if (m_SelectedOptFL == value)
            {
                return;
            }

            m_SelectedOptFL = value;

            // FlightSpec is updated before notifying, so handlers of the notification already see
            // the new level in FlightSpec.
            FlightDataController.FlightSpec.SetFlightLevel(m_SelectedOptFL.FlightLevel, source);
            
            RaisePropertyChanged(() => SelectedOptFL);

        }

        /// <summary>
        /// Gets or sets the selected optimal flight level. (Looks for property with cost id and retrieve the flight level).
        /// </summary>
        /// <value>
        /// The selected optimal flight level.
        /// </value>
        public OptFlightlevel SelectedOptFL
        {
            get
            {
                return m_SelectedOptFL;
            }
            set
            {
                // Guards run in order. Any failure drops the value silently, with no notification,
                // so the bound selector may still show the rejected item.
                if (DepartureAirport == null) { return; }
                if (DestinationAirport == null) { return; }
                if (FlightDataController.FlightSpec == null) { return; }
                if (value == null) { return; }
                if (!FlightDataController.FlightSpec.IsValidFlightLevel(value.FlightLevel)) { return; }

                // Validate to see if the supplied flight level is possible in regards to melelement
                if (!FlightDataController.ValidateMelFlightLevel(value.FlightLevel))
                {
                    return;
                }

                m_SelectedOptFL = value;
                // Always tagged as a manual change, including when RefreshFlightLevels assigns the
                // lowest-cost suggestion.
                FlightDataController.FlightSpec.SetFlightLevel(m_SelectedOptFL.FlightLevel, EFlightLevelSource.ManualFlightLevelChangeHasOccuredSource);
                RaisePropertyChanged(() => SelectedOptFL);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the flight level selector is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool FLSelectorIsEnabled
        {
            get
            {
                return m_FLSelectorIsEnabled;
            }
            set
            {
                // Notifies even when the value is unchanged.
                m_FLSelectorIsEnabled = value;

                RaisePropertyChanged(() => FLSelectorIsEnabled);
            }
        }

        public string FLTNumber
        {
            get
            {
                return FlightDataController.FLTNumber;
            }
            set
            {
                // ATCCallsign and the combined headline are read from the controller, so changing
                // the FLT number also raises their notifications.
                FlightDataController.FLTNumber = value;
                RaisePropertyChanged(() => FLTNumber);
                RaisePropertyChanged(() => ATCCallsign); // Also has to raise callsign changed.
                RaisePropertyChanged(() => FLTNumberAndATCCallsign); 
            }
        }
        public string ATCCallsign
        {
            get
            {
                return FlightDataController.ATCCallsign;
            }
        }
        public string FLTNumberAndATCCallsign
        {
            get
            {
                // Examples: "AB123" with callsign "XYZ9" gives "AB123 (XYZ9)". A callsign equal to
                // "AB123", or an empty callsign, gives "AB123". An empty or null FLT number is
                // returned as is.
                string FlightPlanningHeadline = FLTNumber;
                if(string.IsNullOrEmpty(FlightPlanningHeadline))
                {
                    return FlightPlanningHeadline;
                }

                if(string.IsNullOrEmpty(ATCCallsign))
                {
                    return FlightPlanningHeadline;
                }

                if(FlightPlanningHeadline == ATCCallsign)
                {
                    return FlightPlanningHeadline;
                }

                return string.Format("{0} ({1})", FlightPlanningHeadline, ATCCallsign);

            }
        }

        public string CommercialFlightNumber
        {
            get
            {
                return FlightDataController.CommercialFlightNumber;
            }
            set
            {
                FlightDataController.CommercialFlightNumber = value;
                RaisePropertyChanged(() => CommercialFlightNumber); // In case there was a character limit
            }
        }
        public Visibility CommercialFlightNoVisible
        {
            get
            {
                // Visibility follows the current user's feature configuration; with no controller
                // the field is collapsed.
                if (FlightDataController != null && ConfigurationHelper.GetConfiguration(FlightDataController.User).Features.CommercialFlightNoVisibleBool)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public bool CommercialFlightNoIsReadOnly
        {
            get
            {
                // Editable only when the controller exists and the user's configuration allows
                // editing; otherwise read-only.
                if (FlightDataController != null && ConfigurationHelper.GetConfiguration(FlightDataController.User).Features.CommercialFlightNoEditableBool)
                {
                    return false;
                }
                return true;
            }
        }
        public ASLength RouteDistance
        {
            get
            {
                // The controller's distance is passed through formatDistance before reaching the
                // view; the same holds for the alternate distances below.
                return this.formatDistance(FlightDataController.RouteDistance);
            }
        }
        public TimeSpan RouteTime
        {
            get
            {
                return FlightDataController.RouteTime;
            }
        }
        public ASLength ALT1RouteDistance
        {
            get
            {
                return this.formatDistance(FlightDataController.ALT1RouteDistance);
            }
        }
        public TimeSpan ALT1RouteTime
        {
            get
            {
                return FlightDataController.ALT1RouteTime;
            }
        }
        public ASLength ALT2RouteDistance
        {
            get
            {
                return this.formatDistance(FlightDataController.ALT2RouteDistance);
            }
        }
        public TimeSpan ALT2RouteTime
        {
            get
            {
                return FlightDataController.ALT2RouteTime;
            }
        }
        public ASLength DALTRouteDistance
        {
            get
            {
                return this.formatDistance(FlightDataController.DALTRouteDistance);
            }
        }
        public TimeSpan DALTRouteTime
        {
            get
            {
                return FlightDataController.DALTRouteTime;
            }
        }
        public int TotalPax
        {
            get
            {
                return FlightDataController.TotalPax;
            }
            set
            {
                if (FlightDataController.TotalPax != value)
                {
                    // A performance measurement keyed by the flight's Gufi starts before the pax
                    // value is handed to the controller.
                    PerformanceReportLogger.Start(FlightDataController.FlightSpec.Gufi, PerformanceActionType.DialogContentChange, $"Perform a change of total pax from FlightData view - {value}", string.Empty);
                    FlightDataController.TotalPax = value;
                    RaisePropertyChanged(() => TotalPax);
                    // LoadValue is raised with TotalPax so the view re-reads the load after a pax
                    // change.
                    RaisePropertyChanged(() => LoadValue);
                }
            }
        }
        public double LoadValue
        {
            get
            {
                // Converts the cached m_LoadValue into the aircraft's mass unit, rather than
                // reading the controller's TotalLoad.
                return m_LoadValue.In(getACMassUnit(), 0);
            }
            set
            {
                ASMass load = ASMass.Create(value, getACMassUnit());
                // The selected load type's TypeId picks the path; any other value changes nothing.
                switch ((ELoadTypes)FlightDataController.FlightSpec.SelectedLoadType.TypeId)
                {
                    case ELoadTypes.Payload:
                        // Payload is stored unclamped, and only when it differs from the
                        // controller's TotalLoad.
                        if (FlightDataController.TotalLoad != load)
                        {
                            m_LoadValue = load;
                            FlightDataController.TotalLoad = load;
                            RaisePropertyChanged(() => LoadValue);
                        }
                        break;
                    case ELoadTypes.Cargo:
                        // Cargo capacity is the zero-fuel mass limit minus the dry operating mass.
                        // Example: limit 60000 and DOM 40000 give a maximum of 20000, so a typed
                        // 25000 becomes 20000. There is no lower bound.
                        double maxCargo = AircraftZeroFuelMassLimit.In(getACMassUnit()) - DryOperatingMass.In(getACMassUnit());
                        if (value > maxCargo)
                        {
                            value = maxCargo;
                        }
                        load = ASMass.Create(value, getACMassUnit());
                        if (FlightDataController.TotalLoad != load)
                        {
                            m_LoadValue = load;
                            FlightDataController.TotalLoad = load;
                            RaisePropertyChanged(() => LoadValue);
                        }
                        break;
                    case ELoadTypes.ZeroFuelWeight:
                        // Values above the zero-fuel mass limit are cut to the limit.
                        if (value > AircraftZeroFuelMassLimit.In(getACMassUnit()))
                        {
                            value = AircraftZeroFuelMassLimit.In(getACMassUnit());
                        }
                        double maxZfm = AircraftZeroFuelMassLimit.In(getACMassUnit());
                        double minZfm = DryOperatingMass.In(getACMassUnit());
                        // Cargo is derived as zero-fuel mass minus dry operating mass. Example:
                        // limit 60000 and DOM 40000. Typing 65000 gives 60000 and cargo 20000.
                        // Typing 35000 gives cargo -5000, which becomes 0, and the value is raised
                        // to 40000.
                        double cargo = value - minZfm;

                        if (cargo < 0)
                        {
                            cargo = 0;
                            value = minZfm;

                        }
                        else if (cargo > maxZfm)
                        {
                            cargo = maxZfm - minZfm;
                        }
                        m_LoadValue = ASMass.Create(value, getACMassUnit());
                        // The zero-fuel path stores the mass as SelectedZeroFuelMass and the
                        // derived cargo as TotalLoad, and notifies even when nothing changed.
                        FlightDataController.SelectedZeroFuelMass = m_LoadValue;
                        FlightDataController.TotalLoad = ASMass.Create(cargo, getACMassUnit());

                        RaisePropertyChanged(() => LoadValue);

                        break;
                }
            }
        }
        public bool UseMaxCargo
        {
            get
            {
                return FlightDataController.FlightSpec.ShouldCarryMaxCargo;
            }
            set
            {
                // The flag is stored first, so the LoadValue setter calls below run with it
                // already set.
                FlightDataController.FlightSpec.ShouldCarryMaxCargo = value;
                ELoadTypes loadType = (ELoadTypes)FlightDataController.FlightSpec.SelectedLoadType.TypeId;
                if (value)
                {
                    switch (loadType)
                    {
                        case ELoadTypes.Payload:
                            break;
                        case ELoadTypes.Cargo:
                            // With max cargo on, the Cargo type loads the limit minus DOM and the
                            // zero-fuel type loads the limit, both through the LoadValue setter
                            // and its clamping. Payload is left untouched.
                            LoadValue = AircraftZeroFuelMassLimit.In(getACMassUnit(), 0) - DryOperatingMass.In(getACMassUnit(), 0);
                            break;
                        case ELoadTypes.ZeroFuelWeight:
                            LoadValue = this.AircraftZeroFuelMassLimit.In(getACMassUnit(), 0);
                            break;
                    }
                }
                else
                {
                    // Turning max cargo off restores m_LastMaxCargo into both the cache and
                    // TotalLoad, and only for Payload.
                    if (loadType.Equals(ELoadTypes.Payload))
                    {
                        this.m_LoadValue = m_LastMaxCargo;
                        FlightDataController.TotalLoad = m_LastMaxCargo;
                    }
                }
                // All four notifications are raised on every set, whether or not the value
                // changed.
                RaisePropertyChanged(() => UseMaxCargo);
                RaisePropertyChanged(() => HasCargoCompartments);
                RaisePropertyChanged(() => HasLoadCompartments);
                RaisePropertyChanged(() => UseCargoLoadType);
            }
        }

        public ObservableCollection<IELoadType> LoadOptions { get; set; }
        private void InitializeLoadOptionSelector()
        {
            // Replaces the collection with a new instance. LoadOptions is an auto-property without
            // notification, so bindings that already read it will not see the new instance.
            this.LoadOptions = new ObservableCollection<IELoadType>()
            {
                // Initial load type to cargo instead of payload
                new ECargoType(),
                new EPayloadType(),
                new EZeroFuelMassType()
            };
        }
        #endregion Properties
    }
}
