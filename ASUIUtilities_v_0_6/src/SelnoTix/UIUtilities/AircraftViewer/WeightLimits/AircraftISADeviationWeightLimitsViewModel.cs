/*
 * Picks, once at construction, the weight-limit entries for one ISA deviation from a shared
 * weight-limits model and exposes them as a bindable collection.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.WeightLimits
{
    public class AircraftISADeviationWeightLimitsViewModel : ViewModelBase
    {
        public int IsaDeviation { get; set; }

        private AircraftViewerWeightLimitsData WeightLimits { get; }

        public AircraftISADeviationWeightLimitsViewModel(int isaDeviation, AircraftViewerWeightLimitsData weightLimits)
        {
            IsaDeviation = isaDeviation;
            WeightLimits = weightLimits;
            WeightLimitsData = CreateWeightLimitData();
        }

        private ObservableCollection<AircraftViewerWeightLimitData> CreateWeightLimitData()
        {
            // A filtered snapshot: setting IsaDeviation later, or adding entries to the model,
            // doesn't update WeightLimitsData.
            return new ObservableCollection<AircraftViewerWeightLimitData>(WeightLimits.WeightLimitData.Where(d => d.IsaDeviation == IsaDeviation));
        }

        public ObservableCollection<AircraftViewerWeightLimitData> WeightLimitsData { get; }
    }
}
