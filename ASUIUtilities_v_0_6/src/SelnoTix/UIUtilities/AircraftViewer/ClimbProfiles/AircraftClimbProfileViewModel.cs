/*
 * Edits one climb profile by wrapping its data object in a tree of view models: one per distinct
 * ISA deviation, each holding one per weight and building flight-level view models on demand.
 * Edits travel upward as PropertyChangedWithValuesEventArgs carrying old and new values. The
 * ISA-deviation view models forward them here, and this class applies a changed weight or flight
 * level to every matching entry in the shared profile data, so all ISA groups, the weight list and
 * the performance rows stay consistent. The ISA group list is built lazily on first read, which
 * the constructor triggers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles
{
    public class AircraftClimbProfileViewModel : ViewModelBase
    {
        private List<AircraftISADeviationClimbProfileViewModel> _isaDeviationClimbProfiles;
        private AircraftISADeviationClimbProfileViewModel _selectedISAClimbProfile;
        /// <summary>
        /// This is the shared data object. Child view models receive the same reference and read or
        /// mutate its lists directly.
        /// </summary>
        private AircraftViewerClimbProfileData ClimbProfile { get; }


        public AircraftClimbProfileViewModel(AircraftViewerClimbProfileData climbProfile)
        {
            ClimbProfile = climbProfile;
            // Reading ISADeviationClimbProfiles here builds the child list. If no ISA point has
            // deviation 0, nothing is selected and the property stays null.
            SelectedISAClimbProfile = ISADeviationClimbProfiles.FirstOrDefault(p => p.IsaDeviation == 0);
        }

        /// <summary>
        /// Receives events forwarded from the ISA-deviation view models. Events that arrive as
        /// plain PropertyChangedEventArgs, or with values of other types, are ignored, because the
        /// old value is needed to find what to replace.
        /// </summary>
        private void SubViewmodelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AircraftPerformanceDataFlightlevelViewModel.FlightlevelValue))
            {
                var args = e as PropertyChangedWithValuesEventArgs;
                if (args != null && args.OldValue is int && args.NewValue is int)
                {
                    // The ISA view model has already updated the shared flight-level objects, so
                    // only the performance rows remain here. For example, old 350 and new 360 give
                    // every row at level 350 a level of 360.
                    UpdatePerformanceDataFlightlevels((int) args.OldValue, (int) args.NewValue);
                }
            }

            if (e.PropertyName == nameof(AircraftISAAndWeightClimbProfileViewModel.Weight))
            {
                var args = e as PropertyChangedWithValuesEventArgs;
                var oldWeight = args?.OldValue as AircraftdataWeight;
                var newWeight = args?.NewValue as AircraftdataWeight;
                if (args != null && oldWeight != null && newWeight != null)
                {
                    // Weights are doubles, so matches use a small tolerance instead of exact
                    // equality. The comparison uses values only, not units.
                    const double tolerance = 1e-7;
                    //update weights in ISA Viewmodels
                    foreach (var isaDeviationCimbProfile in ISADeviationClimbProfiles)
                    {
                        // Assigning Weight below raises the event again and re-enters this
                        // handler. The setter's early return on an equal value stops this for the
                        // view model that started the change, and entries already holding the new
                        // value no longer match the old one.
                        foreach (var weightClimbProfile in isaDeviationCimbProfile.WeightClimbProfiles.Where(w => Math.Abs(w.Weight.Value - oldWeight.Value) < tolerance))
                        {
                            weightClimbProfile.Weight = newWeight;
                        }
                    }

                    //update all weights: used in ETOPS and ATC Pass
                    foreach (var weight in ClimbProfile.Weights.Where(w => Math.Abs(w.Value - oldWeight.Value) < tolerance))
                    {
                        // Changes Value in place, so existing references to these list entries see
                        // the new weight.
                        weight.Value = newWeight.Value;
                    }

                    //Update data in performance segments (all ISA and FL): used in FMS
                    foreach (var segment in ClimbProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value - oldWeight.Value) < tolerance))
                    {
                        // Every row at the old weight, in all ISA groups and at all levels, now
                        // shares the same newWeight instance.
                        segment.Weight = newWeight;
                    }
                }
            }
        }

        private void UpdatePerformanceDataFlightlevels(int oldValue, int newValue)
        {
            // ToList snapshots the matching rows before their levels are replaced. Each matching
            // row gets its own new level object instead of having the old one mutated.
            foreach (var segment in ClimbProfile.PerformanceData.Where(p => p.Flightlevel.Level == oldValue).ToList())
            {
                segment.Flightlevel = new AircraftdataFlightlevel(newValue);
            }
        }

        public string ProfileName
        {
            get { return ClimbProfile.Name; }
            set
            {
                ClimbProfile.Name = value;
                RaisePropertyChanged(nameof(ProfileName));
            }
        }

        public List<AircraftISADeviationClimbProfileViewModel> ISADeviationClimbProfiles
        {
            // The list is built once on first read and then cached. Later changes to ISAPoints do
            // not add or remove groups.
            get { return _isaDeviationClimbProfiles ?? (_isaDeviationClimbProfiles = CreateISADeviationClimbProfiles()); }
        }

        private List<AircraftISADeviationClimbProfileViewModel> CreateISADeviationClimbProfiles()
        {
            var result = new List<AircraftISADeviationClimbProfileViewModel>();

            // Creates one child per distinct deviation value, sorted ascending. For example,
            // points at +10, 0, -10 and 0 give the groups -10, 0 and +10.
            foreach (var isaGroup in ClimbProfile.ISAPoints.GroupBy(group=>group.IsaDeviation).OrderBy(group=>group.Key))
            {
                result.Add(CreateAircraftISADeviationClimbProfileViewModel(isaGroup.Key, ClimbProfile));
            }

            return result;
        }

        private AircraftISADeviationClimbProfileViewModel CreateAircraftISADeviationClimbProfileViewModel(int isaDeviation, AircraftViewerClimbProfileData climbProfile)
        {
            var viewModel = new AircraftISADeviationClimbProfileViewModel(isaDeviation, climbProfile);
            // The handler stays attached for the child's lifetime; nothing in this class detaches
            // it.
            viewModel.PropertyChanged += SubViewmodelPropertyChanged;
            return viewModel;
        }

        /// <summary>
        /// Setting the selection raises a notification but changes no profile data.
        /// </summary>
        public AircraftISADeviationClimbProfileViewModel SelectedISAClimbProfile
        {
            get { return _selectedISAClimbProfile; }
            set
            {
                _selectedISAClimbProfile = value;
                RaisePropertyChanged("SelectedISAClimbProfile");
                _ = SelectedISAClimbProfile;
            }
        }
    }
}
