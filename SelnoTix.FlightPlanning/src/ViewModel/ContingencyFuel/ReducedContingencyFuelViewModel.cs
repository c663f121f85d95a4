using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIUtilities.ASAirportSelector;

namespace SelnoTix.FlightPlanning.ViewModel.ContingencyFuel
{
    /// <summary>
    /// Reduced contingency fuel (RCF): an RCF destination picked among the airports around the
    /// decision point of the flight path, and its alternate route checked.
    /// </summary>
    public class ReducedContingencyFuelViewModel : SpecificContingencyFuelTypeViewModelBase
    {
        private NewAirportDisplayItem m_SelectedAirport;
        private string m_AirportSearchText = string.Empty;
        private Lazy<ObservableCollection<NewAirportDisplayItem>> m_AirportCollection;

        public ReducedContingencyFuelViewModel(FuelViewModel fuelViewModel) : base(fuelViewModel)
        {
            m_AirportCollection = CreateAirportCollection();
        }

        /// <summary>
        /// The RCF airports are searched around the same decision point of the flight path as the
        /// enroute alternates, the destination and departure left out.
        /// </summary>
        public static IEnumerable<IAirport> GetRCFAirports(CFlightDataController flightDataController, string searchText, bool includeBelowMinReqRwyLength) =>
            EnrouteAlternateContingencyFuelViewModel.GetERAAirports(flightDataController, searchText, includeBelowMinReqRwyLength);

        public override bool IsERAAvailable => FlightSpec?.RcfSettings?.IsRCFERAFlight == true;

        /// <summary>True while an RCF destination is chosen but the flight has no route to its RCF alternate.</summary>
        public bool IsRCFAlternateRouteInvalid => FlightSpec?.IsReducedContingencyFuel == true && FlightSpec.RCFAlternate != null && FlightSpec.RCFALTRoute == null;

        public override NewAirportDisplayItem SelectedAirport
        {
            get { return m_SelectedAirport; }
            set
            {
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
                if (Set(() => AirportSearchText, ref m_AirportSearchText, value ?? string.Empty))
                {
                    RaiseAirportSearchPropertyChanged();
                }
            }
        }

        public override Lazy<ObservableCollection<NewAirportDisplayItem>> AirportCollection => m_AirportCollection;

        private Lazy<ObservableCollection<NewAirportDisplayItem>> CreateAirportCollection() =>
            new Lazy<ObservableCollection<NewAirportDisplayItem>>(() => ToDisplayItems(GetRCFAirports(FlightDataController, m_AirportSearchText, false)));

        public override void RaiseAirportSearchPropertyChanged()
        {
            m_AirportCollection = CreateAirportCollection();
            RaisePropertyChanged(() => AirportCollection);
        }

        public override void RaiseAllPropertyChanged()
        {
            RaisePropertyChanged(() => SelectedAirport);
            RaisePropertyChanged(() => IsERAAvailable);
            UpdateInvalidRouteWarnings();
        }

        public void UpdateInvalidRouteWarnings()
        {
            RaisePropertyChanged(() => IsRCFAlternateRouteInvalid);
        }

        public override void InitializeValues()
        {
            m_AirportSearchText = string.Empty;
            RaiseAirportSearchPropertyChanged();
            SetSelectedAirport();
        }

        protected override void SetSelectedAirport()
        {
            m_SelectedAirport = ToDisplayItem(FlightSpec?.RCFAirport);
            RaisePropertyChanged(() => SelectedAirport);
        }

        /// <summary>Makes the flight an RCF flight to the selected airport; ERA and custom contingency are turned off.</summary>
        public override void ApplyContingencyFuel()
        {
            if (FlightSpec == null)
            {
                return;
            }
            DisableERAValues();
            DisableCustomValues();
            FlightSpec.RCFAirport = SelectedAirport?.Airport;
            FlightSpec.IsReducedContingencyFuel = true;
        }

        public bool HaveAnyValuesChanged() => IsDirty();

        public bool IsDirty() => FlightSpec != null && SelectedAirport?.Identifier != FlightSpec.RCFAirport?.Identifier;

        public void Clear()
        {
            m_SelectedAirport = null;
            m_AirportSearchText = string.Empty;
            RaiseAllPropertyChanged();
        }
    }
}
