/*
 * Wraps one weight within one ISA deviation of a cruise profile and shows it both as an
 * AircraftdataWeight and as an ASMass in the unit derived from the initial weight. A change to
 * Weight raises an event that carries the old and new values; the owning deviation view model
 * forwards it upward. The matching performance entries are selected once, at construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftISAAndWeightCruiseProfileViewModel : ViewModelBase
    {
        AircraftdataWeight _weight;

        private int IsaDeviation { get; }

        public AircraftdataWeight Weight
        {
            get => _weight; 
            set
            {
                // Only the numbers are compared, so a weight with an equal value raises nothing;
                // this ends the parent's rewrite loop.
                if (Equals(_weight?.Value, value?.Value)) { return; }
                // The old weight is copied rather than passed as _weight, so the old value in the
                // event stays fixed even if that instance is later changed in place.
                var oldValue = (_weight == null) ? null : new AircraftdataWeight(_weight.Value, _weight.Unit);
                _weight = value;
                PropertyChangedHandler?.Invoke(this, new PropertyChangedWithValuesEventArgs(nameof(Weight), oldValue, value));
                RaisePropertyChanged(() => AircraftMass);
            }
        }

        public ASMass AircraftMass
        {
            get => ASMass.Create(Weight.Value, AircraftWeightUnit);
            set
            {
                // The mass is converted into AircraftWeightUnit, and the stored unit is mapped
                // from that same unit, so Value and Unit match.
                Weight = new AircraftdataWeight(value.In(AircraftWeightUnit), WeightHelper.GetAircraftWeightUnit(AircraftWeightUnit));
                RaisePropertyChanged(nameof(AircraftMass));
            }
        }

        private AircraftViewerCruiseProfileData CruiseProfile { get; }

        public AircraftISAAndWeightCruiseProfileViewModel(int isaDeviation, AircraftdataWeight weight, AircraftViewerCruiseProfileData cruiseProfile)
        {
            IsaDeviation = isaDeviation;
            Weight = weight;
            AircraftWeightUnit = WeightHelper.GetAircraftMassUnit(weight.Unit);
            CruiseProfile = cruiseProfile;
            PerformanceData = CreatePerformanceData();
        }

        private ObservableCollection<AircraftViewerCruisePerformanceData> CreatePerformanceData()
        {
            // Keeps only entries with this weight value, this unit and this deviation; entries
            // added to the model later don't appear here.
            return new ObservableCollection<AircraftViewerCruisePerformanceData>(CruiseProfile.PerformanceData.Where(d => Math.Abs(d.Weight.Value - Weight.Value) < double.Epsilon && d.Weight.Unit == Weight.Unit && d.IsaDeviation == IsaDeviation));
        }

        public ObservableCollection<AircraftViewerCruisePerformanceData> PerformanceData { get; }

        /// <summary>
        /// False for the row at the profile's highest weight (within 0.0001); with weights of 70000
        /// and 65000, only the 65000 row is editable.
        /// </summary>
        public bool IsWeightEditable => Math.Abs(Weight.Value - CruiseProfile.Weights.Max(w => w.Value)) > 0.0001;

        public IMassUnit AircraftWeightUnit { get; }
    }
}
