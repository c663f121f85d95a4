/*
 * Holds one cruise performance entry (deviation, weight, flight level, speed and fuel burn per
 * hour) and exposes numeric wrappers for binding. The speed and fuel-burn setters raise
 * notifications that carry the previous and new values. The flags for each field are plain
 * settable values with derived read-only inverses.
 */
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftViewerCruisePerformanceData : ViewModelBase
    {
        AircraftdataWeight _weight;
        public int IsaDeviation { get; set; }

        public AircraftdataWeight Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                RaisePropertyChanged(nameof(Weight));
            }
        }

        public AircraftdataFlightlevel Flightlevel { get; set; }

        public int FlightlevelValue
        {
            get => Flightlevel.Level; 
            set
            {
                // Replaces the Flightlevel object instead of changing Level, so anything else
                // holding the old instance keeps the old level.
                Flightlevel = new AircraftdataFlightlevel(value);
                RaisePropertyChanged(nameof(FlightlevelValue));
            }
        }

        double _speedInKnots;

        public double SpeedInKnots
        {
            get => _speedInKnots;
            set
            {
                var previous = SpeedInKnots;
                _speedInKnots = value;
                // Passes the old and new values with broadcast off, so MVVM Light raises
                // PropertyChanged without sending a messenger message.
                RaisePropertyChanged(nameof(SpeedInKnots), previous, value, false);
            }
        }

        public bool IsSpeedReadOnly
        {
            get => !IsSpeedEditable;

        }

        public bool IsSpeedEditable { get; set; }

        public AircraftdataWeight FuelBurnPerHour { get; set; }

        public double FuelBurnPerHourValue
        {
            get => FuelBurnPerHour.Value;
            set
            {
                var previous = FuelBurnPerHourValue;
                // Keeps the existing unit and swaps only the number, as a new object.
                FuelBurnPerHour = new AircraftdataWeight(value, FuelBurnPerHour.Unit);
                RaisePropertyChanged(nameof(FuelBurnPerHourValue), previous, value, false);
            }
        }

        public bool IsFuelBurnReadOnly
        {
            get => !IsFuelBurnEditable;
        }
        public bool IsFuelBurnEditable { get; set;  }
    }
}
