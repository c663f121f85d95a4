/*
 * Extends the cruise profile view model with ETOPS data and exposes the data object for editing.
 * The data is the base class's CruiseProfile, cast to AircraftViewerETOPSProfileData. The ISA
 * points are split into one child view model per distinct ISA deviation, built lazily and ordered
 * by deviation. The deviation 0 child starts selected. Depressurization descent steps are edited
 * through two commands that write to the profile's own step list. After each add or remove, the
 * commands raise change notices so bindings fetch a fresh copy of the list, and both commands
 * re-check whether they can run. Scalar settings pass straight through to the data object and
 * raise a notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles
{
    public class AircraftETOPSProfileViewModel : AircraftCruiseProfileViewModel
    {
        /// <summary>
        /// Caps how many steps AddDepressurizationDescentStepCommand allows; with 2 steps present
        /// the add button is disabled.
        /// </summary>
        private const int MaxDepressurizationDescentSteps = 2;
        private List<AircraftISADeviationETOPSProfileViewModel> _isaDeviationETOPSProfiles;
        private AircraftISADeviationETOPSProfileViewModel _selectedISAETOPSProfile;
        private RelayCommand _addDepressurizationDescentStepCommand;
        private RelayCommand<AircraftViewerDepressurizationDescentStepData> _deleteDepressurizationDescentStepCommand;

        public AircraftETOPSProfileViewModel(AircraftViewerETOPSProfileData etopsProfile,
            IMassUnit aircraftWeightUnit) : base(etopsProfile)
        {
            AircraftWeightUnit = aircraftWeightUnit;
            // If no ISA point has deviation 0, nothing is selected.
            SelectedISAETOPSProfile =
                ISADeviationETOPSProfiles.FirstOrDefault(p => p.IsaDeviation == 0);
        }

        /// <summary>
        /// Yields null if the profile passed in is not an ETOPS profile, and the members that read
        /// it without a null check then fail.
        /// </summary>
        private AircraftViewerETOPSProfileData ETOPSProfile => CruiseProfile as AircraftViewerETOPSProfileData;

        public IMassUnit AircraftWeightUnit { get; }

        public List<AircraftISADeviationETOPSProfileViewModel> ISADeviationETOPSProfiles =>
            _isaDeviationETOPSProfiles ?? (_isaDeviationETOPSProfiles = CreateISADeviationETOPSProfiles());

        private List<AircraftISADeviationETOPSProfileViewModel> CreateISADeviationETOPSProfiles()
        {
            var isaDeviationETOPSProfiles = new List<AircraftISADeviationETOPSProfileViewModel>();

            // Example: points with deviations 10, 0, 10 and -5 give three children, in the order
            // -5, 0, 10.
            foreach (var performanceGroup in ETOPSProfile.ISAPoints.GroupBy(group => group.IsaDeviation)
                .OrderBy(group => group.Key))
            {
                isaDeviationETOPSProfiles.Add(new AircraftISADeviationETOPSProfileViewModel(performanceGroup.Key,
                    ETOPSProfile));
            }

            return isaDeviationETOPSProfiles;
        }

        public bool AreDepressurizationDescentStepsDefined
        {
            get
            {
                var list = DepressurizationDescentSteps;
                return list?.Any() ?? false;
            }
        }

        /// <summary>
        /// Each read returns a new collection copied from the profile's list. Edits to this copy do
        /// not reach the profile, which is why the commands change the underlying list and then
        /// raise this property. A missing descent data object or step list gives an empty
        /// collection.
        /// </summary>
        public ObservableCollection<AircraftViewerDepressurizationDescentStepData> DepressurizationDescentSteps
        {
            get
            {
                return new ObservableCollection<AircraftViewerDepressurizationDescentStepData>(
                    ETOPSProfile?.DepressurizationDescentData?.DepressurizationDescentSteps ??
                    new List<AircraftViewerDepressurizationDescentStepData>());
            }
        }

        public double IceDragInPercent
        {
            get { return ETOPSProfile.IceDragInPercent; }
            set
            {
                ETOPSProfile.IceDragInPercent = value;
                RaisePropertyChanged(nameof(IceDragInPercent));
            }
        }

        public double AntiIceInPercent
        {
            get { return ETOPSProfile.AntiIceInPercent; }
            set
            {
                ETOPSProfile.AntiIceInPercent = value;
                RaisePropertyChanged(nameof(AntiIceInPercent));
            }
        }

        public ASMass APUFuelPerHour
        {
            get { return ETOPSProfile.APUFuelPerHour; }
            set
            {
                ETOPSProfile.APUFuelPerHour = value;
                RaisePropertyChanged(nameof(APUFuelPerHour));
            }
        }

        /// <summary>
        /// The mass expressed in the aircraft's weight unit. The setter goes through
        /// APUFuelPerHour, so that property's notification fires as well as this one.
        /// </summary>
        public double APUFuelPerHourAmount
        {
            get => APUFuelPerHour.In(AircraftWeightUnit);
            set
            {
                APUFuelPerHour = ASMass.Create(value, AircraftWeightUnit);
                RaisePropertyChanged(nameof(APUFuelPerHourAmount));
            }
        }

        public string FileName
        {
            get { return ETOPSProfile.FileName; }
            set
            {
                ETOPSProfile.FileName = value;
                RaisePropertyChanged(nameof(FileName));
            }
        }

        public string BasedOnTemplateName
        {
            get { return ETOPSProfile.BasedOnTemplateName; }
            set
            {
                ETOPSProfile.BasedOnTemplateName = value;
                RaisePropertyChanged(nameof(BasedOnTemplateName));
            }
        }

        public AircraftISADeviationETOPSProfileViewModel SelectedISAETOPSProfile
        {
            get { return _selectedISAETOPSProfile; }
            set
            {
                _selectedISAETOPSProfile = value;
                RaisePropertyChanged(nameof(SelectedISAETOPSProfile));
            }
        }

        private bool AddDepressurizationDescentStep_CanExecute()
        {
            var list = DepressurizationDescentSteps;
            // The step list is never null here, so the null check only guards the type; the result
            // is false once the count reaches the maximum.
            return list?.Count() < MaxDepressurizationDescentSteps;
        }

        private void AddDepressurizationDescentStep()
        {
            // New steps start at flight level 0 with a duration of 0 minutes, for the user to fill
            // in.
            var depressurizationDescentStepData = new AircraftViewerDepressurizationDescentStepData(
                new AircraftdataFlightlevel(0), new AircraftdataDurationInMinutes(0));

            // Unlike the getter, this needs DepressurizationDescentData and its step list to
            // exist.
            ETOPSProfile.DepressurizationDescentData.DepressurizationDescentSteps.Add(
                depressurizationDescentStepData);
            RaisePropertyChanged(() => DepressurizationDescentSteps);
            RaisePropertyChanged(() => AreDepressurizationDescentStepsDefined);

            // Both commands re-check their state, since an add can disable Add at the cap and
            // enable Delete on the first step.
            AddDepressurizationDescentStepCommand.RaiseCanExecuteChanged();
            DeleteDepressurizationDescentStepCommand.RaiseCanExecuteChanged();
        }

        private bool DeleteDepressurizationDescentStep_CanExecute(
            AircraftViewerDepressurizationDescentStepData arg)
        {
            // The step passed in is ignored; deletion is allowed whenever at least one step
            // exists.
            var list = DepressurizationDescentSteps;
            return list?.Any() ?? false;
        }

        private void DeleteDepressurizationDescentStep(
            AircraftViewerDepressurizationDescentStepData depressurizationDescentStepData)
        {
            // List.Remove matches by Equals; if no step matches, nothing is removed but the
            // notices still fire.
            ETOPSProfile.DepressurizationDescentData.DepressurizationDescentSteps.Remove(
                depressurizationDescentStepData);
            RaisePropertyChanged(() => DepressurizationDescentSteps);
            RaisePropertyChanged(() => AreDepressurizationDescentStepsDefined);

            AddDepressurizationDescentStepCommand.RaiseCanExecuteChanged();
            DeleteDepressurizationDescentStepCommand.RaiseCanExecuteChanged();
        }

        public RelayCommand AddDepressurizationDescentStepCommand
        {
            get
            {
                // Created on first read and reused, so the RaiseCanExecuteChanged calls above
                // reach the same instance the view is bound to.
                return _addDepressurizationDescentStepCommand ?? (_addDepressurizationDescentStepCommand =
                    new RelayCommand(AddDepressurizationDescentStep, AddDepressurizationDescentStep_CanExecute));
            }
        }

        public RelayCommand<AircraftViewerDepressurizationDescentStepData>
            DeleteDepressurizationDescentStepCommand
        {
            get
            {
                return _deleteDepressurizationDescentStepCommand ?? (_deleteDepressurizationDescentStepCommand =
                    new RelayCommand<AircraftViewerDepressurizationDescentStepData>(
                        DeleteDepressurizationDescentStep, DeleteDepressurizationDescentStep_CanExecute));
            }
        }
    }
}
