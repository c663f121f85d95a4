using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.Utility.ASUnits.ASMass;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELSANIA.SelnoTix.MassAndBalance.ViewModel
{
    /// <summary>
    /// The mass-and-balance sheet of a flight: one row per cargo compartment, crew compartment
    /// and fuel tank of the aircraft state, all in the aircraft's weight unit.
    /// </summary>
    public class MassAndBalanceViewModel : ViewModelBase, IGuideEnabledViewModel
    {
        private bool isDirty;

        /// <summary>
        /// The flight data controller is held as dynamic: its class sits in a library above this
        /// one. The sheet is loaded from its flight's aircraft state when there is one.
        /// </summary>
        public MassAndBalanceViewModel(object flightDataController)
        {
            FlightDataController = flightDataController;
            CargoCompartments = new ObservableCollection<CargoCompartment>();
            CrewCompartments = new ObservableCollection<CrewCompartment>();
            FuelTanks = new ObservableCollection<FuelTankType>();
            Messenger.Default.Register<MBLocalChangedMessage>(this, LocalChangeNotified);
            if (flightDataController != null && FlightDataController.FlightSpec?.AircraftState is EAircraftState state)
            {
                Load(state);
            }
        }

        public dynamic FlightDataController { get; }

        /// <summary>As the planning guide's Mass &amp; Balance step: never holds the planner back, shows whether the masses are within the aircraft's limits.</summary>
        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
        }

        public bool CanAcceptGuideChange(GuideItemChange guideChange) => true;

        public ValidationState GetValidationState() =>
            FlightDataController == null ? ValidationState.NotSet : FlightDataController.AreAircraftMassesWithinLimits() ? ValidationState.Ok : ValidationState.Error;

        public IMassUnit WeightUnit { get; private set; }

        public bool UseBallastTank { get; private set; }

        public ObservableCollection<CargoCompartment> CargoCompartments { get; }

        public ObservableCollection<CrewCompartment> CrewCompartments { get; }

        public ObservableCollection<FuelTankType> FuelTanks { get; }

        public bool IsDirty
        {
            get { return isDirty; }
            set { Set(() => IsDirty, ref isDirty, value); }
        }

        /// <summary>
        /// Sum of the cargo loaded, in the weight unit, rounded like the rows.
        /// </summary>
        public double TotalCargo
        {
            get { return Math.Round(CargoCompartments.Sum(c => c.ActualWeight)); }
        }

        /// <summary>
        /// Builds the rows of the state's structure; the unit is set first, as every row reads it
        /// once when it is made.
        /// </summary>
        public void Load(EAircraftState state)
        {
            WeightUnit = state.Aircraft.Type.WeightUnit;
            EStructure structure = state.Structure;
            UseBallastTank = structure.FuelTankList.Any(t => t.FuelTankSpecification.BallastTank);
            CargoCompartments.Clear();
            foreach (ECargoCompartment compartment in structure.CargoCompartmentList)
            {
                CargoCompartment row = new CargoCompartment(compartment, this);
                row.CargoChanged += OnCargoChanged;
                CargoCompartments.Add(row);
            }
            CrewCompartments.Clear();
            foreach (ECrewCompartment compartment in structure.CrewCompartmentList)
            {
                CrewCompartments.Add(new CrewCompartment(compartment, this));
            }
            FuelTanks.Clear();
            foreach (EFuelTank tank in structure.FuelTankList)
            {
                FuelTanks.Add(new FuelTankType(tank, this));
            }
            RaisePropertyChanged(() => TotalCargo);
        }

        /// <summary>
        /// A cargo row hands over the (capped) weight entered; it is stored in the compartment and
        /// every cargo row re-reads its weight.
        /// </summary>
        private void OnCargoChanged(object sender, ECargoCompartment compartment, ASMass weight, CargoType type)
        {
            compartment.CargoWeight = weight;
            IsDirty = true;
            RaisePropertyChanged(() => TotalCargo);
            Messenger.Default.Send(new MBLocalTotalCargoChangedMessage());
        }

        /// <summary>
        /// A fuel or crew row changed: the other rows of its kind refresh.
        /// </summary>
        private void LocalChangeNotified(MBLocalChangedMessage message)
        {
            if (message.Data is FuelTankType && FuelTanks.Contains(message.Data))
            {
                IsDirty = true;
                Messenger.Default.Send(new MBLocalTotalFuelChangedMessage());
            }
            else if (message.Data is CrewCompartment && CrewCompartments.Contains(message.Data))
            {
                IsDirty = true;
                Messenger.Default.Send(new MBLocalCrewChangedMessage());
            }
        }
    }
}
