/*
 * Lets the user choose one of four contingency fuel types (default, RCF, ERA or custom) for the
 * flight held by a FuelViewModel, and writes that choice to the flight specification. Each type
 * has its own sub-view-model, created the first time it is needed and then reused. A selection
 * arrives either from SetContingencyFuelByBooleanValues, which reads the specification's flags, or
 * from the FuelContingencyType setter when the user picks one. Both paths go through
 * InitializeContingencyFuelTypes, which clears the other sub-view-models and prepares the chosen
 * one. HaveAnyValuesChanged and IsDirty compare the selection with the specification to enable
 * ApplyCommand and to show the unapplied-changes message.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;
using ConfigurationUtilities;
using SelnoTix.Controller.FlightDataController;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.FlightPlanning.ViewModel.ContingencyFuel
{
    public class ContingencyFuelViewModel : ASViewModelBase
    {
        private EFuelContingencyType _fuelContingencyType;
        /// <summary>
        /// A value of -1 means no custom percentage has been entered yet, and the getter then falls
        /// back to the specification. Nothing in this class sets it back to -1.
        /// </summary>
        private int m_CustomContingencyFuelPercentage = -1;
        private readonly FuelViewModel _fuelViewModel;

        public ContingencyFuelViewModel(FuelViewModel fuelViewModel)
        {
            _fuelViewModel = fuelViewModel;
            
            try
            {
                // User is read through FlightSpec from _fuelViewModel, so the field assignment
                // above has to come first. A failure is written to the console and rethrown, which
                // aborts construction.
                ShouldIncludeBelowMinReqRwyLengthAirportsInList = ConfigurationUtilities.ConfigurationHelper.GetConfiguration(User).Features.AirportBelowMinReqRwyLengthVisibleBool;
            }              
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
            
            // This has to be created before the handlers below are attached, because every
            // RaiseAllPropertyChanged call uses ApplyCommand.RaiseCanExecuteChanged.
            ApplyCommand = new RelayCommand(ApplyContingencyFuel,ApplyContingencyFuel_CanExecute);
            // When a calculation starts, only the type binding is refreshed. When it ends,
            // everything is raised again, so the availability flags that depend on
            // IsAwaitingFlightCalculation and the new flight log are read afresh.
            FlightDataController.CalculationStarted
                += (o, e) =>
                {
                    RaisePropertyChanged(() => FuelContingencyType);
                };
            FlightDataController.CalculationEnded
                += (o, e) =>
                {
                    RaiseAllPropertyChanged();
                };
        }

        public bool ShouldIncludeBelowMinReqRwyLengthAirportsInList { get; private set; }

        #region ENROUTE ALTERNATE AIRPORT

        public EnrouteAlternateContingencyFuelViewModel EnrouteAlternateContingencyFuelViewModel { get; private set; }

        /// <summary>
        /// The ValuesChanged handler is attached only when the instance is created, so repeated
        /// calls never add duplicate handlers. InitializeValues, however, runs on every call.
        /// </summary>
        private void InitializeEnrouteAlternateContingencyFuelViewModel()
        {
            if (EnrouteAlternateContingencyFuelViewModel == null)
            {
                EnrouteAlternateContingencyFuelViewModel = new EnrouteAlternateContingencyFuelViewModel(_fuelViewModel, false);
                EnrouteAlternateContingencyFuelViewModel.ValuesChanged += EnrouteAlternateContingencyFuelViewModel_ValuesChanged;
            }

            EnrouteAlternateContingencyFuelViewModel.InitializeValues();
            RaisePropertyChanged(() => EnrouteAlternateContingencyFuelViewModel);

        }

        /// <summary>
        /// Any change inside the ERA sub-view-model re-raises all bindings here, including the
        /// apply command's can-execute state.
        /// </summary>
        private void EnrouteAlternateContingencyFuelViewModel_ValuesChanged(Object sender, EventArgs e)
        {
            RaiseAllPropertyChanged();
        }

        #endregion

        #region RCF AIRPORT

        public ReducedContingencyFuelViewModel ReducedContingencyFuelViewModel { get; private set; }

        /// <summary>
        /// Unlike the ERA version, this does not call InitializeValues.
        /// InitializeRCFContingencyFuelType calls it straight afterwards.
        /// </summary>
        private void InitializeReducedContingencyFuelViewModel()
        {
            if (ReducedContingencyFuelViewModel == null)
            {
                ReducedContingencyFuelViewModel = new ReducedContingencyFuelViewModel(_fuelViewModel);
                ReducedContingencyFuelViewModel.ValuesChanged += ReducedContingencyFuelViewModel_ValuesChanged;

            }
            RaisePropertyChanged(() => ReducedContingencyFuelViewModel);
        }

        private void ReducedContingencyFuelViewModel_ValuesChanged(Object sender, EventArgs e)
        {
            RaiseAllPropertyChanged();
        }

        #endregion


        #region DEFAULT AIRPORT

        public DefaultContingencyFuelViewModel DefaultContingencyFuelViewModel { get; private set; }

        /// <summary>
        /// No ValuesChanged handler is attached here, so the default sub-view-model never triggers
        /// a refresh of this view model.
        /// </summary>
        private void InitializeDefaultContingencyFuelViewModel()
        {
            if (DefaultContingencyFuelViewModel == null)
            {
                DefaultContingencyFuelViewModel = new DefaultContingencyFuelViewModel(_fuelViewModel);
            }

            RaisePropertyChanged(() => DefaultContingencyFuelViewModel);
        }

        #endregion
        #region ApplyContinginyFuel

        /// <summary>
        /// Setting the override flag first stops a later SetContingencyFuelByBooleanValues call
        /// from replacing the selection. If the matching sub-view-model has never been created,
        /// that branch does nothing. CUSTOM first runs the default sub-view-model's apply, which
        /// disables ERA, RCF and custom values, and only then stores the entered percentage on the
        /// specification.
        /// </summary>
        private void ApplyContingencyFuel()
        {
            FlightDataController.HasUserOverridenDefaultERASetting = true;
            if (FuelContingencyType == EFuelContingencyType.RCF)
            {
                ReducedContingencyFuelViewModel?.ApplyContingencyFuel();
            }

            if (FuelContingencyType == EFuelContingencyType.ERA)
            {
                EnrouteAlternateContingencyFuelViewModel?.ApplyContingencyFuel();
            }

            if (FuelContingencyType == EFuelContingencyType.DefaultContingency)
            {
                DefaultContingencyFuelViewModel?.ApplyContingencyFuel();
            }
            if (FuelContingencyType == EFuelContingencyType.CUSTOM)
            {
                DefaultContingencyFuelViewModel?.ApplyContingencyFuel();
                FlightSpec.CustomContingencyFuelPercentage = CustomContingencyFuelPercentage;
            }
        }
        public RelayCommand ApplyCommand { get; set; }

        private bool ApplyContingencyFuel_CanExecute()
        {
            return HaveAnyValuesChanged();
        }

        /// <summary>
        /// For RCF and ERA, choosing a type that the specification is not flagged for counts as a
        /// change; otherwise the answer comes from the sub-view-model, or false if it is null. For
        /// the default type, a change exists only if any of the three flags is set. For custom, the
        /// percentages are compared: stored 5 against entered 7 gives true.
        /// </summary>
        private bool HaveAnyValuesChanged()
        {
            if (FuelContingencyType == EFuelContingencyType.RCF)
            {
                if (FlightSpec.IsReducedContingencyFuel == false)
                {
                    return true;
                }

                return ReducedContingencyFuelViewModel != null && ReducedContingencyFuelViewModel.HaveAnyValuesChanged();
            }

            if (FuelContingencyType == EFuelContingencyType.ERA)
            {
                if (FlightSpec.IsERAFlight == false)
                {
                    return true;
                }

                return EnrouteAlternateContingencyFuelViewModel != null && EnrouteAlternateContingencyFuelViewModel.HaveAnyValuesChanged();
            }

            if (FuelContingencyType == EFuelContingencyType.DefaultContingency)
            {
                if (FlightSpec.IsReducedContingencyFuel || FlightSpec.IsERAFlight || FlightSpec.IsCustomContingencyFuelFlight)
                {
                    return true;
                }
            }
            if (FuelContingencyType == EFuelContingencyType.CUSTOM)
            {
                if (FlightSpec.CustomContingencyFuelPercentage != CustomContingencyFuelPercentage)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Reads the specification's flags and picks the first that is set, in the order RCF, ERA,
        /// custom, then default. The backing field is written directly so that the setter's
        /// override flag is not raised.
        /// </summary>
        public void SetContingencyFuelByBooleanValues()
        {

            if (FlightDataController.HasUserOverridenDefaultERASetting)
            {
                //The user overrode the ERA setting last time we left the Fuel view model - dont override 
                //them again until they leave the active flight.
                return;
            }

            //Set the contingency type based on the flight specification - this will make
            //the correct sub menu visible.
            if (FlightSpec.IsReducedContingencyFuel)
            {
                _fuelContingencyType = EFuelContingencyType.RCF;
            }
            else if (FlightSpec.IsERAFlight)
            {
                _fuelContingencyType = EFuelContingencyType.ERA;
            }
            else if (FlightSpec.IsCustomContingencyFuelFlight)
            {
                _fuelContingencyType = EFuelContingencyType.CUSTOM;
            }
            else
            {
                _fuelContingencyType = EFuelContingencyType.DefaultContingency;
            }

            InitializeContingencyFuelTypes();

            //Update all property changes
            RaiseAllPropertyChanged();
        }
        public EFuelContingencyType FuelContingencyType
        {   
            get { return _fuelContingencyType; }                 
            set
            {
                // Returning early when the binding writes back the same value keeps the override
                // flag from being set and avoids a needless re-initialisation.
                if (_fuelContingencyType == value)
                {
                    return;
                }

                //This is what's called when user manually selects the contingency type from ui
                if (Set(() => FuelContingencyType, ref _fuelContingencyType, value))
                {
                    FlightDataController.HasUserOverridenDefaultERASetting = true;
                    InitializeContingencyFuelTypes();
                }
                            }
                        }
        #region Initialize
                    /// <summary>
                    /// Each Initialize* method returns at once unless its type is the selected one,
                    /// so only the selected type does any work. Temporary map items from the
                    /// previous type are cleared before all bindings are raised.
                    /// </summary>
                    private void InitializeContingencyFuelTypes()
        {
            InitializeDefaultContingencyFuelType();
            InitializeRCFContingencyFuelType();
            InitializeERAContingencyFuelType();
            InitializeCustomContingencyFuelType();

            FlightDataController.ClearTemporaryMapItems();

            RaiseAllPropertyChanged();
            
        }
        /// <summary>
        /// The RCF sub-view-model is cleared but kept, so switching back reuses the same instance.
        /// </summary>
        private void InitializeERAContingencyFuelType()
        {
            if (FuelContingencyType != EFuelContingencyType.ERA)
            {
                return;
            }

            ClearReducedContingencyFuelViewModel();
            InitializeEnrouteAlternateContingencyFuelViewModel();
            EnrouteAlternateContingencyFuelViewModel.InitializeValues();
            RaiseAllPropertyChanged();
        }
        private void InitializeRCFContingencyFuelType()
        {
            if (FuelContingencyType != EFuelContingencyType.RCF)
            {
                return;
            }

            ClearEnrouteAlternateContingencyFuelViewModel();
            InitializeReducedContingencyFuelViewModel();
            ReducedContingencyFuelViewModel.InitializeValues();
            RaiseAllPropertyChanged();
        }
        /// <summary>
        /// The custom type has no sub-view-model of its own; it reuses the default one.
        /// </summary>
        private void InitializeCustomContingencyFuelType()
        {
            if (FuelContingencyType != EFuelContingencyType.CUSTOM)
            {
                return;
            }

            ClearReducedContingencyFuelViewModel();
            ClearEnrouteAlternateContingencyFuelViewModel();
            InitializeDefaultContingencyFuelViewModel();

            RaiseAllPropertyChanged();
        }
        private void ClearEnrouteAlternateContingencyFuelViewModel()
        {
            if (EnrouteAlternateContingencyFuelViewModel == null)
            {
                return;
            }

            EnrouteAlternateContingencyFuelViewModel.Clear();
        }

        private void ClearReducedContingencyFuelViewModel()
        {
            if (ReducedContingencyFuelViewModel == null)
            {
                return;
            }

            ReducedContingencyFuelViewModel.Clear();
        }
        private void ClearDefaultContingencyFuelViewModel()
        {
            if (DefaultContingencyFuelViewModel == null)
            {
                return;
            }
            DefaultContingencyFuelViewModel.Clear();
        }

        private void InitializeDefaultContingencyFuelType()
        {
            if (FuelContingencyType != EFuelContingencyType.DefaultContingency)
            {
                return;
            }

            ClearReducedContingencyFuelViewModel();
            ClearEnrouteAlternateContingencyFuelViewModel();
            InitializeDefaultContingencyFuelViewModel();

            RaiseAllPropertyChanged();
        }


        #endregion
        public bool IsERASelected => FuelContingencyType == EFuelContingencyType.ERA;
        /// <summary>
        /// This is true only when ERA is selected, its sub-view-model exists, and that
        /// sub-view-model reports that an airport is required.
        /// </summary>
        public bool IsERASelectedAndRequired => IsERASelected && EnrouteAlternateContingencyFuelViewModel != null && EnrouteAlternateContingencyFuelViewModel.IsAirportRequired;
        public bool IsRCFSelected => FuelContingencyType == EFuelContingencyType.RCF;

        public bool IsCustomSelected => FuelContingencyType == EFuelContingencyType.CUSTOM;

        /// <summary>
        /// The own flags are raised first, then the command state and the sub-view-models. IsDirty
        /// and ChangesNotAppliedMessage come last, once everything they read has been refreshed.
        /// </summary>
        public void RaiseAllPropertyChanged()
        {
            RaisePropertyChanged(() => FuelContingencyType);
            RaisePropertyChanged(() => IsRCFSelected);
            RaisePropertyChanged(() => IsRCFAvailable);
            RaisePropertyChanged(() => IsERASelected);
            RaisePropertyChanged(() => IsERASelectedAndRequired);
            RaisePropertyChanged(() => IsERAAvailable);
            RaisePropertyChanged(() => IsContingencyFuelTypeChangeAvailable);
            RaisePropertyChanged(() => IsCustomSelected);
            RaisePropertyChanged(() => IsCustomContingencyfuelAvailable);
            RaisePropertyChanged(() => IsCustomContingencyfuelEnabled);            
            RaisePropertyChanged(() => CustomContingencyFuelPercentage);
            
            ApplyCommand.RaiseCanExecuteChanged();

            ReducedContingencyFuelViewModel?.RaiseAllPropertyChanged();
            EnrouteAlternateContingencyFuelViewModel?.RaiseAllPropertyChanged();

            RaisePropertyChanged(() => IsDirty);
            RaisePropertyChanged(() => ChangesNotAppliedMessage);
        }

        /// <summary>
        /// The type can be changed at any time except while a flight calculation is pending.
        /// </summary>
        public bool IsContingencyFuelTypeChangeAvailable
        {
            get
            {
                if (FlightDataController.IsAwaitingFlightCalculation)
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - Contingency Fuel Type change is not available due to awaiting flight calculations");
                    return false;
                }

                return true;
            }
        }

        public bool IsERAAvailable
        {
            get
            {
                if (FlightDataController.IsAwaitingFlightCalculation)
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - ERA is not available due to awaiting flight calculations");
                    return false;
                }
                // An empty search text asks for all candidate airports. ERA is offered only if at
                // least one is returned, with short-runway airports counted according to the
                // configuration flag.
                if (!EnrouteAlternateContingencyFuelViewModel.GetERAAirports(FlightDataController, string.Empty, ShouldIncludeBelowMinReqRwyLengthAirportsInList).Any())
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - ERA is not available due to no suitable ERAAirports found");

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Getter example: for a custom flight storing 7 the value is 7. For a non-custom flight
        /// whose contingency specification is 5 the value is 5. After the user enters 3 the value
        /// is 3 in both cases.
        /// </summary>
        public int CustomContingencyFuelPercentage
        {
            get
            {
                var percentage = FlightSpec.IsCustomContingencyFuelFlight ? FlightSpec.CustomContingencyFuelPercentage : FlightSpec.ContigencySpecification.ContigencyPercentage;
                if (m_CustomContingencyFuelPercentage > -1)
                {
                    percentage = m_CustomContingencyFuelPercentage;
                }

                return percentage;
            }
            set
            {
                // The accepted range is 0 to 100 inclusive. Anything outside it throws and leaves
                // the stored value unchanged; for example 101 or -1 both throw.
                if (value > -1 && value <= 100)
                {
                    m_CustomContingencyFuelPercentage = value;

                    RaisePropertyChanged(() => CustomContingencyFuelPercentage);
                    RaiseAllPropertyChanged();
                }
                else
                {
                    throw new Exception("Validation exception");
                }
            }
        }

        /// <summary>
        /// The configuration is read again on every get.
        /// </summary>
        public bool IsCustomContingencyfuelEnabled => ConfigurationHelper.GetConfiguration(User).Features.EnableCustomContingencyFuelBool;

        public bool IsCustomContingencyfuelAvailable
        {
            get
            {
                
                if (FlightDataController.IsAwaitingFlightCalculation)
                {
                    return false;
                }

                return true;
            }
        }

        public bool IsERAEnabled => ConfigurationHelper.GetConfiguration(User).Features.IsERAAirportRequiredBool;
        /// <summary>
        /// RCF requires four things: no pending calculation, a flight log with navigation events,
        /// at least 5 of those events, and at least one RCF airport. A log with 4 events, for
        /// example, returns false.
        /// </summary>
        public bool IsRCFAvailable
        {
            get
            {
                if (FlightDataController.IsAwaitingFlightCalculation)
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - RCF is not available due to awaiting flight calculations");
                    return false;
                }

                if (FlightLog?.NavEvents == null)
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - RCF is not available due to no NavEvents in calculation result");
                    return false;    
                }

                if (FlightLog.NavEvents.Count() < 5)
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - RCF is not available due to too few NavEvents in calculation result");
                    return false;
                }

                if (!ReducedContingencyFuelViewModel.GetRCFAirports(FlightDataController, string.Empty, ShouldIncludeBelowMinReqRwyLengthAirportsInList).Any())
                {
                    ASLogManager.Instance.GetLogger(typeof(ContingencyFuelViewModel))
                        .DebugFormat("PPS-4449 - RCF is not available due to no suitable RCFAirports found");
                    return false;
                }

                return true;
            }
        }

        public bool IsRCFEnabled => ConfigurationHelper.GetConfiguration(User).Features.IsRCFERAAirportRequiredBool;
        #region Route warnings
        public void UpdateInvalidRouteWarnings()
        {
            ReducedContingencyFuelViewModel?.UpdateInvalidRouteWarnings();
        }
        #endregion
        #region Binding properties
        /// <summary>
        /// These go through _fuelViewModel with null propagation, so each is null when it is null.
        /// Many members here dereference FlightSpec without checking it.
        /// </summary>
        protected CFlightDataController FlightDataController => _fuelViewModel?.FlightDataController;

        protected EFlightLog FlightLog => _fuelViewModel?.FlightLog;

        /// <summary>
        /// Gets the flight specification.
        /// </summary>
        /// <value>
        /// The flight specification.
        /// </value>
        protected EFlightSpecification FlightSpec => _fuelViewModel?.FlightSpec;

        protected IUser User => FlightSpec?.User;
        #endregion
        #region IsDirty
        /// <summary>
        /// This follows HaveAnyValuesChanged but asks the sub-view-models' IsDirty instead. The
        /// default type also consults DefaultContingencyFuelViewModel.IsDirty, which always returns
        /// false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (FuelContingencyType == EFuelContingencyType.DefaultContingency)
                {
                    if (FlightSpec.IsERAFlight || FlightSpec.IsReducedContingencyFuel || FlightSpec.IsCustomContingencyFuelFlight)
                    {
                        return true;
                    }

                    return DefaultContingencyFuelViewModel != null && DefaultContingencyFuelViewModel.IsDirty();
                }

                if (FuelContingencyType == EFuelContingencyType.ERA)
                {
                    if (!FlightSpec.IsERAFlight)
                    {
                        return true;
                    }

                    return EnrouteAlternateContingencyFuelViewModel != null && EnrouteAlternateContingencyFuelViewModel.IsDirty();
                }

                if (FuelContingencyType == EFuelContingencyType.RCF)
                {
                    if (!FlightSpec.IsReducedContingencyFuel)
                    {
                        return true;
                    }
                    
                    return ReducedContingencyFuelViewModel != null && ReducedContingencyFuelViewModel.IsDirty();
                }

                if (FuelContingencyType == EFuelContingencyType.CUSTOM)
                {
                    if (FlightSpec.CustomContingencyFuelPercentage != CustomContingencyFuelPercentage)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
        #region Visual text for button
        /// <summary>
        /// When nothing is pending, an empty string is returned so no message text is shown.
        /// </summary>
        public string ChangesNotAppliedMessage
        {
            get
            {
                if (!IsDirty)
                {
                    return string.Empty;
                }

                return Strings.FuelView_ChangesNotAppliedMessage;
            }
        }
        #endregion
    }
}
