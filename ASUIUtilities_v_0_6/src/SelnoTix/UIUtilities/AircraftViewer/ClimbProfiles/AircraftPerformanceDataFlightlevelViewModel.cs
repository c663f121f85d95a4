/*
 * Wraps one flight level for editing. Changing FlightlevelValue replaces the level object and
 * announces the old and new levels, which the ISA-deviation view model uses to update the shared
 * profile levels.
 */
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles
{
    public class AircraftPerformanceDataFlightlevelViewModel : ViewModelBase
    {
        public AircraftdataFlightlevel Flightlevel { get; set; }
        public int FlightlevelValue
        {
            get { return Flightlevel.Level; }
            set {
                var oldValue = this.FlightlevelValue;
                Flightlevel = new AircraftdataFlightlevel(value);
                // Raised on every set, even when the value is unchanged. The getter throws if
                // Flightlevel is null.
                RaisePropertyChanged(nameof(FlightlevelValue), oldValue, value);
            }
        }

        public bool IsFlightlevelReadOnly => !IsFlightlevelEditable;
        public bool IsFlightlevelEditable { get; set; }
        private void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
        {
            PropertyChangedHandler?.Invoke(this, new PropertyChangedWithValuesEventArgs(propertyName, oldValue, newValue));
        }
    }
}
