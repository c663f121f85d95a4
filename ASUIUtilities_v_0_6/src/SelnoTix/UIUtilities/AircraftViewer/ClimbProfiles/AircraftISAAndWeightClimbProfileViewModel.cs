/*
 * Represents one weight column within one ISA-deviation group of a climb profile. It exposes the
 * weight both as a raw AircraftdataWeight and as an ASMass in the matching unit, and holds the
 * performance rows filtered to its weight, unit and ISA deviation. A changed weight is announced
 * with a PropertyChangedWithValuesEventArgs carrying a copy of the old weight, which the parent
 * view models use to update matching weights across the profile.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles
{
    public class AircraftISAAndWeightClimbProfileViewModel : ViewModelBase
    {
        private AircraftdataWeight _weight;

        public AircraftISAAndWeightClimbProfileViewModel(int isaDeviation,
            AircraftdataWeight weight,
            AircraftViewerClimbProfileData climbProfile)
        {
            // IsaDeviation and Weight must be set before CreatePerformanceData, which filters on
            // both. weight.Unit is read directly, so a null weight throws here.
            IsaDeviation = isaDeviation;
            Weight = weight;
            AircraftWeightUnit = WeightHelper.GetAircraftMassUnit(weight.Unit);
            ClimbProfile = climbProfile;
            PerformanceData = CreatePerformanceData();
        }

        private ObservableCollection<AircraftViewerClimbPerformanceData> CreatePerformanceData()
        {
            // The filter runs only once. Rows must match the weight exactly (a difference below
            // double.Epsilon), the unit and the ISA deviation. The collection is not refiltered
            // when Weight later changes.
            return new ObservableCollection<AircraftViewerClimbPerformanceData>(
                ClimbProfile.PerformanceData.Where(d =>
                    (System.Math.Abs(d.Weight.Value - Weight.Value) < double.Epsilon) 
                    && (d.Weight.Unit == Weight.Unit) 
                    && d.IsaDeviation == IsaDeviation));
        }

        private int IsaDeviation { get; }

        public AircraftdataWeight Weight
        {
            get { return _weight; }
            set
            {
                // Only the numeric value is compared. A null-to-null set, or a weight with the
                // same number in a different unit, is ignored and raises nothing.
                if (object.Equals(_weight?.Value,value?.Value))
                {
                    return;
                }

                // Copies the old weight so listeners get a snapshot, even though the parent later
                // mutates the profile's weight objects in place.
                var oldValue = _weight == null
                    ? null
                    : new AircraftdataWeight(_weight.Value, _weight.Unit);
                _weight = value;
                PropertyChangedHandler?.Invoke(this, new PropertyChangedWithValuesEventArgs(nameof(Weight), oldValue, value));
                RaisePropertyChanged(() => AircraftMass);
            }
        }


        public ObservableCollection<AircraftViewerClimbPerformanceData> PerformanceData { get; }
        private AircraftViewerClimbProfileData ClimbProfile { get; }
        /// <summary>
        /// False only for the heaviest weight in the profile, within 0.0001. With weights 70000 and
        /// 60000, only the 70000 column is locked. Max throws if Weights is empty.
        /// </summary>
        public bool IsWeightEditable => System.Math.Abs(Weight.Value - ClimbProfile.Weights.Max(w => w.Value)) > 0.0001;

        public ASMass AircraftMass
        {
            get { return ASMass.Create(Weight.Value, AircraftWeightUnit); }
            set
            {
                // Converts the entered mass into this column's unit and maps that unit back to a
                // weight unit, so the stored number keeps the column's unit. Going through Weight
                // raises both the Weight and the AircraftMass notifications.
                Weight = new AircraftdataWeight(value.In(AircraftWeightUnit), WeightHelper.GetAircraftWeightUnit(AircraftWeightUnit));
                RaisePropertyChanged(nameof(AircraftMass));
            }
        }

        public IMassUnit AircraftWeightUnit { get; }
    }
}
