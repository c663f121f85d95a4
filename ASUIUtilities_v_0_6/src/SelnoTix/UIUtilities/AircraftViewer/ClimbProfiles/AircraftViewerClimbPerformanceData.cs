/*
 * One climb performance row for a weight, ISA deviation and flight level, holding time, fuel and
 * distance plus editability flags for each field. Level, fuel and distance changes announce their
 * old and new values.
 */
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles
{
    public class AircraftViewerClimbPerformanceData : ViewModelBase
    {
        private AircraftdataWeight _weight;
        private int _distanceInNM;
        /// <summary>
        /// A plain property without notification; the ISA-deviation view model rewrites it when a
        /// group is relabelled.
        /// </summary>
        public int IsaDeviation { get; set; }

        public AircraftdataWeight Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                // Raises a plain notification without values; the climb profile view model assigns
                // this property when a weight is changed.
                RaisePropertyChanged(nameof(Weight));
            }
        }

        public AircraftdataFlightlevel Flightlevel { get; set; }
        public int FlightlevelValue
        {
            get { return Flightlevel.Level; }
            set {
                var oldValue = this.FlightlevelValue;
                Flightlevel = new AircraftdataFlightlevel(value);
                RaisePropertyChanged(nameof(FlightlevelValue), oldValue, value);
            }
        }

        public double ClimbTimeInMinutes { get; set; }

        public bool IsTimeReadOnly => !IsTimeEditable;
        public bool IsTimeEditable { get; set; }
        public AircraftdataWeight Fuel { get; set; }
        public int FuelValue
        {
            // Math.Round without a mode rounds halves to even, so 1234.5 shows as 1234 and 1235.5
            // as 1236. The setter keeps Fuel's unit and replaces the object.
            get { return (int) System.Math.Round(Fuel.Value, 0); }
            set {
                var oldValue = this.FuelValue;
                Fuel = new AircraftdataWeight(value,Fuel.Unit);
                RaisePropertyChanged(nameof(FuelValue), oldValue, value);
            }
        }

        public bool IsFuelReadOnly => !IsFuelEditable;
        public bool IsFuelEditable { get; set; }

        public int DistanceInNM
        {
            get { return _distanceInNM; }
            set {
                var oldValue = this.DistanceInNM;
                _distanceInNM = value;
                RaisePropertyChanged(nameof(DistanceInNM), oldValue, value);
            }
        }

        public bool IsDistanceReadOnly => !IsDistanceEditable;
        public bool IsDistanceEditable { get; set; }

        /// <summary>
        /// A private overload that sends PropertyChangedWithValuesEventArgs, so subscribers can
        /// read the previous value.
        /// </summary>
        private void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
        {
            PropertyChangedHandler?.Invoke(this, new PropertyChangedWithValuesEventArgs(propertyName, oldValue, newValue));
        }
    }
}
