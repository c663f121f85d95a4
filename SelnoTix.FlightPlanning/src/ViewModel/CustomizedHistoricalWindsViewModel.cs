/*
 * Holds the Show flag that a view binds to for this panel's visibility, and keeps the flight data
 * controller it is given.
 */
using System;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>The customisation panel of the customized historical winds; shown when that wind type is picked.</summary>
    public class CustomizedHistoricalWindsViewModel : ASViewModelBase
    {
        private readonly CFlightDataController m_FlightDataController;
        private bool m_Show;

        public CustomizedHistoricalWindsViewModel(CFlightDataController flightDataController)
        {
            // A null controller is rejected with ArgumentNullException during construction.
            m_FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
        }

        public bool Show
        {
            get { return m_Show; }
            // Set raises PropertyChanged only when the value actually changes.
            set { Set(() => Show, ref m_Show, value); }
        }
    }
}
