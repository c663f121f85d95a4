/*
 * Holds every weight row for one ISA deviation of a cruise profile, one row per profile weight
 * from heaviest to lightest. Changing IsaDeviation rewrites the deviation on the matching ISA
 * points and performance entries in the shared model. Weight-change events from the rows are
 * raised again from this object with the same args, so the profile-level view model subscribes
 * only here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftISADeviationCruiseProfileViewModel : ViewModelBase
    {
        private int _isaDeviation;
        public int IsaDeviation
        {
            get { return _isaDeviation; }
            set
            {
                // UpdateIsaValues runs before the field is overwritten, because it needs the old
                // deviation to find the model entries to change.
                UpdateIsaValues(oldValue: _isaDeviation, newValue: value);
                _isaDeviation = value;
                RaisePropertyChanged(nameof(IsaDeviation));
            }
        }

        private void UpdateIsaValues(int oldValue, int newValue)
        {
            // During construction CruiseProfile is not yet set, so the first assignment of
            // IsaDeviation leaves the model untouched.
            if (CruiseProfile == null || CruiseProfile.PerformanceData == null) { return; }
            // Entries already at newValue are left alone, so renaming 5 to 10 while 10 exists
            // merges both groups under 10.
            foreach (var isaPoint in CruiseProfile.ISAPoints.Where(p => p.IsaDeviation == oldValue))
            {
                isaPoint.IsaDeviation = newValue;
            }
            foreach (var performanceData in CruiseProfile.PerformanceData.Where(p => p.IsaDeviation == oldValue))
            {
                performanceData.IsaDeviation = newValue;
            }
        }

        private AircraftViewerCruiseProfileData CruiseProfile { get; }

        /// <summary>
        /// Built once; each row keeps the deviation it was built with, and the rows are not rebuilt
        /// when IsaDeviation changes.
        /// </summary>
        private List<AircraftISAAndWeightCruiseProfileViewModel> _weightCruiseProfiles = null;

        public AircraftISADeviationCruiseProfileViewModel(int isaDeviation, AircraftViewerCruiseProfileData cruiseProfile)
        {
            IsaDeviation = isaDeviation;
            CruiseProfile = cruiseProfile;
            // Must follow the CruiseProfile assignment, because building the rows reads
            // CruiseProfile.Weights.
            _weightCruiseProfiles = CreateWeightCruiseProfiles();
        }

        public List<AircraftISAAndWeightCruiseProfileViewModel> WeightCruiseProfiles
        {
            get { return _weightCruiseProfiles; }
        }

        private List<AircraftISAAndWeightCruiseProfileViewModel> CreateWeightCruiseProfiles()
        {
            var result = new List<AircraftISAAndWeightCruiseProfileViewModel>();

            // Heaviest weight first, so the first row is the one IsWeightEditable reports as not
            // editable.
            foreach (var weight in CruiseProfile.Weights.OrderByDescending(w => w.Value))
            {
                result.Add(CreateAircraftISAAndWeightCruiseProfileViewModel(IsaDeviation, weight, CruiseProfile));
            }
            return result;
        }

        private AircraftISAAndWeightCruiseProfileViewModel CreateAircraftISAAndWeightCruiseProfileViewModel(int isaDeviation, AircraftdataWeight weight, AircraftViewerCruiseProfileData cruiseProfile)
        {
            var vm = new AircraftISAAndWeightCruiseProfileViewModel(isaDeviation, weight, cruiseProfile);
            vm.PropertyChanged += SubViewModelPropertyChanged;
            return vm;
        }

        /// <summary>
        /// False only for the zero-deviation group, which is the group the profile view model
        /// selects first.
        /// </summary>
        public bool IsISADeviationEditable => IsaDeviation != 0;

        public ObservableCollection<AircraftPerformanceDataFlightlevelViewModel> Flightlevels
        {
            get
            {
                var result = new ObservableCollection<AircraftPerformanceDataFlightlevelViewModel>(CruiseProfile.FlightLevels.Select(f => CreateFlightlevelViewModel(f)));
                return result;
            }
        }

        private AircraftPerformanceDataFlightlevelViewModel CreateFlightlevelViewModel(AircraftdataFlightlevel aircraftdataFlightlevel)
        {
            var result = new AircraftPerformanceDataFlightlevelViewModel()
            {
                Flightlevel = aircraftdataFlightlevel,
                IsFlightlevelEditable = false,
            };
            return result;
        }

        private void SubViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AircraftISAAndWeightCruiseProfileViewModel.Weight))
            {
                if (e is PropertyChangedWithValuesEventArgs args)
                {
                    // The same args are raised again with this object as sender, so subscribers
                    // still get the row's old and new weights; other kinds of args are dropped.
                    PropertyChangedHandler?.Invoke(this, args);
                }
            }
        }
    }
}
