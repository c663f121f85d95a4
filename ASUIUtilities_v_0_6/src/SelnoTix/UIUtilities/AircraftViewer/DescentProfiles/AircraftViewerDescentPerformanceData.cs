/*
 * Holds one editable row of a descent table and reports each edit together with its before and
 * after values. FlightlevelValue, FuelValue and DistanceInNM each read the old value, store the
 * new one, then raise a PropertyChangedWithValuesEventArgs. A parent view model can therefore
 * react to the exact change. DescentTimeInMinutes and the two object properties raise no event
 * when set.
 */
using System;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.DescentProfiles
{
    public class AircraftViewerDescentPerformanceData : ViewModelBase
    {
        public AircraftdataFlightlevel Flightlevel { get; set; }

        public int FlightlevelValue
        {
            // Needs Flightlevel to be set first, or the read fails.
            get { return Flightlevel.Level; }
            set
            {
                var oldValue = FlightlevelValue;
                // A fresh flight level object is stored rather than the existing one changed, so
                // other rows that held the old object keep their value.
                Flightlevel = new AircraftdataFlightlevel(value);
                // The event fires even when the value is unchanged.
                RaisePropertyChanged(nameof(FlightlevelValue), oldValue, value);
            }
        }

        public double DescentTimeInMinutes { get; set; }
        public AircraftdataWeight Fuel { get; set; }

        public int FuelValue
        {
            // Math.Round with no mode rounds halves to even, so a fuel value of 2.5 shows as 2 and
            // 3.5 as 4.
            get { return (int) Math.Round(Fuel.Value, 0); }
            set
            {
                var oldValue = FuelValue;
                // Only the amount is replaced; the current unit is carried over.
                Fuel = new AircraftdataWeight(value, Fuel.Unit);
                RaisePropertyChanged(nameof(FuelValue), oldValue, value);
            }
        }

        private double _distanceInNM;

        public double DistanceInNM
        {
            get { return _distanceInNM; }
            set
            {
                var oldValue = DistanceInNM;
                _distanceInNM = value;
                RaisePropertyChanged(nameof(DistanceInNM), oldValue, value);
            }
        }

        /// <summary>
        /// Uses the base class's handler directly so the event can carry old and new values, which
        /// the base RaisePropertyChanged overloads do not pass.
        /// </summary>
        private void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
        {
            PropertyChangedHandler?.Invoke(this,
                new PropertyChangedWithValuesEventArgs(propertyName, oldValue, newValue));
        }
    }
}
