/*
 * Lists aircraft configurations obtained from IDataAccessManager and lets the user view, edit,
 * copy, delete, rename and reload them. BuildUpViewModel fills DataItems. Choosing SelectedItem
 * fetches that aircraft again and wraps the converted data in a new AircraftViewerViewModel, whose
 * edit event is forwarded to other modules. Copy, delete and rename each open a dialog view model
 * whose command calls back into this class. That callback works on the aircraft's .AC6 file in its
 * directory and then reloads the whole list. Edit starts an external editor and sets
 * ShouldShowAircraftReloadWindow, which ReloadAircraft clears after refreshing that item. Feedback
 * text from data access goes to the shared banner.
 */
using AircraftConfiguration.BannerHandling;
using AircraftConfiguration.Converters;
using AircraftConfiguration.DataAccess;
using SelnoTix.Domain.Configurations.UserRights;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.Legacy;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.Utility.ASErrorHandling;
using MvvmFoundation;
using System;
using System.Collections.ObjectModel;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmFoundation.ModuleIntegration;
using MvvmFoundation.ModuleIntegration.InterModuleCommunicationHandling;
using CErrorController;
using System.Windows;
using System.Linq;


namespace AircraftConfiguration.ViewModels
{
    class AircraftConfigurationViewModel : NotifyPropertyChanged, IViewModel, IViewModelWithModuleMode
    {

        #region const/readonly members
        /// <summary>
        /// Turns fetched IAircraftInfoData into the input from which each new
        /// AircraftViewerViewModel is built.
        /// </summary>
        private readonly AircraftDataConverter _aircraftDataConverter;
        private readonly IDataAccessManager _dataAccessManager;
        #endregion

        #region member

        private IInterModuleCommunicationHandler _interModuleCommunicationHandler;
        /// <summary>
        /// Bound list. GetAircraftInfoData(bool) replaces it as a whole, and the per-aircraft
        /// overload patches it in place. It stays null until BuildUpViewModel has run.
        /// </summary>
        private ObservableCollection<IAircraftInfoData> _dataItems;
        /// <summary>
        /// Each command field is filled on first read of its property and then reused.
        /// </summary>
        private RelayCommand<AircraftInfoData> m_EditAircraftCommand;
        private RelayCommand<AircraftInfoData> m_CopyAircraftCommand;
        private RelayCommand<AircraftInfoData> m_DeleteAircraftCommand;
        private RelayCommand<AircraftInfoData> m_RenameAircraftCommand;
        private RelayCommand<AircraftInfoData> m_ReloadAircraftCommand;
        private IAircraftInfoData _selectedItem;
        private AircraftViewerViewModel _aircraftViewerViewModel;
        private AircraftConfigurationCopyViewModel m_AircraftConfigurationCopyViewModel;
        private AircraftConfigurationDeleteViewModel m_AircraftConfigurationDeleteViewModel;
        private AircraftConfigurationRenameViewModel m_AircraftConfigurationRenameViewModel;
        private bool _shouldShowAircraftReloadWindow;

        #endregion

        /// <summary>
        /// Only stores its dependencies. No data is loaded until BuildUpViewModel is called.
        /// </summary>
        public AircraftConfigurationViewModel(
            IDataAccessManager dataAccessManager,
            AircraftDataConverter aircraftDataConverter,
            IInterModuleCommunicationHandler interModuleCommunicationHandler)
        {
            _dataAccessManager = dataAccessManager;
            _aircraftDataConverter = aircraftDataConverter;
            _interModuleCommunicationHandler = interModuleCommunicationHandler;
        }

        #region public properties

        /// <summary>
        /// The banner of the same messenger that HandleFeedback reports errors to.
        /// </summary>
        public BannerViewModel BannerViewModel
        {
            get { return BannerLocator.BannerMessenger.Banner; }
        }

        public EModuleMode ModuleMode { get; internal set; }

