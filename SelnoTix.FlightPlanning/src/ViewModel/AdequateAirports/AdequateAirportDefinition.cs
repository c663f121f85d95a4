using System;
using GalaSoft.MvvmLight;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.FlightPlanning.ViewModel.AdequateAirports
{
    /// <summary>
    /// A row of the adequate airport selector: the airport, whether it is selected for the flight
    /// (IsSelectedChanged tells the selector to fetch or drop its WX and NOTAMs) and whether the
    /// drift-down analysis uses it.
    /// </summary>
    public class AdequateAirportDefinition : ObservableObject
    {
        private bool m_IsSelected;
        private bool m_ShouldBeUsedForDriftdown;

        public event EventHandler IsSelectedChanged;

        public IAirport Airport { get; set; }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                if (Set(() => IsSelected, ref m_IsSelected, value))
                {
                    IsSelectedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool ShouldBeUsedForDriftdown
        {
            get { return m_ShouldBeUsedForDriftdown; }
            set { Set(() => ShouldBeUsedForDriftdown, ref m_ShouldBeUsedForDriftdown, value); }
        }
    }

    /// <summary>One NOTAM of an airport, split out of the airport's NOTAM text.</summary>
    public class AirportNOTAM
    {
        public IAirport Airport { get; set; }
        public string NOTAMText { get; set; }
    }
}
