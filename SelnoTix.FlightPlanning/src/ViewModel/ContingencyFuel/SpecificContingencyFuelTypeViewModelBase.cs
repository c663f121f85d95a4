/*
 * Base class for one contingency fuel option of the fuel step. Derived types supply the airport
 * search, the airport selection and the apply logic. This base reaches the flight data controller,
 * specification and log only through the owning FuelViewModel, so they are null whenever that view
 * model or its controller is. Derived types raise ValuesChanged through OnValuesChanged. The
 * Disable helpers each reset one option's flag and references on the specification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASAirportSelector;

namespace SelnoTix.FlightPlanning.ViewModel.ContingencyFuel
{
    /// <summary>
    /// One contingency fuel type of the fuel view: its airport choice (searched by text) and how
    /// applying it sets the flight's contingency flags.
    /// </summary>
    public abstract class SpecificContingencyFuelTypeViewModelBase : ASViewModelBase
    {
        /// <summary>
        /// The constructor does not check this for null. Every accessor below goes through ?. so
        /// they yield null instead of throwing.
        /// </summary>
        private readonly FuelViewModel m_FuelViewModel;

        protected SpecificContingencyFuelTypeViewModelBase(FuelViewModel fuelViewModel)
        {
            m_FuelViewModel = fuelViewModel;
        }

        public event EventHandler ValuesChanged;

        protected CFlightDataController FlightDataController => m_FuelViewModel?.FlightDataController;

        protected EFlightSpecification FlightSpec => m_FuelViewModel?.FlightSpec;

        protected EFlightLog FlightLog => m_FuelViewModel?.FlightLog;

        public abstract bool IsERAAvailable { get; }

        public abstract NewAirportDisplayItem SelectedAirport { get; set; }

        public abstract string AirportSearchText { get; set; }

        public abstract Lazy<ObservableCollection<NewAirportDisplayItem>> AirportCollection { get; }

        public abstract void RaiseAllPropertyChanged();

        public abstract void RaiseAirportSearchPropertyChanged();

        public abstract void InitializeValues();

        public abstract void ApplyContingencyFuel();

        /// <summary>Sets SelectedAirport from what the flight specification holds.</summary>
        protected abstract void SetSelectedAirport();

        protected void OnValuesChanged()
        {
            ValuesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Airports that are not EAirport instances are dropped, so the result can be shorter than
        /// the input. A null sequence throws from OfType.
        /// </summary>
        protected static ObservableCollection<NewAirportDisplayItem> ToDisplayItems(IEnumerable<IAirport> airports) =>
            new ObservableCollection<NewAirportDisplayItem>(airports.OfType<EAirport>().Select(a => new NewAirportDisplayItem { Airport = a }));

        /// <summary>
        /// Returns null both for a null airport and for any IAirport that is not an EAirport.
        /// </summary>
        protected static NewAirportDisplayItem ToDisplayItem(IAirport airport) =>
            airport is EAirport eAirport ? new NewAirportDisplayItem { Airport = eAirport } : null;

        /// <summary>
        /// FlightSpec is dereferenced without a check, so this throws NullReferenceException while
        /// no specification is loaded. The same holds for the other Disable helpers.
        /// </summary>
        protected void DisableERAValues()
        {
            FlightSpec.IsERAFlight = false;
            FlightSpec.ERAAirport = null;
        }

        /// <summary>
        /// The flag and all three RCF references are cleared together, so no airport, alternate or
        /// waypoint remains on the specification once reduced contingency fuel is off.
        /// </summary>
        protected void DisableRCFValues()
        {
            FlightSpec.IsReducedContingencyFuel = false;
            FlightSpec.RCFAirport = null;
            FlightSpec.RCFAlternate = null;
            FlightSpec.RCFWaypoint = null;
        }

        /// <summary>A negative percentage marks the flight as not using custom contingency fuel.</summary>
        protected void DisableCustomValues()
        {
            FlightSpec.CustomContingencyFuelPercentage = -1;
        }
    }
}