        public IAircraftInfoData SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                // Only a non-null selection rebuilds the viewer; clearing the selection leaves the
                // last viewer in place. Each selection costs one more data-access call, with
                // reload forced.
                if (_selectedItem != null)
                {
                    GetAircraftInfoDataToAircraftViewerViewModel(_selectedItem);
                }
                RaisePropertyChanged("SelectedItem");
                // IsAircraftSelected is computed from SelectedItem, so it needs its own
                // notification whenever the selection changes.
                RaisePropertyChanged("IsAircraftSelected");
            }
        }

        public bool IsAircraftSelected
        {
            get { return SelectedItem != null; }
        }

        public AircraftViewerViewModel AircraftViewerViewModel
        {
            get { return _aircraftViewerViewModel; }
            set
            {
                // Detach from the old viewer first, so a replaced viewer no longer forwards edit
                // requests to this instance.
                if (_aircraftViewerViewModel != null)
                    _aircraftViewerViewModel.EditAircraftEvent -= AircraftEditor_EditAircraft;

                _aircraftViewerViewModel = value;
                _aircraftViewerViewModel.EditAircraftEvent += AircraftEditor_EditAircraft;

                RaisePropertyChanged("AircraftViewerViewModel");
            }
        }

        /// <summary>
        /// Forwards a viewer edit request to other modules as user, aircraft name and tail number
        /// taken from the event arguments.
        /// </summary>
        void AircraftEditor_EditAircraft(object sender, EditAircraftEventArgs args)
        {
            _interModuleCommunicationHandler.RaiseEditAircraftEvent(args.AircraftData.User, args.AircraftData.AircraftName, args.AircraftData.TailNumber);
        }

        public ObservableCollection<IAircraftInfoData> DataItems
        {
            get { return _dataItems; }
            set { Set(() => DataItems, ref _dataItems, value); }
        }

        public RelayCommand<AircraftInfoData> EditAircraftCommand
        {
            get
            {
                // Runs RaiseEditAircraftEvent. It is enabled only for a non-null item whose user
                // holds the PlanningOffice right.
                return m_EditAircraftCommand ?? (m_EditAircraftCommand = new RelayCommand<AircraftInfoData>(f => RaiseEditAircraftEvent(f), EditAircraftCommand_CanExecute));
            }
        }

        private bool EditAircraftCommand_CanExecute(AircraftInfoData aircraftInfo)
        {
            if (aircraftInfo == null)
                return false;

            // Rights are checked per item, using that item's own user name and password.
            return MUserRightsManager.Instance.IsRight(aircraftInfo.User.UserName.UserName, aircraftInfo.User.Password, EUserRightType.PlanningOffice);
        }

        void RaiseEditAircraftEvent(AircraftInfoData item)
        {
            if (item != null)
            {
                // Set before the editor is launched, so it is already true even when the launch
                // throws. ReloadAircraft resets it.
                ShouldShowAircraftReloadWindow = true;
   
                // The WindowWaitCursor instance is disposed when the launch returns or throws.
                using (new WindowWaitCursor())
                {
                    try
                    {
                        Programs.StartAircraftStandAloneEditor(item.User, item.AircraftName);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// An item counts as ready when it has a non-empty name. The file itself is not checked
        /// here; the copy, delete and rename handlers test File.Exists later.
        /// </summary>
        bool AircraftReady(AircraftInfoData item)
        {
            if (!String.IsNullOrEmpty(item.AircraftName))
                return true;
            
            return false;
        }

        /// <summary>
        /// Refreshes the current selection with reload forced and always reports true. SelectedItem
        /// must be non-null because its AircraftName is read.
        /// </summary>
        internal bool ReloadSelectedAircraft()
        {
            GetAircraftInfoData(SelectedItem,true);
            return true;
        }

        public RelayCommand<AircraftInfoData> ReloadAircraftCommand
        {
            get
            {
                // ReloadAircraft serves as the execute action and repeats the can-execute test
                // itself.
                return m_ReloadAircraftCommand ?? (m_ReloadAircraftCommand = new RelayCommand<AircraftInfoData>(ReloadAircraft, ReloadAircraft_CanExecute));
            }
        }

        void ReloadAircraft(AircraftInfoData aircraftData)
        {
            // A null item returns here without touching the reload flag.
            if (!ReloadAircraft_CanExecute(aircraftData))
                return;

            GetAircraftInfoData(aircraftData,true);
            // Cleared only after the item has been refreshed and reselected.
            ShouldShowAircraftReloadWindow = false;
        }

        bool ReloadAircraft_CanExecute(AircraftInfoData aircraftData)
        {
            return aircraftData != null;
        }

        public RelayCommand<AircraftInfoData> CopyAircraftCommand
        {
            get
            {
                // Opens the copy dialog. It uses the same PlanningOffice rule per item as edit.
                return m_CopyAircraftCommand ?? (m_CopyAircraftCommand = new RelayCommand<AircraftInfoData>(f => RaiseCopyAircraftEvent(f), CopyAircraftCommand_CanExecute));
            }
        }

        private bool CopyAircraftCommand_CanExecute(AircraftInfoData aircraftInfo)
        {
            if (aircraftInfo == null)
                return false;

            return MUserRightsManager.Instance.IsRight(aircraftInfo.User.UserName.UserName, aircraftInfo.User.Password, EUserRightType.PlanningOffice);
        }

        public AircraftConfigurationCopyViewModel AircraftConfigurationCopyViewModel
        {
            get
            {
                return m_AircraftConfigurationCopyViewModel;
            }

            set
            {
                m_AircraftConfigurationCopyViewModel = value;
                RaisePropertyChanged(() => this.AircraftConfigurationCopyViewModel);
            }
        }

        private void CopyAircraft()
        {
            // Hide the dialog first so it closes on every path below, including the early returns.
            AircraftConfigurationCopyViewModel.Show = false;

            // NewAircraftName is non-empty here because CopyAircraft_CanExecute gates the command.
            // A name such as "A/B" contains an invalid file-name character and is rejected with an
            // error message.
            if (AircraftConfigurationCopyViewModel.NewAircraftName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Unable to create a copy of an Aircraft: the new name contains invalid characters!");
                return;
            }

            // For example, directory C:\AC, original A320 and new A320B give C:\AC\A320.AC6 and
            // C:\AC\A320B.AC6.
            string sourceFilename = Path.Combine(AircraftConfigurationCopyViewModel.AircraftDirectory, AircraftConfigurationCopyViewModel.OriginalAircraftName + ".AC6");
            string destinationFilename = Path.Combine(AircraftConfigurationCopyViewModel.AircraftDirectory, AircraftConfigurationCopyViewModel.NewAircraftName + ".AC6");

            // The comparison ignores case. New name "a320" for original "A320" yields the same
            // path, so nothing happens and no message is sent.
            if (sourceFilename.ToUpper().Equals(destinationFilename.ToUpper()))
                return;

            // If the source file is missing, the copy does nothing and sends no message.
            if (File.Exists(sourceFilename))
            {
                if (File.Exists(destinationFilename))
                {
                    MessageBoxResult YesOrNo = WpfMessageBox.Show(string.Format("EXIST already - Are you sure you want to overwrite aircraft {0}?", 
                        AircraftConfigurationCopyViewModel.NewAircraftName), "Copy Aircraft", MessageBoxButton.YesNo);
                    // The existing target is deleted because File.Copy without an overwrite flag
                    // throws when the destination exists.
                    if (YesOrNo == MessageBoxResult.Yes)
                    {
                        File.Delete(destinationFilename);
                    }

                    if (YesOrNo == MessageBoxResult.No)
                    {
                        return;
                    }
                }

                File.Copy(sourceFilename, destinationFilename);

                string feedback = string.Format("Aircraft {0} data has been copied to {1}",
                    AircraftConfigurationCopyViewModel.OriginalAircraftName, AircraftConfigurationCopyViewModel.NewAircraftName);

                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Information, feedback);

                // Reloads the whole list with reload forced so the new file shows up.
                GetAircraftInfoData(true);
            }
        }

        private bool CopyAircraft_CanExecute()
        {
            // For a null name the conditional length is null, and null > 0 is false, so the
            // command stays disabled until text is entered.
            if (AircraftConfigurationCopyViewModel.NewAircraftName?.Length > 0)
                return true;
            else
                return false;
        }

        void RaiseCopyAircraftEvent(AircraftInfoData item)
        {
            if (item != null)
            {
                if (!AircraftReady(item))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Unable to create a copy of an Aircraft: Aircraft was not found!");
                    return;
                }

                try
                {
                    // A fresh dialog view model is created per request, with the name cleared and
                    // CopyCommand wired back to CopyAircraft. Assigning the property notifies the
                    // view.
                    AircraftConfigurationCopyViewModel = new AircraftConfigurationCopyViewModel
                    {
                        AircraftDirectory = item.AircraftDirectory,
                        OriginalAircraftName = item.AircraftName,
                        NewAircraftName = null,
                        CopyCommand = new RelayCommand(() => CopyAircraft(), () => CopyAircraft_CanExecute()),
                        Show = true
                    };

                }
                catch (Exception e)
                {
                    // Failures while building the dialog are logged and reported to the user
                    // instead of propagating.
                    ASLogManager.Instance.GetLogger(typeof(AircraftConfigurationViewModel)).CriticalError("Error copying an Aircraft", e);
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Error copying an Aircraft - see logfile");
                    return;
                }
            }
        }


        public RelayCommand<AircraftInfoData> DeleteAircraftCommand
        {
            get
            {
                return m_DeleteAircraftCommand ?? (m_DeleteAircraftCommand = new RelayCommand<AircraftInfoData>(f => RaiseDeleteAircraftEvent(f), DeleteAircraftCommand_CanExecute));
            }
        }

        private bool DeleteAircraftCommand_CanExecute(AircraftInfoData aircraftInfo)
        {
            if (aircraftInfo == null)
                return false;

            return MUserRightsManager.Instance.IsRight(aircraftInfo.User.UserName.UserName, aircraftInfo.User.Password, EUserRightType.PlanningOffice);
        }

        public AircraftConfigurationDeleteViewModel AircraftConfigurationDeleteViewModel
        {
            get
            {
                return m_AircraftConfigurationDeleteViewModel;
            }

            set
            {
                m_AircraftConfigurationDeleteViewModel = value;
                RaisePropertyChanged(() => this.AircraftConfigurationDeleteViewModel);
            }
        }

        private void DeleteAircraft()
        {
            // Hidden first, so the dialog also closes when the file is missing or the user
            // declines.
            AircraftConfigurationDeleteViewModel.Show = false;

            string filename = Path.Combine(AircraftConfigurationDeleteViewModel.AircraftDirectory, AircraftConfigurationDeleteViewModel.OriginalAircraftName + ".AC6");

            if (File.Exists(filename))
            {
                // The file is deleted only after an explicit Yes; any other answer leaves it
                // untouched.
                if (WpfMessageBox.Show(string.Format("Are you sure you want to delete aircraft {0}?",
                        AircraftConfigurationDeleteViewModel.OriginalAircraftName), "Delete Aircraft", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    File.Delete(filename);

                    string feedback = string.Format("Aircraft {0} has been deleted", AircraftConfigurationDeleteViewModel.OriginalAircraftName);

                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Information, feedback);

                    // Reloads the whole list with reload forced so the deleted aircraft
                    // disappears.
                    GetAircraftInfoData(true);
                }
            }
        }

        private bool DeleteAircraft_CanExecute()
        {
            return true;
        }

        void RaiseDeleteAircraftEvent(AircraftInfoData item)
        {
            if (item != null)
            {
                if (!AircraftReady(item))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Unable to delete an Aircraft: Aircraft was not found!");
                    return;
                }

                try
                {
                    // Deletion needs only directory and original name, so no new name is set.
                    AircraftConfigurationDeleteViewModel = new AircraftConfigurationDeleteViewModel
                    {
                        AircraftDirectory = item.AircraftDirectory,
                        OriginalAircraftName = item.AircraftName,
                        DeleteCommand = new RelayCommand(() => DeleteAircraft(), () => DeleteAircraft_CanExecute()),
                        Show = true
                    };

                }
                catch (Exception e)
                {
                    ASLogManager.Instance.GetLogger(typeof(AircraftConfigurationViewModel)).CriticalError("Error deleting an Aircraft", e);
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Error deleting an Aircraft - see logfile");
                    return;
                }
            }
        }

        public RelayCommand<AircraftInfoData> RenameAircraftCommand
        {
            get
            {
                return m_RenameAircraftCommand ?? (m_RenameAircraftCommand = new RelayCommand<AircraftInfoData>(f => RaiseRenameAircraftEvent(f), RenameAircraftCommand_CanExecute));
            }
        }

        private bool RenameAircraftCommand_CanExecute(AircraftInfoData aircraftInfo)
        {
            if (aircraftInfo == null)
                return false;

            return MUserRightsManager.Instance.IsRight(aircraftInfo.User.UserName.UserName, aircraftInfo.User.Password, EUserRightType.PlanningOffice);
        }

        public AircraftConfigurationRenameViewModel AircraftConfigurationRenameViewModel
        {
            get
            {
                return m_AircraftConfigurationRenameViewModel;
            }

            set
            {
                m_AircraftConfigurationRenameViewModel = value;
                RaisePropertyChanged(() => this.AircraftConfigurationRenameViewModel);
            }
        }

        /// <summary>
        /// Set true when the editor is launched and false by ReloadAircraft.
        /// </summary>
        public bool ShouldShowAircraftReloadWindow
        {
            get
            {
                return _shouldShowAircraftReloadWindow;
            }

            set
            {
                _shouldShowAircraftReloadWindow = value;
                RaisePropertyChanged(() => this.ShouldShowAircraftReloadWindow);
            }
        }

        private void RenameAircraft()
        {
            // Hidden first, so the dialog closes on every path below.
            AircraftConfigurationRenameViewModel.Show = false;

            // NewAircraftName is non-empty here because RenameAircraft_CanExecute gates the
            // command.
            if (AircraftConfigurationRenameViewModel.NewAircraftName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Unable to rename an Aircraft: the new name contains invalid characters!");
                return;
            }

            string originalFilename = Path.Combine(AircraftConfigurationRenameViewModel.AircraftDirectory, AircraftConfigurationRenameViewModel.OriginalAircraftName + ".AC6");
            string newFilename = Path.Combine(AircraftConfigurationRenameViewModel.AircraftDirectory, AircraftConfigurationRenameViewModel.NewAircraftName + ".AC6");

            if (File.Exists(originalFilename))
            {
                // Renames that differ only in case, such as A320 to a320, are skipped entirely.
                // RenameAircraft_CanExecute already disables that case.
                if (!originalFilename.ToUpper().Equals(newFilename.ToUpper()))
                {
                    if (File.Exists(newFilename))
                    {
                        MessageBoxResult YesOrNo = WpfMessageBox.Show(string.Format("EXIST already - Are you sure you want to overwrite aircraft {0}?", AircraftConfigurationRenameViewModel.NewAircraftName.ToUpper()), "Rename Aircraft", MessageBoxButton.YesNo);
                        if (YesOrNo == MessageBoxResult.Yes)
                        {
                            // Deleted first because File.Move throws when the destination exists.
                            File.Delete(newFilename);
                        }

                        if (YesOrNo == MessageBoxResult.No)
                        {
                            return;
                        }
                    }

                    // Moves the file within the same directory, so the old name's file no longer
                    // exists afterwards.
                    File.Move(originalFilename, newFilename);

                    string feedback = string.Format("Aircraft {0} has been renamed to {1}",
                        AircraftConfigurationRenameViewModel.OriginalAircraftName, AircraftConfigurationRenameViewModel.NewAircraftName);

                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Information, feedback);

                    // Reloads the whole list with reload forced so the new name replaces the old
                    // one.
                    GetAircraftInfoData(true);
                }
            }
        }

        /// <summary>
        /// With original "A320": new "A321" gives true, "a320" gives false, and null or "" gives
        /// false. OriginalAircraftName is non-empty because RaiseRenameAircraftEvent opens the
        /// dialog only for items that pass AircraftReady.
        /// </summary>
        private bool RenameAircraft_CanExecute()
        {
            if (AircraftConfigurationRenameViewModel.NewAircraftName?.Length > 0)
            {
                if (!AircraftConfigurationRenameViewModel.OriginalAircraftName.ToUpper().Equals(AircraftConfigurationRenameViewModel.NewAircraftName.ToUpper()))
                {
                    return true;
                }
            }

            return false;
        }

        void RaiseRenameAircraftEvent(AircraftInfoData item)
        {
            if (item != null)
            {
                if (!AircraftReady(item))
                {
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Unable to rename an Aircraft: Aircraft was not found!");
                    return;
                }

                try
                {
                    // A fresh dialog view model per request. RenameCommand calls back into
                    // RenameAircraft, and setting Show opens the dialog.
                    AircraftConfigurationRenameViewModel = new AircraftConfigurationRenameViewModel
                    {
                        AircraftDirectory = item.AircraftDirectory,
                        OriginalAircraftName = item.AircraftName,
                        NewAircraftName = null,
                        RenameCommand = new RelayCommand(() => RenameAircraft(), () => RenameAircraft_CanExecute()),
                        Show = true
                    };

                }
                catch (Exception e)
                {
                    ASLogManager.Instance.GetLogger(typeof(AircraftConfigurationViewModel)).CriticalError("Error renaming an Aircraft", e);
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, "Error renaming an Aircraft - see logfile");
                    return;
                }
            }
        }

        /// <summary>
        /// Fetches the aircraft again by name with reload forced; only AircraftName of the argument
        /// is used. The result is converted and replaces the viewer, and the viewer setter moves
        /// the edit subscription.
        /// </summary>
        internal void GetAircraftInfoDataToAircraftViewerViewModel(IAircraftInfoData aircraftData)
        {
            string feedback = string.Empty;

            IAircraftInfoData tmpInfoData = _dataAccessManager.GetAircraftInfoDataByName(aircraftData.AircraftName, out feedback, true);

            HandleFeedback(feedback);

            this.AircraftViewerViewModel = new AircraftViewerViewModel(_aircraftDataConverter.ConvertAircraftData(tmpInfoData));
        }

        /// <summary>
        /// Assigns a new collection on each call, so bindings update through the DataItems property
        /// change. Feedback is shown before the list is replaced.
        /// </summary>
        internal void GetAircraftInfoData(bool reload = false)
        {
            string feedback = string.Empty;

            System.Collections.Generic.List<IAircraftInfoData> tmpInfoDataGroups =
                _dataAccessManager.GetAircraftInfoData(out feedback, reload);

            HandleFeedback(feedback);

            DataItems = new ObservableCollection<IAircraftInfoData>(tmpInfoDataGroups);
        }

        /// <summary>
        /// Refreshes one entry. The old entry is found by exact, case-sensitive name and removed,
        /// and the fresh data is appended, so a reloaded aircraft moves to the end of the list.
        /// When no entry matches, Remove(null) removes nothing and the data is simply added.
        /// DataItems must already be filled.
        /// </summary>
        internal void GetAircraftInfoData(IAircraftInfoData aircraftData, bool reload = false)
        {
            string feedback = string.Empty;

            IAircraftInfoData tmpInfoData = _dataAccessManager.GetAircraftInfoDataByName(aircraftData.AircraftName, out feedback, reload);

            HandleFeedback(feedback);

            var oldInfoData = DataItems.FirstOrDefault(a=>a.AircraftName == aircraftData.AircraftName);
            DataItems.Remove(oldInfoData);
            DataItems.Add(tmpInfoData);
            // Setting the selection fetches the same aircraft once more to rebuild the viewer.
            SelectedItem = tmpInfoData;
        }

        #endregion

        #region IVieModel implementation

        /// <summary>
        /// Loads the list with reload left false.
        /// </summary>
        public void BuildUpViewModel()
        {
            GetAircraftInfoData();
        }

        public void TearDownViewModel()
        {
        }

        #endregion

        /// <summary>
        /// Null or empty feedback means nothing to report. Any other text goes to the banner as an
        /// error.
        /// </summary>
        private void HandleFeedback(string feedback)
        {
            if (!string.IsNullOrEmpty(feedback))
            {
                BannerLocator.BannerMessenger.NotifyErrorFeedback(feedback);
            }
        }

    }
}
