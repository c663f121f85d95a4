using System;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>The airport whose information the flight view opens as a child window, for whom and at what time.</summary>
    public class LaunchAirportInformationAsChildWindowEventArgs : EventArgs
    {
        public IUser User { get; set; }
        public string ICAO { get; set; }
        public DateTime Time { get; set; }
    }
}
