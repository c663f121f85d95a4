/*
 * Builds the editing tree for one cruise profile: a list of view models per ISA deviation, each
 * holding one row per weight, plus weight-limit views per deviation, all over the same
 * AircraftViewerCruiseProfileData. The lists are built on first read and then cached, except
 * Flightlevels, which is rebuilt on every read. A weight edited in any row travels up through its
 * deviation view model to SubViewmodelPropertyChanged here. That handler copies the new weight to
 * every matching row and to the profile's weights and performance data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.UIUtilities.AircraftViewer.WeightLimits;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftCruiseProfileViewModel : ViewModelBase
    {
        private List<AircraftISADeviationCruiseProfileViewModel> _isaDeviationCruiseProfiles;
        private AircraftISADeviationCruiseProfileViewModel _selectedISACruiseProfile;

        private List<AircraftISADeviationWeightLimitsViewModel> _isaDeviationWeightLimits;

        /// <summary>
        /// Shared model that every child view model reads and mutates, so an edit made through one
        /// child shows up in the others.
        /// </summary>
        protected AircraftViewerCruiseProfileData CruiseProfile { get; }

        public AircraftCruiseProfileViewModel(AircraftViewerCruiseProfileData cruiseProfile)
        {
            CruiseProfile = cruiseProfile;
            // Reading ISADeviationCruiseProfiles builds and caches the list here; the
            // zero-deviation group starts selected, and the selection is null if no ISA point has
            // a deviation of 0.
            SelectedISACruiseProfile = ISADeviationCruiseProfiles.FirstOrDefault(p => p.IsaDeviation == 0);


        }

        public string ProfileName
        {
            get => CruiseProfile.Name;
            set
            {
                CruiseProfile.Name = value;
                RaisePropertyChanged(nameof(ProfileName));
            }
        }

        public int CruiseMachIndex
        {
            get => CruiseProfile.CruiseIndex;
            set
            {
                CruiseProfile.CruiseIndex = value;
                RaisePropertyChanged(nameof(CruiseMachIndex));
            }
        }

        public List<AircraftISADeviationCruiseProfileViewModel> ISADeviationCruiseProfiles
        {
            get
            {
                return _isaDeviationCruiseProfiles ?? (_isaDeviationCruiseProfiles = CreateISADeviationCruiseProfiles());
            }
        }

        private List<AircraftISADeviationCruiseProfileViewModel> CreateISADeviationCruiseProfiles()
        {
            var result = new List<AircraftISADeviationCruiseProfileViewModel>();

            // Grouping by deviation and ordering by key means points at deviations 10, 0, 10 and
            // -5 give three view models, in the order -5, 0, 10.
            foreach (var isaPoint in CruiseProfile.ISAPoints.GroupBy(group => group.IsaDeviation).OrderBy(group => group.Key))
            {
                result.Add(CreateAircraftISADeviationCruiseProfileViewModel(isaPoint.Key, CruiseProfile));
            }

            return result;
        }

        private AircraftISADeviationCruiseProfileViewModel CreateAircraftISADeviationCruiseProfileViewModel(int isaPointKey, AircraftViewerCruiseProfileData cruiseProfile)
        {
            var viewModel = new AircraftISADeviationCruiseProfileViewModel(isaPointKey, cruiseProfile);
            // This subscription is what routes the weight edits forwarded by each deviation view
            // model into SubViewmodelPropertyChanged.
            viewModel.PropertyChanged += SubViewmodelPropertyChanged;
            return viewModel;
        }

        public AircraftISADeviationCruiseProfileViewModel SelectedISACruiseProfile
        {
            get { return _selectedISACruiseProfile; }
            set
            {
                _selectedISACruiseProfile = value;
                RaisePropertyChanged(nameof(SelectedISACruiseProfile));
            }
        }

        public List<AircraftISADeviationWeightLimitsViewModel> ISADeviationWeightLimits
        {
            // Built from WeightLimits.ISAPoints, not from the cruise ISA points, so its set of
            // deviations can differ from ISADeviationCruiseProfiles.
            get { return _isaDeviationWeightLimits ?? (_isaDeviationWeightLimits = CreateISADeviationWeightLimits()); }
        }

        private List<AircraftISADeviationWeightLimitsViewModel> CreateISADeviationWeightLimits()
        {
            var result = new List<AircraftISADeviationWeightLimitsViewModel>();
            foreach (var isaPoint in CruiseProfile.WeightLimits.ISAPoints.GroupBy(group => group.IsaDeviation).OrderBy(group => group.Key))
            {
                result.Add(new AircraftISADeviationWeightLimitsViewModel(isaPoint.Key, CruiseProfile.WeightLimits));
            }
            return result;
        }

        /// <summary>
        /// Each read creates new row objects, so state set on rows from an earlier read is lost;
        /// CreateFlightlevelViewModel marks every row as not editable.
        /// </summary>
        public ObservableCollection<AircraftPerformanceDataFlightlevelViewModel> Flightlevels => new ObservableCollection<AircraftPerformanceDataFlightlevelViewModel>(CruiseProfile.FlightLevels.Select(f => CreateFlightlevelViewModel(f)));

        private AircraftPerformanceDataFlightlevelViewModel CreateFlightlevelViewModel(AircraftdataFlightlevel aircraftdataFlightlevel)
        {
            var result = new AircraftPerformanceDataFlightlevelViewModel()
            {
                Flightlevel = aircraftdataFlightlevel,
                IsFlightlevelEditable = false,
            };
            return result;
        }

        /// <summary>
        /// Both boolean flags below are derived from this one value, so exactly one of them is true
        /// at a time; performance data is selected by default.
        /// </summary>
        PerformanceDataType PerformanceDataSelectedType { get; set; } = PerformanceDataType.PerformanceData;

        public bool IsPerformanceDataSelected
        {
            get => PerformanceDataSelectedType == PerformanceDataType.PerformanceData;
            set
            {
                // Assigning false selects weight limits; for example IsPerformanceDataSelected =
                // false makes IsWeightLimitsSelected true, and both notifications are raised so
                // two bound toggles stay in step.
                PerformanceDataSelectedType = value ? PerformanceDataType.PerformanceData : PerformanceDataType.WeightLimits;
                RaisePropertyChanged(nameof(IsPerformanceDataSelected));
                RaisePropertyChanged(() => IsWeightLimitsSelected);
            }
        }

        public bool IsWeightLimitsSelected
        {
            get => PerformanceDataSelectedType == PerformanceDataType.WeightLimits;
            set
            {
                PerformanceDataSelectedType = value ? PerformanceDataType.WeightLimits : PerformanceDataType.PerformanceData;
                RaisePropertyChanged(nameof(IsWeightLimitsSelected));
                RaisePropertyChanged(() => IsPerformanceDataSelected);
            }
        }

        private void SubViewmodelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The deviation view model forwards the row's event args unchanged, so the property
            // name here is still the row's Weight.
            if (e.PropertyName == nameof(AircraftISAAndWeightCruiseProfileViewModel.Weight))
            {

                // Both the old and the new value must be AircraftdataWeight, so a change from or
                // to null is ignored.
                if (e is PropertyChangedWithValuesEventArgs args &&
                    args.OldValue is AircraftdataWeight oldWeight &&
                    args.NewValue is AircraftdataWeight newWeight)
                {
                    // Values within 1e-7 count as equal: a row at 65000 matches an old value of
                    // 65000.00000005 but not one of 65000.001.
                    double tolerance = 0.0000001;
                    foreach (var cruiseProfile in ISADeviationCruiseProfiles)
                    {
                        foreach (var vm in cruiseProfile.WeightCruiseProfiles.Where(w => Math.Abs(w.Weight.Value - oldWeight.Value) < tolerance))
                        {
                            // Setting Weight on a matching row raises the same event again and
                            // re-enters this handler. The setter raises nothing when the value is
                            // unchanged, so the re-entry ends once no row holds the old value.
                            vm.Weight = newWeight;
                        }
                    }
                    foreach (var v in CruiseProfile.Weights.Where(w => Math.Abs(w.Value - oldWeight.Value) < tolerance))
                    {
                        // Changed in place by value, so any deviation view model built later from
                        // Weights starts at the new weight.
                        v.Value = newWeight.Value;
                    }
                    foreach (var pd in CruiseProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value - oldWeight.Value) < tolerance))
                    {
                        // Performance entries receive the newWeight instance itself, so afterwards
                        // they share one object with the rows updated above.
                        pd.Weight = newWeight;
                    }
                }
            }
        }
    }
}
