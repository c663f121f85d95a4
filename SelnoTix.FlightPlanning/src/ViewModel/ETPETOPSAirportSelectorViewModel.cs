using System;
using System.Collections.Generic;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The ETP/ETOPS alternates of the flight, shown in the ETP/ETOPS airport selector window.
    /// Opening and closing the window asks the flight view to set its title again
    /// (TitleChanged with the sender "SetTitleChangedEvent").
    /// </summary>
    public class ETPETOPSAirportSelectorViewModel : ASViewModelBase
    {
        private readonly CFlightDataController m_FlightDataController;
        private bool m_ShowETPETOPSAirportSelectorWindow;

        public ETPETOPSAirportSelectorViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
        }

        public event EventHandler TitleChanged;

        public List<IAirport> ETPETOPSAirports => m_FlightDataController.FlightSpec?.ExOPSAirportList ?? new List<IAirport>();

        public bool ShowETPETOPSAirportSelectorWindow
        {
            get { return m_ShowETPETOPSAirportSelectorWindow; }
            set
            {
                if (Set(() => ShowETPETOPSAirportSelectorWindow, ref m_ShowETPETOPSAirportSelectorWindow, value))
                {
                    RaisePropertyChanged(() => ETPETOPSAirports);
                    TitleChanged?.Invoke("SetTitleChangedEvent", EventArgs.Empty);
                }
            }
        }
    }
}
