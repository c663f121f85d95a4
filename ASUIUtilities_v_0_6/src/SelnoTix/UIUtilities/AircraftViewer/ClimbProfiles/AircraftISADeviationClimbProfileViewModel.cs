/*
 * Groups one climb profile's data for a single ISA deviation. It creates one weight view model per
 * profile weight, heaviest first, and builds flight-level view models from the profile's shared
 * flight levels. Changing IsaDeviation relabels every ISA point and performance row that carries
 * the old deviation. Weight and flight-level edits from its children are forwarded to subscribers;
 * flight-level edits are first written into the profile's shared level objects here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles
{
    public class AircraftISADeviationClimbProfileViewModel : ViewModelBase
    {
        private int _isaDeviation;
        private List<AircraftISAAndWeightClimbProfileViewModel> _weightClimbProfiles;

        public int IsaDeviation
        {
            get { return _isaDeviation; }
            set
            {
                // This runs before the field is updated so the old deviation is still known. For
                // example, changing 10 to 15 retags every ISA point and performance row marked 10
                // as 15.
                UpdateIsaValues(_isaDeviation, value);
                _isaDeviation = value;
                RaisePropertyChanged(nameof(IsaDeviation));
            }
        }

        private void UpdateIsaValues(int oldValue, int newValue)
        {
            // During construction, ClimbProfile is not yet assigned when IsaDeviation is first
            // set, so this check turns that initial call into a no-op.
            if (ClimbProfile?.PerformanceData == null)
            {
                return;
            }

            foreach (var point in ClimbProfile.ISAPoints.Where(p => p.IsaDeviation == oldValue))
            {
                point.IsaDeviation = newValue;
            }
            foreach (var data in ClimbProfile.PerformanceData.Where(p => p.IsaDeviation == oldValue))
            {
                data.IsaDeviation = newValue;
            }
        }

        private AircraftViewerClimbProfileData ClimbProfile { get; }


        public AircraftISADeviationClimbProfileViewModel(int isaDeviation, AircraftViewerClimbProfileData climbProfile)
        {
            // Order matters here: setting IsaDeviation first relies on ClimbProfile still being
            // null, and the weight list needs both values.
            IsaDeviation = isaDeviation;
            ClimbProfile = climbProfile;
            _weightClimbProfiles = CreateWeightClimbProfiles();
        }

        public List<AircraftISAAndWeightClimbProfileViewModel> WeightClimbProfiles
        {
            get { return _weightClimbProfiles; }
        }

        private List<AircraftISAAndWeightClimbProfileViewModel> CreateWeightClimbProfiles()
        {
            var result = new List<AircraftISAAndWeightClimbProfileViewModel>();
            // Each child receives the profile's own weight object, heaviest first. For example,
            // weights 60000 and 70000 give the columns 70000 and then 60000.
            foreach (var weight in ClimbProfile.Weights.OrderByDescending(w => w.Value))
            {
                result.Add(CreateAircraftISAAndWeightClimbProfileViewModel(IsaDeviation, weight, ClimbProfile));
            }
            return result;
        }

        private AircraftISAAndWeightClimbProfileViewModel CreateAircraftISAAndWeightClimbProfileViewModel(
            int isaDeviation,
            AircraftdataWeight weight,
            AircraftViewerClimbProfileData climbProfile)
        {
            var viewModel = new AircraftISAAndWeightClimbProfileViewModel(isaDeviation, weight, climbProfile);
            viewModel.PropertyChanged += SubViewModelPropertyChanged;
            return viewModel;
        }

        /// <summary>
        /// The zero-deviation group cannot be relabelled; it is also the group the parent selects
        /// by default.
        /// </summary>
        public bool IsISADeviationEditable { get { return IsaDeviation != 0; } }

        public ObservableCollection<AircraftPerformanceDataFlightlevelViewModel> Flightlevels
        {
            get
            {
                // Creates fresh view models on every read, each wrapping the profile's shared
                // AircraftdataFlightlevel objects and subscribed to this class. A bound view and
                // the handler below therefore see different instances.
                return new ObservableCollection<AircraftPerformanceDataFlightlevelViewModel>(ClimbProfile.FlightLevels.Select(f=> CreateFlightlevelViewModel(f)));
            }
        }

        private AircraftPerformanceDataFlightlevelViewModel CreateFlightlevelViewModel(AircraftdataFlightlevel aircraftdataFlightlevel)
        {
            var vm = new AircraftPerformanceDataFlightlevelViewModel
            {
                Flightlevel = aircraftdataFlightlevel,
                IsFlightlevelEditable = true,
            };
            vm.PropertyChanged += SubViewModelPropertyChanged;
            return vm;
        }

        private void SubViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AircraftPerformanceDataFlightlevelViewModel.FlightlevelValue))
            {
                var args = e as PropertyChangedWithValuesEventArgs;
                if (args != null)
                {
                    if (args.OldValue is int && args.NewValue is int)
                    {
                        // A flight-level view model replaces its own level object, so the shared
                        // profile level still holds the old number. This code reads Flightlevels
                        // again and sets Level in place on every shared level equal to the old
                        // value; for example, 350 becomes 360.
                        Flightlevels.Where(f => f.Flightlevel.Level == (int) args.OldValue).ToList().ForEach(f => f.Flightlevel.Level = (int) args.NewValue);
                    }
                    // Forwarded even when the values are not ints; the parent ignores such events.
                    PropertyChangedHandler?.Invoke(this, args);
                }
            }

            if (e.PropertyName == nameof(AircraftISAAndWeightClimbProfileViewModel.Weight))
            {
                var args = e as PropertyChangedWithValuesEventArgs;
                if (args != null)
                {
                    // Weight edits are only relayed here; the parent updates the matching weights
                    // in every ISA group.
                    PropertyChangedHandler?.Invoke(this, args);
                }
            }
        }
    }
}
