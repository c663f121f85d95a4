/*
 * Groups all weight entries of an ETOPS profile for one ISA deviation. On construction it builds
 * one child per profile weight, heaviest first. It subscribes to each child and forwards only the
 * children's Weight change events, keeping their old and new values. Flight levels are read from
 * the shared profile and shown as read-only rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles
{
    public class AircraftISADeviationETOPSProfileViewModel : ViewModelBase
    {
        private List<AircraftISAAndWeightETOPSProfileViewModel> _weightETOPSProfiles;

        public int IsaDeviation { get; }
        private AircraftViewerETOPSProfileData ETOPSProfile { get; }

        public AircraftISADeviationETOPSProfileViewModel(int isaDeviation, AircraftViewerETOPSProfileData etopsProfile)
        {
            IsaDeviation = isaDeviation;
            ETOPSProfile = etopsProfile;
            // Built eagerly in the constructor, unlike the parent's lazy list, so the children
            // exist and are subscribed before anyone reads them.
            _weightETOPSProfiles = CreateWeightETOPSProfiles();
        }

        public List<AircraftISAAndWeightETOPSProfileViewModel> WeightETOPSProfiles => _weightETOPSProfiles;

        private List<AircraftISAAndWeightETOPSProfileViewModel> CreateWeightETOPSProfiles()
        {
            var ISAAndWeightETOPSProfiles = new List<AircraftISAAndWeightETOPSProfileViewModel>();
            // Example: weights 60000, 80000 and 70000 produce children in the order 80000, 70000,
            // 60000.
            foreach (var weight in ETOPSProfile.Weights.OrderByDescending(w => w.Value))
            {
                ISAAndWeightETOPSProfiles.Add(
                    CreateAircraftISAAndWeightETOPSProfileViewModel(IsaDeviation, weight, ETOPSProfile));
            }

            return ISAAndWeightETOPSProfiles;
        }

        private AircraftISAAndWeightETOPSProfileViewModel CreateAircraftISAAndWeightETOPSProfileViewModel(
            int isaDeviation, AircraftdataWeight weight, AircraftViewerETOPSProfileData etopsProfile)
        {
            var model = new AircraftISAAndWeightETOPSProfileViewModel(isaDeviation, weight, etopsProfile);
            model.PropertyChanged += SubViewModelPropertyChanged;
            return model;
        }

        /// <summary>
        /// Each read builds new row view models, so edits made on one read's rows are not kept.
        /// </summary>
        public ObservableCollection<AircraftPerformanceDataFlightlevelViewModel> Flightlevels =>
            new ObservableCollection<AircraftPerformanceDataFlightlevelViewModel>(
                ETOPSProfile.FlightLevels.Select(f => CreateFlightlevelViewModel(f)));

        private AircraftPerformanceDataFlightlevelViewModel CreateFlightlevelViewModel(
            AircraftdataFlightlevel aircraftdataFlightlevel)
        {
            return new AircraftPerformanceDataFlightlevelViewModel()
                {Flightlevel = aircraftdataFlightlevel, IsFlightlevelEditable = false};
        }

        private void SubViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AircraftISAAndWeightETOPSProfileViewModel.Weight) &&
                e is PropertyChangedWithValuesEventArgs subArgs)
            {
                // The child's args are re-raised unchanged with this object as the sender, so the
                // property name stays Weight and the old and new values go with it. Listeners must
                // use those values, not the sender, to find the entry.
                PropertyChangedHandler?.Invoke(this, subArgs);
            }
        }
    }
}
