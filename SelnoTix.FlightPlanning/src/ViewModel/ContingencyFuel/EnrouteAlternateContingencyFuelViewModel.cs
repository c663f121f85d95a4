/*
 * Offers enroute alternate airports from ERAHandler, filtered by search text and optionally by
 * runway length. The display list is a Lazy that is replaced whenever the search text changes, so
 * the query runs only when the view next reads it. Choosing an airport calls OnValuesChanged.
 * InitializeValues and SetSelectedAirport load the stored airport without treating that as a user
 * edit. ApplyContingencyFuel writes the choice into FlightSpec and marks the flight as an ERA
 * flight, first turning off the RCF and custom contingency values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Controller.FlightDataController.ReducedContingencyFuel;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIUtilities.ASAirportSelector;

namespace SelnoTix.FlightPlanning.ViewModel.ContingencyFuel
{
    /// <summary>
    /// Enroute alternate (ERA) contingency fuel: an ERA airport picked among the airports around
    /// the decision point of the flight path (ERAHandler).
    /// </summary>
    public class EnrouteAlternateContingencyFuelViewModel : SpecificContingencyFuelTypeViewModelBase
    {
        /// <summary>
        /// Fixed at construction; it chooses which ERAHandler query every lookup uses.
        /// </summary>
        private readonly bool m_ShouldIncludeBelowMinReqRwyLengthAirports;
        private NewAirportDisplayItem m_SelectedAirport;
        private string m_AirportSearchText = string.Empty;
        /// <summary>
        /// Replaced as a whole on each refresh, never refreshed in place.
        /// </summary>
        private Lazy<ObservableCollection<NewAirportDisplayItem>> m_AirportCollection;

        public EnrouteAlternateContingencyFuelViewModel(FuelViewModel fuelViewModel, bool shouldIncludeBelowMinReqRwyLengthAirports) : base(fuelViewModel)
        {
            m_ShouldIncludeBelowMinReqRwyLengthAirports = shouldIncludeBelowMinReqRwyLengthAirports;
            m_AirportCollection = CreateAirportCollection();
        }

        /// <summary>The ERA airports of the flight matching the search text, with or without the aircraft's runway length filter.</summary>
        public static IEnumerable<IAirport> GetERAAirports(CFlightDataController flightDataController, string searchText, bool includeBelowMinReqRwyLength)
        {
            // Without a flight specification, there are no candidates at all.
            if (flightDataController?.FlightSpec == null)
            {
                return Enumerable.Empty<IAirport>();
            }
            var handler = new ERAHandler(flightDataController.FlightSpec, flightDataController.FlightLog);
            return includeBelowMinReqRwyLength ? handler.GetERAAirports_NoRunwayLengthFilter(searchText) : handler.GetERAAirports(searchText);
        }

        /// <summary>An ERA airport is needed when the account's settings require one.</summary>
        public bool IsAirportRequired => FlightSpec?.RcfSettings?.IsERAAirportRequired == true;

        /// <summary>
        /// Runs the full, unfiltered query on every read and only checks whether any result exists.
        /// </summary>
        public override bool IsERAAvailable => GetERAAirports(FlightDataController, string.Empty, m_ShouldIncludeBelowMinReqRwyLengthAirports).Any();

        public override NewAirportDisplayItem SelectedAirport
        {
            get { return m_SelectedAirport; }
            set
            {
                // Set returns true only when the value actually changed, so reselecting the same
                // item does not call OnValuesChanged.
                if (Set(() => SelectedAirport, ref m_SelectedAirport, value))
                {
                    OnValuesChanged();
                }
            }
        }

        public override string AirportSearchText
        {
            get { return m_AirportSearchText; }
            set
            {
                // Null is stored as an empty string, so the handler always receives a string.
                if (Set(() => AirportSearchText, ref m_AirportSearchText, value ?? string.Empty))
                {
                    RaiseAirportSearchPropertyChanged();
                }
            }
        }

        public override Lazy<ObservableCollection<NewAirportDisplayItem>> AirportCollection => m_AirportCollection;

        private Lazy<ObservableCollection<NewAirportDisplayItem>> CreateAirportCollection() =>
            new Lazy<ObservableCollection<NewAirportDisplayItem>>(() => ToDisplayItems(GetERAAirports(FlightDataController, m_AirportSearchText, m_ShouldIncludeBelowMinReqRwyLengthAirports)));

        public override void RaiseAirportSearchPropertyChanged()
        {
            // The new Lazy's lambda reads m_AirportSearchText when Value is first evaluated, not
            // when the Lazy is created.
            m_AirportCollection = CreateAirportCollection();
            RaisePropertyChanged(() => AirportCollection);
        }

        public override void RaiseAllPropertyChanged()
        {
            RaisePropertyChanged(() => SelectedAirport);
            RaisePropertyChanged(() => IsAirportRequired);
            RaisePropertyChanged(() => IsERAAvailable);
        }

        public override void InitializeValues()
        {
            // The field is assigned directly to avoid the setter's notification.
            // RaiseAirportSearchPropertyChanged is then called explicitly, which rebuilds the list
            // once.
            m_AirportSearchText = string.Empty;
            RaiseAirportSearchPropertyChanged();
            SetSelectedAirport();
        }

        protected override void SetSelectedAirport()
        {
            // The field is assigned directly, skipping the setter, so loading the stored airport
            // never calls OnValuesChanged.
            m_SelectedAirport = ToDisplayItem(FlightSpec?.ERAAirport);
            RaisePropertyChanged(() => SelectedAirport);
        }

        /// <summary>Makes the flight an ERA flight with the selected airport; RCF and custom contingency are turned off.</summary>
        public override void ApplyContingencyFuel()
        {
            if (FlightSpec == null)
            {
                return;
            }
            DisableRCFValues();
            DisableCustomValues();
            // A null selection stores a null airport, while IsERAFlight is still set to true.
            FlightSpec.ERAAirport = SelectedAirport?.Airport;
            FlightSpec.IsERAFlight = true;
        }

        public bool HaveAnyValuesChanged() => IsDirty();

        /// <summary>
        /// Compares identifiers only. Both null counts as unchanged, and a null FlightSpec always
        /// counts as clean.
        /// </summary>
        public bool IsDirty() => FlightSpec != null && SelectedAirport?.Identifier != FlightSpec.ERAAirport?.Identifier;

        public void Clear()
        {
            // Clears only the local fields. Neither FlightSpec nor the airport collection is
            // touched.
            m_SelectedAirport = null;
            m_AirportSearchText = string.Empty;
            RaiseAllPropertyChanged();
        }
    }
}
