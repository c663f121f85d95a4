/*
 * Represents one weight within one ISA deviation of an ETOPS profile and holds the performance
 * rows for that pair. The constructor stores the deviation and weight, derives the mass unit from
 * the weight's unit, and then filters the profile's rows. The filter must run last because it
 * reads all three. Weight changes are published with old and new values for the parent deviation
 * view model. AircraftMass offers the same weight as a unit-aware mass. The row collection is
 * filtered once and does not change when Weight is edited later.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles
{
    public class AircraftISAAndWeightETOPSProfileViewModel : ViewModelBase
    {
        private AircraftdataWeight _weight;
        private int IsaDeviation { get; }

        public AircraftdataWeight Weight
        {
            get => _weight;
            set
            {
                // Only the numbers are compared, so setting an equal amount in another unit is
                // ignored. A null on both sides also counts as equal.
                if (Equals(_weight?.Value, value?.Value))
                {
                    return;
                }

                // The old weight is copied into a new object so listeners get a stable snapshot of
                // the previous value.
                var oldValue = _weight == null ? null : new AircraftdataWeight(_weight.Value, _weight.Unit);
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
                // Converts the mass into the aircraft unit and stores it as a weight with the
                // matching weight unit, so the Weight event and its notices fire.
                Weight = new AircraftdataWeight(value.In(AircraftWeightUnit),
                    WeightHelper.GetAircraftWeightUnit(AircraftWeightUnit));
                RaisePropertyChanged(nameof(AircraftMass));
            }
        }

        private AircraftViewerETOPSProfileData ETOPSProfile { get; }

        public AircraftISAAndWeightETOPSProfileViewModel(int isaDeviation, AircraftdataWeight weight,
            AircraftViewerETOPSProfileData etopsProfile)
        {
            IsaDeviation = isaDeviation;
            Weight = weight;
            AircraftWeightUnit = WeightHelper.GetAircraftMassUnit(weight.Unit);
            ETOPSProfile = etopsProfile;
            PerformanceData = CreatePerformanceData();
        }

        private ObservableCollection<AircraftViewerETOPSPerfomanceData> CreatePerformanceData()
        {
            // A row matches only if its weight is numerically equal, uses the same unit and has
            // the same ISA deviation; rows of other types are skipped.
            return new ObservableCollection<AircraftViewerETOPSPerfomanceData>(ETOPSProfile.PerformanceData
                .OfType<AircraftViewerETOPSPerfomanceData>()
                .Where(d => Math.Abs(d.Weight.Value - Weight.Value) < double.Epsilon &&
                            d.Weight.Unit == Weight.Unit && d.IsaDeviation == IsaDeviation));
        }

        public ObservableCollection<AircraftViewerETOPSPerfomanceData> PerformanceData { get; }

        /// <summary>
        /// Only the profile's heaviest weight is locked. Example: with weights 60000 and 70000, the
        /// 70000 entry reports false and the 60000 entry true.
        /// </summary>
        public bool IsWeightEditable => Math.Abs(Weight.Value - ETOPSProfile.Weights.Max(w => w.Value)) > 0.0001;
        public IMassUnit AircraftWeightUnit { get; }
    }
}
