/*
 * Sub-view-model for the default contingency type, which the parent also uses for the custom type.
 * Most overrides are empty. ApplyContingencyFuel is the only member that does work: it calls the
 * base class's disable methods for ERA, RCF and custom values, and skips everything when there is
 * no flight specification.
 */
using System;
using System.Collections.ObjectModel;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.UIUtilities.ASAirportSelector;

namespace SelnoTix.FlightPlanning.ViewModel.ContingencyFuel
{
    public class DefaultContingencyFuelViewModel : SpecificContingencyFuelTypeViewModelBase
    {
        public DefaultContingencyFuelViewModel(FuelViewModel fuelViewModel) : base(fuelViewModel)
        {
        }
        public override bool IsERAAvailable => false;

        public override void RaiseAllPropertyChanged()
        {
            
        }
        protected override void SetSelectedAirport()
        {
        }
        public override NewAirportDisplayItem SelectedAirport { get; set; }

        public override void InitializeValues()
        {
        }

        public override void ApplyContingencyFuel()
        {
            if (FlightSpec == null)
            {
                return;
            }

            DisableERAValues();
            DisableRCFValues();
            DisableCustomValues();
        }

        public override string AirportSearchText { get; set; }
    
        /// <summary>
        /// This is get-only and never assigned here.
        /// </summary>
        public override Lazy<ObservableCollection<NewAirportDisplayItem>> AirportCollection { get; }

        public override void RaiseAirportSearchPropertyChanged()
        {
            
        }
        
        public void Clear ()
        {
        }
        
        /// <summary>
        /// Always returns false, so for the default type the parent's dirty state depends only on
        /// the specification's flags.
        /// </summary>
        public bool IsDirty()
        {
            return false;
        }
    }
}
